/*
 * Pairs a destination and a source TIpAddress for one multicast flow. It provides a deep-copying
 * assignment, pairwise equality, and conversion to and from the generated XML multicast type,
 * where each address converts itself.
 */
namespace Atsc3Config
{
	/// <summary>
	/// One multicast flow of a PLP in the LMT: its destination and its source.
	/// </summary>
	public class TLmtMulticast
	{
		public TIpAddress m_IpDst;
		public TIpAddress m_IpSrc;

		public TLmtMulticast()
		{
			m_IpDst = new TIpAddress();
			m_IpSrc = new TIpAddress();
		}

		public bool Equals(TLmtMulticast config)
		{
			return m_IpDst.Equals(config.m_IpDst) && m_IpSrc.Equals(config.m_IpSrc);
		}

		public TLmtMulticast op_Assign(TLmtMulticast multicast)
		{
			if (this == multicast)
				return this;

			// New TIpAddress objects are built from the original's fields; that constructor clones
			// the byte arrays, so the copy shares no arrays with the original.
			m_IpDst = new TIpAddress(multicast.m_IpDst.Ip, multicast.m_IpDst.Port, multicast.m_IpDst.SrcIp, multicast.m_IpDst.SrcPort);
			m_IpSrc = new TIpAddress(multicast.m_IpSrc.Ip, multicast.m_IpSrc.Port, multicast.m_IpSrc.SrcIp, multicast.m_IpSrc.SrcPort);
			return this;
		}

		//
		// Serializer functions:
		//

		public ModulationParametersAtsc3SignalingLmtPlpMulticast ToXmlParams()
		{
			ModulationParametersAtsc3SignalingLmtPlpMulticast extMc = new ModulationParametersAtsc3SignalingLmtPlpMulticast();
			extMc.Dst = m_IpDst.ToXmlParams();
			extMc.Src = m_IpSrc.ToXmlParams();
			return extMc;
		}

		public void FromXmlParams(ModulationParametersAtsc3SignalingLmtPlpMulticast extMc)
		{
			m_IpDst = new TIpAddress();
			m_IpDst.FromXmlParams(extMc.Dst);
			m_IpSrc = new TIpAddress();
			m_IpSrc.FromXmlParams(extMc.Src);
		}
	}
}
