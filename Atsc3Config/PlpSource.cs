/*
 * Implements four kinds of PLP input source behind the TPlpSource base: a generated PRBS stream, a
 * PCAP capture file, an ALP-over-IP input and a plain IP input. Each kind can clone itself through
 * MyClone, compare itself with another source, and build the multicast list used for the LMT. Each
 * also converts to and from the serializer's source element, whose Item field holds the
 * kind-specific part. Copies rebuild address lists and addresses, so a clone shares no TIpAddress
 * objects with its origin. The PRBS and ALP-over-IP kinds always report an empty multicast list.
 */
using Atsc3Utils;
using System;
using System.Collections.Generic;

namespace Atsc3Config
{

	public class TPlpInPrbs : TPlpSource
	{
		public virtual int PlpBitrate{
			get { return m_PlpBitrate; }
			set { m_PlpBitrate = value; }
		}

		public int PacketLength;
		private int m_PlpBitrate;

		public TPlpInPrbs(int bitrate, int packetLength):base()
		{
			PlpBitrate = bitrate;
			PacketLength = packetLength;
		}

		/// <summary>
		/// Builds the clone directly from the two values, which is the whole state of this kind.
		/// </summary>
		public override TPlpSource MyClone()
		{
			return new TPlpInPrbs(PlpBitrate, PacketLength);
		}

		/// <summary>
		/// Always replaces the list with an empty one, so a PRBS source adds no LMT entries.
		/// </summary>
		public override void DetermineLmtPars(ref List<TLmtMulticast> Multicasts)
		{
			Multicasts = new List<TLmtMulticast>(0);
		}

		public override bool Equals(TPlpSource config)
		{
			TPlpInPrbs castConfig;

			// The exact runtime type must match, so an instance of a subclass never equals a
			// TPlpInPrbs, even when the values are the same.
			if (config.GetType() != typeof(TPlpInPrbs))
				return false;

			castConfig = (TPlpInPrbs)config;

			// Bitrate
			if (PlpBitrate != castConfig.PlpBitrate)
				return false;

			// Packet length
			if (PacketLength != castConfig.PacketLength)
				return false;

			return true;
		}

		public override ModulationParametersAtsc3SubframePlpSource ToXmlParams()
		{
			ModulationParametersAtsc3SubframePlpSourcePrbs extPrbs = new ModulationParametersAtsc3SubframePlpSourcePrbs();
			extPrbs.rate = PlpBitrate;
			extPrbs.packetlength = PacketLength;
			ModulationParametersAtsc3SubframePlpSource extSrc = new ModulationParametersAtsc3SubframePlpSource();
			extSrc.Item = extPrbs;
			return extSrc;
		}

		public override void FromXmlParams(ModulationParametersAtsc3SubframePlpSource extSrc)
		{
			// extSrc.Item must hold the PRBS element; any other element kind makes the cast throw
			// InvalidCastException.
			ModulationParametersAtsc3SubframePlpSourcePrbs extPrbs = (ModulationParametersAtsc3SubframePlpSourcePrbs)extSrc.Item;
			PlpBitrate = extPrbs.rate;
			PacketLength = extPrbs.packetlength;
		}

		public TPlpInPrbs op_Assign(TPlpInPrbs prbs)
		{
			// Protect gainst self
			if (this == prbs) {
				return this;
			}

			PlpBitrate = prbs.PlpBitrate;
			PacketLength = prbs.PacketLength;

			return this;
		}
	}

	public class TPlpInPcapFile : TPlpSource
	{

		public string Filename;
		public List<TIpAddress> IpFilter;

		public TPlpInPcapFile() : base()
		{
			Filename = "";
			IpFilter = new List<TIpAddress>(0);
		}

		public override TPlpSource MyClone()
		{
			// Copying goes through op_Assign, so the clone gets its own filter list and address
			// objects.
			TPlpInPcapFile plpCap = new TPlpInPcapFile();
			plpCap.op_Assign(this);
			return plpCap;
		}

		public override bool Equals(TPlpSource config)
		{
			int i;
			TPlpInPcapFile castConfig;

			if (config.GetType() != typeof(TPlpInPcapFile))
				return false;

			castConfig = (TPlpInPcapFile)config;

			// PCAP filename:
			if (Filename != castConfig.Filename)
				return false;

			// IpFilter
			if (IpFilter.Count != castConfig.IpFilter.Count)
				return false;
			for (i = 0; i < IpFilter.Count; i++) {
				if (IpFilter[i].Equals(castConfig.IpFilter[i]) == false) {
					return false;
				}
			}

			// No differences found
			return true;
		}

		public override void DetermineLmtPars(ref List<TLmtMulticast> Multicasts)
		{
			int idx;
			TLmtMulticast multicast;
			List<MulticastPars> pcapLcts = null;
			AtscPcapFileReader pcapReader = new AtscPcapFileReader();

			Multicasts = new List<TLmtMulticast>(0);

			pcapLcts = null;
			try {
				pcapReader.RetrieveLmtConfig(Filename, ref pcapLcts);

				for (idx = 0; idx < pcapLcts.Count; idx++) {

					multicast = new TLmtMulticast();

					multicast.m_IpDst = new TIpAddress(pcapLcts[idx].m_DstAddress, pcapLcts[idx].m_DstPort);
					multicast.m_IpSrc = new TIpAddress(pcapLcts[idx].m_SrcAddress, pcapLcts[idx].m_SrcPort);

					// An empty IpFilter accepts every destination. Otherwise a session is kept
					// only if TIpAddress.Equals matches its destination against some filter entry,
					// and the loop stops at the first match.
					bool found = true;
					if (IpFilter.Count != 0) {
						found = false;
						for (int matchIdx = 0; matchIdx < IpFilter.Count && !found; matchIdx++) {
							found = found || IpFilter[matchIdx].Equals(multicast.m_IpDst);
						}

					}

					byte[] ip = { 224, 0, 23, 60 };
					if (found && !multicast.m_IpDst.Equals(new TIpAddress(ip, 4937))) {
						Multicasts.Add(multicast);
					}
				}
			} catch(Exception) {

			} finally {
				pcapReader.Dispose();
			}
		}

		public override ModulationParametersAtsc3SubframePlpSource ToXmlParams()
		{
			ModulationParametersAtsc3SubframePlpSourcePcapFile extFile = new ModulationParametersAtsc3SubframePlpSourcePcapFile();
			extFile.filename = Filename;
			for (int i = 0; i < IpFilter.Count; i++)
				extFile.IpFilter.Add(IpFilter[i].ToXmlParams());
			ModulationParametersAtsc3SubframePlpSource extSrc = new ModulationParametersAtsc3SubframePlpSource();
			extSrc.Item = extFile;
			return extSrc;
		}

		public override void FromXmlParams(ModulationParametersAtsc3SubframePlpSource extSrc)
		{
			ModulationParametersAtsc3SubframePlpSourcePcapFile extFile = (ModulationParametersAtsc3SubframePlpSourcePcapFile)extSrc.Item;
			// A missing filename is read as an empty string, the same as the constructor's
			// default.
			Filename = extFile.filename != null ? extFile.filename : "";
			IpFilter = new List<TIpAddress>(extFile.IpFilter.Count);
			// The filter list is rebuilt, so entries from an earlier read do not remain.
			for (int i = 0; i < extFile.IpFilter.Count; i++)
				IpFilter.Add(IpFromXml(extFile.IpFilter[i]));
		}

		public TPlpInPcapFile op_Assign(TPlpInPcapFile pcapFile)
		{
			int i;

			// Protect gainst self
			if (this == pcapFile) {
				return this;
			}

			// The self-assignment guard above matters here. Without it, this line would swap in an
			// empty list before the source's own filter is read, and the filter would be lost.
			IpFilter = new List<TIpAddress>(pcapFile.IpFilter.Count);
			for (i = 0; i < pcapFile.IpFilter.Count; i++) {
				// Only address and port are copied, into new TIpAddress objects.
				IpFilter.Add(new TIpAddress(pcapFile.IpFilter[i].Ip, pcapFile.IpFilter[i].Port));
			}

			Filename = pcapFile.Filename;

			return this;
		}
	}

	//
	// TPlpInAlpIp
	//
	public class TPlpInAlpIp : TPlpSource
	{
		public TIpAddress m_Ip;
		public TIpAddress m_IpInpAdapter;

		public TPlpInAlpIp() : base()
		{
			m_Ip = null;
			m_IpInpAdapter = null;
		}

		public override TPlpSource MyClone()
		{
			TPlpInAlpIp plpAlpIp = new TPlpInAlpIp();
			plpAlpIp.op_Assign(this);
			return plpAlpIp;
		}

		public override bool Equals(TPlpSource config)
		{
			TPlpInAlpIp castConfig;
			if (config.GetType() != typeof(TPlpInAlpIp))
				return false;
			castConfig = (TPlpInAlpIp)config;

			// Two null addresses count as equal, and exactly one null counts as unequal. The
			// adapter address below follows the same rule.
			if (m_Ip != null && castConfig.m_Ip != null)
			{
				if(m_Ip.Equals(castConfig.m_Ip) == false)
				{
					return false;
				}
			} else if(m_Ip != null || castConfig.m_Ip != null)
			{
				return false;
			}

			if (m_IpInpAdapter != null && castConfig.m_IpInpAdapter != null)
			{
				if(m_IpInpAdapter.Equals(castConfig.m_IpInpAdapter) == false)
				{
					return false;
				}	
			} else if(m_IpInpAdapter != null || castConfig.m_IpInpAdapter != null)
			{
				return false;
			}

			// No differences found
			return true;
		}

		/// <summary>
		/// Adds no LMT entries; the list is always replaced by an empty one.
		/// </summary>
		public override void DetermineLmtPars(ref List<TLmtMulticast> Multicasts)
		{
			Multicasts = new List<TLmtMulticast>(0);
		}

		public override ModulationParametersAtsc3SubframePlpSource ToXmlParams()
		{
			ModulationParametersAtsc3SubframePlpSource extSrc = new ModulationParametersAtsc3SubframePlpSource();
			// The address element marks the source kind, so it is written also when unset.
			extSrc.Item = (m_Ip != null ? m_Ip : new TIpAddress()).ToXmlParams();
			extSrc._IpInpAdapter = IpToXml(m_IpInpAdapter);
			return extSrc;
		}

		public override void FromXmlParams(ModulationParametersAtsc3SubframePlpSource extSrc)
		{
			// extSrc.Item must hold an address element; a different kind makes the cast throw
			// InvalidCastException.
			m_Ip = IpFromXml((tIpAddress)extSrc.Item);
			m_IpInpAdapter = IpFromXml(extSrc._IpInpAdapter);
		}

		public TPlpInAlpIp op_Assign(TPlpInAlpIp ip)
		{
			// Protect gainst self
			if (this == ip) {
				return this;
			}

			// The address is copied with its port. The input-adapter copy keeps only the address
			// bytes and sets its port to 0.
			if (ip.m_Ip != null)
				m_Ip = new TIpAddress(ip.m_Ip.Ip, ip.m_Ip.Port);
			else
				m_Ip = null;

			if (ip.m_IpInpAdapter != null)
				m_IpInpAdapter = new TIpAddress(ip.m_IpInpAdapter.Ip, 0);
			else
				m_IpInpAdapter = null;

			return this;
		}
	}



	//
	// TPlpInIp
	//
	public class TPlpInIp : TPlpSource
	{
		public List<TIpAddress> m_IpDests;
		public TIpAddress m_IpNewSrc;
		public TIpAddress m_IpInpAdapter;

		public TPlpInIp() : base()
		{
			m_IpDests = new List<TIpAddress>(0);
			m_IpNewSrc = null;
			m_IpInpAdapter = null;
		}

		public override TPlpSource MyClone()
		{
			TPlpInIp plpIp = new TPlpInIp();
			plpIp.op_Assign(this);
			return plpIp;
		}

		public override bool Equals(TPlpSource config)
		{
			int i;

			TPlpInIp castConfig;
			if (config.GetType() != typeof(TPlpInIp))
				return false;
			castConfig = (TPlpInIp)config;

			// IP Destinations:
			if (m_IpDests.Count != castConfig.m_IpDests.Count) {
				return false;
			}
			for (i = 0; i < m_IpDests.Count; i++) {
				if (m_IpDests[i].Equals(castConfig.m_IpDests[i]) == false) {
					return false;
				}
			}

			// New IP Source:
			if (m_IpNewSrc != null && castConfig.m_IpNewSrc != null)
			{
				if(m_IpNewSrc.Equals(castConfig.m_IpNewSrc) == false)
				{
					return false;
				}
			} else if(m_IpNewSrc != null || castConfig.m_IpNewSrc != null)
			{
				return false;
			}

			// IP Adapter:
			if (m_IpInpAdapter != null && castConfig.m_IpInpAdapter != null)
			{
				if(m_IpInpAdapter.Equals(castConfig.m_IpInpAdapter) == false)
				{
					return false;
				}	
			}else if(m_IpInpAdapter != null || castConfig.m_IpInpAdapter != null)
			{
				return false;
			}

			// No differences found
			return true;
		}

		public override void DetermineLmtPars(ref List<TLmtMulticast> Multicasts)
		{
			Multicasts = new List<TLmtMulticast>(0);

			for (int addrIdx=0; addrIdx < m_IpDests.Count; addrIdx++) {

				byte[] ip = { 224, 0, 23, 60 };
				if (!m_IpDests[addrIdx].Equals(new TIpAddress(ip, 4937))) {
					TLmtMulticast multicast = new TLmtMulticast();

					multicast.m_IpSrc = new TIpAddress();
					multicast.m_IpDst = new TIpAddress();
					// Copies the first four address bytes of the destination byte by byte and
					// zeroes the source bytes.
					for (int byteIdx = 0; byteIdx < 4; byteIdx++) {
						multicast.m_IpDst.Ip[byteIdx] = m_IpDests[addrIdx].Ip[byteIdx];
						multicast.m_IpSrc.Ip[byteIdx] = 0;
					}

					multicast.m_IpDst.Port = m_IpDests[addrIdx].Port;
					multicast.m_IpSrc.Port = 0;

					Multicasts.Add(multicast);

				}
			}
		}

		public override ModulationParametersAtsc3SubframePlpSource ToXmlParams()
		{
			ModulationParametersAtsc3SubframePlpSourceIP extIp = new ModulationParametersAtsc3SubframePlpSourceIP();
			for (int i = 0; i < m_IpDests.Count; i++)
				extIp.IpDest.Add(m_IpDests[i].ToXmlParams());
			extIp._IpNewSrc = IpToXml(m_IpNewSrc);
			ModulationParametersAtsc3SubframePlpSource extSrc = new ModulationParametersAtsc3SubframePlpSource();
			extSrc.Item = extIp;
			extSrc._IpInpAdapter = IpToXml(m_IpInpAdapter);
			return extSrc;
		}

		public override void FromXmlParams(ModulationParametersAtsc3SubframePlpSource extSrc)
		{
			// Item must hold the IP element, or the cast throws InvalidCastException. The adapter
			// address is read from the outer source element, not from Item.
			ModulationParametersAtsc3SubframePlpSourceIP extIp = (ModulationParametersAtsc3SubframePlpSourceIP)extSrc.Item;
			m_IpDests = new List<TIpAddress>(extIp.IpDest.Count);
			for (int i = 0; i < extIp.IpDest.Count; i++)
				m_IpDests.Add(IpFromXml(extIp.IpDest[i]));
			m_IpNewSrc = IpFromXml(extIp._IpNewSrc);
			m_IpInpAdapter = IpFromXml(extSrc._IpInpAdapter);
		}

		public TPlpInIp op_Assign(TPlpInIp inIp)
		{
			int i;

			// Protect gainst self
			if (this == inIp) {
				return this;
			}

			// Destinations are copied with their source address and port as well. The new-source
			// address keeps its address and port, while the adapter keeps only its address, with
			// port 0.
			m_IpDests = new List<TIpAddress>(inIp.m_IpDests.Count);
			for (i = 0; i < inIp.m_IpDests.Count; i++) {
				m_IpDests.Add(new TIpAddress(inIp.m_IpDests[i].Ip, inIp.m_IpDests[i].Port, inIp.m_IpDests[i].SrcIp, inIp.m_IpDests[i].SrcPort));
			}

			if (inIp.m_IpNewSrc != null)
				m_IpNewSrc = new TIpAddress(inIp.m_IpNewSrc.Ip, inIp.m_IpNewSrc.Port);
			else
				m_IpNewSrc = null;

			if (inIp.m_IpInpAdapter != null)
				m_IpInpAdapter = new TIpAddress(inIp.m_IpInpAdapter.Ip, 0);
			else
				m_IpInpAdapter = null;

			return this;
		}
	}

}
