/*
 * Runs and reports the signal generation of the main form, and converts configuration files to and
 * from the driver's XML text. ExecuteConfigFile loads a file, sets up the status strip for either
 * a progress bar or an elapsed-time clock, starts backgroundWorker1 and drains the named cancel
 * semaphore. DoWork then gathers the settings from the controls, initialises the native encoder
 * and runs its main loop. Progress reaches ProgressChanged, and the loop's Atsc3EncodeResult comes
 * back through e.Result to RunWorkerCompleted, which restores the idle state, releases
 * m_SemCancelGenConf and may close the form. timer1_Tick polls for cancel requests and refreshes
 * the clock.
 */
using System;
using System.Windows.Forms;
using System.IO;
using Atsc3Controls;
using Atsc3Config;
using System.Drawing;
using System.ComponentModel;
using System.Threading;
using System.Xml.Schema;
using System.Xml.Serialization;
using Atsc3Serializer;

namespace Atsc3Xpress
{
    public partial class MainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Pairs a parameter field name with the label its control shows in the window, as one
        /// entry of the lookup table in ParName2GuiName.
        /// </summary>
        class Par2GuiName
        {
            public string ParName;
            public string GuiName;

            public Par2GuiName(string parName, string guiName)
            {
                ParName = parName;
                GuiName = guiName;
            }
        }
      
        /// <summary>
        /// Turns a parameter field name into a message prefix naming its control, found by a linear
        /// search of a table rebuilt on each call; "m_Papr" gives Field "PAPR" with the label in
        /// double quotes, and a name not in the table gives an empty string.
        /// </summary>
        private string ParName2GuiName(string parName)
        {
            Par2GuiName[] name2name = new Par2GuiName[]{
                new Par2GuiName("m_Bandwidth","Bandwidth"),
                new Par2GuiName("m_MinorVersion","Minor Version"),
                new Par2GuiName("m_EasWakeup","AES Wakeup"),
                new Par2GuiName("m_Papr","PAPR"),
                new Par2GuiName("m_TxIdInjectLevelCode","TxID Level"),
                new Par2GuiName("m_TxIdAddress","TxID  Address"),
                new Par2GuiName("m_TxIdInjectLevelCodeChan2","TxID Level channel2"),
                new Par2GuiName("m_TxIdAddressChan2","TxID  Address channel 2"),
                new Par2GuiName("m_MimoPilot","MIMO pilot encoding"),
                new Par2GuiName("m_PreambleFftSize","Preamble FFT-Size"),
                new Par2GuiName("m_PreambleGuardInterval","Preamble Guard Interval"),
                new Par2GuiName("m_PreamblePilotDx","Preamble Pilot Pattern"),
                new Par2GuiName("m_L1BasicFecMode","L1-Basic FEC"),
                new Par2GuiName("m_PreambleReducedCarriers","Preamble Carrier Reduct"),
                new Par2GuiName("m_L1DetailFecMode","Preamble L1-Detail FEC"),
                new Par2GuiName("m_L1DetailAddParity","Preamble L1D Add Parity"),
                new Par2GuiName("m_L1DetailVersion","Preamble L1Detail Version"),
                new Par2GuiName("m_L1BasicVersion","Preamble L1Basic Version"),
                new Par2GuiName("m_BsId","Preamble BSID"),
                new Par2GuiName("m_TimeInfoFlag","Time Info Insertion"),
                new Par2GuiName("m_FrameLengthMode" ,"Frame Mode"),
                new Par2GuiName("m_FrameLength"   ,"Frame Length"),
                new Par2GuiName("m_FftSize"       ,"FFT-Size"),
                new Par2GuiName("m_GuardInterval" ,"Guard Interval"),
                new Par2GuiName("m_PilotPattern"  ,"Pilot Pattern"),
                new Par2GuiName("m_PilotBoost"    ,"Pilot Boost"),
                new Par2GuiName("m_ReducedCarriers","Carrier Reduct"),
                new Par2GuiName("m_SbsFirst"      ,"SBS First"),
                new Par2GuiName("m_SbsLast"       ,"SBS Last"),
                new Par2GuiName("m_NumOfdmSymbols","Num Symbols"),
                new Par2GuiName("m_FreqInterleaver","Freq IL"),
                new Par2GuiName("m_Miso","MISO"),
                new Par2GuiName("m_MisoNumTx","MISO NUM TX"),
                new Par2GuiName("m_MisoTxIndex","MSIDO TX Idx"),
                new Par2GuiName("m_Id","PLP-ID"),
                new Par2GuiName("m_Modulation","Modulation"),
                new Par2GuiName("m_CodeRate","Code Rate"),
                new Par2GuiName("m_FecCodeLength" ,"FEC Length"),
                new Par2GuiName("m_FecOuterCode"  ,"FEC Outer"),
                new Par2GuiName("m_LlsFlag","LLS"),
                new Par2GuiName("m_Layer","Core"),
                new Par2GuiName("m_LdmInjectLevel","LDM Level"),
                new Par2GuiName("m_PlpType"        ,"Disp"),
                new Par2GuiName("m_NumSubslices"   ,"Num Subslices"),
                new Par2GuiName("m_SubsliceInterval","Subslice Interval"),
                new Par2GuiName("m_TiMode"         ,"TI-Mode"),
                new Par2GuiName("m_CtiDepth"       ,"CTI Depth"),
                new Par2GuiName("m_TiExtInterleaving","Ext IL"),
                new Par2GuiName("m_HtiInterSubframe"  ,"HTI I-Subfr"),
                new Par2GuiName("m_HtiNumTiBlocks"  ,"HTI Num TI-blocks"),
                new Par2GuiName("m_HtiNumFecBlocksMax","HTI Max FEC-blocks"),
                new Par2GuiName("m_HtiCellInterleaver","HTI Cell IL"),
                new Par2GuiName("m_CoreLayerPlpId"    ,"Core PLP-ID"),
                new Par2GuiName("m_PlpSize"           ,"PLP-Size"),
                new Par2GuiName("m_PlpStart"          ,"PLP-Start"),
                new Par2GuiName("m_HtiNumFecBlocks"   ,"HTI Num FEC-blocks"),
                new Par2GuiName("m_PlpMimoStreamCombining","PLP MIMO Stream Combining"),
                new Par2GuiName("m_PlpMimoIqInterleaving"  ,"PLP MIMO IQ Interleaving"),
                new Par2GuiName("m_PlpMimoPhaseHopping"    ,"PLP MIMO Phase Hopping")};

            for (int i = 0; i < name2name.Length;i++ )
            {
                // String equality here is ordinal and case-sensitive, and the first matching entry
                // wins.
                if (name2name[i].ParName == parName)
                {
                    string quote = "\"";
                    return "Field " + quote + name2name[i].GuiName + quote;
                }
            }
            return "";
         }

        /// <summary>
        /// Gives the channel bandwidth in Hz for the three listed enum values; any other value
        /// gives -1.
        /// </summary>
        private int ConvertBandwidth(tBandwidth bw)
        {
            switch (bw)
            {
                case tBandwidth.B6MHZ: return 6000000;
                case tBandwidth.B7MHZ: return 7000000;
                case tBandwidth.B8MHZ: return 8000000;
                default: break;
            }
            return -1;
        }

        /// <summary>
        /// Gives the sample rate in Hz for a bandwidth, each being 1.152 times the bandwidth:
        /// 6,000,000 × 1.152 = 6,912,000 for 6 MHz. Any other value gives -1.
        /// </summary>
        int ConvertSamplerate(tBandwidth bw)
        {
            switch (bw)
            {
                case tBandwidth.B6MHZ: return 6912000;
                case tBandwidth.B7MHZ: return 8064000;
                case tBandwidth.B8MHZ: return 9216000;
                default: break;
            }
            return -1;
        }

        /// <summary>
        /// Runs on the worker thread. It reads the current settings from the form's controls, hands
        /// them to the native encoder and blocks in the encoder's main loop until generation ends.
        /// The worker and the event args are passed on to that loop, and its return value becomes
        /// e.Result.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {            
            // Cleared again at the end of this method and in RunWorkerCompleted; if the main loop
            // throws, only RunWorkerCompleted resets it.
            m_BackgroundThreadRunning = true;
            BackgroundWorker worker = sender as BackgroundWorker;

            TAtsc3Pars pars = GetAtsc3Settings();
            pars.m_Subframes = subframeParams1.GetSubframeConfig();
            pars.m_Signaling = this.signalingInfo;
            object mode = null;
            // GetSelection fills mode with the selected combo value, which is then cast to the LMT
            // generation mode.
            cbLmtGeneration.GetSelection(ref mode);
            pars.m_Signaling.m_Lmt.m_GenerationMode = (tLmtGenMode)mode;
            pars.m_Signaling.m_Lmt.m_KoreanMode = chbKoreanMode.Checked;
            // Only in manual mode are the LMT PLP entries taken from the subframe controls;
            // otherwise the signaling keeps the PLP list it already holds.
            if (pars.m_Signaling.m_Lmt.m_GenerationMode == tLmtGenMode.LMT_GENMODE_MANUAL)
                pars.m_Signaling.m_Lmt.m_Plps = this.subframeParams1.GetSubframeLmtPars();
            TOutputPars outpPars = GetOutputSettings();
            TChanModParams chanModPars = chModControl1.GetChanModSettings();
            TChanModParams chanMod2Pars = chModControl2.GetChanModSettings();

            // The license check returns the handle used as the encoder in both calls below; the
            // About dialog treats a zero handle as a demo license.
            IntPtr encoder = Module1.CheckAtsc3XpressLicense();
            // Init receives the output, modulation and both channel-model settings on the handle
            // before MainLoop runs on the same handle.
            Module1.Atsc3XpressInit(encoder, outpPars, pars, chanModPars, chanMod2Pars);
            e.Result = Module1.Atsc3XpressMainLoop(encoder, worker, e);

            m_BackgroundThreadRunning = false;
        }

        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // ProgressPercentage has to lie within the progress bar's range, or setting Value
            // throws.
            tsProgressBarIq.Value = e.ProgressPercentage;
            tlProgress.Text = e.ProgressPercentage.ToString() + "%";
            // UserState has to be a bool telling whether errors have occurred. This handler only
            // shows the label and never hides it again.
            bool hasErrors = (bool)e.UserState;
            if (hasErrors)
                lblGenerationErrors.Visible = true;
        }

        /// <summary>
        /// Back to idle when the generation has ended: the result (or the error) in the status
        /// strip, the stop confirmed to a "-stop" request, and the program closed when it runs
        /// with exit-on-stop.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            m_GeneratorState = GenState.Idle;
            m_BackgroundThreadRunning = false;
            // Generate is re-enabled only when frame information is present.
            tsButtonGenerate.Enabled = m_FrameInfo != null;
            tsMenuItemGenIq.Enabled = m_FrameInfo != null;
            tsButtonCancelIq.Enabled = false;
            tsMenuItemCancelIq.Enabled = false;
            tsProgressBarIq.Visible = false;
            tlProgress.Visible = false;
            lbTotTime.Visible = false;
            tbTotTime.Visible = false;

            toolStripStatusLabel1.Font = statusStrip1.Font;
            // An exception thrown in DoWork arrives as e.Error, and reading e.Result would then
            // throw. Otherwise e.Result holds the Atsc3EncodeResult returned by the main loop.
            if (e.Error != null)
            {
                toolStripStatusLabel1.ForeColor = Color.Red;
                toolStripStatusLabel1.Text = "Generation failed: " + e.Error.Message;
            }
            else
            {
                Atsc3EncodeResult result = (Atsc3EncodeResult)e.Result;
                // Only the Error status turns the text red; Ok and Info use the normal text
                // colour.
                toolStripStatusLabel1.ForeColor = result.Status == Atsc3EncodeResult.EncodeStatus.Error ? Color.Red : SystemColors.ControlText;
                toolStripStatusLabel1.Text = result.Message;
            }

            try
            {
                // Confirms the stop through m_SemCancelGenConf. If that semaphore is already at
                // its maximum count, Release throws SemaphoreFullException, which is ignored here.
                m_SemCancelGenConf.Release();
            }
            catch (SemaphoreFullException)
            {
            }

            // Set by ExecuteConfigFile, so a run started with exit-on-stop closes the form once
            // generation finishes.
            if (m_ExitOnStop)
                Close();
        }

        /// <summary>
        /// "-cfa file": writes the ATSC 3.0 settings of a configuration file as the driver's XML
        /// text, beside the file (name.dtapi.xml).
        /// </summary>
        public static unsafe void ConvertToDtapiXml(string filename)
        {
            // Created before the try so that the finally block frees it whether the conversion
            // succeeds or fails.
            Dtapi.DtAtsc3Pars dtPars = new Dtapi.DtAtsc3Pars();
            try
            {
                TModParams pars = new TModParams();
                // Reads the file as ModulationParameters and loads it into TModParams before the
                // driver structure is filled from it.
                pars.FromXmlParams((ModulationParameters)new Atsc3XpressSerializer().ReadConfig(filename, typeof(ModulationParameters)));
                Convert2DtPars.TAtsc3ParsToDtapi(pars.Atsc3Params, &dtPars);
                // ChangeExtension replaces only the last extension, so "cfg.xa3" becomes
                // "cfg.dtapi.xml".
                File.WriteAllText(Path.ChangeExtension(filename, ".dtapi.xml"), dtPars.ToXml());
            }
            catch (Exception ex)
            {
                // Any failure in reading, converting or writing is shown in a message box instead
                // of being thrown to the caller.
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                dtPars.Free();
            }
        }

        /// <summary>
        /// "-cfx file": makes a configuration file from the driver's XML text, beside the file
        /// (name.xa3), with the default output settings and channel models.
        /// </summary>
        public static unsafe void ConvertFromDtapiXml(string filename)
        {
            Dtapi.DtAtsc3Pars dtPars = new Dtapi.DtAtsc3Pars();
            try
            {
                // Parses the text into the driver structure first; it is then copied into a fresh
                // TModParams.
                dtPars.FromXml(File.ReadAllText(filename));
                TModParams pars = new TModParams();
                Convert2DtPars.TAtsc3ParsFromDtapi(pars.Atsc3Params, &dtPars);
                // Only the last extension is replaced, so "cfg.dtapi.xml" becomes "cfg.dtapi.xa3",
                // not "cfg.xa3".
                new Atsc3XpressSerializer().WriteConfig(Path.ChangeExtension(filename, ".xa3"), pars.ToXmlParams(), typeof(ModulationParameters));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                dtPars.Free();
            }
        }

        /// <summary>
        /// Shows the About dialog with the assembly's title, description and version. It appends
        /// "(Demo)" and an install hint when the license check returns a zero handle.
        /// </summary>
        private void OnShowAboutInfo(object sender, EventArgs e)
        {

            string appName, longAppName;
            int major=0;
            int minor=0;
            int bugfix=0;
            int buildNr=0;
            appName = null;
            longAppName = null;
            GetAppInfo(ref appName, ref longAppName, ref major, ref minor, ref bugfix, ref buildNr);
            string hint = "";
            if( Module1.CheckAtsc3XpressLicense() == IntPtr.Zero)
            {
                longAppName = longAppName + " (Demo)";
                hint = "Use DtInfo to install appropriate licenses";
            }
            
            AboutDialog dlg = new AboutDialog();
            dlg.SetAboutInfo(appName, longAppName,hint, "Version: "+major.ToString()+"."+minor.ToString()+"."+bugfix.ToString()+" Build: " + buildNr, "© 2016-2025 GarleRio Digital Video B.V.");
            dlg.ShowDialog();
            // ShowDialog does not dispose the form, so it is disposed here after the modal dialog
            // closes.
            dlg.Dispose();
        }


        /// <summary>
        /// Reads the name and version of the running assembly; the version's Build part is reported
        /// as the bug-fix number and Revision as the build number. appName stays empty without a
        /// title attribute, and longAppName stays equal to appName without a description attribute.
        /// </summary>
        public void GetAppInfo(ref string appName, ref string longAppName, ref int major, ref int minor, ref int bugFix, ref int buildNr)
        {
            System.Reflection.Assembly curAssembly = System.Reflection.Assembly.GetExecutingAssembly();
            // Get AssemblyName-object of current assembly
            Version appVersion = curAssembly.GetName().Version;
            major = appVersion.Major;
            minor = appVersion.Minor;
            bugFix = appVersion.Build;
            buildNr = appVersion.Revision;
            appName = "";
            // Get application-name attribute
            object[] attrs =
                curAssembly.GetCustomAttributes(typeof(System.Reflection.AssemblyTitleAttribute), false);
            System.Reflection.AssemblyTitleAttribute[] titleAttr =
                (System.Reflection.AssemblyTitleAttribute[])attrs;
            if (titleAttr.Length > 0) // Should always be true
                appName = titleAttr[0].Title;
            // Get long-application-name attribute
            longAppName = appName; // Intialize with appName
            object[] descrAttribs = curAssembly.GetCustomAttributes(
                typeof(System.Reflection.AssemblyDescriptionAttribute), false);

            System.Reflection.AssemblyDescriptionAttribute[] descrAttr =
                (System.Reflection.AssemblyDescriptionAttribute[])descrAttribs;
            if (descrAttr.Length > 0) // Is true if there is a long-applicatation-name attribute
                longAppName = descrAttr[0].Description;
        }

    
        /// <summary>
        /// Loads a configuration file and, if loading leaves the Generate button enabled, starts
        /// generation as the button would. exitOnStop makes the form close when that run completes,
        /// and load or start errors are shown in a message box.
        /// </summary>
        private void ExecuteConfigFile(string filename, bool exitOnStop)
        {
            try
            {
                LoadFile(filename);
                // The enabled Generate button is taken as the sign that the loaded configuration
                // can be generated.
                if (tsButtonGenerate.Enabled == true)
                {
                    TOutputPars outpPars = GetOutputSettings();
                    bool showsProgress = false;
                    // IQ file formats show a percentage progress bar. RF and ASI output run
                    // without a fixed end, so elapsed time is shown instead. Other formats leave
                    // the state unchanged and fall through to the elapsed-time display.
                    switch (outpPars.IqFormat)
                    {
                        case tIqFormat.IQ_DISK_DATA_F32_CPX_COMPR:
                        case tIqFormat.IQ_DISK_DATA_F64_CPX_COMPR:
                            m_GeneratorState = GenState.IqGen;
                            showsProgress = true;
                            tsProgressBarIq.Value = 0;
                            tlProgress.Visible = true;
                            tlProgress.Text = "0%";
                            tsProgressBarIq.Visible = true;
                            m_StartTime = DateTime.Now;
                            tbTotTime.Text = "00:00:00";
                            lbTotTime.Visible = false;
                            tbTotTime.Visible = false;
                            break;

                        case tIqFormat.IQ_OUTPUT_RF:
                        case tIqFormat.IQ_OUTPUT_ASI_188:
                            m_GeneratorState = GenState.RfGen;
                            showsProgress = false;
                            break;
                    }
                    // Show the elapsed time instead of the progress
                    if (!showsProgress)
                    {
                        tlProgress.Visible = false;
                        tlProgress.Text = "0%";
                        tsProgressBarIq.Visible = false;
                        m_StartTime = DateTime.Now;
                        tbTotTime.Text = "00:00:00";
                        lbTotTime.Visible = true;
                        tbTotTime.Visible = true;
                    }
                    // Set before the worker starts, because RunWorkerCompleted reads it.
                    m_ExitOnStop = exitOnStop;
                    tsButtonGenerate.Enabled = false;
                    tsMenuItemGenIq.Enabled = false;
                    tsButtonCancelIq.Enabled = true;
                    tsMenuItemCancelIq.Enabled = true;
                    // Returns at once: DoWork runs on a pool thread while this method goes on on
                    // the UI thread.
                    backgroundWorker1.RunWorkerAsync();

                    // Drains the named cancel-request semaphore by taking one count per 1 ms wait
                    // until none is left, so requests made before this run do not stop it. If no
                    // such semaphore exists, OpenExisting throws and the drain is skipped.
                    try
                    {
                        using Semaphore sem = Semaphore.OpenExisting("A3CancelGenReq");
                        while (sem.WaitOne(1)) ;
                    }
                    catch (Exception)
                    {
                    }

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Each tick first handles a pending cancel request. It then refreshes the elapsed-time
        /// text only when the seconds component differs from the last update.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {

            CheckIqCancelRequest();

            TimeSpan elapsedTime = DateTime.Now - m_StartTime;
            if (elapsedTime.Seconds == m_LastTime.Seconds)
                return;

            int seconds = elapsedTime.Seconds;
            int minutes = elapsedTime.Minutes;
            // Hours come from TotalHours so they do not wrap after a day: 25 h 3 min 7 s shows as
            // "25:03:07", whereas Hours would give 1.
            double hours = Math.Floor(elapsedTime.TotalHours);

            tbTotTime.Text = hours.ToString("00") + ":" + minutes.ToString("00") + ":" + seconds.ToString("00");
            // Remembered so that later ticks within the same second skip the update.
            m_LastTime = elapsedTime;

        }

        private void MainForm_SizeChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Shows the adapter information for the first output's serial number and port, with the
        /// dialog placed at the info button.
        /// </summary>
        private void btOutpInfo_Click(object sender, EventArgs e)
        {
            TOutputPars pars = GetOutputSettings();
            AdapterInfoDialog dlg = new AdapterInfoDialog();
            dlg.SetAdapterInfo(pars.OutpSerial, pars.OutpPort);
            dlg.StartPosition = FormStartPosition.Manual;
            // The button sits inside the group box, so its position in the form's client area is
            // the sum of both locations; PointToScreen then turns that into screen coordinates.
            Point fromPoint = new Point(gbIqOutput.Location.X + btOutpInfo.Location.X, gbIqOutput.Location.Y + btOutpInfo.Location.Y);
            Point toPoint = this.PointToScreen(fromPoint);
            dlg.Location = toPoint;
            dlg.ShowDialog();
            dlg.Dispose();
        }

        /// <summary>
        /// Works like btOutpInfo_Click, but for the second MIMO output, using its serial number,
        /// port and group box.
        /// </summary>
        private void btOutpInfoCh2_Click(object sender, EventArgs e)
        {
            TOutputPars pars = GetOutputSettings();
            AdapterInfoDialog dlg = new AdapterInfoDialog();
            dlg.SetAdapterInfo(pars.OutpSerialChan2, pars.OutpPortChan2);
            dlg.StartPosition = FormStartPosition.Manual;
            Point fromPoint = new Point(gbMimoOutCh2.Location.X + btOutpInfoCh2.Location.X, gbMimoOutCh2.Location.Y + btOutpInfoCh2.Location.Y);
            Point toPoint = this.PointToScreen(fromPoint);
            dlg.Location = toPoint;
            dlg.ShowDialog();
            dlg.Dispose();
        }

        /// <summary>
        /// Releases the form's own resources only when disposing managed objects. base.Dispose runs
        /// in finally, so the form is disposed even if ReleaseResources throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                    ReleaseResources();
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Generation states of the form: ExecuteConfigFile sets IqGen or RfGen from the output
        /// format, and RunWorkerCompleted returns the state to Idle.
        /// </summary>
        private enum GenState
        {
            Idle,
            Starting,
            IqGen,
            RfGen
        }
    }

}
