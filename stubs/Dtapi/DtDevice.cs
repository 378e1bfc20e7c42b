// Stand-in for the modulator card's driver API (namespace Dtapi), which no registry serves: the
// scan for modulator cards. No card is here: the stand-in simulates one modulator card with two
// RF output ports. See README.md.
using System.Collections.Generic;

namespace Dtapi
{
    // An output port of a modulator card.
    public class DtOutputPort
    {
        public long m_Serial;
        public int m_Port;
        public string m_Type;
    }

    // A modulator card.
    public class DtDeviceDesc
    {
        public long m_Serial;
        public string m_TypeName;
        public string m_FirmwareVersion;
        public string m_DriverVersion;
        public double m_MinFreqMHz;
        public double m_MaxFreqMHz;
        public double m_MinLevelDbm;
        public double m_MaxLevelDbm;
        public List<DtOutputPort> m_Ports = new List<DtOutputPort>();

        private static readonly DtDeviceDesc Simulated = CreateSimulated();

        private static DtDeviceDesc CreateSimulated()
        {
            DtDeviceDesc card = new DtDeviceDesc();
            card.m_Serial = 4700000001;
            card.m_TypeName = "Simulated ATSC 3.0 modulator (no card present)";
            card.m_FirmwareVersion = "1";
            card.m_DriverVersion = "stand-in";
            card.m_MinFreqMHz = 47;
            card.m_MaxFreqMHz = 862;
            card.m_MinLevelDbm = -50;
            card.m_MaxLevelDbm = 0;
            for (int port = 1; port <= 2; port++)
                card.m_Ports.Add(new DtOutputPort { m_Serial = card.m_Serial, m_Port = port, m_Type = "RF" });
            return card;
        }

        // The output ports of the cards present.
        public static List<DtOutputPort> ScanOutputPorts()
        {
            return new List<DtOutputPort>(Simulated.m_Ports);
        }

        // The card with the serial number; null when none is present.
        public static DtDeviceDesc Find(long serial)
        {
            return serial == Simulated.m_Serial ? Simulated : null;
        }
    }
}
