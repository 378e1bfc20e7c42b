// Stand-in for the modulator card's driver API (namespace Dtapi), which no registry serves.
// It holds only what the program uses; see README.md.
namespace Dtapi
{
    /// <summary>
    /// An IPv4 destination (address and UDP port), as a pcap reader's filter entry.
    /// </summary>
    public struct DtIpPars
    {
        public byte[] m_Ip;
        public int m_Port;
    }
}
