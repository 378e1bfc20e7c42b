/*
 * Stores one transmit path of the channel model: fading type, attenuation, delay, phase and speed.
 * It provides comparison, copying and a one-to-one mapping to and from the serializer's path
 * element.
 */
using System;
using Atsc3Utils;
using Atsc3Serializer;

namespace Atsc3Config
{

	public class TChModPathParams
	{
		private tCmType m_Type;
		private double m_AttenDb;
		private double m_DelayUs;
		private double m_PhaseDeg;
		private double m_SpeedKmph;

		public tCmType Type{ get { return m_Type; } set { m_Type = value; } }
		public double AttenDb{ get { return m_AttenDb; } set { m_AttenDb = value; } }
		public double DelayUs{ get { return m_DelayUs; } set { m_DelayUs = value; } }
		public double PhaseDeg{ get { return m_PhaseDeg; } set { m_PhaseDeg = value; } }
		public double SpeedKmph{ get { return m_SpeedKmph; } set { m_SpeedKmph = value; } }

		/// <summary>
		/// All five fields must match exactly. Doubles are compared with ==, so values that differ
		/// only by rounding count as different.
		/// </summary>
		public bool Equals(TChModPathParams config)
		{
			if (m_AttenDb != config.m_AttenDb)
				return false;
			if (m_DelayUs != config.m_DelayUs)
				return false;
			if (m_PhaseDeg != config.m_PhaseDeg)
				return false;
			if (m_SpeedKmph != config.m_SpeedKmph)
				return false;
			if (m_Type != config.m_Type)
				return false;
			// Everything checks out:
			return true;
		}

		/// <summary>
		/// A new path defaults to Rayleigh fading at 20 dB attenuation, with zero delay, phase and
		/// speed.
		/// </summary>
		public TChModPathParams()
		{
			m_Type = tCmType.CM_TYPE_RAYLEIGH;
			m_AttenDb = 20.0;
			m_DelayUs = 0.0;
			m_PhaseDeg = 0.0;
			m_SpeedKmph = 0.0;
		}

		public TChModPathParams op_Assign(TChModPathParams chMod)
		{
			// Protect gainst self
			if (this == chMod) {
				return this;
			}

			m_Type = chMod.m_Type;
			m_AttenDb = chMod.m_AttenDb;
			m_DelayUs = chMod.m_DelayUs;
			m_PhaseDeg = chMod.m_PhaseDeg;
			m_SpeedKmph = chMod.m_SpeedKmph;

			return this;
		}

		//
		// Serializer functions:
		//

		public void FromXmlParams(ModulationParametersChannelModellingTxmitPath extEp)
		{
			// Every field is overwritten from the element, so nothing keeps its previous value.
			m_AttenDb = extEp.atten_db;
			m_DelayUs = extEp.delay_us;
			m_PhaseDeg = extEp.phase_deg;
			m_SpeedKmph = extEp.speed_kmph;
			m_Type = extEp.type;

		}

		public ModulationParametersChannelModellingTxmitPath ToXmlParams()
		{
			ModulationParametersChannelModellingTxmitPath extParams = new ModulationParametersChannelModellingTxmitPath();

			extParams.atten_db = m_AttenDb;
			extParams.delay_us = m_DelayUs;
			extParams.phase_deg = m_PhaseDeg;
			extParams.speed_kmph = m_SpeedKmph;
			extParams.type = m_Type;

			return extParams;
		}
	}
}
