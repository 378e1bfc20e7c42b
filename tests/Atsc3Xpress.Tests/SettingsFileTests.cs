/*
 * Checks that a full settings set survives a write to disk and a read back, and that copies made
 * with op_Assign are independent of their source. FullSettings builds the settings set both tests
 * start from. The file test goes TModParams to ModulationParameters, through Atsc3XpressSerializer
 * to a temp file, and back the same way. It also checks that Equals notices a changed field and
 * that missing signaling in the file yields default signaling.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Atsc3Config;
using Atsc3Serializer;
using Xunit;

namespace Atsc3Xpress.Tests
{
    public class SettingsFileTests
    {
        static byte[] Ip(int a, int b, int c, int d) { return new byte[] { (byte)a, (byte)b, (byte)c, (byte)d }; }

        // A settings set that uses every part of the file: two subframes, the four source kinds,
        // a manual LMT, output settings and two channel models.
        public static TModParams FullSettings()
        {
            TModParams pars = new TModParams();
            TAtsc3Pars a3 = pars.Atsc3Params;
            a3.SetDefault();
            a3.m_Bandwidth = tBandwidth.B8MHZ;
            a3.m_L1DetailVersion = 1;
            a3.m_L1DetailBsid = 4660;
            a3.m_TimeInfoFlag = tTimeInfoFlag.TIME_INFO_US;
            a3.m_TimeInfoMode = tTimeInfoMode.TIME_INFO_MODE_INIT_START_TIME_AND_FRAME_COUNTER_WRAP;
            a3.m_StartTime = new DateTime(2024, 5, 6, 7, 8, 9);

            TAtsc3SubframePars sf2 = new TAtsc3SubframePars();
            sf2.m_FftSize = tFftSize.Mode32K;
            sf2.m_MimoMode = tMimoMode.MIXED;
            sf2.m_Miso = tMiso.UP256;
            sf2.m_MisoNumTx = 3;
            sf2.m_MisoTxIndexChan2 = 2;
            // Adding sf2 gives two subframes. sf2.m_Plps[0] is set below without an Add, so a new
            // subframe already holds one PLP.
            a3.m_Subframes.Add(sf2);

            TPlpInPcapFile file = new TPlpInPcapFile();
            file.Filename = "/data/in.pcap";
            file.IpFilter.Add(new TIpAddress(Ip(239, 1, 1, 1), 5000));
            // Subframe 0 already has one PLP after SetDefault, so this file-source PLP lands at
            // index 1, which the copy test depends on.
            a3.m_Subframes[0].m_Plps.Add(new TAtsc3PlpPars(1) { PlpSource = file, m_TiMode = tTiMode.HTI });

            TPlpInAlpIp alp = new TPlpInAlpIp();
            alp.m_Ip = new TIpAddress(Ip(239, 2, 2, 2), 4000);
            alp.m_IpInpAdapter = new TIpAddress(Ip(10, 0, 0, 5), 0);
            sf2.m_Plps[0].PlpSource = alp;
            sf2.m_Plps[0].m_Id = 2;
            sf2.m_Plps[0].m_PlpMimo = true;

            TPlpInIp ip = new TPlpInIp();
            ip.m_IpDests.Add(new TIpAddress(Ip(239, 3, 3, 3), 3000, Ip(192, 168, 1, 9), 0));
            ip.m_IpNewSrc = new TIpAddress(Ip(10, 1, 1, 1), 1234);
            ip.m_IpInpAdapter = new TIpAddress(Ip(10, 0, 0, 6), 0);
            // The core-layer id 2 points at the ALP PLP whose m_Id was set to 2 above.
            sf2.m_Plps.Add(new TAtsc3PlpPars(3) { PlpSource = ip, m_Layer = tPlpLayer.eEnhancedLayer, m_CoreLayerPlpId = 2 });

            TLmt lmt = a3.m_Signaling.m_Lmt;
            lmt.m_GenerationMode = tLmtGenMode.LMT_GENMODE_MANUAL;
            lmt.m_KoreanMode = true;
            TLmtPlp lmtPlp = new TLmtPlp { m_PlpId = 3 };
            // The manual LMT entry takes its multicasts from the IP source, and its PLP id 3
            // matches the PLP added above.
            ip.DetermineLmtPars(ref lmtPlp.m_Multicasts);
            lmt.m_Plps.Add(lmtPlp);

            pars.OutputPars.IqFormat = tIqFormat.IQ_DISK_DATA_F32_CPX_COMPR;
            pars.OutputPars.Basename = "/tmp/out";
            pars.OutputPars.NumFrames = 12;
            pars.OutputPars.TestPoints = new[] { 1, 4 };

            pars.ChanModParams0.Enabled = true;
            pars.ChanModParams0.SnrDbEnabled = true;
            pars.ChanModParams0.SnrDb = 23.5;
            pars.ChanModParams0.XpdEnabled = true;
            pars.ChanModParams0.XpdMatrix[1] = new TPolar(0.25, 45);
            pars.ChanModParams1.PathsEnabled = true;
            pars.ChanModParams1.TxmitPaths.Add(new TChModPathParams { AttenDb = 3, DelayUs = 1.5 });
            return pars;
        }

        [Fact]
        public void SettingsWrittenToAFileReadBackEqual()
        {
            TModParams pars = FullSettings();
            string file = Path.GetTempFileName();
            try
            {
                // Writes and reads with separate serializer instances, so nothing held in one
                // instance can make the round trip pass.
                new Atsc3XpressSerializer().WriteConfig(file, pars.ToXmlParams(), typeof(ModulationParameters));
                ModulationParameters xml = (ModulationParameters)new Atsc3XpressSerializer().ReadConfig(file, typeof(ModulationParameters));
                TModParams read = new TModParams();
                read.FromXmlParams(xml);

                Assert.True(read.Equals(pars));
                // Equals alone would not show which source kind came back. Index [1][1] is the IP
                // source, and its first source byte must be 192, as set in FullSettings.
                Assert.IsType<TPlpInIp>(read.Atsc3Params.m_Subframes[1].m_Plps[1].PlpSource);
                Assert.Equal(192, ((TPlpInIp)read.Atsc3Params.m_Subframes[1].m_Plps[1].PlpSource).m_IpDests[0].SrcIp[0]);

                // Changing one field after an equal read proves Equals compares that field.
                read.Atsc3Params.m_Subframes[1].m_Plps[0].m_PlpMimoPhaseHopping = true;
                Assert.False(read.Equals(pars));

                // A file without signaling keeps the signaling's defaults.
                xml.Atsc3._Signaling = null;
                // Reading into an already filled object checks that missing signaling resets to
                // defaults instead of keeping the earlier values.
                read.FromXmlParams(xml);
                Assert.True(read.Atsc3Params.m_Signaling.Equals(new TSignaling()));
            }
            finally
            {
                // Runs even when an assertion fails, so the temp file is always removed.
                File.Delete(file);
            }
        }

        [Fact]
        public void CopiesShareNothingWithTheirSource()
        {
            TModParams pars = FullSettings();
            TModParams copy = new TModParams().op_Assign(pars);

            ((TPlpInPcapFile)pars.Atsc3Params.m_Subframes[0].m_Plps[1].PlpSource).IpFilter[0].Ip[3] = 9;
            pars.Atsc3Params.m_Signaling.m_Lmt.m_Plps[0].m_Multicasts[0].m_IpDst.Port = 1;
            pars.ChanModParams0.XpdMatrix[1].Amp = 0.5;

            Assert.False(copy.Equals(pars));
            // Comparing against a fresh copy of new settings shows the copy itself was left
            // untouched by those changes.
            Assert.True(copy.Equals(new TModParams().op_Assign(FullSettings())));
        }
    }
}
