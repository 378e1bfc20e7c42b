using Atsc3Config;
using Xunit;

namespace Atsc3Xpress.Tests
{
    public class DriverParamsTests
    {
        [Fact]
        public unsafe void SettingsThroughTheDriverStructsComeBackEqual()
        {
            TAtsc3Pars pars = SettingsFileTests.FullSettings().Atsc3Params;
            pars.m_Subframes[0].m_Plps[1].m_HtiNumTiBlocks = 4;
            // The three MIMO modes, which the driver holds as two flags.
            pars.m_Subframes[0].m_MimoMode = tMimoMode.MIXED;
            pars.m_Subframes[1].m_MimoMode = tMimoMode.MIMO;
            pars.m_Subframes.Add(new TAtsc3SubframePars());
            pars.m_Subframes[1].m_Plps[1].m_PlpMimoIqInterleaving = true;
            pars.m_Subframes[1].m_Plps.Add(new TAtsc3PlpPars(7) { m_PlpSize = 1000, m_CtiDepth = tCtiDepth.CTI_DEPTH_887 });
            pars.m_TxIdAddressChan2 = 77;
            pars.m_FrameLength = 321;
            foreach (TAtsc3SubframePars sf in pars.m_Subframes)
                sf.m_Plps.ForEach(plp => plp.PlpSource = new TPlpInPrbs(50000000, 1200));

            Dtapi.DtAtsc3Pars driver = new Dtapi.DtAtsc3Pars();
            TAtsc3Pars back = new TAtsc3Pars();
            try
            {
                Convert2DtPars.TAtsc3ParsToDtapi(pars, &driver);
                Convert2DtPars.TAtsc3ParsFromDtapi(back, &driver);
            }
            finally
            {
                driver.Free();
            }

            // What the driver set does not hold.
            back.m_TimeInfoMode = pars.m_TimeInfoMode;
            back.m_StartTime = pars.m_StartTime;
            back.m_Signaling = pars.m_Signaling;
            Assert.True(back.Equals(pars));
        }
    }
}
