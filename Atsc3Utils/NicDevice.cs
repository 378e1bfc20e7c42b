using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace Atsc3Utils
{
    /// <summary>
    /// The network adapters of this machine that have an IPv4 address, for choosing the adapter an
    /// IP input is received on.
    /// </summary>
    public class NicDevice
    {
        public class NicDescr
        {
            public byte[] m_Ip;
            public string m_Description;
        }

        // One entry per IPv4 address of an adapter that is up, numbered from 1.
        public static void Scan(ref List<NicDescr> nics)
        {
            nics = new List<NicDescr>();
            foreach (NetworkInterface adapter in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (adapter.OperationalStatus != OperationalStatus.Up)
                    continue;
                foreach (UnicastIPAddressInformation address in adapter.GetIPProperties().UnicastAddresses)
                {
                    if (address.Address.AddressFamily != AddressFamily.InterNetwork)
                        continue;
                    NicDescr nic = new NicDescr();
                    nic.m_Ip = address.Address.GetAddressBytes();
                    nic.m_Description = (nics.Count + 1) + ": " + address.Address + " (" + adapter.Name + ")";
                    nics.Add(nic);
                }
            }
        }
    }
}
