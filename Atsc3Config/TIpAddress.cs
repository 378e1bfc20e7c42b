using System;

namespace Atsc3Config
{
	/// <summary>
	/// An IPv4 endpoint: address and UDP port, with an optional source address and port (the
	/// source of a source-specific multicast). Unset addresses are 0.0.0.0.
	/// </summary>
	public class TIpAddress
	{
		public byte[] Ip;
		public int Port;
		public byte[] SrcIp;
		public int SrcPort;

		public TIpAddress() : this(new byte[4], 0, new byte[4], 0)
		{
		}

		public TIpAddress(byte[] ip, int port) : this(ip, port, new byte[4], 0)
		{
		}

		// The byte arrays are copied, so the new address shares nothing with its source.
		public TIpAddress(byte[] ip, int port, byte[] srcIp, int srcPort)
		{
			Ip = (byte[])ip.Clone();
			Port = port;
			SrcIp = (byte[])srcIp.Clone();
			SrcPort = srcPort;
		}

		public bool Equals(TIpAddress config)
		{
			for (int i = 0; i < 4; i++)
			{
				if (Ip[i] != config.Ip[i] || SrcIp[i] != config.SrcIp[i])
					return false;
			}
			return Port == config.Port && SrcPort == config.SrcPort;
		}

		//
		// Serializer functions:
		//

		public tIpAddress ToXmlParams()
		{
			tIpAddress extIp = new tIpAddress();
			extIp.ip = string.Join(".", Ip);
			extIp.port = Port;
			// The source is written only when one is set.
			if (SrcPort != 0 || Array.Exists(SrcIp, b => b != 0))
			{
				extIp.src_ip = string.Join(".", SrcIp);
				extIp.src_port = SrcPort;
			}
			return extIp;
		}

		public void FromXmlParams(tIpAddress extIp)
		{
			Ip = ParseIp(extIp.ip);
			Port = extIp.port;
			SrcIp = ParseIp(extIp.src_ip);
			SrcPort = extIp.src_portSpecified ? extIp.src_port : 0;
		}

		private static byte[] ParseIp(string text)
		{
			if (text == null)
				return new byte[4];
			string[] parts = text.Split('.');
			if (parts.Length != 4)
				throw new ApplicationException("Invalid IP address: " + text);
			return Array.ConvertAll(parts, byte.Parse);
		}
	}
}
