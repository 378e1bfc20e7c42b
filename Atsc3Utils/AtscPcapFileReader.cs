using System;
using System.Collections.Generic;

namespace Atsc3Utils
{
	/// <summary>
	/// Reads IP packets from a capture file.
	/// </summary>
	public partial class AtscPcapFileReader
	{
		private List<Dtapi.DtIpPars> ipFilters = new List<Dtapi.DtIpPars>();
		private bool hasEthernetHeader;

		// Read the next UDP packet that matches one of the IP filters (any UDP packet without filters)
		public void ReadFilteredPacket( PcapPacket pcapPacket )
		{
			bool restarted = false;
			int restartCount = 0;
			// With an Ethernet header the IP header starts 14 bytes in; the header is assumed to
			// be 20 bytes when reading ports.
			int ipOffset = hasEthernetHeader ? 14 : 0;

			while ( true )
			{
				ReadPacket( pcapPacket );
				if ( pcapPacket.Restarted )
				{
					restarted = true;
					restartCount++;
				}
				// The whole file was read without a match
				if ( restartCount > 1 )
				{
					throw new ApplicationException( "No IP-packets matches with the IP-filter" );
				}

				byte[] data = pcapPacket.Data;

				// Only UDP packets that are not a fragment continuation
				if ( data[ipOffset + 9] != 17 )
				{
					continue;
				}
				// The low 13 bits give the fragment offset; only first fragments or whole
				// datagrams carry the UDP header.
				int fragmentOffset = ( ( data[ipOffset + 6] << 8 ) | data[ipOffset + 7] ) & 0x1FFF;
				if ( fragmentOffset != 0 )
				{
					continue;
				}

				if ( ipFilters.Count == 0 )
				{
					break;
				}

				bool match = false;
				foreach ( Dtapi.DtIpPars filter in ipFilters )
				{
					if ( ( data[ipOffset + 16] == filter.m_Ip[0] ) && ( data[ipOffset + 17] == filter.m_Ip[1] ) &&
						 ( data[ipOffset + 18] == filter.m_Ip[2] ) && ( data[ipOffset + 19] == filter.m_Ip[3] ) )
					{
						int dstPort = ( data[ipOffset + 22] << 8 ) | data[ipOffset + 23];
						if ( dstPort == filter.m_Port )
						{
							match = true;
						}
					}
					if ( match )
					{
						break;
					}
				}
				if ( match )
				{
					break;
				}
			}

			// Reports whether the file wrapped at any point while searching, not only on the last
			// read.
			pcapPacket.Restarted = restarted;
		}
	}
}
