using Xunit;

namespace Atsc3Xpress.Tests
{
    public class DialogTests
    {
        [Fact]
        public void AdapterInfoShowsTheSimulatedCard()
        {
            Dtapi.DtOutputPort port = Dtapi.DtDeviceDesc.ScanOutputPorts()[1];
            using (AdapterInfoDialog dialog = new AdapterInfoDialog())
            {
                dialog.SetAdapterInfo(port.m_Serial, port.m_Port);
                string info = ModalDialog.Read<AdapterInfoDialog, string>(() => dialog.ShowDialog(), d => ModalDialog.Text(d, "tbInfo"));
                Assert.Contains("Serial number: " + port.m_Serial, info);
                Assert.Contains("Port: 2 (RF", info);
            }
        }
    }
}
