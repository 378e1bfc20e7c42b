using System;
using System.IO;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Threading;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

namespace Atsc3Xpress
{
    //---------------------------------------------------------------------------

    public partial class MainForm : Form
    {
        /// <summary>
        /// Designer layout code: each container suspends layout before children are added and
        /// resumes after; keep that pairing.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.gbGeneral = new System.Windows.Forms.GroupBox();
            this.cbTxIdLvl = new Atsc3Controls.EvdariaComboBox();
            this.label36 = new System.Windows.Forms.Label();
            this.cbBsVersion = new Atsc3Controls.EvdariaComboBox();
            this.cbEas = new Atsc3Controls.EvdariaComboBox();
            this.cbPapr = new Atsc3Controls.EvdariaComboBox();
            this.udTxIdAddr = new Atsc3Controls.EvdariaNumUpDown();
            this.chbLlsFlag = new Atsc3Controls.EvdariaCheckBox();
            this.cbBandwidth = new Atsc3Controls.EvdariaComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label37 = new System.Windows.Forms.Label();
            this.chbKoreanMode = new Atsc3Controls.EvdariaCheckBox();
            this.cbMimoPilot = new Atsc3Controls.EvdariaComboBox();
            this.label47 = new System.Windows.Forms.Label();
            this.cbTxIdLvlCh2 = new Atsc3Controls.EvdariaComboBox();
            this.label46 = new System.Windows.Forms.Label();
            this.udTxIdAddrCh2 = new Atsc3Controls.EvdariaNumUpDown();
            this.label45 = new System.Windows.Forms.Label();
            this.gbFrameInfo = new System.Windows.Forms.GroupBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.label42 = new System.Windows.Forms.Label();
            this.tbSubframeNumDummyCells = new System.Windows.Forms.TextBox();
            this.PLP = new System.Windows.Forms.GroupBox();
            this.tbPlpFecBlockSize = new System.Windows.Forms.TextBox();
            this.label44 = new System.Windows.Forms.Label();
            this.tbPlpNumTiCells = new System.Windows.Forms.TextBox();
            this.tbPlpSize = new System.Windows.Forms.TextBox();
            this.tbPlpStart = new System.Windows.Forms.TextBox();
            this.label40 = new System.Windows.Forms.Label();
            this.label41 = new System.Windows.Forms.Label();
            this.cbPlpInfo = new Atsc3Controls.EvdariaComboBox();
            this.label33 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.tbPlpBbFramerate = new System.Windows.Forms.TextBox();
            this.tbPlpBitrate = new System.Windows.Forms.TextBox();
            this.label43 = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.cbSubframe = new Atsc3Controls.EvdariaComboBox();
            this.tbSubframeDuration = new System.Windows.Forms.TextBox();
            this.tbSubframeNumCellsInDataSym = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.tbSubframeNumDataCells = new System.Windows.Forms.TextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.tbSubframeNumCellsinSbsSym = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.tbPreambleNumSymbols = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.tbPreambleNumL1DCells = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tbPreambleNumPlpCells = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.tbPreambleNumCellsInNextSymbol = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.tbPreambleNumCellsInFirstSymbol = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tbPreambleNumL1BCells = new System.Windows.Forms.TextBox();
            this.label29 = new System.Windows.Forms.Label();
            this.tbFrameDuration = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.miNew = new System.Windows.Forms.ToolStripMenuItem();
            this.miOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.tsMenuItemSave = new System.Windows.Forms.ToolStripMenuItem();
            this.tsMenuItemSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.tsMenuItemClose = new System.Windows.Forms.ToolStripMenuItem();
            this.tsMenuItemClear = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsMenuItemGenIq = new System.Windows.Forms.ToolStripMenuItem();
            this.tsMenuItemCancelIq = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsMenuItemAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsButtonNew = new System.Windows.Forms.ToolStripButton();
            this.tsButtonOpen = new System.Windows.Forms.ToolStripButton();
            this.tsButtonSave = new System.Windows.Forms.ToolStripButton();
            this.tsButtonClose = new System.Windows.Forms.ToolStripButton();
            this.tsButtonClear = new System.Windows.Forms.ToolStripButton();
            this.tsLabelFile = new System.Windows.Forms.ToolStripLabel();
            this.tsFilename = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsButtonGenerate = new System.Windows.Forms.ToolStripButton();
            this.tsButtonCancelIq = new System.Windows.Forms.ToolStripButton();
            this.tsProgressBarIq = new System.Windows.Forms.ToolStripProgressBar();
            this.tlProgress = new System.Windows.Forms.ToolStripLabel();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.gbIqOutput = new System.Windows.Forms.GroupBox();
            this.btOutpInfo = new System.Windows.Forms.Button();
            this.chbAppendFile = new Atsc3Controls.EvdariaCheckBox();
            this.lbldBm = new System.Windows.Forms.Label();
            this.nudRmsSamples = new Atsc3Controls.EvdariaNumUpDown();
            this.lblMHz = new System.Windows.Forms.Label();
            this.nudNumFrames = new Atsc3Controls.EvdariaNumUpDown();
            this.lblLevel = new System.Windows.Forms.Label();
            this.cbOutpSelect = new Atsc3Controls.EvdariaComboBox();
            this.lblChannel = new System.Windows.Forms.Label();
            this.cbIqFormat = new Atsc3Controls.EvdariaComboBox();
            this.lblRmsSamples = new System.Windows.Forms.Label();
            this.lblIqFormat = new System.Windows.Forms.Label();
            this.lblNumFr = new System.Windows.Forms.Label();
            this.lbOutSize = new System.Windows.Forms.Label();
            this.btBrowse = new System.Windows.Forms.Button();
            this.tbBasename = new System.Windows.Forms.TextBox();
            this.lblBasename = new System.Windows.Forms.Label();
            this.nudOutpRfChannel = new Atsc3Controls.EvdariaNumUpDown();
            this.nudOutpRfLevel = new Atsc3Controls.EvdariaNumUpDown();
            this.lbTestPoints = new System.Windows.Forms.Label();
            this.tbTestPoints = new System.Windows.Forms.TextBox();
            this.lblOutpSelect = new System.Windows.Forms.Label();
            this.cbLmtGeneration = new Atsc3Controls.EvdariaComboBox();
            this.lblLmt = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.lblGenerationErrors = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.tbTotTime = new System.Windows.Forms.TextBox();
            this.lbTotTime = new System.Windows.Forms.Label();
            this.tabPageChan1Fading = new System.Windows.Forms.TabPage();
            this.chModControl1 = new Atsc3Controls.ChModControl();
            this.tabPageChan2Fading = new System.Windows.Forms.TabPage();
            this.chModControl2 = new Atsc3Controls.ChModControl();
            this.tabPagePapr = new System.Windows.Forms.TabPage();
            this.paprControl1 = new Atsc3Controls.PaprControl();
            this.tabPageSubframeConfig = new System.Windows.Forms.TabPage();
            this.subframeParams1 = new Atsc3Controls.SubframeParams();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cbL1BasicVersion = new Atsc3Controls.EvdariaComboBox();
            this.label48 = new System.Windows.Forms.Label();
            this.cbL1DetailVersion = new Atsc3Controls.EvdariaComboBox();
            this.label39 = new System.Windows.Forms.Label();
            this.udL1DetailBsid = new Atsc3Controls.EvdariaNumUpDown();
            this.label38 = new System.Windows.Forms.Label();
            this.cbPreambleGuard = new Atsc3Controls.EvdariaComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cbL1DetailAddParity = new Atsc3Controls.EvdariaComboBox();
            this.label21 = new System.Windows.Forms.Label();
            this.cbL1DetailFecMode = new Atsc3Controls.EvdariaComboBox();
            this.udPreambleCRed = new Atsc3Controls.EvdariaNumUpDown();
            this.label15 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.cbL1BasicFecMode = new Atsc3Controls.EvdariaComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.cbPreamblePilotDx = new Atsc3Controls.EvdariaComboBox();
            this.label18 = new System.Windows.Forms.Label();
            this.cbPreambleFftSize = new Atsc3Controls.EvdariaComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.cbFrameMode = new Atsc3Controls.EvdariaComboBox();
            this.label23 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.udFrameLength = new Atsc3Controls.EvdariaNumUpDown();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.chbResetTimeOnFileWrap = new Atsc3Controls.EvdariaCheckBox();
            this.tbStartDateTime = new Atsc3Controls.EvdariaTextBox();
            this.cbTimeInfo = new Atsc3Controls.EvdariaComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.chbUseStartTime = new Atsc3Controls.EvdariaCheckBox();
            this.gbSignaling = new System.Windows.Forms.GroupBox();
            this.cbOutpSelectCh2 = new Atsc3Controls.EvdariaComboBox();
            this.nudOutpRfLevelCh2 = new Atsc3Controls.EvdariaNumUpDown();
            this.gbMimoOutCh2 = new System.Windows.Forms.GroupBox();
            this.btOutpInfoCh2 = new System.Windows.Forms.Button();
            this.lbldBmCh2 = new System.Windows.Forms.Label();
            this.lblAdapterCh2 = new System.Windows.Forms.Label();
            this.lblLevelCh2 = new System.Windows.Forms.Label();
            this.gbMimo = new System.Windows.Forms.GroupBox();
            this.cbSisoOutput = new Atsc3Controls.EvdariaComboBox();
            this.label49 = new System.Windows.Forms.Label();
            this.gbGeneral.SuspendLayout();
            this.gbFrameInfo.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.PLP.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.gbIqOutput.SuspendLayout();
            this.tabPageChan1Fading.SuspendLayout();
            this.tabPageChan2Fading.SuspendLayout();
            this.tabPagePapr.SuspendLayout();
            this.tabPageSubframeConfig.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.gbSignaling.SuspendLayout();
            this.gbMimoOutCh2.SuspendLayout();
            this.gbMimo.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbGeneral
            // 
            this.gbGeneral.Controls.Add(this.cbTxIdLvl);
            this.gbGeneral.Controls.Add(this.label36);
            this.gbGeneral.Controls.Add(this.cbBsVersion);
            this.gbGeneral.Controls.Add(this.cbEas);
            this.gbGeneral.Controls.Add(this.cbPapr);
            this.gbGeneral.Controls.Add(this.udTxIdAddr);
            this.gbGeneral.Controls.Add(this.chbLlsFlag);
            this.gbGeneral.Controls.Add(this.cbBandwidth);
            this.gbGeneral.Controls.Add(this.label9);
            this.gbGeneral.Controls.Add(this.label7);
            this.gbGeneral.Controls.Add(this.label27);
            this.gbGeneral.Controls.Add(this.label1);
            this.gbGeneral.Controls.Add(this.label37);
            this.gbGeneral.Location = new System.Drawing.Point(7, 52);
            this.gbGeneral.Name = "gbGeneral";
            this.gbGeneral.Size = new System.Drawing.Size(175, 204);
            this.gbGeneral.TabIndex = 0;
            this.gbGeneral.TabStop = false;
            this.gbGeneral.Text = "General";
            // 
            // cbTxIdLvl
            // 
            this.cbTxIdLvl.checkedEnabled = true;
            this.cbTxIdLvl.Location = new System.Drawing.Point(97, 126);
            this.cbTxIdLvl.Name = "cbTxIdLvl";
            this.cbTxIdLvl.Size = new System.Drawing.Size(72, 21);
            this.cbTxIdLvl.TabIndex = 5;
            this.cbTxIdLvl.ToolTipText = null;
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(36, 130);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(62, 13);
            this.label36.TabIndex = 20;
            this.label36.Text = "TxID Level:";
            this.label36.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cbBsVersion
            // 
            this.cbBsVersion.checkedEnabled = true;
            this.cbBsVersion.Location = new System.Drawing.Point(97, 46);
            this.cbBsVersion.Name = "cbBsVersion";
            this.cbBsVersion.Size = new System.Drawing.Size(72, 21);
            this.cbBsVersion.TabIndex = 2;
            this.cbBsVersion.ToolTipText = null;
            // 
            // cbEas
            // 
            this.cbEas.checkedEnabled = true;
            this.cbEas.Location = new System.Drawing.Point(97, 72);
            this.cbEas.Name = "cbEas";
            this.cbEas.Size = new System.Drawing.Size(72, 21);
            this.cbEas.TabIndex = 3;
            this.cbEas.ToolTipText = null;
            // 
            // cbPapr
            // 
            this.cbPapr.checkedEnabled = true;
            this.cbPapr.Location = new System.Drawing.Point(97, 99);
            this.cbPapr.Name = "cbPapr";
            this.cbPapr.Size = new System.Drawing.Size(72, 21);
            this.cbPapr.TabIndex = 4;
            this.cbPapr.ToolTipText = null;
            // 
            // udTxIdAddr
            // 
            this.udTxIdAddr.Location = new System.Drawing.Point(97, 153);
            this.udTxIdAddr.Name = "udTxIdAddr";
            this.udTxIdAddr.Size = new System.Drawing.Size(72, 20);
            this.udTxIdAddr.TabIndex = 6;
            this.udTxIdAddr.ToolTipText = null;
            // 
            // chbLlsFlag
            // 
            this.chbLlsFlag.Checked = true;
            this.chbLlsFlag.LabelText = ":LLS Present";
            this.chbLlsFlag.Location = new System.Drawing.Point(29, 179);
            this.chbLlsFlag.Name = "chbLlsFlag";
            this.chbLlsFlag.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chbLlsFlag.Size = new System.Drawing.Size(91, 20);
            this.chbLlsFlag.TabIndex = 7;
            this.chbLlsFlag.ToolTipText = "Low Level Signaling is present";
            // 
            // cbBandwidth
            // 
            this.cbBandwidth.checkedEnabled = true;
            this.cbBandwidth.Location = new System.Drawing.Point(97, 19);
            this.cbBandwidth.Name = "cbBandwidth";
            this.cbBandwidth.Size = new System.Drawing.Size(72, 21);
            this.cbBandwidth.TabIndex = 1;
            this.cbBandwidth.ToolTipText = null;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(23, 76);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(75, 13);
            this.label9.TabIndex = 18;
            this.label9.Text = "EAS Wakeup:";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(24, 49);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(74, 13);
            this.label7.TabIndex = 2;
            this.label7.Text = "Minor Version:";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(59, 103);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(39, 13);
            this.label27.TabIndex = 2;
            this.label27.Text = "PAPR:";
            this.label27.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(38, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(60, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Bandwidth:";
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(24, 157);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(74, 13);
            this.label37.TabIndex = 7;
            this.label37.Text = "TxID Address:";
            // 
            // chbKoreanMode
            // 
            this.chbKoreanMode.Checked = true;
            this.chbKoreanMode.LabelText = "Korean Mode";
            this.chbKoreanMode.Location = new System.Drawing.Point(281, 22);
            this.chbKoreanMode.Name = "chbKoreanMode";
            this.chbKoreanMode.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.chbKoreanMode.Size = new System.Drawing.Size(101, 20);
            this.chbKoreanMode.TabIndex = 8;
            this.chbKoreanMode.ToolTipText = "Activate TTAK.KO-07.0127/R3 standard";
            // 
            // cbMimoPilot
            // 
            this.cbMimoPilot.checkedEnabled = true;
            this.cbMimoPilot.Location = new System.Drawing.Point(97, 73);
            this.cbMimoPilot.Name = "cbMimoPilot";
            this.cbMimoPilot.Size = new System.Drawing.Size(72, 21);
            this.cbMimoPilot.TabIndex = 26;
            this.cbMimoPilot.ToolTipText = null;
            // 
            // label47
            // 
            this.label47.AutoSize = true;
            this.label47.Location = new System.Drawing.Point(36, 77);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(62, 13);
            this.label47.TabIndex = 27;
            this.label47.Text = "MIMO Pilot:";
            this.label47.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cbTxIdLvlCh2
            // 
            this.cbTxIdLvlCh2.checkedEnabled = true;
            this.cbTxIdLvlCh2.Location = new System.Drawing.Point(97, 19);
            this.cbTxIdLvlCh2.Name = "cbTxIdLvlCh2";
            this.cbTxIdLvlCh2.Size = new System.Drawing.Size(72, 21);
            this.cbTxIdLvlCh2.TabIndex = 24;
            this.cbTxIdLvlCh2.ToolTipText = null;
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.Location = new System.Drawing.Point(14, 23);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(84, 13);
            this.label46.TabIndex = 25;
            this.label46.Text = "TxID Level Ch2:";
            this.label46.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // udTxIdAddrCh2
            // 
            this.udTxIdAddrCh2.Location = new System.Drawing.Point(97, 46);
            this.udTxIdAddrCh2.Name = "udTxIdAddrCh2";
            this.udTxIdAddrCh2.Size = new System.Drawing.Size(72, 20);
            this.udTxIdAddrCh2.TabIndex = 22;
            this.udTxIdAddrCh2.ToolTipText = null;
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Location = new System.Drawing.Point(2, 50);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(96, 13);
            this.label45.TabIndex = 23;
            this.label45.Text = "TxID Address Ch2:";
            // 
            // gbFrameInfo
            // 
            this.gbFrameInfo.Controls.Add(this.groupBox5);
            this.gbFrameInfo.Controls.Add(this.groupBox4);
            this.gbFrameInfo.Controls.Add(this.label29);
            this.gbFrameInfo.Controls.Add(this.tbFrameDuration);
            this.gbFrameInfo.Controls.Add(this.label13);
            this.gbFrameInfo.Location = new System.Drawing.Point(523, 52);
            this.gbFrameInfo.Name = "gbFrameInfo";
            this.gbFrameInfo.Size = new System.Drawing.Size(453, 341);
            this.gbFrameInfo.TabIndex = 40;
            this.gbFrameInfo.TabStop = false;
            this.gbFrameInfo.Text = "Frame Info";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.label42);
            this.groupBox5.Controls.Add(this.tbSubframeNumDummyCells);
            this.groupBox5.Controls.Add(this.PLP);
            this.groupBox5.Controls.Add(this.label30);
            this.groupBox5.Controls.Add(this.cbSubframe);
            this.groupBox5.Controls.Add(this.tbSubframeDuration);
            this.groupBox5.Controls.Add(this.tbSubframeNumCellsInDataSym);
            this.groupBox5.Controls.Add(this.label17);
            this.groupBox5.Controls.Add(this.label28);
            this.groupBox5.Controls.Add(this.tbSubframeNumDataCells);
            this.groupBox5.Controls.Add(this.label26);
            this.groupBox5.Controls.Add(this.tbSubframeNumCellsinSbsSym);
            this.groupBox5.Controls.Add(this.label19);
            this.groupBox5.Controls.Add(this.label22);
            this.groupBox5.Location = new System.Drawing.Point(7, 113);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(438, 167);
            this.groupBox5.TabIndex = 60;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Subframe";
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Location = new System.Drawing.Point(287, 43);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(77, 13);
            this.label42.TabIndex = 27;
            this.label42.Text = "#Dummy Cells:";
            this.label42.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbSubframeNumDummyCells
            // 
            this.tbSubframeNumDummyCells.Location = new System.Drawing.Point(363, 39);
            this.tbSubframeNumDummyCells.Name = "tbSubframeNumDummyCells";
            this.tbSubframeNumDummyCells.ReadOnly = true;
            this.tbSubframeNumDummyCells.Size = new System.Drawing.Size(60, 20);
            this.tbSubframeNumDummyCells.TabIndex = 66;
            this.tbSubframeNumDummyCells.Text = "16,000,000";
            this.tbSubframeNumDummyCells.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.tbSubframeNumDummyCells, "Number of dummy cells");
            // 
            // PLP
            // 
            this.PLP.Controls.Add(this.tbPlpFecBlockSize);
            this.PLP.Controls.Add(this.label44);
            this.PLP.Controls.Add(this.tbPlpNumTiCells);
            this.PLP.Controls.Add(this.tbPlpSize);
            this.PLP.Controls.Add(this.tbPlpStart);
            this.PLP.Controls.Add(this.label40);
            this.PLP.Controls.Add(this.label41);
            this.PLP.Controls.Add(this.cbPlpInfo);
            this.PLP.Controls.Add(this.label33);
            this.PLP.Controls.Add(this.label24);
            this.PLP.Controls.Add(this.tbPlpBbFramerate);
            this.PLP.Controls.Add(this.tbPlpBitrate);
            this.PLP.Controls.Add(this.label43);
            this.PLP.Controls.Add(this.label35);
            this.PLP.Controls.Add(this.label31);
            this.PLP.Location = new System.Drawing.Point(8, 62);
            this.PLP.Name = "PLP";
            this.PLP.Size = new System.Drawing.Size(423, 96);
            this.PLP.TabIndex = 70;
            this.PLP.TabStop = false;
            this.PLP.Text = "PLP";
            // 
            // tbPlpFecBlockSize
            // 
            this.tbPlpFecBlockSize.Location = new System.Drawing.Point(209, 65);
            this.tbPlpFecBlockSize.Name = "tbPlpFecBlockSize";
            this.tbPlpFecBlockSize.ReadOnly = true;
            this.tbPlpFecBlockSize.Size = new System.Drawing.Size(60, 20);
            this.tbPlpFecBlockSize.TabIndex = 77;
            this.tbPlpFecBlockSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.tbPlpFecBlockSize, "Number of cells in a FEC Block");
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Location = new System.Drawing.Point(127, 69);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(83, 13);
            this.label44.TabIndex = 30;
            this.label44.Text = "FEC-Block Size:";
            this.label44.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbPlpNumTiCells
            // 
            this.tbPlpNumTiCells.Location = new System.Drawing.Point(62, 65);
            this.tbPlpNumTiCells.Name = "tbPlpNumTiCells";
            this.tbPlpNumTiCells.ReadOnly = true;
            this.tbPlpNumTiCells.Size = new System.Drawing.Size(60, 20);
            this.tbPlpNumTiCells.TabIndex = 76;
            this.tbPlpNumTiCells.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.tbPlpNumTiCells, "Number of Time Interleaver memory cells");
            // 
            // tbPlpSize
            // 
            this.tbPlpSize.Location = new System.Drawing.Point(62, 39);
            this.tbPlpSize.Name = "tbPlpSize";
            this.tbPlpSize.ReadOnly = true;
            this.tbPlpSize.Size = new System.Drawing.Size(60, 20);
            this.tbPlpSize.TabIndex = 74;
            this.tbPlpSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.tbPlpSize, "Number of PLP cells");
            // 
            // tbPlpStart
            // 
            this.tbPlpStart.Location = new System.Drawing.Point(209, 39);
            this.tbPlpStart.Name = "tbPlpStart";
            this.tbPlpStart.ReadOnly = true;
            this.tbPlpStart.Size = new System.Drawing.Size(60, 20);
            this.tbPlpStart.TabIndex = 75;
            this.tbPlpStart.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.tbPlpStart, "PLP start cell (absolute)");
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Location = new System.Drawing.Point(297, 17);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(40, 13);
            this.label40.TabIndex = 26;
            this.label40.Text = "Bitrate:";
            this.label40.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(136, 17);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(74, 13);
            this.label41.TabIndex = 27;
            this.label41.Text = "BB-Framerate:";
            this.label41.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cbPlpInfo
            // 
            this.cbPlpInfo.checkedEnabled = true;
            this.cbPlpInfo.Location = new System.Drawing.Point(62, 13);
            this.cbPlpInfo.Name = "cbPlpInfo";
            this.cbPlpInfo.Size = new System.Drawing.Size(60, 21);
            this.cbPlpInfo.TabIndex = 71;
            this.cbPlpInfo.ToolTipText = null;
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(269, 17);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(21, 13);
            this.label33.TabIndex = 25;
            this.label33.Text = "fps";
            this.label33.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(19, 17);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(44, 13);
            this.label24.TabIndex = 0;
            this.label24.Text = "PLP-ID:";
            this.label24.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbPlpBbFramerate
            // 
            this.tbPlpBbFramerate.Location = new System.Drawing.Point(209, 13);
            this.tbPlpBbFramerate.Name = "tbPlpBbFramerate";
            this.tbPlpBbFramerate.ReadOnly = true;
            this.tbPlpBbFramerate.Size = new System.Drawing.Size(60, 20);
            this.tbPlpBbFramerate.TabIndex = 72;
            this.tbPlpBbFramerate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.tbPlpBbFramerate, "Baseband frame rate (data + FEC)");
            // 
            // tbPlpBitrate
            // 
            this.tbPlpBitrate.Location = new System.Drawing.Point(336, 13);
            this.tbPlpBitrate.Name = "tbPlpBitrate";
            this.tbPlpBitrate.ReadOnly = true;
            this.tbPlpBitrate.Size = new System.Drawing.Size(80, 20);
            this.tbPlpBitrate.TabIndex = 73;
            this.tbPlpBitrate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.tbPlpBitrate, "PLP payload data bitrate");
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Location = new System.Drawing.Point(11, 69);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(52, 13);
            this.label43.TabIndex = 0;
            this.label43.Text = "#TI Cells:";
            this.label43.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(158, 43);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(52, 13);
            this.label35.TabIndex = 0;
            this.label35.Text = "Start Cell:";
            this.label35.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(24, 43);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(39, 13);
            this.label31.TabIndex = 0;
            this.label31.Text = "#Cells:";
            this.label31.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(275, 17);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(20, 13);
            this.label30.TabIndex = 25;
            this.label30.Text = "ms";
            this.label30.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cbSubframe
            // 
            this.cbSubframe.checkedEnabled = true;
            this.cbSubframe.Location = new System.Drawing.Point(69, 13);
            this.cbSubframe.Name = "cbSubframe";
            this.cbSubframe.Size = new System.Drawing.Size(60, 21);
            this.cbSubframe.TabIndex = 61;
            this.cbSubframe.ToolTipText = null;
            // 
            // tbSubframeDuration
            // 
            this.tbSubframeDuration.Location = new System.Drawing.Point(216, 13);
            this.tbSubframeDuration.Name = "tbSubframeDuration";
            this.tbSubframeDuration.ReadOnly = true;
            this.tbSubframeDuration.Size = new System.Drawing.Size(60, 20);
            this.tbSubframeDuration.TabIndex = 62;
            this.tbSubframeDuration.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbSubframeNumCellsInDataSym
            // 
            this.tbSubframeNumCellsInDataSym.Location = new System.Drawing.Point(69, 39);
            this.tbSubframeNumCellsInDataSym.Name = "tbSubframeNumCellsInDataSym";
            this.tbSubframeNumCellsInDataSym.ReadOnly = true;
            this.tbSubframeNumCellsInDataSym.Size = new System.Drawing.Size(60, 20);
            this.tbSubframeNumCellsInDataSym.TabIndex = 64;
            this.tbSubframeNumCellsInDataSym.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.tbSubframeNumCellsInDataSym, "Number of cells in each data symbol");
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(299, 17);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(65, 13);
            this.label17.TabIndex = 0;
            this.label17.Text = "#Data Cells:";
            this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(167, 17);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(50, 13);
            this.label28.TabIndex = 0;
            this.label28.Text = "Duration:";
            this.label28.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbSubframeNumDataCells
            // 
            this.tbSubframeNumDataCells.Location = new System.Drawing.Point(363, 13);
            this.tbSubframeNumDataCells.Name = "tbSubframeNumDataCells";
            this.tbSubframeNumDataCells.ReadOnly = true;
            this.tbSubframeNumDataCells.Size = new System.Drawing.Size(60, 20);
            this.tbSubframeNumDataCells.TabIndex = 63;
            this.tbSubframeNumDataCells.Text = "16,000,000";
            this.tbSubframeNumDataCells.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.tbSubframeNumDataCells, "Total number of data cells available for the PLP including the preamble PLP cell" +
        "s for the first subframe");
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(15, 17);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(55, 13);
            this.label26.TabIndex = 0;
            this.label26.Text = "Subframe:";
            this.label26.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbSubframeNumCellsinSbsSym
            // 
            this.tbSubframeNumCellsinSbsSym.Location = new System.Drawing.Point(216, 39);
            this.tbSubframeNumCellsinSbsSym.Name = "tbSubframeNumCellsinSbsSym";
            this.tbSubframeNumCellsinSbsSym.ReadOnly = true;
            this.tbSubframeNumCellsinSbsSym.Size = new System.Drawing.Size(60, 20);
            this.tbSubframeNumCellsinSbsSym.TabIndex = 65;
            this.tbSubframeNumCellsinSbsSym.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.tbSubframeNumCellsinSbsSym, "Number of cells in each Subframe Boundary Symbol");
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(2, 43);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(68, 13);
            this.label19.TabIndex = 0;
            this.label19.Text = "#Cells in DS:";
            this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(143, 43);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(74, 13);
            this.label22.TabIndex = 0;
            this.label22.Text = "#Cells in SBS:";
            this.label22.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.tbPreambleNumSymbols);
            this.groupBox4.Controls.Add(this.label10);
            this.groupBox4.Controls.Add(this.tbPreambleNumL1DCells);
            this.groupBox4.Controls.Add(this.label4);
            this.groupBox4.Controls.Add(this.tbPreambleNumPlpCells);
            this.groupBox4.Controls.Add(this.label16);
            this.groupBox4.Controls.Add(this.tbPreambleNumCellsInNextSymbol);
            this.groupBox4.Controls.Add(this.label14);
            this.groupBox4.Controls.Add(this.tbPreambleNumCellsInFirstSymbol);
            this.groupBox4.Controls.Add(this.label12);
            this.groupBox4.Controls.Add(this.label2);
            this.groupBox4.Controls.Add(this.tbPreambleNumL1BCells);
            this.groupBox4.Location = new System.Drawing.Point(7, 43);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(438, 68);
            this.groupBox4.TabIndex = 50;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Preamble";
            // 
            // tbPreambleNumSymbols
            // 
            this.tbPreambleNumSymbols.Location = new System.Drawing.Point(69, 13);
            this.tbPreambleNumSymbols.Name = "tbPreambleNumSymbols";
            this.tbPreambleNumSymbols.ReadOnly = true;
            this.tbPreambleNumSymbols.Size = new System.Drawing.Size(60, 20);
            this.tbPreambleNumSymbols.TabIndex = 51;
            this.tbPreambleNumSymbols.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.tbPreambleNumSymbols, "Number of preamble symbols");
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(14, 17);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(56, 13);
            this.label10.TabIndex = 0;
            this.label10.Text = "#Symbols:";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbPreambleNumL1DCells
            // 
            this.tbPreambleNumL1DCells.Location = new System.Drawing.Point(216, 39);
            this.tbPreambleNumL1DCells.Name = "tbPreambleNumL1DCells";
            this.tbPreambleNumL1DCells.ReadOnly = true;
            this.tbPreambleNumL1DCells.Size = new System.Drawing.Size(60, 20);
            this.tbPreambleNumL1DCells.TabIndex = 55;
            this.tbPreambleNumL1DCells.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.tbPreambleNumL1DCells, "Number of L1-Detail signaling cells\n(in one or more preamble symbols)");
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(155, 43);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(62, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "#L1D Cells:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbPreambleNumPlpCells
            // 
            this.tbPreambleNumPlpCells.Location = new System.Drawing.Point(363, 39);
            this.tbPreambleNumPlpCells.Name = "tbPreambleNumPlpCells";
            this.tbPreambleNumPlpCells.ReadOnly = true;
            this.tbPreambleNumPlpCells.Size = new System.Drawing.Size(60, 20);
            this.tbPreambleNumPlpCells.TabIndex = 56;
            this.tbPreambleNumPlpCells.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.tbPreambleNumPlpCells, "Number of PLP data cells available in the final preamble symbol");
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(302, 43);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(62, 13);
            this.label16.TabIndex = 0;
            this.label16.Text = "#PLP Cells:";
            this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbPreambleNumCellsInNextSymbol
            // 
            this.tbPreambleNumCellsInNextSymbol.Location = new System.Drawing.Point(363, 13);
            this.tbPreambleNumCellsInNextSymbol.Name = "tbPreambleNumCellsInNextSymbol";
            this.tbPreambleNumCellsInNextSymbol.ReadOnly = true;
            this.tbPreambleNumCellsInNextSymbol.Size = new System.Drawing.Size(60, 20);
            this.tbPreambleNumCellsInNextSymbol.TabIndex = 53;
            this.tbPreambleNumCellsInNextSymbol.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.tbPreambleNumCellsInNextSymbol, "Number of cells in the next preamble symbol(s)");
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(291, 17);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(73, 13);
            this.label14.TabIndex = 0;
            this.label14.Text = "#Cells in next:";
            this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbPreambleNumCellsInFirstSymbol
            // 
            this.tbPreambleNumCellsInFirstSymbol.Location = new System.Drawing.Point(216, 13);
            this.tbPreambleNumCellsInFirstSymbol.Name = "tbPreambleNumCellsInFirstSymbol";
            this.tbPreambleNumCellsInFirstSymbol.ReadOnly = true;
            this.tbPreambleNumCellsInFirstSymbol.Size = new System.Drawing.Size(60, 20);
            this.tbPreambleNumCellsInFirstSymbol.TabIndex = 52;
            this.tbPreambleNumCellsInFirstSymbol.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.tbPreambleNumCellsInFirstSymbol, "Number of cells in the first symbol");
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(148, 17);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(69, 13);
            this.label12.TabIndex = 0;
            this.label12.Text = "#Cells in first:";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(9, 43);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(61, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "#L1B Cells:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbPreambleNumL1BCells
            // 
            this.tbPreambleNumL1BCells.Location = new System.Drawing.Point(69, 39);
            this.tbPreambleNumL1BCells.Name = "tbPreambleNumL1BCells";
            this.tbPreambleNumL1BCells.ReadOnly = true;
            this.tbPreambleNumL1BCells.Size = new System.Drawing.Size(60, 20);
            this.tbPreambleNumL1BCells.TabIndex = 54;
            this.tbPreambleNumL1BCells.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.tbPreambleNumL1BCells, "Number of L1-Basic signaling cells\n(always contained in the first preamble symbol");
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(140, 23);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(20, 13);
            this.label29.TabIndex = 24;
            this.label29.Text = "ms";
            this.label29.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbFrameDuration
            // 
            this.tbFrameDuration.Location = new System.Drawing.Point(76, 19);
            this.tbFrameDuration.Name = "tbFrameDuration";
            this.tbFrameDuration.ReadOnly = true;
            this.tbFrameDuration.Size = new System.Drawing.Size(60, 20);
            this.tbFrameDuration.TabIndex = 41;
            this.tbFrameDuration.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.tbFrameDuration, "Frame time duration, including bootstrap, preamble and data symbols.\nA/327 Recom" +
        "mended Practice suggests a maximum value of 250 ms");
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(27, 23);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(50, 13);
            this.label13.TabIndex = 0;
            this.label13.Text = "Duration:";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel2,
            this.toolStripStatusLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 839);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1530, 22);
            this.statusStrip1.TabIndex = 6;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new System.Drawing.Size(42, 17);
            this.toolStripStatusLabel2.Text = "Status:";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(118, 17);
            this.toolStripStatusLabel1.Text = "Parameter set is valid";
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1530, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miNew,
            this.miOpen,
            this.tsMenuItemSave,
            this.tsMenuItemSaveAs,
            this.tsMenuItemClose,
            this.tsMenuItemClear,
            this.toolStripSeparator2,
            this.tsMenuItemGenIq,
            this.tsMenuItemCancelIq});
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(37, 20);
            this.toolStripMenuItem1.Text = "File";
            // 
            // miNew
            // 
            this.miNew.Image = ((System.Drawing.Image)(resources.GetObject("miNew.Image")));
            this.miNew.Name = "miNew";
            this.miNew.Size = new System.Drawing.Size(170, 22);
            this.miNew.Text = "New";
            this.miNew.Click += new System.EventHandler(this.OnNewFileClick);
            // 
            // miOpen
            // 
            this.miOpen.Image = ((System.Drawing.Image)(resources.GetObject("miOpen.Image")));
            this.miOpen.Name = "miOpen";
            this.miOpen.Size = new System.Drawing.Size(170, 22);
            this.miOpen.Text = "Open ...";
            this.miOpen.Click += new System.EventHandler(this.OnOpenFileClick);
            // 
            // tsMenuItemSave
            // 
            this.tsMenuItemSave.Image = ((System.Drawing.Image)(resources.GetObject("tsMenuItemSave.Image")));
            this.tsMenuItemSave.Name = "tsMenuItemSave";
            this.tsMenuItemSave.Size = new System.Drawing.Size(170, 22);
            this.tsMenuItemSave.Text = "Save";
            this.tsMenuItemSave.Click += new System.EventHandler(this.OnSaveFileClick);
            // 
            // tsMenuItemSaveAs
            // 
            this.tsMenuItemSaveAs.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.tsMenuItemSaveAs.Name = "tsMenuItemSaveAs";
            this.tsMenuItemSaveAs.Size = new System.Drawing.Size(170, 22);
            this.tsMenuItemSaveAs.Text = "Save As ...";
            this.tsMenuItemSaveAs.Click += new System.EventHandler(this.OnSaveFileAsClick);
            // 
            // tsMenuItemClose
            // 
            this.tsMenuItemClose.Image = ((System.Drawing.Image)(resources.GetObject("tsMenuItemClose.Image")));
            this.tsMenuItemClose.Name = "tsMenuItemClose";
            this.tsMenuItemClose.Size = new System.Drawing.Size(170, 22);
            this.tsMenuItemClose.Text = "Close";
            this.tsMenuItemClose.Click += new System.EventHandler(this.OnCloseFileClick);
            // 
            // tsMenuItemClear
            // 
            this.tsMenuItemClear.Image = ((System.Drawing.Image)(resources.GetObject("tsMenuItemClear.Image")));
            this.tsMenuItemClear.Name = "tsMenuItemClear";
            this.tsMenuItemClear.Size = new System.Drawing.Size(170, 22);
            this.tsMenuItemClear.Text = "Clear";
            this.tsMenuItemClear.Click += new System.EventHandler(this.OnClearFileClick);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(167, 6);
            // 
            // tsMenuItemGenIq
            // 
            this.tsMenuItemGenIq.Image = ((System.Drawing.Image)(resources.GetObject("tsMenuItemGenIq.Image")));
            this.tsMenuItemGenIq.Name = "tsMenuItemGenIq";
            this.tsMenuItemGenIq.Size = new System.Drawing.Size(170, 22);
            this.tsMenuItemGenIq.Text = "Generate output";
            this.tsMenuItemGenIq.Click += new System.EventHandler(this.OnIqGenerateClick);
            // 
            // tsMenuItemCancelIq
            // 
            this.tsMenuItemCancelIq.Image = ((System.Drawing.Image)(resources.GetObject("tsMenuItemCancelIq.Image")));
            this.tsMenuItemCancelIq.Name = "tsMenuItemCancelIq";
            this.tsMenuItemCancelIq.Size = new System.Drawing.Size(170, 22);
            this.tsMenuItemCancelIq.Text = "Cancel generation";
            this.tsMenuItemCancelIq.Click += new System.EventHandler(this.OnIqCancelClick);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsMenuItemAbout});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "Help";
            // 
            // tsMenuItemAbout
            // 
            this.tsMenuItemAbout.Name = "tsMenuItemAbout";
            this.tsMenuItemAbout.Size = new System.Drawing.Size(107, 22);
            this.tsMenuItemAbout.Text = "About";
            this.tsMenuItemAbout.Click += new System.EventHandler(this.OnShowAboutInfo);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsButtonNew,
            this.tsButtonOpen,
            this.tsButtonSave,
            this.tsButtonClose,
            this.tsButtonClear,
            this.tsLabelFile,
            this.tsFilename,
            this.toolStripSeparator1,
            this.tsButtonGenerate,
            this.tsButtonCancelIq,
            this.tsProgressBarIq,
            this.tlProgress});
            this.toolStrip1.Location = new System.Drawing.Point(0, 24);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(1530, 25);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tsButtonNew
            // 
            this.tsButtonNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsButtonNew.Image = ((System.Drawing.Image)(resources.GetObject("tsButtonNew.Image")));
            this.tsButtonNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsButtonNew.Name = "tsButtonNew";
            this.tsButtonNew.Size = new System.Drawing.Size(23, 22);
            this.tsButtonNew.Text = "New";
            this.tsButtonNew.Click += new System.EventHandler(this.OnNewFileClick);
            // 
            // tsButtonOpen
            // 
            this.tsButtonOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsButtonOpen.Image = ((System.Drawing.Image)(resources.GetObject("tsButtonOpen.Image")));
            this.tsButtonOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsButtonOpen.Name = "tsButtonOpen";
            this.tsButtonOpen.Size = new System.Drawing.Size(23, 22);
            this.tsButtonOpen.Text = "Open";
            this.tsButtonOpen.Click += new System.EventHandler(this.OnOpenFileClick);
            // 
            // tsButtonSave
            // 
            this.tsButtonSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsButtonSave.Image = ((System.Drawing.Image)(resources.GetObject("tsButtonSave.Image")));
            this.tsButtonSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsButtonSave.Name = "tsButtonSave";
            this.tsButtonSave.Size = new System.Drawing.Size(23, 22);
            this.tsButtonSave.Text = "Save";
            this.tsButtonSave.Click += new System.EventHandler(this.OnSaveFileClick);
            // 
            // tsButtonClose
            // 
            this.tsButtonClose.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsButtonClose.Image = ((System.Drawing.Image)(resources.GetObject("tsButtonClose.Image")));
            this.tsButtonClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsButtonClose.Name = "tsButtonClose";
            this.tsButtonClose.Size = new System.Drawing.Size(23, 22);
            this.tsButtonClose.Text = "Close";
            this.tsButtonClose.Click += new System.EventHandler(this.OnCloseFileClick);
            // 
            // tsButtonClear
            // 
            this.tsButtonClear.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsButtonClear.Image = ((System.Drawing.Image)(resources.GetObject("tsButtonClear.Image")));
            this.tsButtonClear.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsButtonClear.Name = "tsButtonClear";
            this.tsButtonClear.Size = new System.Drawing.Size(23, 22);
            this.tsButtonClear.Text = "Clear";
            this.tsButtonClear.Click += new System.EventHandler(this.OnClearFileClick);
            // 
            // tsLabelFile
            // 
            this.tsLabelFile.Name = "tsLabelFile";
            this.tsLabelFile.Size = new System.Drawing.Size(28, 22);
            this.tsLabelFile.Text = "File:";
            // 
            // tsFilename
            // 
            this.tsFilename.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.tsFilename.Name = "tsFilename";
            this.tsFilename.ReadOnly = true;
            this.tsFilename.Size = new System.Drawing.Size(250, 25);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tsButtonGenerate
            // 
            this.tsButtonGenerate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsButtonGenerate.Image = ((System.Drawing.Image)(resources.GetObject("tsButtonGenerate.Image")));
            this.tsButtonGenerate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsButtonGenerate.Name = "tsButtonGenerate";
            this.tsButtonGenerate.Size = new System.Drawing.Size(23, 22);
            this.tsButtonGenerate.Text = "toolStripButton4";
            this.tsButtonGenerate.ToolTipText = "Generate output";
            this.tsButtonGenerate.Click += new System.EventHandler(this.OnIqGenerateClick);
            // 
            // tsButtonCancelIq
            // 
            this.tsButtonCancelIq.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsButtonCancelIq.Image = ((System.Drawing.Image)(resources.GetObject("tsButtonCancelIq.Image")));
            this.tsButtonCancelIq.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsButtonCancelIq.Name = "tsButtonCancelIq";
            this.tsButtonCancelIq.Size = new System.Drawing.Size(23, 22);
            this.tsButtonCancelIq.Text = "toolStripButton2";
            this.tsButtonCancelIq.ToolTipText = "Cancel generation";
            this.tsButtonCancelIq.Click += new System.EventHandler(this.OnIqCancelClick);
            // 
            // tsProgressBarIq
            // 
            this.tsProgressBarIq.AutoSize = false;
            this.tsProgressBarIq.Name = "tsProgressBarIq";
            this.tsProgressBarIq.Size = new System.Drawing.Size(200, 16);
            this.tsProgressBarIq.Step = 1;
            this.tsProgressBarIq.Value = 50;
            // 
            // tlProgress
            // 
            this.tlProgress.Name = "tlProgress";
            this.tlProgress.Size = new System.Drawing.Size(0, 22);
            // 
            // gbIqOutput
            // 
            this.gbIqOutput.Controls.Add(this.btOutpInfo);
            this.gbIqOutput.Controls.Add(this.chbAppendFile);
            this.gbIqOutput.Controls.Add(this.lbldBm);
            this.gbIqOutput.Controls.Add(this.nudRmsSamples);
            this.gbIqOutput.Controls.Add(this.lblMHz);
            this.gbIqOutput.Controls.Add(this.nudNumFrames);
            this.gbIqOutput.Controls.Add(this.lblLevel);
            this.gbIqOutput.Controls.Add(this.cbOutpSelect);
            this.gbIqOutput.Controls.Add(this.lblChannel);
            this.gbIqOutput.Controls.Add(this.cbIqFormat);
            this.gbIqOutput.Controls.Add(this.lblRmsSamples);
            this.gbIqOutput.Controls.Add(this.lblIqFormat);
            this.gbIqOutput.Controls.Add(this.lblNumFr);
            this.gbIqOutput.Controls.Add(this.lbOutSize);
            this.gbIqOutput.Controls.Add(this.btBrowse);
            this.gbIqOutput.Controls.Add(this.tbBasename);
            this.gbIqOutput.Controls.Add(this.lblBasename);
            this.gbIqOutput.Controls.Add(this.nudOutpRfChannel);
            this.gbIqOutput.Controls.Add(this.nudOutpRfLevel);
            this.gbIqOutput.Controls.Add(this.lbTestPoints);
            this.gbIqOutput.Controls.Add(this.tbTestPoints);
            this.gbIqOutput.Controls.Add(this.lblOutpSelect);
            this.gbIqOutput.Location = new System.Drawing.Point(982, 52);
            this.gbIqOutput.Name = "gbIqOutput";
            this.gbIqOutput.Size = new System.Drawing.Size(527, 131);
            this.gbIqOutput.TabIndex = 80;
            this.gbIqOutput.TabStop = false;
            this.gbIqOutput.Text = "Output";
            // 
            // btOutpInfo
            // 
            this.btOutpInfo.BackColor = System.Drawing.SystemColors.Control;
            this.btOutpInfo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btOutpInfo.ForeColor = System.Drawing.SystemColors.Control;
            this.btOutpInfo.Image = ((System.Drawing.Image)(resources.GetObject("btOutpInfo.Image")));
            this.btOutpInfo.Location = new System.Drawing.Point(277, 40);
            this.btOutpInfo.Name = "btOutpInfo";
            this.btOutpInfo.Size = new System.Drawing.Size(32, 33);
            this.btOutpInfo.TabIndex = 94;
            this.btOutpInfo.UseVisualStyleBackColor = false;
            this.btOutpInfo.Click += new System.EventHandler(this.btOutpInfo_Click);
            // 
            // chbAppendFile
            // 
            this.chbAppendFile.Checked = true;
            this.chbAppendFile.LabelText = "Append";
            this.chbAppendFile.Location = new System.Drawing.Point(410, 49);
            this.chbAppendFile.Name = "chbAppendFile";
            this.chbAppendFile.Size = new System.Drawing.Size(63, 17);
            this.chbAppendFile.TabIndex = 88;
            this.chbAppendFile.ToolTipText = "Append output to existing file(s)";
            // 
            // lbldBm
            // 
            this.lbldBm.AutoSize = true;
            this.lbldBm.Location = new System.Drawing.Point(175, 102);
            this.lbldBm.Name = "lbldBm";
            this.lbldBm.Size = new System.Drawing.Size(28, 13);
            this.lbldBm.TabIndex = 25;
            this.lbldBm.Text = "dBm";
            // 
            // nudRmsSamples
            // 
            this.nudRmsSamples.Location = new System.Drawing.Point(75, 73);
            this.nudRmsSamples.Name = "nudRmsSamples";
            this.nudRmsSamples.Size = new System.Drawing.Size(100, 20);
            this.nudRmsSamples.TabIndex = 86;
            this.nudRmsSamples.ToolTipText = null;
            // 
            // lblMHz
            // 
            this.lblMHz.AutoSize = true;
            this.lblMHz.Location = new System.Drawing.Point(175, 76);
            this.lblMHz.Name = "lblMHz";
            this.lblMHz.Size = new System.Drawing.Size(29, 13);
            this.lblMHz.TabIndex = 19;
            this.lblMHz.Text = "MHz";
            // 
            // nudNumFrames
            // 
            this.nudNumFrames.Location = new System.Drawing.Point(274, 73);
            this.nudNumFrames.Name = "nudNumFrames";
            this.nudNumFrames.Size = new System.Drawing.Size(63, 20);
            this.nudNumFrames.TabIndex = 85;
            this.nudNumFrames.ToolTipText = null;
            // 
            // lblLevel
            // 
            this.lblLevel.AutoSize = true;
            this.lblLevel.Location = new System.Drawing.Point(39, 104);
            this.lblLevel.Name = "lblLevel";
            this.lblLevel.Size = new System.Drawing.Size(36, 13);
            this.lblLevel.TabIndex = 23;
            this.lblLevel.Text = "Level:";
            // 
            // cbOutpSelect
            // 
            this.cbOutpSelect.checkedEnabled = true;
            this.cbOutpSelect.Location = new System.Drawing.Point(75, 46);
            this.cbOutpSelect.Name = "cbOutpSelect";
            this.cbOutpSelect.Size = new System.Drawing.Size(200, 21);
            this.cbOutpSelect.TabIndex = 81;
            this.cbOutpSelect.ToolTipText = null;
            // 
            // lblChannel
            // 
            this.lblChannel.AutoSize = true;
            this.lblChannel.Location = new System.Drawing.Point(15, 77);
            this.lblChannel.Name = "lblChannel";
            this.lblChannel.Size = new System.Drawing.Size(60, 13);
            this.lblChannel.TabIndex = 17;
            this.lblChannel.Text = "Frequency:";
            // 
            // cbIqFormat
            // 
            this.cbIqFormat.checkedEnabled = true;
            this.cbIqFormat.Location = new System.Drawing.Point(75, 19);
            this.cbIqFormat.Name = "cbIqFormat";
            this.cbIqFormat.Size = new System.Drawing.Size(100, 21);
            this.cbIqFormat.TabIndex = 84;
            this.cbIqFormat.ToolTipText = null;
            // 
            // lblRmsSamples
            // 
            this.lblRmsSamples.AutoSize = true;
            this.lblRmsSamples.Location = new System.Drawing.Point(41, 76);
            this.lblRmsSamples.Name = "lblRmsSamples";
            this.lblRmsSamples.Size = new System.Drawing.Size(34, 13);
            this.lblRmsSamples.TabIndex = 12;
            this.lblRmsSamples.Text = "RMS:";
            // 
            // lblIqFormat
            // 
            this.lblIqFormat.AutoSize = true;
            this.lblIqFormat.Location = new System.Drawing.Point(6, 23);
            this.lblIqFormat.Name = "lblIqFormat";
            this.lblIqFormat.Size = new System.Drawing.Size(69, 13);
            this.lblIqFormat.TabIndex = 84;
            this.lblIqFormat.Text = "Output Type:";
            // 
            // lblNumFr
            // 
            this.lblNumFr.AutoSize = true;
            this.lblNumFr.Location = new System.Drawing.Point(223, 77);
            this.lblNumFr.Name = "lblNumFr";
            this.lblNumFr.Size = new System.Drawing.Size(51, 13);
            this.lblNumFr.TabIndex = 7;
            this.lblNumFr.Text = "#Frames:";
            // 
            // lbOutSize
            // 
            this.lbOutSize.AutoSize = true;
            this.lbOutSize.Location = new System.Drawing.Point(337, 70);
            this.lbOutSize.Name = "lbOutSize";
            this.lbOutSize.Size = new System.Drawing.Size(52, 26);
            this.lbOutSize.TabIndex = 9;
            this.lbOutSize.Text = "2.45 s; \r\n34 MByte";
            this.lbOutSize.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btBrowse
            // 
            this.btBrowse.Location = new System.Drawing.Point(380, 45);
            this.btBrowse.Name = "btBrowse";
            this.btBrowse.Size = new System.Drawing.Size(24, 23);
            this.btBrowse.TabIndex = 83;
            this.btBrowse.Text = "...";
            this.toolTip1.SetToolTip(this.btBrowse, "Browse");
            this.btBrowse.UseVisualStyleBackColor = true;
            this.btBrowse.Click += new System.EventHandler(this.OnBrowseIqBaseClick);
            // 
            // tbBasename
            // 
            this.tbBasename.Location = new System.Drawing.Point(75, 46);
            this.tbBasename.Name = "tbBasename";
            this.tbBasename.Size = new System.Drawing.Size(296, 20);
            this.tbBasename.TabIndex = 82;
            this.toolTip1.SetToolTip(this.tbBasename, "Select location and base filename");
            this.tbBasename.TextChanged += new System.EventHandler(this.OnBasenameChanged);
            this.tbBasename.Validating += new System.ComponentModel.CancelEventHandler(this.OnBasenameValidating);
            // 
            // lblBasename
            // 
            this.lblBasename.AutoSize = true;
            this.lblBasename.Location = new System.Drawing.Point(10, 50);
            this.lblBasename.Name = "lblBasename";
            this.lblBasename.Size = new System.Drawing.Size(65, 13);
            this.lblBasename.TabIndex = 0;
            this.lblBasename.Text = "Base Name:";
            // 
            // nudOutpRfChannel
            // 
            this.nudOutpRfChannel.Location = new System.Drawing.Point(75, 72);
            this.nudOutpRfChannel.Name = "nudOutpRfChannel";
            this.nudOutpRfChannel.Size = new System.Drawing.Size(100, 20);
            this.nudOutpRfChannel.TabIndex = 27;
            this.nudOutpRfChannel.ToolTipText = null;
            // 
            // nudOutpRfLevel
            // 
            this.nudOutpRfLevel.Location = new System.Drawing.Point(75, 100);
            this.nudOutpRfLevel.Name = "nudOutpRfLevel";
            this.nudOutpRfLevel.Size = new System.Drawing.Size(100, 20);
            this.nudOutpRfLevel.TabIndex = 24;
            this.nudOutpRfLevel.ToolTipText = null;
            // 
            // lbTestPoints
            // 
            this.lbTestPoints.AutoSize = true;
            this.lbTestPoints.Location = new System.Drawing.Point(27, 104);
            this.lbTestPoints.Name = "lbTestPoints";
            this.lbTestPoints.Size = new System.Drawing.Size(48, 13);
            this.lbTestPoints.TabIndex = 20;
            this.lbTestPoints.Text = "Test pts:";
            // 
            // tbTestPoints
            // 
            this.tbTestPoints.Location = new System.Drawing.Point(75, 100);
            this.tbTestPoints.Name = "tbTestPoints";
            this.tbTestPoints.Size = new System.Drawing.Size(296, 20);
            this.tbTestPoints.TabIndex = 89;
            this.tbTestPoints.TextChanged += new System.EventHandler(this.OnTestPointsChanged);
            // 
            // lblOutpSelect
            // 
            this.lblOutpSelect.AutoSize = true;
            this.lblOutpSelect.Location = new System.Drawing.Point(28, 50);
            this.lblOutpSelect.Name = "lblOutpSelect";
            this.lblOutpSelect.Size = new System.Drawing.Size(47, 13);
            this.lblOutpSelect.TabIndex = 1;
            this.lblOutpSelect.Text = "Adapter:";
            // 
            // cbLmtGeneration
            // 
            this.cbLmtGeneration.checkedEnabled = true;
            this.cbLmtGeneration.Location = new System.Drawing.Point(75, 21);
            this.cbLmtGeneration.Name = "cbLmtGeneration";
            this.cbLmtGeneration.Size = new System.Drawing.Size(200, 21);
            this.cbLmtGeneration.TabIndex = 91;
            this.cbLmtGeneration.ToolTipText = null;
            // 
            // lblLmt
            // 
            this.lblLmt.AutoSize = true;
            this.lblLmt.Location = new System.Drawing.Point(43, 25);
            this.lblLmt.Name = "lblLmt";
            this.lblLmt.Size = new System.Drawing.Size(32, 13);
            this.lblLmt.TabIndex = 5;
            this.lblLmt.Text = "LMT:";
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(75, 81);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(80, 13);
            this.label32.TabIndex = 40;
            this.label32.Text = "Output_Tx4.bin";
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(75, 107);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(80, 13);
            this.label34.TabIndex = 42;
            this.label34.Text = "Output_Tx6.bin";
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // lblGenerationErrors
            // 
            this.lblGenerationErrors.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblGenerationErrors.AutoSize = true;
            this.lblGenerationErrors.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblGenerationErrors.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGenerationErrors.ForeColor = System.Drawing.Color.Red;
            this.lblGenerationErrors.Location = new System.Drawing.Point(1253, 28);
            this.lblGenerationErrors.Name = "lblGenerationErrors";
            this.lblGenerationErrors.Size = new System.Drawing.Size(138, 17);
            this.lblGenerationErrors.TabIndex = 10;
            this.lblGenerationErrors.Text = "Generation errors";
            // 
            // tbTotTime
            // 
            this.tbTotTime.Location = new System.Drawing.Point(493, 26);
            this.tbTotTime.Name = "tbTotTime";
            this.tbTotTime.Size = new System.Drawing.Size(60, 20);
            this.tbTotTime.TabIndex = 11;
            // 
            // lbTotTime
            // 
            this.lbTotTime.AutoSize = true;
            this.lbTotTime.Location = new System.Drawing.Point(458, 30);
            this.lbTotTime.Name = "lbTotTime";
            this.lbTotTime.Size = new System.Drawing.Size(33, 13);
            this.lbTotTime.TabIndex = 12;
            this.lbTotTime.Text = "Time:";
            // 
            // tabPageChan1Fading
            // 
            this.tabPageChan1Fading.Controls.Add(this.chModControl1);
            this.tabPageChan1Fading.Location = new System.Drawing.Point(4, 22);
            this.tabPageChan1Fading.Name = "tabPageChan1Fading";
            this.tabPageChan1Fading.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageChan1Fading.Size = new System.Drawing.Size(1518, 411);
            this.tabPageChan1Fading.TabIndex = 1;
            this.tabPageChan1Fading.Text = "Tx1 Fading";
            this.tabPageChan1Fading.UseVisualStyleBackColor = true;
            // 
            // chModControl1
            // 
            this.chModControl1.Bandwidth = 0;
            this.chModControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chModControl1.Location = new System.Drawing.Point(3, 3);
            this.chModControl1.Name = "chModControl1";
            this.chModControl1.RfFreqMHz = 0D;
            this.chModControl1.SampRate = 0;
            this.chModControl1.Size = new System.Drawing.Size(1512, 405);
            this.chModControl1.TabIndex = 0;
            // 
            // tabPageChan2Fading
            // 
            this.tabPageChan2Fading.Controls.Add(this.chModControl2);
            this.tabPageChan2Fading.Location = new System.Drawing.Point(4, 22);
            this.tabPageChan2Fading.Name = "tabPageChan2Fading";
            this.tabPageChan2Fading.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageChan2Fading.Size = new System.Drawing.Size(1518, 411);
            this.tabPageChan2Fading.TabIndex = 2;
            this.tabPageChan2Fading.Text = "MIMO Channel 2 Fading";
            this.tabPageChan2Fading.UseVisualStyleBackColor = true;
            // 
            // chModControl2
            // 
            this.chModControl2.Bandwidth = 0;
            this.chModControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chModControl2.Location = new System.Drawing.Point(3, 3);
            this.chModControl2.Name = "chModControl2";
            this.chModControl2.RfFreqMHz = 0D;
            this.chModControl2.SampRate = 0;
            this.chModControl2.Size = new System.Drawing.Size(1512, 405);
            this.chModControl2.TabIndex = 0;
            // 
            // tabPagePapr
            // 
            this.tabPagePapr.Controls.Add(this.paprControl1);
            this.tabPagePapr.Location = new System.Drawing.Point(4, 22);
            this.tabPagePapr.Name = "tabPagePapr";
            this.tabPagePapr.Size = new System.Drawing.Size(1331, 345);
            this.tabPagePapr.TabIndex = 3;
            this.tabPagePapr.Text = "PAPR Params";
            this.tabPagePapr.UseVisualStyleBackColor = true;
            // 
            // paprControl1
            // 
            this.paprControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.paprControl1.Location = new System.Drawing.Point(3, 3);
            this.paprControl1.Name = "paprControl1";
            this.paprControl1.Size = new System.Drawing.Size(1258, 370);
            this.paprControl1.TabIndex = 0;
            // 
            // tabPageSubframeConfig
            // 
            this.tabPageSubframeConfig.Controls.Add(this.subframeParams1);
            this.tabPageSubframeConfig.Location = new System.Drawing.Point(4, 22);
            this.tabPageSubframeConfig.Name = "tabPageSubframeConfig";
            this.tabPageSubframeConfig.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageSubframeConfig.Size = new System.Drawing.Size(1518, 411);
            this.tabPageSubframeConfig.TabIndex = 0;
            this.tabPageSubframeConfig.Text = "Subframe Params";
            this.tabPageSubframeConfig.UseVisualStyleBackColor = true;
            // 
            // subframeParams1
            // 
            this.subframeParams1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.subframeParams1.EnableControls = null;
            this.subframeParams1.Location = new System.Drawing.Point(3, 3);
            this.subframeParams1.Name = "subframeParams1";
            this.subframeParams1.Size = new System.Drawing.Size(1512, 405);
            this.subframeParams1.TabIndex = 0;
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabPageSubframeConfig);
            this.tabControl1.Controls.Add(this.tabPageChan1Fading);
            this.tabControl1.Controls.Add(this.tabPageChan2Fading);
            this.tabControl1.Location = new System.Drawing.Point(0, 399);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(1526, 437);
            this.tabControl1.TabIndex = 100;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cbL1BasicVersion);
            this.groupBox1.Controls.Add(this.label48);
            this.groupBox1.Controls.Add(this.cbL1DetailVersion);
            this.groupBox1.Controls.Add(this.label39);
            this.groupBox1.Controls.Add(this.udL1DetailBsid);
            this.groupBox1.Controls.Add(this.label38);
            this.groupBox1.Controls.Add(this.cbPreambleGuard);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.cbL1DetailAddParity);
            this.groupBox1.Controls.Add(this.label21);
            this.groupBox1.Controls.Add(this.cbL1DetailFecMode);
            this.groupBox1.Controls.Add(this.udPreambleCRed);
            this.groupBox1.Controls.Add(this.label15);
            this.groupBox1.Controls.Add(this.label20);
            this.groupBox1.Controls.Add(this.cbL1BasicFecMode);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.cbPreamblePilotDx);
            this.groupBox1.Controls.Add(this.label18);
            this.groupBox1.Controls.Add(this.cbPreambleFftSize);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Location = new System.Drawing.Point(188, 52);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(163, 341);
            this.groupBox1.TabIndex = 10;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Preamble";
            // 
            // cbL1BasicVersion
            // 
            this.cbL1BasicVersion.checkedEnabled = true;
            this.cbL1BasicVersion.Location = new System.Drawing.Point(82, 127);
            this.cbL1BasicVersion.Name = "cbL1BasicVersion";
            this.cbL1BasicVersion.Size = new System.Drawing.Size(72, 21);
            this.cbL1BasicVersion.TabIndex = 31;
            this.cbL1BasicVersion.ToolTipText = null;
            // 
            // label48
            // 
            this.label48.AutoSize = true;
            this.label48.Location = new System.Drawing.Point(18, 131);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(67, 13);
            this.label48.TabIndex = 32;
            this.label48.Text = "L1B Version:";
            this.label48.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cbL1DetailVersion
            // 
            this.cbL1DetailVersion.checkedEnabled = true;
            this.cbL1DetailVersion.Location = new System.Drawing.Point(83, 235);
            this.cbL1DetailVersion.Name = "cbL1DetailVersion";
            this.cbL1DetailVersion.Size = new System.Drawing.Size(72, 21);
            this.cbL1DetailVersion.TabIndex = 18;
            this.cbL1DetailVersion.ToolTipText = null;
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(17, 239);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(68, 13);
            this.label39.TabIndex = 30;
            this.label39.Text = "L1D Version:";
            this.label39.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // udL1DetailBsid
            // 
            this.udL1DetailBsid.Location = new System.Drawing.Point(83, 262);
            this.udL1DetailBsid.Name = "udL1DetailBsid";
            this.udL1DetailBsid.Size = new System.Drawing.Size(72, 20);
            this.udL1DetailBsid.TabIndex = 19;
            this.udL1DetailBsid.ToolTipText = null;
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(50, 266);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(35, 13);
            this.label38.TabIndex = 28;
            this.label38.Text = "BSID:";
            this.label38.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cbPreambleGuard
            // 
            this.cbPreambleGuard.checkedEnabled = true;
            this.cbPreambleGuard.Location = new System.Drawing.Point(83, 46);
            this.cbPreambleGuard.Name = "cbPreambleGuard";
            this.cbPreambleGuard.Size = new System.Drawing.Size(72, 21);
            this.cbPreambleGuard.TabIndex = 12;
            this.cbPreambleGuard.ToolTipText = null;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(8, 50);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(77, 13);
            this.label3.TabIndex = 26;
            this.label3.Text = "Guard Interval:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cbL1DetailAddParity
            // 
            this.cbL1DetailAddParity.checkedEnabled = true;
            this.cbL1DetailAddParity.Location = new System.Drawing.Point(83, 208);
            this.cbL1DetailAddParity.Name = "cbL1DetailAddParity";
            this.cbL1DetailAddParity.Size = new System.Drawing.Size(72, 21);
            this.cbL1DetailAddParity.TabIndex = 17;
            this.cbL1DetailAddParity.ToolTipText = null;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(4, 212);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(81, 13);
            this.label21.TabIndex = 2;
            this.label21.Text = "L1D Add Parity:";
            this.label21.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cbL1DetailFecMode
            // 
            this.cbL1DetailFecMode.checkedEnabled = true;
            this.cbL1DetailFecMode.Location = new System.Drawing.Point(83, 181);
            this.cbL1DetailFecMode.Name = "cbL1DetailFecMode";
            this.cbL1DetailFecMode.Size = new System.Drawing.Size(72, 21);
            this.cbL1DetailFecMode.TabIndex = 16;
            this.cbL1DetailFecMode.ToolTipText = null;
            // 
            // udPreambleCRed
            // 
            this.udPreambleCRed.Location = new System.Drawing.Point(83, 154);
            this.udPreambleCRed.Name = "udPreambleCRed";
            this.udPreambleCRed.Size = new System.Drawing.Size(72, 20);
            this.udPreambleCRed.TabIndex = 15;
            this.udPreambleCRed.ToolTipText = null;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(7, 158);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(78, 13);
            this.label15.TabIndex = 24;
            this.label15.Text = "Carrier Reduct:";
            this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(10, 185);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(75, 13);
            this.label20.TabIndex = 2;
            this.label20.Text = "L1-Detail FEC:";
            this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cbL1BasicFecMode
            // 
            this.cbL1BasicFecMode.checkedEnabled = true;
            this.cbL1BasicFecMode.Location = new System.Drawing.Point(83, 100);
            this.cbL1BasicFecMode.Name = "cbL1BasicFecMode";
            this.cbL1BasicFecMode.Size = new System.Drawing.Size(72, 21);
            this.cbL1BasicFecMode.TabIndex = 14;
            this.cbL1BasicFecMode.ToolTipText = null;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(11, 104);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(74, 13);
            this.label8.TabIndex = 2;
            this.label8.Text = "L1-Basic FEC:";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cbPreamblePilotDx
            // 
            this.cbPreamblePilotDx.checkedEnabled = true;
            this.cbPreamblePilotDx.Location = new System.Drawing.Point(83, 73);
            this.cbPreamblePilotDx.Name = "cbPreamblePilotDx";
            this.cbPreamblePilotDx.Size = new System.Drawing.Size(72, 21);
            this.cbPreamblePilotDx.TabIndex = 13;
            this.cbPreamblePilotDx.ToolTipText = null;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(18, 77);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(67, 13);
            this.label18.TabIndex = 2;
            this.label18.Text = "Pilot Pattern:";
            this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cbPreambleFftSize
            // 
            this.cbPreambleFftSize.checkedEnabled = true;
            this.cbPreambleFftSize.Location = new System.Drawing.Point(83, 19);
            this.cbPreambleFftSize.Name = "cbPreambleFftSize";
            this.cbPreambleFftSize.Size = new System.Drawing.Size(72, 21);
            this.cbPreambleFftSize.TabIndex = 11;
            this.cbPreambleFftSize.ToolTipText = null;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(32, 23);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(52, 13);
            this.label11.TabIndex = 2;
            this.label11.Text = "FFT-Size:";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.cbFrameMode);
            this.groupBox2.Controls.Add(this.label23);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.label25);
            this.groupBox2.Controls.Add(this.udFrameLength);
            this.groupBox2.Location = new System.Drawing.Point(357, 185);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(160, 208);
            this.groupBox2.TabIndex = 30;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Frame";
            // 
            // cbFrameMode
            // 
            this.cbFrameMode.checkedEnabled = true;
            this.cbFrameMode.Location = new System.Drawing.Point(45, 20);
            this.cbFrameMode.Name = "cbFrameMode";
            this.cbFrameMode.Size = new System.Drawing.Size(94, 21);
            this.cbFrameMode.TabIndex = 31;
            this.cbFrameMode.ToolTipText = null;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(8, 24);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(37, 13);
            this.label23.TabIndex = 2;
            this.label23.Text = "Mode:";
            this.label23.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(139, 51);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(20, 13);
            this.label6.TabIndex = 24;
            this.label6.Text = "ms";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(2, 51);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(43, 13);
            this.label25.TabIndex = 24;
            this.label25.Text = "Length:";
            this.label25.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // udFrameLength
            // 
            this.udFrameLength.Location = new System.Drawing.Point(45, 47);
            this.udFrameLength.Name = "udFrameLength";
            this.udFrameLength.Size = new System.Drawing.Size(94, 20);
            this.udFrameLength.TabIndex = 32;
            this.udFrameLength.ToolTipText = null;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.chbResetTimeOnFileWrap);
            this.groupBox3.Controls.Add(this.tbStartDateTime);
            this.groupBox3.Controls.Add(this.cbTimeInfo);
            this.groupBox3.Controls.Add(this.label5);
            this.groupBox3.Controls.Add(this.chbUseStartTime);
            this.groupBox3.Location = new System.Drawing.Point(357, 52);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(160, 131);
            this.groupBox3.TabIndex = 20;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Time Info Insertion";
            // 
            // chbResetTimeOnFileWrap
            // 
            this.chbResetTimeOnFileWrap.Checked = true;
            this.chbResetTimeOnFileWrap.LabelText = "Reset on PCAP-file wrap";
            this.chbResetTimeOnFileWrap.Location = new System.Drawing.Point(9, 99);
            this.chbResetTimeOnFileWrap.Name = "chbResetTimeOnFileWrap";
            this.chbResetTimeOnFileWrap.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.chbResetTimeOnFileWrap.Size = new System.Drawing.Size(147, 20);
            this.chbResetTimeOnFileWrap.TabIndex = 24;
            this.chbResetTimeOnFileWrap.ToolTipText = "Reset PTP time to the specified start time when the PCAP file playback wraps.";
            // 
            // tbStartDateTime
            // 
            this.tbStartDateTime.Location = new System.Drawing.Point(9, 73);
            this.tbStartDateTime.Name = "tbStartDateTime";
            this.tbStartDateTime.Size = new System.Drawing.Size(143, 20);
            this.tbStartDateTime.TabIndex = 23;
            this.tbStartDateTime.ToolTipText = null;
            // 
            // cbTimeInfo
            // 
            this.cbTimeInfo.checkedEnabled = true;
            this.cbTimeInfo.Location = new System.Drawing.Point(59, 19);
            this.cbTimeInfo.Name = "cbTimeInfo";
            this.cbTimeInfo.Size = new System.Drawing.Size(93, 21);
            this.cbTimeInfo.TabIndex = 21;
            this.cbTimeInfo.ToolTipText = null;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(8, 23);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 13);
            this.label5.TabIndex = 2;
            this.label5.Text = "Precision:";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // chbUseStartTime
            // 
            this.chbUseStartTime.Checked = true;
            this.chbUseStartTime.LabelText = "Specified start time (PTP)";
            this.chbUseStartTime.Location = new System.Drawing.Point(9, 56);
            this.chbUseStartTime.Name = "chbUseStartTime";
            this.chbUseStartTime.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.chbUseStartTime.Size = new System.Drawing.Size(147, 20);
            this.chbUseStartTime.TabIndex = 22;
            this.chbUseStartTime.ToolTipText = "If checked, a PTP start time must be specified; otherwise, the current PTP time " +
    "is used";
            // 
            // gbSignaling
            // 
            this.gbSignaling.Controls.Add(this.cbLmtGeneration);
            this.gbSignaling.Controls.Add(this.lblLmt);
            this.gbSignaling.Controls.Add(this.chbKoreanMode);
            this.gbSignaling.Location = new System.Drawing.Point(982, 287);
            this.gbSignaling.Name = "gbSignaling";
            this.gbSignaling.Size = new System.Drawing.Size(527, 106);
            this.gbSignaling.TabIndex = 90;
            this.gbSignaling.TabStop = false;
            this.gbSignaling.Text = "Signaling";
            // 
            // cbOutpSelectCh2
            // 
            this.cbOutpSelectCh2.checkedEnabled = true;
            this.cbOutpSelectCh2.Location = new System.Drawing.Point(75, 19);
            this.cbOutpSelectCh2.Name = "cbOutpSelectCh2";
            this.cbOutpSelectCh2.Size = new System.Drawing.Size(200, 21);
            this.cbOutpSelectCh2.TabIndex = 81;
            this.cbOutpSelectCh2.ToolTipText = null;
            // 
            // nudOutpRfLevelCh2
            // 
            this.nudOutpRfLevelCh2.Location = new System.Drawing.Point(75, 46);
            this.nudOutpRfLevelCh2.Name = "nudOutpRfLevelCh2";
            this.nudOutpRfLevelCh2.Size = new System.Drawing.Size(100, 20);
            this.nudOutpRfLevelCh2.TabIndex = 90;
            this.nudOutpRfLevelCh2.ToolTipText = null;
            // 
            // gbMimoOutCh2
            // 
            this.gbMimoOutCh2.Controls.Add(this.btOutpInfoCh2);
            this.gbMimoOutCh2.Controls.Add(this.nudOutpRfLevelCh2);
            this.gbMimoOutCh2.Controls.Add(this.lbldBmCh2);
            this.gbMimoOutCh2.Controls.Add(this.cbOutpSelectCh2);
            this.gbMimoOutCh2.Controls.Add(this.lblAdapterCh2);
            this.gbMimoOutCh2.Controls.Add(this.lblLevelCh2);
            this.gbMimoOutCh2.Location = new System.Drawing.Point(982, 190);
            this.gbMimoOutCh2.Name = "gbMimoOutCh2";
            this.gbMimoOutCh2.Size = new System.Drawing.Size(527, 86);
            this.gbMimoOutCh2.TabIndex = 101;
            this.gbMimoOutCh2.TabStop = false;
            this.gbMimoOutCh2.Text = "MIMO Output Channel 2";
            // 
            // btOutpInfoCh2
            // 
            this.btOutpInfoCh2.BackColor = System.Drawing.SystemColors.Control;
            this.btOutpInfoCh2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btOutpInfoCh2.ForeColor = System.Drawing.SystemColors.Control;
            this.btOutpInfoCh2.Image = ((System.Drawing.Image)(resources.GetObject("btOutpInfoCh2.Image")));
            this.btOutpInfoCh2.Location = new System.Drawing.Point(277, 13);
            this.btOutpInfoCh2.Name = "btOutpInfoCh2";
            this.btOutpInfoCh2.Size = new System.Drawing.Size(32, 33);
            this.btOutpInfoCh2.TabIndex = 93;
            this.btOutpInfoCh2.UseVisualStyleBackColor = false;
            this.btOutpInfoCh2.Click += new System.EventHandler(this.btOutpInfoCh2_Click);
            // 
            // lbldBmCh2
            // 
            this.lbldBmCh2.AutoSize = true;
            this.lbldBmCh2.Location = new System.Drawing.Point(175, 48);
            this.lbldBmCh2.Name = "lbldBmCh2";
            this.lbldBmCh2.Size = new System.Drawing.Size(28, 13);
            this.lbldBmCh2.TabIndex = 25;
            this.lbldBmCh2.Text = "dBm";
            // 
            // lblAdapterCh2
            // 
            this.lblAdapterCh2.AutoSize = true;
            this.lblAdapterCh2.Location = new System.Drawing.Point(28, 23);
            this.lblAdapterCh2.Name = "lblAdapterCh2";
            this.lblAdapterCh2.Size = new System.Drawing.Size(47, 13);
            this.lblAdapterCh2.TabIndex = 1;
            this.lblAdapterCh2.Text = "Adapter:";
            // 
            // lblLevelCh2
            // 
            this.lblLevelCh2.AutoSize = true;
            this.lblLevelCh2.Location = new System.Drawing.Point(39, 50);
            this.lblLevelCh2.Name = "lblLevelCh2";
            this.lblLevelCh2.Size = new System.Drawing.Size(36, 13);
            this.lblLevelCh2.TabIndex = 23;
            this.lblLevelCh2.Text = "Level:";
            // 
            // gbMimo
            // 
            this.gbMimo.Controls.Add(this.cbSisoOutput);
            this.gbMimo.Controls.Add(this.cbMimoPilot);
            this.gbMimo.Controls.Add(this.label49);
            this.gbMimo.Controls.Add(this.label47);
            this.gbMimo.Controls.Add(this.cbTxIdLvlCh2);
            this.gbMimo.Controls.Add(this.label46);
            this.gbMimo.Controls.Add(this.udTxIdAddrCh2);
            this.gbMimo.Controls.Add(this.label45);
            this.gbMimo.Location = new System.Drawing.Point(7, 262);
            this.gbMimo.Name = "gbMimo";
            this.gbMimo.Size = new System.Drawing.Size(175, 131);
            this.gbMimo.TabIndex = 102;
            this.gbMimo.TabStop = false;
            this.gbMimo.Text = "MIMO";
            // 
            // cbSisoOutput
            // 
            this.cbSisoOutput.checkedEnabled = true;
            this.cbSisoOutput.Location = new System.Drawing.Point(97, 100);
            this.cbSisoOutput.Name = "cbSisoOutput";
            this.cbSisoOutput.Size = new System.Drawing.Size(72, 21);
            this.cbSisoOutput.TabIndex = 26;
            this.cbSisoOutput.ToolTipText = null;
            // 
            // label49
            // 
            this.label49.AutoSize = true;
            this.label49.Location = new System.Drawing.Point(28, 104);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(70, 13);
            this.label49.TabIndex = 27;
            this.label49.Text = "SISO Output:";
            this.label49.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(1530, 861);
            this.Controls.Add(this.gbMimo);
            this.Controls.Add(this.gbMimoOutCh2);
            this.Controls.Add(this.gbSignaling);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.lbTotTime);
            this.Controls.Add(this.tbTotTime);
            this.Controls.Add(this.lblGenerationErrors);
            this.Controls.Add(this.gbIqOutput);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.gbFrameInfo);
            this.Controls.Add(this.gbGeneral);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.MinimumSize = new System.Drawing.Size(950, 560);
            this.Name = "MainForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            this.SizeChanged += new System.EventHandler(MainForm_SizeChanged);
            this.gbGeneral.ResumeLayout(false);
            this.gbGeneral.PerformLayout();
            this.gbFrameInfo.ResumeLayout(false);
            this.gbFrameInfo.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.PLP.ResumeLayout(false);
            this.PLP.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.gbIqOutput.ResumeLayout(false);
            this.gbIqOutput.PerformLayout();
            this.tabPageChan1Fading.ResumeLayout(false);
            this.tabPageChan2Fading.ResumeLayout(false);
            this.tabPagePapr.ResumeLayout(false);
            this.tabPageSubframeConfig.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.gbSignaling.ResumeLayout(false);
            this.gbSignaling.PerformLayout();
            this.gbMimoOutCh2.ResumeLayout(false);
            this.gbMimoOutCh2.PerformLayout();
            this.gbMimo.ResumeLayout(false);
            this.gbMimo.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
