using System;
using System.Collections.Generic;
using System.IO;

namespace Atsc3Utils
{
	/// <summary>
	/// Reads the classic pcap format: a 24-byte file header (magic number in either byte order, the
	/// link type in its last four bytes) and then records of a 16-byte header (seconds,
	/// microseconds, captured length, original length) followed by the captured bytes.
	/// </summary>
	public partial class AtscPcapFileReader : IDisposable
	{
		private const int FileHeaderSize = 24;
		private const int RecordHeaderSize = 16;
		private const int LinkTypeEthernet = 1;
		private const int LinkTypeRaw = 101;
		private const int LinkTypeIpv4 = 228;
		private const int LinkTypeAtscAlp = 289;

		private BinaryReader m_Reader;
		private bool m_SwapBytes;
		private int m_LinkType;
		// UTC time of the record ReadPacket read last.
		private DateTime m_PacketTime;

		private void Open(string filename)
		{
			Dispose();
			m_Reader = new BinaryReader(File.OpenRead(filename));
			if (m_Reader.BaseStream.Length < FileHeaderSize)
				throw new ApplicationException("Not a pcap file: " + filename);

			uint magic = m_Reader.ReadUInt32();
			if (magic == 0xa1b2c3d4)
				m_SwapBytes = false;
			else if (magic == 0xd4c3b2a1)
				m_SwapBytes = true;
			else
				throw new ApplicationException("Not a pcap file: " + filename);

			m_Reader.BaseStream.Position = FileHeaderSize - 4;
			m_LinkType = (int)(ReadUInt32() & 0xFFFF);
			hasEthernetHeader = (m_LinkType == LinkTypeEthernet);
		}

		private uint ReadUInt32()
		{
			uint value = m_Reader.ReadUInt32();
			if (m_SwapBytes)
				value = (value >> 24) | ((value >> 8) & 0xFF00) | ((value << 8) & 0xFF0000) | (value << 24);
			return value;
		}

		// Reads the next record. At the end of the file it starts again at the first record and
		// sets Restarted.
		public void ReadPacket(PcapPacket pcapPacket)
		{
			Stream stream = m_Reader.BaseStream;
			pcapPacket.Restarted = false;
			if (stream.Position + RecordHeaderSize > stream.Length)
			{
				stream.Position = FileHeaderSize;
				pcapPacket.Restarted = true;
				if (stream.Position + RecordHeaderSize > stream.Length)
					throw new ApplicationException("The pcap file holds no packets");
			}

			uint seconds = ReadUInt32();
			uint microseconds = ReadUInt32();
			int capturedLength = (int)ReadUInt32();
			ReadUInt32();	// original length
			m_PacketTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(seconds).AddTicks(microseconds * 10L);
			pcapPacket.Data = m_Reader.ReadBytes(capturedLength);
		}

		// Offset of the IPv4 header of a UDP packet that is not a fragment continuation, else -1.
		private int UdpPacketIpOffset(byte[] data)
		{
			int ipOffset;
			if (m_LinkType == LinkTypeEthernet && data.Length >= 14 && data[12] == 0x08 && data[13] == 0x00)
				ipOffset = 14;
			else if (m_LinkType == LinkTypeRaw || m_LinkType == LinkTypeIpv4)
				ipOffset = 0;
			else
				return -1;

			if (data.Length < ipOffset + 20 || (data[ipOffset] >> 4) != 4 || data[ipOffset + 9] != 17)
				return -1;
			if ((((data[ipOffset + 6] << 8) | data[ipOffset + 7]) & 0x1FFF) != 0)
				return -1;
			if (data.Length < ipOffset + (data[ipOffset] & 0x0F) * 4 + 8)
				return -1;
			return ipOffset;
		}

		// Lists the distinct UDP flows of the file, each with its destination and source address
		// and port, in the order they first appear.
		public void RetrieveLmtConfig(string filename, ref List<MulticastPars> multicasts)
		{
			multicasts = new List<MulticastPars>();
			Open(filename);

			PcapPacket packet = new PcapPacket();
			for (ReadPacket(packet); !packet.Restarted; ReadPacket(packet))
			{
				byte[] data = packet.Data;
				int ipOffset = UdpPacketIpOffset(data);
				if (ipOffset < 0)
					continue;

				int udpOffset = ipOffset + (data[ipOffset] & 0x0F) * 4;
				MulticastPars flow = new MulticastPars();
				flow.m_SrcAddress = new byte[4];
				flow.m_DstAddress = new byte[4];
				Array.Copy(data, ipOffset + 12, flow.m_SrcAddress, 0, 4);
				Array.Copy(data, ipOffset + 16, flow.m_DstAddress, 0, 4);
				flow.m_SrcPort = (data[udpOffset] << 8) | data[udpOffset + 1];
				flow.m_DstPort = (data[udpOffset + 2] << 8) | data[udpOffset + 3];

				bool known = multicasts.Exists(m => m.m_DstPort == flow.m_DstPort && m.m_SrcPort == flow.m_SrcPort
					&& BitConverter.ToUInt32(m.m_DstAddress, 0) == BitConverter.ToUInt32(flow.m_DstAddress, 0)
					&& BitConverter.ToUInt32(m.m_SrcAddress, 0) == BitConverter.ToUInt32(flow.m_SrcAddress, 0));
				if (!known)
					multicasts.Add(flow);
			}
		}

		// The bits of all packets (without the Ethernet header) over the time from the first to
		// the last packet, in bits per second; 0 when the capture has no duration.
		public int DetermineBitrate(string filename)
		{
			Open(filename);

			PcapPacket packet = new PcapPacket();
			long bits = 0;
			ReadPacket(packet);
			DateTime firstTime = m_PacketTime;
			DateTime lastTime = m_PacketTime;
			while (!packet.Restarted)
			{
				bits += 8L * (packet.Data.Length - (hasEthernetHeader ? 14 : 0));
				lastTime = m_PacketTime;
				ReadPacket(packet);
			}

			double seconds = (lastTime - firstTime).TotalSeconds;
			return seconds > 0 ? (int)(bits / seconds) : 0;
		}

		// The time of the first packet, in UTC.
		public DateTime DetermineUtcStartTime(string filename)
		{
			Open(filename);
			ReadPacket(new PcapPacket());
			return m_PacketTime;
		}

		// True when the file's link type is ATSC ALP.
		public bool IsAlpPcapFile(string filename)
		{
			Open(filename);
			return m_LinkType == LinkTypeAtscAlp;
		}

		public void Dispose()
		{
			if (m_Reader != null)
			{
				m_Reader.Dispose();
				m_Reader = null;
			}
		}
	}
}
