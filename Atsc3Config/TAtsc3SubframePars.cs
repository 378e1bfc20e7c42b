/*
 * Holds the modulation settings of one ATSC 3.0 subframe with the list of its PLP settings, and
 * converts them to and from the generated XML type ModulationParametersAtsc3Subframe. The
 * constructor fills defaults through SetDefault. op_Assign makes a deep copy by building new PLP
 * objects. Equals compares every scalar setting and then the PLPs pairwise in list order.
 * ToXmlParams and FromXmlParams map field by field, and each PLP converts itself; FromXmlParams
 * replaces the PLP list with a new one, so anyone holding the old list does not see the loaded
 * PLPs.
 */
using System.Collections.Generic;

namespace Atsc3Config
{
	/// <summary>
	/// The settings of one subframe and its PLPs.
	/// </summary>
	public class TAtsc3SubframePars
	{
		/// <summary>
		/// The PLPs of the subframe, in order; Equals compares them by position, so the same PLPs
		/// in another order make two subframes unequal.
		/// </summary>
		public List<TAtsc3PlpPars> m_Plps;
		public tFftSize m_FftSize;
		public int m_ReducedCarriers;
		public tGuardItv m_GuardInterval;
		public tPilotPattern m_PilotPattern;
		public int m_PilotBoost;
		public bool m_SbsFirst;
		public bool m_SbsLast;
		public int m_NumOfdmSymbols;
		public bool m_FreqInterleaver;
		public tMiso m_Miso;
		public int m_MisoNumTx;
		public int m_MisoTxIndex;
		public int m_MisoTxIndexChan2;
		public tMimoMode m_MimoMode;

		public TAtsc3SubframePars()
		{
			SetDefault();
		}

		// A 16K subframe of 60 symbols with one PLP.
		public void SetDefault()
		{
			m_Plps = new List<TAtsc3PlpPars>();
			m_Plps.Add(new TAtsc3PlpPars(0));
			m_FftSize = tFftSize.Mode16K;
			m_ReducedCarriers = 0;
			m_GuardInterval = tGuardItv.Option5_1024;
			m_PilotPattern = tPilotPattern.SP6_4;
			m_PilotBoost = 0;
			m_SbsFirst = true;
			m_SbsLast = true;
			m_NumOfdmSymbols = 60;
			m_FreqInterleaver = true;
			m_Miso = tMiso.None;
			// The transmitter count starts at 2 while MISO is off, so switching MISO on begins
			// from a two-transmitter setting.
			m_MisoNumTx = 2;
			m_MisoTxIndex = 0;
			m_MisoTxIndexChan2 = 0;
			m_MimoMode = tMimoMode.NO_MIMO;
		}

		public bool Equals(TAtsc3SubframePars config)
		{
			// The scalar settings and the PLP count are checked first, so the loop below runs only
			// on lists of equal length and cannot index past the end of config.m_Plps.
			if (m_FftSize != config.m_FftSize || m_ReducedCarriers != config.m_ReducedCarriers
				|| m_GuardInterval != config.m_GuardInterval || m_PilotPattern != config.m_PilotPattern
				|| m_PilotBoost != config.m_PilotBoost || m_SbsFirst != config.m_SbsFirst || m_SbsLast != config.m_SbsLast
				|| m_NumOfdmSymbols != config.m_NumOfdmSymbols || m_FreqInterleaver != config.m_FreqInterleaver
				|| m_Miso != config.m_Miso || m_MisoNumTx != config.m_MisoNumTx || m_MisoTxIndex != config.m_MisoTxIndex
				|| m_MisoTxIndexChan2 != config.m_MisoTxIndexChan2 || m_MimoMode != config.m_MimoMode
				|| m_Plps.Count != config.m_Plps.Count)
				return false;

			for (int i = 0; i < m_Plps.Count; i++)
			{
				// Each PLP is compared with the one at the same index by its own Equals, and the
				// first mismatch ends the comparison.
				if (m_Plps[i].Equals(config.m_Plps[i]) == false)
					return false;
			}
			return true;
		}

		public TAtsc3SubframePars op_Assign(TAtsc3SubframePars sf)
		{
			// Self-assignment has to stop here. The next step replaces m_Plps with a new empty
			// list, and since sf is this object, the copy loop would then read that empty list and
			// drop every PLP.
			if (this == sf)
				return this;

			// A new list of new PLP objects is built, each filled by its op_Assign, so edits to
			// the copy's PLPs do not reach the source subframe.
			m_Plps = new List<TAtsc3PlpPars>(sf.m_Plps.Count);
			for (int i = 0; i < sf.m_Plps.Count; i++)
				m_Plps.Add(new TAtsc3PlpPars(0).op_Assign(sf.m_Plps[i]));
			m_FftSize = sf.m_FftSize;
			m_ReducedCarriers = sf.m_ReducedCarriers;
			m_GuardInterval = sf.m_GuardInterval;
			m_PilotPattern = sf.m_PilotPattern;
			m_PilotBoost = sf.m_PilotBoost;
			m_SbsFirst = sf.m_SbsFirst;
			m_SbsLast = sf.m_SbsLast;
			m_NumOfdmSymbols = sf.m_NumOfdmSymbols;
			m_FreqInterleaver = sf.m_FreqInterleaver;
			m_Miso = sf.m_Miso;
			m_MisoNumTx = sf.m_MisoNumTx;
			m_MisoTxIndex = sf.m_MisoTxIndex;
			m_MisoTxIndexChan2 = sf.m_MisoTxIndexChan2;
			m_MimoMode = sf.m_MimoMode;

			return this;
		}

		//
		// Serializer functions:
		//

		public ModulationParametersAtsc3Subframe ToXmlParams()
		{
			ModulationParametersAtsc3Subframe extSf = new ModulationParametersAtsc3Subframe();

			// PLPs are appended in list order, so the file keeps their order.
			for (int i = 0; i < m_Plps.Count; i++)
				extSf.Plp.Add(m_Plps[i].ToXmlParams());
			extSf.miso = m_Miso;
			extSf.miso_num_tx = m_MisoNumTx;
			extSf.miso_tx_index = m_MisoTxIndex;
			extSf.miso_tx_index_ch2 = m_MisoTxIndexChan2;
			extSf.fft_size = m_FftSize;
			extSf.reduced_carriers = m_ReducedCarriers;
			extSf.guard_interval = m_GuardInterval;
			extSf.pilot_pattern = m_PilotPattern;
			extSf.pilot_boost = m_PilotBoost;
			extSf.sbs_first = m_SbsFirst;
			extSf.sbs_last = m_SbsLast;
			extSf.num_ofdm_symbols = m_NumOfdmSymbols;
			extSf.freq_interleaver = m_FreqInterleaver;
			extSf.mimo_mode = m_MimoMode;

			return extSf;
		}

		// The channel 2 TX index and the MIMO mode are optional; absent, they are 0 and no MIMO.
		public void FromXmlParams(ModulationParametersAtsc3Subframe extSf)
		{
			// The list is rebuilt only from the file, so a file with no Plp entries leaves the
			// subframe with an empty list, unlike SetDefault.
			m_Plps = new List<TAtsc3PlpPars>(extSf.Plp.Count);
			for (int i = 0; i < extSf.Plp.Count; i++)
			{
				TAtsc3PlpPars plp = new TAtsc3PlpPars(0);
				plp.FromXmlParams(extSf.Plp[i]);
				m_Plps.Add(plp);
			}
			m_Miso = extSf.miso;
			m_MisoNumTx = extSf.miso_num_tx;
			m_MisoTxIndex = extSf.miso_tx_index;
			m_MisoTxIndexChan2 = extSf.miso_tx_index_ch2Specified ? extSf.miso_tx_index_ch2 : 0;
			m_FftSize = extSf.fft_size;
			m_ReducedCarriers = extSf.reduced_carriers;
			m_GuardInterval = extSf.guard_interval;
			m_PilotPattern = extSf.pilot_pattern;
			m_PilotBoost = extSf.pilot_boost;
			m_SbsFirst = extSf.sbs_first;
			m_SbsLast = extSf.sbs_last;
			m_NumOfdmSymbols = extSf.num_ofdm_symbols;
			m_FreqInterleaver = extSf.freq_interleaver;
			m_MimoMode = extSf.mimo_modeSpecified ? extSf.mimo_mode : tMimoMode.NO_MIMO;
		}
	}
}
