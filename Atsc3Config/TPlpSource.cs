using System;
using System.Collections.Generic;

namespace Atsc3Config
{
	/// <summary>
	/// The input of a PLP: PRBS data, a PCAP file, ALP over UDP or IP multicast (see PlpSource.cs).
	/// In the settings file a source is the one element inside the PLP's Source.
	/// </summary>
	public abstract class TPlpSource
	{
		public abstract TPlpSource MyClone();

		public abstract bool Equals(TPlpSource config);

		// The multicast flows this source puts into the PLP, for a user-defined LMT.
		public abstract void DetermineLmtPars(ref List<TLmtMulticast> Multicasts);

		//
		// Serializer functions:
		//

		public abstract ModulationParametersAtsc3SubframePlpSource ToXmlParams();

		public abstract void FromXmlParams(ModulationParametersAtsc3SubframePlpSource extSrc);

		// Creates the source of the kind the XML names.
		public static TPlpSource CreateFromXmlParams(ModulationParametersAtsc3SubframePlpSource extSrc)
		{
			TPlpSource src;

			if (extSrc.Item is ModulationParametersAtsc3SubframePlpSourcePrbs)
				src = new TPlpInPrbs(0, 0);
			else if (extSrc.Item is ModulationParametersAtsc3SubframePlpSourcePcapFile)
				src = new TPlpInPcapFile();
			else if (extSrc.Item is tIpAddress)
				src = new TPlpInAlpIp();
			else if (extSrc.Item is ModulationParametersAtsc3SubframePlpSourceIP)
				src = new TPlpInIp();
			else
				throw new ApplicationException("Unsupported PLP source");

			src.FromXmlParams(extSrc);
			return src;
		}

		// Helpers for the optional addresses of the sources.
		protected static tIpAddress IpToXml(TIpAddress ip)
		{
			return ip != null ? ip.ToXmlParams() : null;
		}

		protected static TIpAddress IpFromXml(tIpAddress extIp)
		{
			if (extIp == null)
				return null;
			TIpAddress ip = new TIpAddress();
			ip.FromXmlParams(extIp);
			return ip;
		}
	}
}
