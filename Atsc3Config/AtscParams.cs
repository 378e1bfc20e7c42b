/*
 * Holds the LMT settings (PLP entries, cycle time, generation mode and Korean-mode flag) and the
 * signaling object that owns at most one LMT. Both classes offer field-by-field comparison, deep
 * copy and conversion to and from the serializer classes. TSignaling passes each of these
 * operations to its TLmt when one is present, and treats a null LMT as a valid state.
 */
using System;
using Atsc3Utils;
using System.Collections.Generic;
using Atsc3Serializer;

namespace Atsc3Config
{
	public class TLmt
	{

		//
		// Parameters in the LMT:
		//
		public List<TLmtPlp> m_Plps;
		public double m_CycleTime;
		public tLmtGenMode m_GenerationMode;
		public bool m_KoreanMode;

		//
		// Constructor:
		//
		public TLmt() {
			m_Plps = new List<TLmtPlp>(0);
			m_CycleTime = 1.0;
			m_GenerationMode = tLmtGenMode.LMT_GENMODE_AUTO;
			m_KoreanMode = false;
		}

		//
		// Equals function to compare two instances:
		//
		public virtual bool Equals(TLmt config)
		{
			int i;

			// Number of PLPs
			if (m_Plps.Count != config.m_Plps.Count)
				return false;

			// PLPs
			for (i=0; i<m_Plps.Count; i++) {
				if (m_Plps[i].Equals(config.m_Plps[i]) == false) {
					return false;
				}
			}

			// Cycle Time
			if (m_CycleTime != config.m_CycleTime)
				return false;

			// Generation Mode
			if (m_GenerationMode != config.m_GenerationMode)
				return false;

			// Korean Mode
			if (m_KoreanMode != config.m_KoreanMode)
				return false;

			// Everything checks out:
			return true;
		}

		//
		// Clone operator:
		//
		public TLmt op_Assign(TLmt lmt)
		{
			// Without this guard, self-assignment would replace m_Plps with an empty list before
			// reading lmt.m_Plps, which is then that same empty list, so every PLP would be lost.
			if (this == lmt)
				return this;

			// Copy the PLPs
			m_Plps = new List<TLmtPlp>(lmt.m_Plps.Count);
			// Each PLP becomes a fresh TLmtPlp filled by its own op_Assign, so the copy shares no
			// PLP objects with the source.
			for (int i=0; i<lmt.m_Plps.Count; i++) {
				m_Plps.Add(new TLmtPlp());
				m_Plps[i].op_Assign(lmt.m_Plps[i]);
			}

			// Copy the simple datatypes
			m_CycleTime = lmt.m_CycleTime;
			m_GenerationMode = lmt.m_GenerationMode;
			m_KoreanMode = lmt.m_KoreanMode;

			return this;
		}

		//
		// Serializer functions:
		//

		public ModulationParametersAtsc3SignalingLmt ToXmlParams()
		{
			ModulationParametersAtsc3SignalingLmt extLmt = new ModulationParametersAtsc3SignalingLmt();

			// Cycle time
			extLmt.cycle_time = m_CycleTime;

			// PLPs
			for (int i=0; i<m_Plps.Count; i++) {
				extLmt.Plp.Add(m_Plps[i].ToXmlParams());
			}

			// Generation Mode:
			extLmt.gen_mode = m_GenerationMode;

			// Korean Mode:
			extLmt.korean_mode = m_KoreanMode;

			return extLmt;
		}

		/// <summary>
		/// Replaces cycle time, PLPs and generation mode. The Korean flag changes only when its
		/// attribute is present; otherwise it keeps the value this object already held.
		/// </summary>
		public void FromXmlParams(ModulationParametersAtsc3SignalingLmt extLmt)
		{
			// Cycle time
			m_CycleTime = extLmt.cycle_time;

			// PLPs
			m_Plps = new List<TLmtPlp>();
			for (int i=0; i<extLmt.Plp.Count; i++) {
				TLmtPlp p = new TLmtPlp();
				p.FromXmlParams(extLmt.Plp[i]);
				m_Plps.Add(p);
			}

			// When gen_mode is absent, the PLP list decides the mode. An LMT with two PLPs reads
			// as manual, and one with no PLPs reads as automatic.
			if(extLmt.gen_modeSpecified == true){
				m_GenerationMode = extLmt.gen_mode;
			} else if(extLmt.Plp.Count > 0){
				m_GenerationMode = tLmtGenMode.LMT_GENMODE_MANUAL;
			} else {
				m_GenerationMode = tLmtGenMode.LMT_GENMODE_AUTO;
			}

			// Korean Mode
			if(extLmt.korean_modeSpecified == true)	 m_KoreanMode = extLmt.korean_mode;
		}
	}

	public class TSignaling
	{

		//
		// Signaling configuration:
		//

		public TLmt m_Lmt;

		//
		// Constructor:
		//
		public TSignaling() {
			m_Lmt = new TLmt();
		}

		//
		// Equals function to compare two instances:
		//
		public virtual bool Equals(TSignaling config)
		{
			// Two null LMTs count as equal, and exactly one null counts as different.
			if (m_Lmt != null && config.m_Lmt != null)
			{
				if(m_Lmt.Equals(config.m_Lmt) == false)
				{
					return false;
				}
			} else if(m_Lmt != null || config.m_Lmt != null)
			{
				return false;
			}

			// Everything checks out:
			return true;
		}

		//
		// Clone operator:
		//
		public TSignaling op_Assign(TSignaling sig)
		{

			// After the self-assignment check, the LMT is deep-copied into a new TLmt. A null
			// source LMT leaves this object with a null LMT rather than a default one.
			if (this == sig)
				return this;

			// Clone LMT
			if (sig.m_Lmt != null) {
				m_Lmt = new TLmt();
				m_Lmt.op_Assign(sig.m_Lmt);
			} else {
				m_Lmt = null;
			}

			return this;
		}

		//
		// Serializer functions:
		//

		public ModulationParametersAtsc3Signaling ToXmlParams()
		{
			TLmt lmt;
			ModulationParametersAtsc3Signaling extSig = new ModulationParametersAtsc3Signaling();

			lmt = m_Lmt;
			if (lmt != null)
				extSig.Lmt = lmt.ToXmlParams();

			return extSig;
		}

		/// <summary>
		/// A missing LMT element leaves m_Lmt null, even though the constructor starts with a
		/// default LMT.
		/// </summary>
		public void FromXmlParams(ModulationParametersAtsc3Signaling extSig)
		{

			// LMT
			if (extSig._Lmt != null) {
				m_Lmt = new TLmt();
				m_Lmt.FromXmlParams(extSig._Lmt);
			} else {
				m_Lmt = null;
			}
		}
	}
}
