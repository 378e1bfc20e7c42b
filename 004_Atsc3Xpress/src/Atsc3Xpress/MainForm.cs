using System;
using System.Windows.Forms;
using Atsc3Config;
using Atsc3Utils;
using Atsc3Controls;
using Atsc3Serializer;
using System.Threading;
using System.IO.Ports;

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

        private TSignaling signalingInfo;

        private string m_CurrentFile;
        private CGenFileDialog m_ConfigFileDialog;
        private CGenFileDialog m_IqOutFileDialog;
        private bool m_Licensed;
        private TModParams m_RefConfig;
        private bool m_ExitOnStop;
        private bool m_RestartModulator;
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

        /// <summary>
        /// Constructs the main window. The designer layout is built first, then the form's own
        /// setup runs, and only after both is a startup configuration file run, so the file acts on
        /// a fully built form.
        /// </summary>
        public MainForm()
		{
            // Two-antenna output starts off. It stays off until a loaded configuration or the user
            // turns it on.
            m_IsUsingMimo = false;
            try
            {
                InitializeComponent();
                UserInit();
                this.Load += new System.EventHandler(this.MainForm_Load);

                // A configuration file named at startup is run straight from the constructor. The
                // window has not been shown yet, so this also works when the GUI is hidden.
                if (StartupParams.ConfigFile != "")
                {
                    // The exit-on-stop flag is passed along with the file. This lets the run end
                    // the program when generation stops.
                    ExecuteConfigFile(StartupParams.ConfigFile, StartupParams.ExitOnStop);
                }
            }
            catch
            {
                // A failure at any point during construction disposes whatever the designer and
                // setup code had already created. The original exception is then rethrown
                // unchanged to the caller, and no half-built form is handed out.
                base.Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// Load fires before the form is first shown. Hiding the window here keeps it from ever
        /// showing on screen when the program runs without a GUI.
        /// </summary>
        protected void MainForm_Load(object sender, EventArgs e)
        {
            if (StartupParams.HideGui)
            {
                // Minimizing, dropping the taskbar entry and clearing Visible are all set.
                // Together they leave no visible trace of the window.
                this.WindowState = FormWindowState.Minimized;
                ShowInTaskbar = false;
                Visible = false;
            }
        }

		/// <summary>
		/// Frees the native encoder and the designer components. The native object is released
		/// before the managed components are disposed.
		/// </summary>
		private unsafe void ReleaseResources()
		{
            // The license-check call returns a pointer to the native encoder object. It is null
            // when there is nothing to release.
            Atsc3Encode* referenceCatcherEncoder = (Atsc3Encode*) Module1.CheckAtsc3XpressLicense();
            // Unload and delete run only for a non-null pointer. This makes the method safe to
            // call when no encoder was handed back.
            if (null != referenceCatcherEncoder)
            {
                // The encoder is unloaded before its memory is freed, so it can release its own
                // resources while the object is still valid.
                Module1.Atsc3Encode_Unload(referenceCatcherEncoder);
                // The byte count given must match the size the native side allocated for the
                // encoder object.
                Module1.delete((void*)referenceCatcherEncoder, 280432u);
            }

            // components is null when the designer created no components needing disposal.
            if (components != null)
            {
                components.Dispose();
            }
            // Keeps this form reachable until the native calls above have finished, so it cannot
            // be collected partway through cleanup.
            GC.KeepAlive(this);
        }
    }
}
