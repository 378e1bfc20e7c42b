/*
 * Sets up the main window of an ATSC 3.0 modulation generator: a parameter editor that drives an
 * IQ generator running in the background. The constructor runs the designer setup and then
 * UserInit. UserInit creates the working objects, fills each edit control with its values, labels,
 * range and start value, lists the output adapters found by the driver, subscribes the change
 * handlers, prepares the background worker and the poll timer, and loads the defaults. If a
 * configuration file was given at startup, the constructor runs it at once. MainForm_Load hides
 * the window in GUI-less mode, and ReleaseResources unloads the encoder and disposes the
 * components.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Atsc3Config;
using Atsc3Utils;
using Atsc3Controls;
using Atsc3Serializer;
using System.Threading;
using System.IO.Ports;
using NSFileDialog;

namespace Atsc3Xpress
{
    unsafe public partial class MainForm : Form
    {
        private GroupBox gbGeneral;
        private Label label1;
        private Label label9;
        private GroupBox gbFrameInfo;
        private Label label13;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel1;
        /// <summary>
        /// The custom combo boxes, numeric boxes and check boxes get their items, ranges and start
        /// values through Init in UserInit, and report edits through their ValueChanged events.
        /// </summary>
        private EvdariaComboBox cbPapr;
        private EvdariaComboBox cbBandwidth;
        private EvdariaComboBox cbEas;
        private MenuStrip menuStrip1;
        private ToolStrip toolStrip1;
        private ToolStripButton tsButtonNew;
        private ToolStripButton tsButtonOpen;
        private ToolStripButton tsButtonSave;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripMenuItem miNew;
        private ToolStripMenuItem miOpen;
        private ToolStripMenuItem tsMenuItemSave;
        private ToolStripMenuItem tsMenuItemSaveAs;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem tsMenuItemGenIq;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem tsMenuItemAbout;
        private ToolStripButton tsButtonGenerate;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private ToolStripProgressBar tsProgressBarIq;
        private ToolStripButton tsButtonCancelIq;
        private ToolStripMenuItem tsMenuItemCancelIq;
        private FolderBrowserDialog folderBrowserDialog1;
        private ToolStripLabel tlProgress;
        private ToolStripButton tsButtonClear;
        private ToolStripButton tsButtonClose;
        private ToolStripMenuItem tsMenuItemClose;
        private ToolStripMenuItem tsMenuItemClear;
        private GroupBox gbIqOutput;
        private Label lblBasename;
        private Button btBrowse;
        private TextBox tbBasename;
        private Label lblNumFr;
        private Label lbOutSize;
        private Label label32;
        private Label label34;
        private EvdariaComboBox cbIqFormat;
        private Label lblIqFormat;
        private EvdariaNumUpDown nudNumFrames;
        private ToolStripLabel tsLabelFile;
        private ToolStripTextBox tsFilename;
        private EvdariaNumUpDown nudRmsSamples;
        private Label lblRmsSamples;
        private EvdariaComboBox cbOutpSelect;
        private Label lblOutpSelect;
        private EvdariaNumUpDown nudOutpRfLevel;
        private EvdariaNumUpDown nudOutpRfChannel;
        private Label lbldBm;
        private Label lblMHz;
        private Label lblLevel;
        private Label lblChannel;
        private Label label27;
        private TextBox tbFrameDuration;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Timer timer1;
        private EvdariaCheckBox chbAppendFile;
        private Label lblGenerationErrors;
        private Label lbTestPoints;
        private TextBox tbTestPoints;
        private ToolTip toolTip1;
        private TextBox tbTotTime;
        private Label lbTotTime;
        private Label label7;
        private TabPage tabPageChan1Fading;
        private ChModControl chModControl1;
        private ChModControl chModControl2;
        private TabPage tabPageChan2Fading;
        private TabPage tabPagePapr;
        private PaprControl paprControl1;
        private TabPage tabPageSubframeConfig;
        private SubframeParams subframeParams1;
        private TabControl tabControl1;
        private EvdariaComboBox cbBsVersion;
        private GroupBox groupBox1;
        private EvdariaComboBox cbPreambleGuard;
        private Label label3;
        private EvdariaComboBox cbL1DetailAddParity;
        private EvdariaCheckBox chbLlsFlag;
        private Label label21;
        private EvdariaComboBox cbL1DetailFecMode;
        private Label label20;
        private EvdariaComboBox cbL1BasicFecMode;
        private Label label8;
        private EvdariaComboBox cbPreamblePilotDx;
        private Label label18;
        private EvdariaComboBox cbPreambleFftSize;
        private Label label11;
        private EvdariaNumUpDown udPreambleCRed;
        private Label label15;
        private GroupBox groupBox2;
        private EvdariaComboBox cbFrameMode;
        private Label label23;
        private Label label25;
        private EvdariaNumUpDown udFrameLength;
        private GroupBox groupBox3;
        private EvdariaTextBox tbStartDateTime;
        private EvdariaComboBox cbTimeInfo;
        private Label label5;
        private EvdariaCheckBox chbUseStartTime;
        private Label label6;
        private GroupBox groupBox5;
        private EvdariaComboBox cbSubframe;
        private GroupBox groupBox4;
        private TextBox tbPreambleNumSymbols;
        private Label label10;
        private TextBox tbPreambleNumL1DCells;
        private Label label4;
        private TextBox tbPreambleNumPlpCells;
        private Label label16;
        private TextBox tbPreambleNumCellsInNextSymbol;
        private Label label14;
        private TextBox tbPreambleNumCellsInFirstSymbol;
        private Label label12;
        private TextBox tbPreambleNumL1BCells;
        private Label label2;
        private TextBox tbSubframeDuration;
        private TextBox tbSubframeNumCellsInDataSym;
        private Label label17;
        private TextBox tbSubframeNumDataCells;
        private Label label26;
        private TextBox tbSubframeNumCellsinSbsSym;
        private Label label19;
        private Label label22;
        private Label label28;
        private Label label30;
        private Label label29;
        private GroupBox PLP;
        private EvdariaComboBox cbPlpInfo;
        private Label label33;
        private Label label24;
        private TextBox tbPlpBbFramerate;
        private TextBox tbPlpBitrate;
        private Label label35;
        private Label label31;
        private EvdariaComboBox cbTxIdLvl;
        private Label label36;
        private EvdariaNumUpDown udTxIdAddr;
        private Label label37;
        private ToolStripStatusLabel toolStripStatusLabel2;
        private EvdariaComboBox cbLmtGeneration;
        private Label lblLmt;
        private GroupBox gbSignaling;
        private EvdariaComboBox cbL1DetailVersion;
        private Label label39;
        private EvdariaNumUpDown udL1DetailBsid;
        private Label label38;
        private EvdariaCheckBox chbKoreanMode;
        private EvdariaCheckBox chbResetTimeOnFileWrap;
        private TextBox tbPlpSize;
        private TextBox tbPlpStart;
        private Label label40;
        private Label label41;
        private protected Label label42;
        private protected TextBox tbSubframeNumDummyCells;
        private TextBox tbPlpFecBlockSize;
        private Label label44;
        private TextBox tbPlpNumTiCells;
        private Label label43;
        private EvdariaComboBox cbMimoPilot;
        private Label label47;
        private EvdariaComboBox cbTxIdLvlCh2;
        private Label label46;
        private EvdariaNumUpDown udTxIdAddrCh2;
        private Label label45;
        private EvdariaComboBox cbL1BasicVersion;
        private Label label48;
        private EvdariaNumUpDown nudOutpRfLevelCh2;
        private EvdariaComboBox cbOutpSelectCh2;
        private GroupBox gbMimoOutCh2;
        private Label lbldBmCh2;
        private Label lblAdapterCh2;
        private Label lblLevelCh2;
        private GroupBox gbMimo;
        private Button btOutpInfoCh2;
        private Button btOutpInfo;
        private EvdariaComboBox cbSisoOutput;
        private Label label49;

        /// <summary>
        /// The signaling settings object; UserInit creates it before any handler is subscribed.
        /// </summary>
        private TSignaling signalingInfo;

        /// <summary>
        /// Path of the loaded configuration; UserInit sets it to the empty string, meaning no file
        /// yet.
        /// </summary>
        private string m_CurrentFile;
        private CGenFileDialog m_ConfigFileDialog;
        private CGenFileDialog m_IqOutFileDialog;
        /// <summary>
        /// True when the licence check in UserInit returned a non-zero pointer.
        /// </summary>
        private bool m_Licensed;
        private TModParams m_RefConfig;
        private bool m_ExitOnStop;
        private bool m_RestartModulator;
        /// <summary>
        /// Starts as GenState.Idle in UserInit.
        /// </summary>
        private GenState m_GeneratorState;
        private bool m_BackgroundThreadRunning;
        private Semaphore m_SemCancelGenReq;
        private Semaphore m_SemCancelGenConf;
        private DateTime m_StartTime;
        private TimeSpan m_LastTime;
        private bool m_PreventRecursion;
        private bool m_IsUsingMimo;
        private long m_Counter1;
        private long m_Counter2;
        private string m_CurBasename;
        // The frame figures of the last valid parameter set; null while the set is invalid.
        private Dtapi.DtAtsc3ParamInfo m_FrameInfo;

        /// <summary>
        /// Builds the controls, configures them, and optionally runs a startup configuration file
        /// before the window is ever shown.
        /// </summary>
        public MainForm()
		{
            m_IsUsingMimo = false;
            // If the designer setup, UserInit or the startup file throws, the form's resources are
            // disposed first. The bare rethrow then passes the original exception and its stack
            // trace on to the caller.
            try
            {
                InitializeComponent();
                UserInit();
                // The Load handler is attached only after UserInit, so it runs later, when the
                // form is first shown.
                this.Load += new System.EventHandler(this.MainForm_Load);

                // An empty ConfigFile means none was given on the command line. The file then runs
                // inside the constructor, before Load, together with the ExitOnStop setting from
                // startup.
                if (StartupParams.ConfigFile != "")
                {
                    ExecuteConfigFile(StartupParams.ConfigFile, StartupParams.ExitOnStop);
                }
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// The form's own setup after the designer's: the objects the form works with, the lists,
        /// ranges and formats of the edit controls, the adapter lists from the driver, the event
        /// handlers, and the defaults.
        /// </summary>
        private void UserInit()
        {
            m_CurrentFile = "";
            m_CurBasename = "";
            // Two separate dialogs: one for configuration files and one for the IQ output file.
            m_ConfigFileDialog = new CGenFileDialog();
            m_IqOutFileDialog = new CGenFileDialog();
            m_RefConfig = new TModParams();
            signalingInfo = new TSignaling();
            // Both this licence check and ReleaseResources use the pointer that
            // CheckAtsc3XpressLicense returns. Here only its being non-zero counts.
            m_Licensed = Module1.CheckAtsc3XpressLicense() != IntPtr.Zero;
            m_GeneratorState = GenState.Idle;
            // A request to stop the generation (from "-stop") and its confirmation.
            m_SemCancelGenReq = new Semaphore(0, 1, "A3CancelGenReq");
            // Both semaphores start at count 0 with a maximum of 1. Because they are named, they
            // are shared between processes, so another process can open them by name to signal or
            // wait. A second Release before a Wait exceeds the maximum and throws
            // SemaphoreFullException.
            m_SemCancelGenConf = new Semaphore(0, 1, "A3CancelGenConf");

            // General
            cbBandwidth.Init(true, new object[] { tBandwidth.B6MHZ, tBandwidth.B7MHZ, tBandwidth.B8MHZ },
                new string[] { "6 MHz", "7 MHz", "8 MHz" }, tBandwidth.B6MHZ, "Channel bandwidth");
            cbBsVersion.Init(true, new object[] { 0, 1, 2, 3, 4, 5, 6, 7 }, new string[] { "0", "1", "2", "3", "4", "5", "6", "7" }, 0,
                "Bootstrap minor version");
            cbEas.Init(true, new object[] { 0, 1, 2, 3 }, new string[] { "0", "1", "2", "3" }, 0, "Emergency alert wake-up bits");
            cbPapr.Init(true, new object[] { tPapr.PAPR_NONE, tPapr.PAPR_ACE, tPapr.PAPR_TR, tPapr.PAPR_ACE_TR },
                new string[] { "None", "ACE", "TR", "ACE+TR" }, tPapr.PAPR_NONE, "Peak to average power reduction");
            // Enum.GetValues returns the members in ascending order of their numeric value. The 11
            // labels below are matched to them by position, so the label order must follow the
            // enum order. Both TxID level boxes share the same two arrays.
            object[] txIdLevels = (object[])Array.ConvertAll((tTxIdLvl[])Enum.GetValues(typeof(tTxIdLvl)), l => (object)l);
            string[] txIdLabels = { "Off", "45 dB", "42 dB", "39 dB", "36 dB", "33 dB", "30 dB", "27 dB", "24 dB", "21 dB", "18 dB" };
            cbTxIdLvl.Init(true, txIdLevels, txIdLabels, tTxIdLvl.TXID_LVL_OFF, "TxID injection level");
            cbTxIdLvlCh2.Init(true, txIdLevels, txIdLabels, tTxIdLvl.TXID_LVL_OFF, "TxID injection level of MIMO channel 2");
            // The accepted range 0..8191 is the largest 13-bit value; the start value is 0.
            udTxIdAddr.Init(1, 100, true, 0, 8191, 0, 1, null, DecToText, "TxID address: 0..8191");
            udTxIdAddrCh2.Init(1, 100, true, 0, 8191, 0, 1, null, DecToText, "TxID address of MIMO channel 2: 0..8191");
            // These two boxes start with no items and no selection (null).
            cbMimoPilot.Init(true, new object[0], new string[0], null, "MIMO pilot encoding");
            cbSisoOutput.Init(true, new object[0], new string[0], null, "Output of SISO subframes with MIMO");

            // Preamble
            cbPreambleFftSize.Init(true, new object[] { tFftSize.Mode8K, tFftSize.Mode16K, tFftSize.Mode32K },
                new string[] { "8K", "16K", "32K" }, tFftSize.Mode16K, "Preamble FFT size");
            udPreambleCRed.Init(1, 1, false, 0, 4, 0, 1, null, DecToText, "Preamble carrier reduction coefficient: 0..4");
            // As with the TxID levels, the 12 guard labels pair by position with the enum members
            // in ascending value order, so Option5_1024 must sit at the position labelled
            // "5_1024".
            cbPreambleGuard.Init(true, (object[])Array.ConvertAll((tGuardItv[])Enum.GetValues(typeof(tGuardItv)), g => (object)g),
                new string[] { "1_192", "2_384", "3_512", "4_768", "5_1024", "6_1536", "7_2048", "8_2432", "9_3072", "10_3648", "11_4096", "12_4864" },
                tGuardItv.Option5_1024, "Preamble guard interval");
            cbPreamblePilotDx.Init(true, (object[])Array.ConvertAll((tPilotDx[])Enum.GetValues(typeof(tPilotDx)), d => (object)d),
                new string[] { "3", "4", "6", "8", "12", "16", "24", "32" }, tPilotDx.DX_6, "Preamble pilot spacing Dx");
            // The stored FEC mode is one less than the number shown: picking "Mode 3" stores 2.
            // Both the L1-Basic and L1-Detail boxes use these arrays.
            object[] fecModes = { 0, 1, 2, 3, 4, 5, 6 };
            string[] fecModeLabels = { "Mode 1", "Mode 2", "Mode 3", "Mode 4", "Mode 5", "Mode 6", "Mode 7" };
            cbL1BasicFecMode.Init(true, fecModes, fecModeLabels, 0, "L1-Basic FEC mode");
            cbL1DetailFecMode.Init(true, fecModes, fecModeLabels, 0, "L1-Detail FEC mode");
            cbL1DetailAddParity.Init(true, new object[] { 0, 1, 2 }, new string[] { "Off", "K=1", "K=2" }, 0, "L1-Detail additional parity");
            object[] versions = { 0, 1, 2, 3, 4, 5, 6, 7 };
            string[] versionLabels = { "0", "1", "2", "3", "4", "5", "6", "7" };
            cbL1BasicVersion.Init(true, versions, versionLabels, 0, "L1-Basic version");
            cbL1DetailVersion.Init(true, versions, versionLabels, 0, "L1-Detail version");
            // 65535 is the largest 16-bit value; the tooltip notes that the ID needs L1-Detail
            // version above 0.
            udL1DetailBsid.Init(1, 256, true, 0, 65535, 0, 1, null, DecToText, "Broadcast stream ID: 0..65535 (needs L1-Detail version > 0)");

            // Frame, time info, signaling
            cbFrameMode.Init(true, new object[] { tFrameLengthMode.FRAME_LENGTH_MODE_INIT, tFrameLengthMode.FRAME_LENGTH_MODE_SYMBOL_ALIGNED },
                new string[] { "Time aligned", "Symbol aligned" }, tFrameLengthMode.FRAME_LENGTH_MODE_INIT, "Frame length mode");
            // Frame length 50..5000 ms, starting at 1000 ms.
            udFrameLength.Init(5, 50, false, 50, 5000, 1000, 1, null, DecToText, "Frame length: 50..5000 ms, in steps of 5 ms");
            cbTimeInfo.Init(true, new object[] { tTimeInfoFlag.TIME_INFO_OFF, tTimeInfoFlag.TIME_INFO_MS, tTimeInfoFlag.TIME_INFO_US, tTimeInfoFlag.TIME_INFO_NS },
                new string[] { "Off", "ms", "us", "ns" }, tTimeInfoFlag.TIME_INFO_OFF, "Time information in L1-Basic");
            cbLmtGeneration.Init(true, new object[] { tLmtGenMode.LMT_GENMODE_AUTO, tLmtGenMode.LMT_GENMODE_MANUAL },
                new string[] { "Auto", "From PLP sources" }, tLmtGenMode.LMT_GENMODE_AUTO, "Link mapping table generation");

            // Output
            // Without an IQ licence only the two compressed disk formats (F32 and F64) are offered.
            if (Atsc3Utils.Module1.IsIqLicensed())
                cbIqFormat.Init(true, new object[] { tIqFormat.IQ_OUTPUT_RF, tIqFormat.IQ_OUTPUT_ASI_188, tIqFormat.IQ_DISK_DATA_F32_CPX_COMPR, tIqFormat.IQ_DISK_DATA_F64_CPX_COMPR },
                    new string[] { "RF", "ASI", "IQ file (float32)", "IQ file (float64)" }, tIqFormat.IQ_OUTPUT_RF, "Output type");
            else
                cbIqFormat.Init(true, new object[] { tIqFormat.IQ_DISK_DATA_F32_CPX_COMPR, tIqFormat.IQ_DISK_DATA_F64_CPX_COMPR },
                    new string[] { "IQ file (float32)", "IQ file (float64)" }, tIqFormat.IQ_DISK_DATA_F64_CPX_COMPR, "Output type");
            // The first entry, PortId(-1, -1) labelled "None", is the start value of both adapter
            // boxes, so no adapter is selected until the user picks one.
            List<object> ports = new List<object> { new PortId(-1, -1) };
            List<string> portLabels = new List<string> { "None" };
            // Each output port the driver finds becomes one entry. It is labelled by serial
            // number, port number and type, for example "#1234 port 2 (type)".
            foreach (Dtapi.DtOutputPort port in Dtapi.DtDeviceDesc.ScanOutputPorts())
            {
                ports.Add(new PortId(port.m_Serial, port.m_Port));
                portLabels.Add("#" + port.m_Serial + " port " + port.m_Port + " (" + port.m_Type + ")");
            }
            // Both channels get the same port list, built in the same order.
            cbOutpSelect.Init(true, ports.ToArray(), portLabels.ToArray(), ports[0], "Output adapter");
            cbOutpSelectCh2.Init(true, ports.ToArray(), portLabels.ToArray(), ports[0], "Output adapter of MIMO channel 2");
            // RF frequency 47..862 MHz starting at 474 MHz; the output levels run from -50 to 0
            // dBm, starting at -27 dBm.
            nudOutpRfChannel.Init(1, 8, false, 47, 862, 474, 1000, null, DecChannelToText, "RF frequency: 47..862 MHz");
            nudOutpRfLevel.Init(0.1m, 1, false, -50, 0, -27, 10, null, DecLevelToText, "Output level: -50..0 dBm");
            nudOutpRfLevelCh2.Init(0.1m, 1, false, -50, 0, -27, 10, null, DecLevelToText, "Output level of MIMO channel 2: -50..0 dBm");
            nudNumFrames.Init(1, 10, false, 1, 1000000, 1, 1, null, DecToText, "Number of frames to generate");
            // RMS level 1..65535, starting at 5000.
            nudRmsSamples.Init(1, 100, false, 1, 65535, 5000, 1, null, DecToText, "RMS level of the samples: 1..65535");

            // Frame info
            cbSubframe.Init(true, new object[0], new string[0], null, "Subframe");
            cbPlpInfo.Init(true, new object[0], new string[0], null, "PLP");

            // The handlers are subscribed only after every control has its items and start value,
            // so none of the Init calls above can run them.
            cbBandwidth.ValueChanged += OnBandwidthChanged;
            cbBsVersion.ValueChanged += OnBsVersionChanged;
            cbEas.ValueChanged += OnEasChanged;
            cbPapr.ValueChanged += OnPaprChanged;
            cbTxIdLvl.ValueChanged += OnTxIdLvlChanged;
            udTxIdAddr.ValueChanged += OnTxIdAddrChanged;
            cbTxIdLvlCh2.ValueChanged += OnTxIdLvlCh2Changed;
            udTxIdAddrCh2.ValueChanged += OnTxIdAddrCh2Changed;
            cbMimoPilot.ValueChanged += OnMimoPilotChanged;
            cbSisoOutput.ValueChanged += OnSisoOutputChanged;
            cbPreambleFftSize.ValueChanged += OnFftSizeChanged;
            udPreambleCRed.ValueChanged += OnCRedChanged;
            cbPreambleGuard.ValueChanged += OnGuardItvChanged;
            cbPreamblePilotDx.ValueChanged += OnPilotDxChanged;
            cbL1BasicFecMode.ValueChanged += OnL1bFecChanged;
            cbL1BasicVersion.ValueChanged += OnL1bVersionChanged;
            cbL1DetailVersion.ValueChanged += OnL1dVersionChanged;
            cbL1DetailFecMode.ValueChanged += OnL1dFecChanged;
            cbL1DetailAddParity.ValueChanged += OnL1dAddParChanged;
            udL1DetailBsid.ValueChanged += OnL1dBsidChanged;
            chbLlsFlag.ValueChanged += OnLlsFlagChanged;
            chbKoreanMode.ValueChanged += OnKoreanModeChanged;
            cbTimeInfo.ValueChanged += OnTimeInfoChanged;
            chbUseStartTime.ValueChanged += OnUseStartTimeChanged;
            chbResetTimeOnFileWrap.ValueChanged += OnResetTimeOnFileWrapChanged;
            tbStartDateTime.ValueChanged += OnStartTimeChanged;
            cbFrameMode.ValueChanged += OnFrameModeChanged;
            udFrameLength.ValueChanged += OnFrameLengthChanged;
            subframeParams1.SubframeParamsChanged += OnSubframeParamsChanged;
            cbSubframe.ValueChanged += OnSubframeChanged;
            cbPlpInfo.ValueChanged += OnPlpInfoSelChanged;
            chModControl1.ChanModParamsChanged += OnChanModParamsChanged;
            chModControl2.ChanModParamsChanged += OnChanModParamsCh2Changed;
            cbLmtGeneration.ValueChanged += OnLmtGenModeChanged;
            cbIqFormat.ValueChanged += OnIqFormatChanged;
            chbAppendFile.ValueChanged += OnAppendFileChanged;
            nudNumFrames.ValueChanged += OnNumFramesChanged;
            nudRmsSamples.ValueChanged += OnRmsSamplesChanged;
            cbOutpSelect.ValueChanged += OnOutpSelChanged;
            cbOutpSelectCh2.ValueChanged += OnOutpSelCh2Changed;
            nudOutpRfChannel.ValueChanged += OnOutpRfChannelChanged;
            nudOutpRfLevel.ValueChanged += OnOutpRfLevelChanged;
            nudOutpRfLevelCh2.ValueChanged += OnOutpRfLevelCh2Changed;

            // Both flags are needed: ReportProgress throws InvalidOperationException without
            // WorkerReportsProgress, and CancelAsync throws without WorkerSupportsCancellation.
            backgroundWorker1.WorkerReportsProgress = true;
            backgroundWorker1.WorkerSupportsCancellation = true;
            backgroundWorker1.DoWork += backgroundWorker1_DoWork;
            backgroundWorker1.ProgressChanged += backgroundWorker1_ProgressChanged;
            backgroundWorker1.RunWorkerCompleted += backgroundWorker1_RunWorkerCompleted;

            // Idle: no progress, no time, no errors, nothing to cancel.
            tsProgressBarIq.Visible = false;
            tlProgress.Visible = false;
            lbTotTime.Visible = false;
            tbTotTime.Visible = false;
            lblGenerationErrors.Visible = false;
            tsButtonCancelIq.Enabled = false;
            tsMenuItemCancelIq.Enabled = false;

            // The timer polls for a stop request and shows the elapsed time.
            timer1.Interval = 200;
            timer1.Enabled = true;

            // The channel-model tabs depend on their own licence. LoadDefaults runs last, after
            // every control is configured and its handler subscribed, and UpdateTitle("") shows
            // that no file is loaded.
            ShowCmTabs(Module1.IsCmLicensed());
            LoadDefaults();
            UpdateTitle("");
        }

        /// <summary>
        /// Load fires before the form is first shown. When the program runs without a GUI, the
        /// window is hidden as soon as it has been shown.
        /// </summary>
        protected void MainForm_Load(object sender, EventArgs e)
        {
            // StartupParams.HideGui selects the GUI-less run.
            if (StartupParams.HideGui)
            {
                // The hiding waits until the form that Application.Run shows is up, since hiding
                // it during Load does not last. A hidden form has no taskbar entry either;
                // minimizing it or dropping the entry here keeps it on screen under Mono.
                BeginInvoke(new MethodInvoker(Hide));
            }
        }

		/// <summary>
		/// Frees the encoder object that the licence check hands back, then the designer's
		/// components.
		/// </summary>
		private unsafe void ReleaseResources()
		{
            // The same license-check call as in UserInit. Its result is used here as a pointer to
            // the native encoder object.
            Atsc3Encode* referenceCatcherEncoder = (Atsc3Encode*) Module1.CheckAtsc3XpressLicense();
            // A null pointer means there is no encoder, and nothing is unloaded or freed.
            if (null != referenceCatcherEncoder)
            {
                // The encoder is unloaded before its memory is freed, since Unload still works on
                // that object.
                Module1.Atsc3Encode_Unload(referenceCatcherEncoder);
                Module1.delete((void*)referenceCatcherEncoder, 280432u);
            }

            // components is null when the designer created no container, and then there is nothing
            // to dispose.
            if (components != null)
            {
                components.Dispose();
            }
            // GC.KeepAlive keeps the form reachable until this point, so it cannot be finalized
            // while the native calls above are still running.
            GC.KeepAlive(this);
        }
    }
}
