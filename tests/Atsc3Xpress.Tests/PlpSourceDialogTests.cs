/*
 * Tests that the PLP source dialog returns the same source it was given, for each of four source
 * kinds, and that picking the file option with filtering off yields no IP filter entries. Sources
 * builds the cases. The theory runs each one through SetPlpSource and then GetPlpSource on a fresh
 * dialog.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Atsc3Config;
using Atsc3Controls;
using Atsc3Utils;
using Xunit;

namespace Atsc3Xpress.Tests
{
    public class PlpSourceDialogTests
    {
        /// <summary>
        /// Builds a four-byte address from four ints, each cast to byte.
        /// </summary>
        static byte[] Ip(int a, int b, int c, int d) { return new byte[] { (byte)a, (byte)b, (byte)c, (byte)d }; }

        public static IEnumerable<object[]> Sources()
        {
            // The input adapters must be ones the dialog lists.
            List<NicDevice.NicDescr> nics = null;
            // The scan fills the list, and the last adapter found is used; a blank four-byte
            // address is the fallback when the scan finds none.
            NicDevice.Scan(ref nics);
            byte[] adapter = nics.Count > 0 ? nics[nics.Count - 1].m_Ip : new byte[4];

            yield return new object[] { new TPlpInPrbs(12345678, 188) };

            TPlpInPcapFile file = new TPlpInPcapFile();
            file.Filename = "/data/capture.pcap";
            file.IpFilter.Add(new TIpAddress(Ip(239, 0, 0, 1), 5001));
            file.IpFilter.Add(new TIpAddress(Ip(239, 0, 0, 2), 5002));
            yield return new object[] { file };

            TPlpInAlpIp alp = new TPlpInAlpIp();
            alp.m_Ip = new TIpAddress(Ip(239, 9, 9, 9), 30000);
            alp.m_IpInpAdapter = new TIpAddress(adapter, 0);
            yield return new object[] { alp };

            TPlpInIp ip = new TPlpInIp();
            // The four-argument form adds a source address, so the round trip covers that field as
            // well as group and port.
            ip.m_IpDests.Add(new TIpAddress(Ip(232, 1, 1, 1), 4000, Ip(10, 1, 2, 3), 0));
            ip.m_IpDests.Add(new TIpAddress(Ip(239, 2, 2, 2), 4002));
            ip.m_IpNewSrc = new TIpAddress(Ip(192, 168, 0, 10), 1500);
            ip.m_IpInpAdapter = new TIpAddress(adapter, 0);
            yield return new object[] { ip };
        }

        [Theory]
        [MemberData(nameof(Sources))]
        public void ASourceShownIsTheSourceRead(TPlpSource source)
        {
            using (PlpSourceDialog dialog = new PlpSourceDialog("PLP Source Selection"))
            {
                dialog.SetPlpSource(source);
                TPlpSource read = dialog.GetPlpSource();

                // The type is compared first, so a source returned as the wrong kind fails here
                // and not inside Equals.
                Assert.Equal(source.GetType(), read.GetType());
                Assert.True(read.Equals(source));
            }
        }

        [Fact]
        public void AFileSourceWithFilteringOffTakesNoStreams()
        {
            using (PlpSourceDialog dialog = new PlpSourceDialog("PLP Source Selection"))
            {
                TPlpInIp ip = new TPlpInIp();
                ip.m_IpDests.Add(new TIpAddress(Ip(239, 1, 1, 1), 5000));
                dialog.SetPlpSource(ip);
                // The stream row stays ticked from the IP source; filtering is left off.
                ((RadioButton)dialog.Controls.Find("rbFile", true)[0]).Checked = true;

                // The IP source sets a stream row before the switch; the result must still have no
                // filter entries.
                Assert.Empty(((TPlpInPcapFile)dialog.GetPlpSource()).IpFilter);
            }
        }
    }
}
