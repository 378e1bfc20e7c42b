using System;
using System.Net;

namespace Atsc3Xpress
{
	/// <summary>
	/// Helper functions for IPv4 addresses and IPv4/UDP headers.
	/// </summary>
	public static class IpHelpers
	{
		// Check for a class D (multicast) address
		public static bool IsMulticastAddr( byte[] ipAddr )
		{
			return ( ipAddr[0] >= 224 ) && ( ipAddr[0] <= 239 );
		}

		// Copy an address into an in_addr byte representation
		public static void IpAddrToInAddr( byte[] ipAddress, byte[] inAddr )
		{
			for ( int i = 0; i < 4; i++ )
			{
				inAddr[i] = ipAddress[i];
			}
		}

		// Check for the loopback address 127.0.0.1
		public static bool IsLoopbackAddr( byte[] ipAddr )
		{
			return ( ipAddr[0] == 127 ) && ( ipAddr[1] == 0 ) && ( ipAddr[2] == 0 ) && ( ipAddr[3] == 1 );
		}

		// Copy an in_addr byte representation into an address
		public static void InAddrToIpAddr( byte[] inAddr, byte[] ipAddress )
		{
			for ( int i = 0; i < 4; i++ )
			{
				ipAddress[i] = inAddr[i];
			}
		}

		// Check for the address 0.0.0.0
		public static bool IsZeroAddr( byte[] ipAddr )
		{
			for ( int i = 0; i < 4; i++ )
			{
				if ( ipAddr[i] != 0 )
				{
					return false;
				}
			}
			return true;
		}

		// Add the 16-bit words of a buffer to a checksum sum (an odd last byte is ignored)
		public static uint ChecksumAdd( byte[] tab, int offset, int len, uint sum )
		{
			for ( int i = 0; i < ( len >> 1 ); i++ )
			{
				// BitConverter reads host byte order; the one's-complement sum stays correct
				// because the final result is written back in the same order.
				sum += BitConverter.ToUInt16( tab, offset + i * 2 );
			}
			return sum;
		}

		// Calculate the internet checksum of a buffer, starting with a partial sum
		public static ushort Checksum( byte[] tab, int offset, int len, uint sum )
		{
			sum = ChecksumAdd( tab, offset, len, sum );
			if ( ( len & 1 ) != 0 )
			{
				// An odd trailing byte is padded with a zero byte, as the internet checksum
				// requires.
				sum += (ushort) IPAddress.NetworkToHostOrder( (short) ( tab[offset + len - 1] << 8 ) );
			}
			// Folding twice covers the carry that the first fold can produce, e.g. 0x1FFFF gives
			// 0x10000 and then 0x0001.
			sum = ( sum >> 16 ) + ( sum & 0xFFFF );
			return (ushort) ~( ( sum >> 16 ) + ( sum & 0xFFFF ) );
		}

		// Replace the source address and source port of an IPv4/UDP packet and update both checksums
		public static void SetUdpSource( byte[] buf, byte[] sourceIp, ushort sourcePort )
		{
			const int udpOffset = 20;

			for ( int i = 0; i < 4; i++ )
			{
				buf[12 + i] = sourceIp[i];
			}
			// The header checksum field must be zero while the 20-byte header is summed; options
			// beyond 20 bytes are assumed absent.
			buf[10] = 0;
			buf[11] = 0;
			PutUInt16( buf, 10, Checksum( buf, 0, 20, 0 ) );

			buf[udpOffset] = (byte) ( sourcePort >> 8 );
			buf[udpOffset + 1] = (byte) sourcePort;
			// The UDP checksum field is likewise cleared before the UDP sum.
			buf[udpOffset + 6] = 0;
			buf[udpOffset + 7] = 0;

			// Pseudo header: source and destination address, protocol and UDP length
			uint addressSum = ChecksumAdd( buf, 12, 8, 0 );
			// Protocol is swapped to line up with the host-order sum of the other pseudo-header
			// words.
			uint protocol = (ushort) IPAddress.NetworkToHostOrder( (short) buf[9] );
			ushort udpLengthRaw = BitConverter.ToUInt16( buf, udpOffset + 4 );
			uint sum = udpLengthRaw + protocol + addressSum;
			int udpLength = (ushort) IPAddress.NetworkToHostOrder( (short) udpLengthRaw );

			ushort udpChecksum = Checksum( buf, udpOffset, udpLength, sum );
			// A computed 0 is sent as 0xFFFF because 0 in UDP means no checksum.
			if ( udpChecksum == 0 )
			{
				udpChecksum = 0xFFFF;
			}
			PutUInt16( buf, udpOffset + 6, udpChecksum );
		}

		private static void PutUInt16( byte[] buf, int offset, ushort value )
		{
			byte[] valueBytes = BitConverter.GetBytes( value );
			buf[offset] = valueBytes[0];
			buf[offset + 1] = valueBytes[1];
		}
	}
}
