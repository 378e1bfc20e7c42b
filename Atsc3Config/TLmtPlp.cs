using System.Collections.Generic;

namespace Atsc3Config
{
	/// <summary>
	/// The LMT entry of one PLP: its ID and the multicast flows it carries. m_Multicasts is a
	/// field, because the PLP sources fill it by reference.
	/// </summary>
	public class TLmtPlp
	{
		public int m_PlpId;
		public List<TLmtMulticast> m_Multicasts;

		public TLmtPlp()
		{
			m_PlpId = 0;
			m_Multicasts = new List<TLmtMulticast>(0);
		}

		public bool Equals(TLmtPlp config)
		{
			if (m_PlpId != config.m_PlpId || m_Multicasts.Count != config.m_Multicasts.Count)
				return false;

			// Order matters, as in TLmt.
			for (int i = 0; i < m_Multicasts.Count; i++)
			{
				if (m_Multicasts[i].Equals(config.m_Multicasts[i]) == false)
					return false;
			}
			return true;
		}

		public TLmtPlp op_Assign(TLmtPlp plp)
		{
			if (this == plp)
				return this;

			m_PlpId = plp.m_PlpId;
			m_Multicasts = new List<TLmtMulticast>(plp.m_Multicasts.Count);
			for (int i = 0; i < plp.m_Multicasts.Count; i++)
				m_Multicasts.Add(new TLmtMulticast().op_Assign(plp.m_Multicasts[i]));
			return this;
		}

		//
		// Serializer functions:
		//

		public ModulationParametersAtsc3SignalingLmtPlp ToXmlParams()
		{
			ModulationParametersAtsc3SignalingLmtPlp extPlp = new ModulationParametersAtsc3SignalingLmtPlp();
			extPlp.plp_id = m_PlpId;
			for (int i = 0; i < m_Multicasts.Count; i++)
				extPlp.Multicast.Add(m_Multicasts[i].ToXmlParams());
			return extPlp;
		}

		public void FromXmlParams(ModulationParametersAtsc3SignalingLmtPlp extPlp)
		{
			m_PlpId = extPlp.plp_id;
			m_Multicasts = new List<TLmtMulticast>();
			for (int i = 0; i < extPlp.Multicast.Count; i++)
			{
				TLmtMulticast mc = new TLmtMulticast();
				mc.FromXmlParams(extPlp.Multicast[i]);
				m_Multicasts.Add(mc);
			}
		}
	}
}
