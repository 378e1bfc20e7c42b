/*
 * Holds the frame-wide settings as plain public fields and converts them to and from the XML-bound
 * ModulationParametersAtsc3. The constructor runs Init, and SetDefault can then add a starting
 * subframe. A caller edits the fields and calls ToXmlParams to get the object the serializer
 * writes; reading goes the other way through FromXmlParams, which resets everything with Init
 * before filling it. Subframes and signaling are nested objects with their own ToXmlParams,
 * FromXmlParams, Equals and op_Assign, so this class only loops over the list and hands each entry
 * on.
 */
using System;
using System.Collections.Generic;

namespace Atsc3Config
{
	/// <summary>
	/// The ATSC 3.0 frame settings: bootstrap, preamble, L1 signaling, time info, frame length,
	/// the subframes and the LMT signaling. Init gives the defaults with no subframe; SetDefault
	/// adds one subframe with one PLP.
	/// </summary>
	public class TAtsc3Pars
	{
		public tBandwidth m_Bandwidth;
		public int m_MinorVersion;
		public int m_EasWakeup;
		public tPapr m_Papr;
		public tTxIdLvl m_TxIdInjectLevelCode;
		public int m_TxIdAddress;
		/// <summary>
		/// Channel 2's TxID level and address, m_MimoPilot and m_SisoOutput are optional XML
		/// attributes. ToXmlParams writes them, because their setters raise the matching Specified
		/// flag, and FromXmlParams takes them only when that flag was set on reading.
		/// </summary>
		public tTxIdLvl m_TxIdInjectLevelCodeChan2;
		public int m_TxIdAddressChan2;
		public tMimoPilot m_MimoPilot;
		public tSisoOutputMode m_SisoOutput;
		public tFftSize m_PreambleFftSize;
		public int m_PreambleReducedCarriers;
		public tGuardItv m_PreambleGuardInterval;
		public tPilotDx m_PreamblePilotDx;
		public int m_L1BasicFecMode;
		public int m_L1BasicVersion;
		public int m_L1DetailVersion;
		public int m_L1DetailFecMode;
		public int m_L1DetailAddParity;
		public int m_L1DetailBsid;
		public bool m_LlsFlag;
		public tTimeInfoFlag m_TimeInfoFlag;
		public tTimeInfoMode m_TimeInfoMode;
		// TAI minus UTC when the settings were read; it comes from the clock, not from the
		// settings, so it is neither compared nor stored.
		public int m_NumLeapSeconds;
		/// <summary>
		/// Also optional in the XML; an absent start_time leaves the Init value of 1 January 1970,
		/// with DateTimeKind Unspecified.
		/// </summary>
		public DateTime m_StartTime;
		public tFrameLengthMode m_FrameLengthMode;
		// In units of 5 ms.
		public int m_FrameLength;
		/// <summary>
		/// Order matters: Equals compares subframes by index, and both serializer functions keep
		/// list order.
		/// </summary>
		public List<TAtsc3SubframePars> m_Subframes;
		public TSignaling m_Signaling;

		public TAtsc3Pars()
		{
			Init();
		}

		public void Init()
		{
			// The subframe list and the signaling object are replaced by new objects rather than
			// cleared, so any reference a caller kept to the old ones is left untouched.
			m_Bandwidth = tBandwidth.B6MHZ;
			m_MinorVersion = 0;
			m_EasWakeup = 0;
			m_Papr = tPapr.PAPR_NONE;
			m_TxIdInjectLevelCode = tTxIdLvl.TXID_LVL_OFF;
			m_TxIdAddress = 0;
			m_TxIdInjectLevelCodeChan2 = tTxIdLvl.TXID_LVL_OFF;
			m_TxIdAddressChan2 = 0;
			m_MimoPilot = tMimoPilot.MIMO_PILOT_WALSH_H;
			m_SisoOutput = tSisoOutputMode.SISO_OUTPUT_MODE_BOTH;
			m_PreambleFftSize = tFftSize.Mode16K;
			m_PreambleReducedCarriers = 0;
			m_PreambleGuardInterval = tGuardItv.Option5_1024;
			m_PreamblePilotDx = tPilotDx.DX_6;
			m_L1BasicFecMode = 0;
			m_L1BasicVersion = 0;
			m_L1DetailVersion = 0;
			m_L1DetailFecMode = 0;
			m_L1DetailAddParity = 0;
			m_L1DetailBsid = 0;
			m_LlsFlag = false;
			m_TimeInfoFlag = tTimeInfoFlag.TIME_INFO_OFF;
			m_TimeInfoMode = tTimeInfoMode.TIME_INFO_MODE_OFF;
			m_NumLeapSeconds = 0;
			m_StartTime = new DateTime(1970, 1, 1);
			m_FrameLengthMode = tFrameLengthMode.FRAME_LENGTH_MODE_INIT;
			// 200 units of 5 ms give a 1000 ms frame.
			m_FrameLength = 200;
			m_Subframes = new List<TAtsc3SubframePars>();
			m_Signaling = new TSignaling();
		}

		public void SetDefault()
		{
			Init();
			// Init leaves the list empty, so after SetDefault there is exactly one subframe, built
			// by the TAtsc3SubframePars constructor.
			m_Subframes.Add(new TAtsc3SubframePars());
		}

		// MIMO is in use as soon as one subframe uses it.
		public bool IsUsingMimo()
		{
			// An empty subframe list yields false.
			foreach (TAtsc3SubframePars sf in m_Subframes)
			{
				if (sf.m_MimoMode != tMimoMode.NO_MIMO)
					return true;
			}
			return false;
		}

		public bool Equals(TAtsc3Pars config)
		{
			// config must not be null, because its fields are read at once. This is an overload
			// taking TAtsc3Pars, so object.Equals and GetHashCode keep their default behaviour.
			// The count check comes first, so the loop below can index config.m_Subframes without
			// running past its end.
			if (m_Bandwidth != config.m_Bandwidth || m_MinorVersion != config.m_MinorVersion
				|| m_EasWakeup != config.m_EasWakeup || m_Papr != config.m_Papr
				|| m_TxIdInjectLevelCode != config.m_TxIdInjectLevelCode || m_TxIdAddress != config.m_TxIdAddress
				|| m_TxIdInjectLevelCodeChan2 != config.m_TxIdInjectLevelCodeChan2
				|| m_TxIdAddressChan2 != config.m_TxIdAddressChan2 || m_MimoPilot != config.m_MimoPilot
				|| m_SisoOutput != config.m_SisoOutput || m_PreambleFftSize != config.m_PreambleFftSize
				|| m_PreambleReducedCarriers != config.m_PreambleReducedCarriers
				|| m_PreambleGuardInterval != config.m_PreambleGuardInterval
				|| m_PreamblePilotDx != config.m_PreamblePilotDx || m_L1BasicFecMode != config.m_L1BasicFecMode
				|| m_L1BasicVersion != config.m_L1BasicVersion || m_L1DetailVersion != config.m_L1DetailVersion
				|| m_L1DetailFecMode != config.m_L1DetailFecMode || m_L1DetailAddParity != config.m_L1DetailAddParity
				|| m_L1DetailBsid != config.m_L1DetailBsid || m_LlsFlag != config.m_LlsFlag
				|| m_TimeInfoFlag != config.m_TimeInfoFlag || m_TimeInfoMode != config.m_TimeInfoMode
				|| m_StartTime != config.m_StartTime || m_FrameLengthMode != config.m_FrameLengthMode
				|| m_FrameLength != config.m_FrameLength || m_Subframes.Count != config.m_Subframes.Count)
				return false;

			for (int i = 0; i < m_Subframes.Count; i++)
			{
				if (m_Subframes[i].Equals(config.m_Subframes[i]) == false)
					return false;
			}

			// Reached only when every scalar field and every subframe matched.
			return m_Signaling.Equals(config.m_Signaling);
		}

		public TAtsc3Pars op_Assign(TAtsc3Pars pars)
		{
			// Without this return, assigning an object to itself would lose its subframes. The new
			// list below would replace m_Subframes, pars.m_Subframes would then be that same empty
			// list, and the copy loop would run zero times.
			if (this == pars)
				return this;

			m_Bandwidth = pars.m_Bandwidth;
			m_MinorVersion = pars.m_MinorVersion;
			m_EasWakeup = pars.m_EasWakeup;
			m_Papr = pars.m_Papr;
			m_TxIdInjectLevelCode = pars.m_TxIdInjectLevelCode;
			m_TxIdAddress = pars.m_TxIdAddress;
			m_TxIdInjectLevelCodeChan2 = pars.m_TxIdInjectLevelCodeChan2;
			m_TxIdAddressChan2 = pars.m_TxIdAddressChan2;
			m_MimoPilot = pars.m_MimoPilot;
			m_SisoOutput = pars.m_SisoOutput;
			m_PreambleFftSize = pars.m_PreambleFftSize;
			m_PreambleReducedCarriers = pars.m_PreambleReducedCarriers;
			m_PreambleGuardInterval = pars.m_PreambleGuardInterval;
			m_PreamblePilotDx = pars.m_PreamblePilotDx;
			m_L1BasicFecMode = pars.m_L1BasicFecMode;
			m_L1BasicVersion = pars.m_L1BasicVersion;
			m_L1DetailVersion = pars.m_L1DetailVersion;
			m_L1DetailFecMode = pars.m_L1DetailFecMode;
			m_L1DetailAddParity = pars.m_L1DetailAddParity;
			m_L1DetailBsid = pars.m_L1DetailBsid;
			m_LlsFlag = pars.m_LlsFlag;
			m_TimeInfoFlag = pars.m_TimeInfoFlag;
			m_TimeInfoMode = pars.m_TimeInfoMode;
			// Copied even though Equals ignores it, so a copy carries the clock reading of its
			// source.
			m_NumLeapSeconds = pars.m_NumLeapSeconds;
			m_StartTime = pars.m_StartTime;
			m_FrameLengthMode = pars.m_FrameLengthMode;
			m_FrameLength = pars.m_FrameLength;

			// A new list of new subframe objects, each filled by op_Assign, means the two
			// instances never share the list or a subframe; signaling below gets its own object in
			// the same way.
			m_Subframes = new List<TAtsc3SubframePars>(pars.m_Subframes.Count);
			for (int i = 0; i < pars.m_Subframes.Count; i++)
				m_Subframes.Add(new TAtsc3SubframePars().op_Assign(pars.m_Subframes[i]));

			m_Signaling = new TSignaling().op_Assign(pars.m_Signaling);

			return this;
		}

		//
		// Serializer functions:
		//

		public ModulationParametersAtsc3 ToXmlParams()
		{
			ModulationParametersAtsc3 extPars = new ModulationParametersAtsc3();

			// Reading extPars.Subframe creates its collection on first use; subframes are added in
			// list order.
			for (int i = 0; i < m_Subframes.Count; i++)
				extPars.Subframe.Add(m_Subframes[i].ToXmlParams());
			extPars.Signaling = m_Signaling.ToXmlParams();

			extPars.bandwidth = m_Bandwidth;
			extPars.minor_version = m_MinorVersion;
			extPars.eas_wakeup = m_EasWakeup;
			extPars.papr = m_Papr;
			extPars.txid_inject_level = m_TxIdInjectLevelCode;
			extPars.txid_address = m_TxIdAddress;
			extPars.txid_inject_level_ch2 = m_TxIdInjectLevelCodeChan2;
			extPars.txid_address_ch2 = m_TxIdAddressChan2;
			extPars.mimo_pilot = m_MimoPilot;
			extPars.siso_output = m_SisoOutput;
			extPars.preamble_fft_size = m_PreambleFftSize;
			extPars.preamble_reduced_carriers = m_PreambleReducedCarriers;
			extPars.preamble_guard_interval = m_PreambleGuardInterval;
			extPars.preamble_pilot_dx = m_PreamblePilotDx;
			extPars.l1b_fec_mode = m_L1BasicFecMode;
			extPars.l1b_version = m_L1BasicVersion;
			extPars.l1d_version = m_L1DetailVersion;
			extPars.l1d_fec_mode = m_L1DetailFecMode;
			extPars.l1d_add_parity = m_L1DetailAddParity;
			extPars.l1d_bsid = m_L1DetailBsid;
			extPars.lls_flag = m_LlsFlag;
			extPars.time_info_flag = m_TimeInfoFlag;
			extPars.time_info_mode = m_TimeInfoMode;
			extPars.start_time = m_StartTime;
			extPars.frame_length_mode = m_FrameLengthMode;
			extPars.frame_length = m_FrameLength;

			return extPars;
		}

		// Optional attributes that are absent keep their Init values.
		public void FromXmlParams(ModulationParametersAtsc3 extPars)
		{
			// Init empties the subframe list first, so calling this on an object that already
			// holds subframes does not append to them. An XML file without subframes yields none,
			// unlike SetDefault.
			Init();

			for (int i = 0; i < extPars.Subframe.Count; i++)
			{
				TAtsc3SubframePars sf = new TAtsc3SubframePars();
				sf.FromXmlParams(extPars.Subframe[i]);
				m_Subframes.Add(sf);
			}
			// Reading _Signaling avoids the lazy getter creating an empty object. Without a
			// Signaling element, the default TSignaling from Init remains.
			if (extPars._Signaling != null)
				m_Signaling.FromXmlParams(extPars._Signaling);

			m_Bandwidth = extPars.bandwidth;
			m_MinorVersion = extPars.minor_version;
			m_EasWakeup = extPars.eas_wakeup;
			m_Papr = extPars.papr;
			m_TxIdInjectLevelCode = extPars.txid_inject_level;
			m_TxIdAddress = extPars.txid_address;
			if (extPars.txid_inject_level_ch2Specified)
				m_TxIdInjectLevelCodeChan2 = extPars.txid_inject_level_ch2;
			// For example, a file without txid_address_ch2 leaves its Specified flag false, so
			// m_TxIdAddressChan2 stays at 0 from Init.
			if (extPars.txid_address_ch2Specified)
				m_TxIdAddressChan2 = extPars.txid_address_ch2;
			if (extPars.mimo_pilotSpecified)
				m_MimoPilot = extPars.mimo_pilot;
			if (extPars.siso_outputSpecified)
				m_SisoOutput = extPars.siso_output;
			m_PreambleFftSize = extPars.preamble_fft_size;
			m_PreambleReducedCarriers = extPars.preamble_reduced_carriers;
			m_PreambleGuardInterval = extPars.preamble_guard_interval;
			m_PreamblePilotDx = extPars.preamble_pilot_dx;
			m_L1BasicFecMode = extPars.l1b_fec_mode;
			m_L1BasicVersion = extPars.l1b_version;
			m_L1DetailVersion = extPars.l1d_version;
			m_L1DetailFecMode = extPars.l1d_fec_mode;
			m_L1DetailAddParity = extPars.l1d_add_parity;
			m_L1DetailBsid = extPars.l1d_bsid;
			m_LlsFlag = extPars.lls_flag;
			m_TimeInfoFlag = extPars.time_info_flag;
			if (extPars.time_info_modeSpecified)
				m_TimeInfoMode = extPars.time_info_mode;
			if (extPars.start_timeSpecified)
				m_StartTime = extPars.start_time;
			m_FrameLengthMode = extPars.frame_length_mode;
			m_FrameLength = extPars.frame_length;
		}
	}
}
