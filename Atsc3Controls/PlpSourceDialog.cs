/*
 * Lets the user choose and configure one PLP input source. The choices are a PRBS generator with
 * bitrate and packet length, a pcap file with an optional destination-address filter, ALP over
 * UDP, or IP input with up to twenty destination streams, an SSM source and a new-source address.
 * UserInit fills defaults and the adapter list; SetPlpSource loads a source into the controls and
 * GetPlpSource builds one from them. Address rows are numbered -1 (SSM source), 0 (new source) and
 * 1 to 20 (streams), and InitIp, GetIp, SetIp and EnableIp map that number to its controls. The
 * PreventRecursion flag keeps the CheckedChanged handlers idle while code changes the controls.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;

using Atsc3Utils;
using Atsc3Config;

#endregion

namespace Atsc3Controls
{
	public partial class PlpSourceDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btBrowse;
		private System.Windows.Forms.Button OkButton;
		private System.Windows.Forms.Button CancelButton;
		private System.Windows.Forms.OpenFileDialog FileOpenFileDialog;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox tbFilename;
		private System.Windows.Forms.ErrorProvider errorProvider1;
		private System.Windows.Forms.RadioButton rbPrbs;
		private System.Windows.Forms.RadioButton rbFile;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label lbPath;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.Label lbBps1;
		private System.Windows.Forms.Label lbBitrate;
		private System.Windows.Forms.TextBox tbBitrate;
		private System.Windows.Forms.Label lbPacketLength;
		private System.Windows.Forms.TextBox tbPacketLength;
		private EvdariaNumUpDown nudPort1;
		private EvdariaIpAddress evdariaIpAddress1;
		private System.Windows.Forms.CheckBox chbEnableNewSrc;
		private System.Windows.Forms.CheckBox chbEnable4;
		private System.Windows.Forms.CheckBox chbEnable3;
		private System.Windows.Forms.Label lbIpSepNewSrc;
		private System.Windows.Forms.Label lbIpSep4;
		private System.Windows.Forms.Label lbIpSep3;
		private System.Windows.Forms.CheckBox chbEnable2;
		private EvdariaNumUpDown nudPortNewSrc;
		private EvdariaNumUpDown nudPort4;
		private EvdariaNumUpDown nudPort3;
		private EvdariaIpAddress evdariaIpAddressNewSrc;
		private System.Windows.Forms.Label lbIpSep2;
		private EvdariaIpAddress evdariaIpAddress4;
		private System.Windows.Forms.Label lbIpNewSrc;
		private EvdariaIpAddress evdariaIpAddress3;
		private System.Windows.Forms.Label lbIp4;
		private EvdariaNumUpDown nudPort2;
		private System.Windows.Forms.Label lbIp3;
		private EvdariaIpAddress evdariaIpAddress2;
		private System.Windows.Forms.Label lbIp2;
		private System.Windows.Forms.CheckBox chbEnable1;
		private System.Windows.Forms.Label lbIpSep1;
		private System.Windows.Forms.RadioButton rbIpIn;
		private System.Windows.Forms.Label lbIp1;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.CheckBox chbEnable10;
		private EvdariaNumUpDown nudPort10;
		private EvdariaIpAddress evdariaIpAddress10;
		private System.Windows.Forms.Label lbIp10;
		private System.Windows.Forms.CheckBox chbEnable9;
		private EvdariaNumUpDown nudPort9;
		private EvdariaIpAddress evdariaIpAddress9;
		private System.Windows.Forms.Label lbIp9;
		private System.Windows.Forms.CheckBox chbEnable8;
		private EvdariaNumUpDown nudPort8;
		private EvdariaIpAddress evdariaIpAddress8;
		private System.Windows.Forms.Label lbIp8;
		private System.Windows.Forms.CheckBox chbEnable7;
		private EvdariaNumUpDown nudPort7;
		private EvdariaIpAddress evdariaIpAddress7;
		private System.Windows.Forms.Label lbIp7;
		private System.Windows.Forms.CheckBox chbEnable6;
		private EvdariaNumUpDown nudPort6;
		private EvdariaIpAddress evdariaIpAddress6;
		private System.Windows.Forms.Label lbIp6;
		private System.Windows.Forms.CheckBox chbEnable5;
		private EvdariaNumUpDown nudPort5;
		private EvdariaIpAddress evdariaIpAddress5;
		private System.Windows.Forms.Label lbIp5;
		private System.Windows.Forms.Label lbIpSep10;
		private System.Windows.Forms.Label lbIpSep9;
		private System.Windows.Forms.Label lbIpSep8;
		private System.Windows.Forms.Label lbIpSep7;
		private System.Windows.Forms.Label lbIpSep6;
		private System.Windows.Forms.Label lbIpSep5;
		private System.Windows.Forms.Label lbIpSepAlp;
		private EvdariaNumUpDown nudPortAlp;
		private EvdariaIpAddress evdariaIpAddressAlp;
		private System.Windows.Forms.RadioButton rbIpAlpIn;
		private System.Windows.Forms.Label lbIpAlp;
		private System.Windows.Forms.Label labelAlp;
		private System.Windows.Forms.Label lbPcapBitrate;
		private System.Windows.Forms.Label lbPcapBps;
		private System.Windows.Forms.TextBox tbPcapBitrate;
		private EvdariaComboBox cbIpInpSelect;
		private System.Windows.Forms.Label lbIpInp;
		private System.Windows.Forms.Label lbPcapStartTime;
		private System.Windows.Forms.TextBox tbPcapStartTime;
		private System.Windows.Forms.Label lbPcapContent;
		private System.Windows.Forms.TextBox tbPcapContent;
		private System.Windows.Forms.CheckBox chbEnableIpFilter;
		private System.Windows.Forms.Label lbIpSep20;
		private System.Windows.Forms.Label lbIpSep19;
		private System.Windows.Forms.Label lbIpSep18;
		private System.Windows.Forms.Label lbIpSep17;
		private System.Windows.Forms.Label lbIpSep16;
		private System.Windows.Forms.Label lbIpSep15;
		private System.Windows.Forms.CheckBox chbEnable20;
		private EvdariaNumUpDown nudPort20;
		/// <summary>
		/// Declared among the stream 20 controls, but laid out at y 462 on the stream 11 row and
		/// used by the stream 11 cases of InitIp, GetIp and SetIp. evdariaIpAddress12 to 20
		/// likewise belong to streams 12 to 20.
		/// </summary>
		private EvdariaIpAddress evdariaIpAddress11;
		private System.Windows.Forms.Label lbIp20;
		private System.Windows.Forms.CheckBox chbEnable19;
		private EvdariaNumUpDown nudPort19;
		private EvdariaIpAddress evdariaIpAddress12;
		private System.Windows.Forms.Label lbIp19;
		private System.Windows.Forms.CheckBox chbEnable18;
		private EvdariaNumUpDown nudPort18;
		private EvdariaIpAddress evdariaIpAddress13;
		private System.Windows.Forms.Label lbIp18;
		private System.Windows.Forms.CheckBox chbEnable17;
		private EvdariaNumUpDown nudPort17;
		private EvdariaIpAddress evdariaIpAddress14;
		private System.Windows.Forms.Label lbIp17;
		private System.Windows.Forms.CheckBox chbEnable16;
		private EvdariaNumUpDown nudPort16;
		private EvdariaIpAddress evdariaIpAddress15;
		private System.Windows.Forms.Label lbIp16;
		private System.Windows.Forms.CheckBox chbEnable15;
		private EvdariaNumUpDown nudPort15;
		private EvdariaIpAddress evdariaIpAddress16;
		private System.Windows.Forms.Label lbIp15;
		private System.Windows.Forms.CheckBox chbEnable14;
		private System.Windows.Forms.CheckBox chbEnable13;
		private System.Windows.Forms.Label lbIpSep14;
		private System.Windows.Forms.Label lbIpSep13;
		private System.Windows.Forms.CheckBox chbEnable12;
		private EvdariaNumUpDown nudPort14;
		private EvdariaNumUpDown nudPort13;
		private System.Windows.Forms.Label lbIpSep12;
		private EvdariaIpAddress evdariaIpAddress17;
		private EvdariaIpAddress evdariaIpAddress18;
		private System.Windows.Forms.Label lbIp14;
		private EvdariaNumUpDown nudPort12;
		private System.Windows.Forms.Label lbIp13;
		private EvdariaIpAddress evdariaIpAddress19;
		private System.Windows.Forms.Label lbIp12;
		private System.Windows.Forms.CheckBox chbEnable11;
		private System.Windows.Forms.Label lbIpSep11;
		private EvdariaNumUpDown nudPort11;
		private EvdariaIpAddress evdariaIpAddress20;
		private System.Windows.Forms.Label lbIp11;
		private System.Windows.Forms.CheckBox chbEnableSsm1;
		/// <summary>
		/// Holds the SSM source address for stream 1. GetIp and SetIp move it through SrcIp, not
		/// Ip, and it has no port control.
		/// </summary>
		private EvdariaIpAddress evdariaIpSsm1;
		private System.Windows.Forms.Label lbSsm1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Set while code changes controls, so that onSourceChanged, chbIp_CheckedChanged and
		/// chbIpFilter_CheckedChanged return at once instead of recomputing enabling. GetPlpSource
		/// and SetPlpSource save and restore the previous value rather than clearing it, so a call
		/// made while it is already set leaves it set.
		/// </summary>
		private bool PreventRecursion;
		/// <summary>
		/// Whether the pcap destination filter is in effect. chbIpFilter_CheckedChanged and
		/// SetPlpSource write it; chbIp_CheckedChanged reads it instead of the filter checkbox to
		/// decide whether stream rows 1 to 20 stay enabled when the IP source is not selected.
		/// </summary>
		private bool EnableIpFiltering;

		/// <summary>
		/// formText becomes the window title. UserInit has to follow InitializeComponent because it
		/// configures the controls that method creates.
		/// </summary>
		public PlpSourceDialog(string formText)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			UserInit(formText);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components owns errorProvider1 and toolTip1, which were both created with it, so
			// they are disposed only on an explicit Dispose and not from a finalizer.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.btBrowse = new System.Windows.Forms.Button();
			this.OkButton = new System.Windows.Forms.Button();
			this.CancelButton = new System.Windows.Forms.Button();
			this.FileOpenFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.label1 = new System.Windows.Forms.Label();
			this.tbFilename = new System.Windows.Forms.TextBox();
			this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
			this.rbFile = new System.Windows.Forms.RadioButton();
			this.rbPrbs = new System.Windows.Forms.RadioButton();
			this.label3 = new System.Windows.Forms.Label();
			this.lbPath = new System.Windows.Forms.Label();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.lbBps1 = new System.Windows.Forms.Label();
			this.lbBitrate = new System.Windows.Forms.Label();
			this.tbBitrate = new System.Windows.Forms.TextBox();
			this.lbPacketLength = new System.Windows.Forms.Label();
			this.tbPacketLength = new System.Windows.Forms.TextBox();
			this.lbIp1 = new System.Windows.Forms.Label();
			this.lbIpSep1 = new System.Windows.Forms.Label();
			this.chbEnable1 = new System.Windows.Forms.CheckBox();
			this.label5 = new System.Windows.Forms.Label();
			this.rbIpIn = new System.Windows.Forms.RadioButton();
			this.chbEnable2 = new System.Windows.Forms.CheckBox();
			this.lbIpSep2 = new System.Windows.Forms.Label();
			this.lbIp2 = new System.Windows.Forms.Label();
			this.lbIp3 = new System.Windows.Forms.Label();
			this.lbIpSep3 = new System.Windows.Forms.Label();
			this.chbEnable3 = new System.Windows.Forms.CheckBox();
			this.lbIp4 = new System.Windows.Forms.Label();
			this.lbIpSep4 = new System.Windows.Forms.Label();
			this.chbEnable4 = new System.Windows.Forms.CheckBox();
			this.lbIpNewSrc = new System.Windows.Forms.Label();
			this.lbIpSepNewSrc = new System.Windows.Forms.Label();
			this.chbEnableNewSrc = new System.Windows.Forms.CheckBox();
			this.chbEnable5 = new System.Windows.Forms.CheckBox();
			this.lbIp5 = new System.Windows.Forms.Label();
			this.chbEnable6 = new System.Windows.Forms.CheckBox();
			this.lbIp6 = new System.Windows.Forms.Label();
			this.chbEnable7 = new System.Windows.Forms.CheckBox();
			this.lbIp7 = new System.Windows.Forms.Label();
			this.chbEnable8 = new System.Windows.Forms.CheckBox();
			this.lbIp8 = new System.Windows.Forms.Label();
			this.chbEnable9 = new System.Windows.Forms.CheckBox();
			this.lbIp9 = new System.Windows.Forms.Label();
			this.chbEnable10 = new System.Windows.Forms.CheckBox();
			this.lbIp10 = new System.Windows.Forms.Label();
			this.lbIpSep5 = new System.Windows.Forms.Label();
			this.lbIpSep6 = new System.Windows.Forms.Label();
			this.lbIpSep7 = new System.Windows.Forms.Label();
			this.lbIpSep8 = new System.Windows.Forms.Label();
			this.lbIpSep9 = new System.Windows.Forms.Label();
			this.lbIpSep10 = new System.Windows.Forms.Label();
			this.nudPort10 = new Atsc3Controls.EvdariaNumUpDown();
			this.evdariaIpAddress10 = new Atsc3Controls.EvdariaIpAddress();
			this.nudPort9 = new Atsc3Controls.EvdariaNumUpDown();
			this.evdariaIpAddress9 = new Atsc3Controls.EvdariaIpAddress();
			this.nudPort8 = new Atsc3Controls.EvdariaNumUpDown();
			this.evdariaIpAddress8 = new Atsc3Controls.EvdariaIpAddress();
			this.nudPort7 = new Atsc3Controls.EvdariaNumUpDown();
			this.evdariaIpAddress7 = new Atsc3Controls.EvdariaIpAddress();
			this.nudPort6 = new Atsc3Controls.EvdariaNumUpDown();
			this.evdariaIpAddress6 = new Atsc3Controls.EvdariaIpAddress();
			this.nudPort5 = new Atsc3Controls.EvdariaNumUpDown();
			this.evdariaIpAddress5 = new Atsc3Controls.EvdariaIpAddress();
			this.nudPortNewSrc = new Atsc3Controls.EvdariaNumUpDown();
			this.nudPort4 = new Atsc3Controls.EvdariaNumUpDown();
			this.nudPort3 = new Atsc3Controls.EvdariaNumUpDown();
			this.evdariaIpAddressNewSrc = new Atsc3Controls.EvdariaIpAddress();
			this.evdariaIpAddress4 = new Atsc3Controls.EvdariaIpAddress();
			this.evdariaIpAddress3 = new Atsc3Controls.EvdariaIpAddress();
			this.nudPort2 = new Atsc3Controls.EvdariaNumUpDown();
			this.evdariaIpAddress2 = new Atsc3Controls.EvdariaIpAddress();
			this.nudPort1 = new Atsc3Controls.EvdariaNumUpDown();
			this.evdariaIpAddress1 = new Atsc3Controls.EvdariaIpAddress();
			this.lbIpSepAlp = new System.Windows.Forms.Label();
			this.nudPortAlp = new Atsc3Controls.EvdariaNumUpDown();
			this.evdariaIpAddressAlp = new Atsc3Controls.EvdariaIpAddress();
			this.rbIpAlpIn = new System.Windows.Forms.RadioButton();
			this.lbIpAlp = new System.Windows.Forms.Label();
			this.labelAlp = new System.Windows.Forms.Label();
			this.lbPcapBps = new System.Windows.Forms.Label();
			this.tbPcapBitrate = new System.Windows.Forms.TextBox();
			this.lbPcapBitrate = new System.Windows.Forms.Label();
			this.cbIpInpSelect = new Atsc3Controls.EvdariaComboBox();
			this.lbIpInp = new System.Windows.Forms.Label();
			this.tbPcapStartTime = new System.Windows.Forms.TextBox();
			this.lbPcapStartTime = new System.Windows.Forms.Label();
			this.tbPcapContent = new System.Windows.Forms.TextBox();
			this.lbPcapContent = new System.Windows.Forms.Label();
			this.chbEnableIpFilter = new System.Windows.Forms.CheckBox();
			this.lbIpSep20 = new System.Windows.Forms.Label();
			this.lbIpSep19 = new System.Windows.Forms.Label();
			this.lbIpSep18 = new System.Windows.Forms.Label();
			this.lbIpSep17 = new System.Windows.Forms.Label();
			this.lbIpSep16 = new System.Windows.Forms.Label();
			this.lbIpSep15 = new System.Windows.Forms.Label();
			this.chbEnable20 = new System.Windows.Forms.CheckBox();
			this.nudPort20 = new Atsc3Controls.EvdariaNumUpDown();
			this.evdariaIpAddress11 = new Atsc3Controls.EvdariaIpAddress();
			this.lbIp20 = new System.Windows.Forms.Label();
			this.chbEnable19 = new System.Windows.Forms.CheckBox();
			this.nudPort19 = new Atsc3Controls.EvdariaNumUpDown();
			this.evdariaIpAddress12 = new Atsc3Controls.EvdariaIpAddress();
			this.lbIp19 = new System.Windows.Forms.Label();
			this.chbEnable18 = new System.Windows.Forms.CheckBox();
			this.nudPort18 = new Atsc3Controls.EvdariaNumUpDown();
			this.evdariaIpAddress13 = new Atsc3Controls.EvdariaIpAddress();
			this.lbIp18 = new System.Windows.Forms.Label();
			this.chbEnable17 = new System.Windows.Forms.CheckBox();
			this.nudPort17 = new Atsc3Controls.EvdariaNumUpDown();
			this.evdariaIpAddress14 = new Atsc3Controls.EvdariaIpAddress();
			this.lbIp17 = new System.Windows.Forms.Label();
			this.chbEnable16 = new System.Windows.Forms.CheckBox();
			this.nudPort16 = new Atsc3Controls.EvdariaNumUpDown();
			this.evdariaIpAddress15 = new Atsc3Controls.EvdariaIpAddress();
			this.lbIp16 = new System.Windows.Forms.Label();
			this.chbEnable15 = new System.Windows.Forms.CheckBox();
			this.nudPort15 = new Atsc3Controls.EvdariaNumUpDown();
			this.evdariaIpAddress16 = new Atsc3Controls.EvdariaIpAddress();
			this.lbIp15 = new System.Windows.Forms.Label();
			this.chbEnable14 = new System.Windows.Forms.CheckBox();
			this.chbEnable13 = new System.Windows.Forms.CheckBox();
			this.lbIpSep14 = new System.Windows.Forms.Label();
			this.lbIpSep13 = new System.Windows.Forms.Label();
			this.chbEnable12 = new System.Windows.Forms.CheckBox();
			this.nudPort14 = new Atsc3Controls.EvdariaNumUpDown();
			this.nudPort13 = new Atsc3Controls.EvdariaNumUpDown();
			this.lbIpSep12 = new System.Windows.Forms.Label();
			this.evdariaIpAddress17 = new Atsc3Controls.EvdariaIpAddress();
			this.evdariaIpAddress18 = new Atsc3Controls.EvdariaIpAddress();
			this.lbIp14 = new System.Windows.Forms.Label();
			this.nudPort12 = new Atsc3Controls.EvdariaNumUpDown();
			this.lbIp13 = new System.Windows.Forms.Label();
			this.evdariaIpAddress19 = new Atsc3Controls.EvdariaIpAddress();
			this.lbIp12 = new System.Windows.Forms.Label();
			this.chbEnable11 = new System.Windows.Forms.CheckBox();
			this.lbIpSep11 = new System.Windows.Forms.Label();
			this.nudPort11 = new Atsc3Controls.EvdariaNumUpDown();
			this.evdariaIpAddress20 = new Atsc3Controls.EvdariaIpAddress();
			this.lbIp11 = new System.Windows.Forms.Label();
			this.chbEnableSsm1 = new System.Windows.Forms.CheckBox();
			this.evdariaIpSsm1 = new Atsc3Controls.EvdariaIpAddress();
			this.lbSsm1 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
			this.SuspendLayout();
			// 
			// btBrowse
			// 
			this.btBrowse.Location = new System.Drawing.Point(580, 42);
			this.btBrowse.Name = "btBrowse";
			this.btBrowse.Size = new System.Drawing.Size(75, 23);
			this.btBrowse.TabIndex = 12;
			this.btBrowse.Text = "Browse...";
			this.btBrowse.UseVisualStyleBackColor = true;
			this.btBrowse.Click += new System.EventHandler(this.BrowseButton_Click);
			// 
			// OkButton
			// 
			this.OkButton.Location = new System.Drawing.Point(555, 748);
			this.OkButton.Name = "OkButton";
			this.OkButton.Size = new System.Drawing.Size(75, 23);
			this.OkButton.TabIndex = 200;
			this.OkButton.Text = "OK";
			this.OkButton.UseVisualStyleBackColor = true;
			this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
			// 
			// CancelButton
			// 
			this.CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CancelButton.Location = new System.Drawing.Point(636, 748);
			this.CancelButton.Name = "CancelButton";
			this.CancelButton.Size = new System.Drawing.Size(75, 23);
			this.CancelButton.TabIndex = 201;
			this.CancelButton.Text = "Cancel";
			this.CancelButton.UseVisualStyleBackColor = true;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(29, 42);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(54, 13);
			this.label1.TabIndex = 3;
			this.label1.Text = "PCAP File";
			// 
			// tbFilename
			// 
			this.tbFilename.Location = new System.Drawing.Point(190, 42);
			this.tbFilename.Name = "tbFilename";
			this.tbFilename.Size = new System.Drawing.Size(378, 20);
			this.tbFilename.TabIndex = 11;
			// 
			// errorProvider1
			// 
			this.errorProvider1.ContainerControl = this;
			// 
			// rbFile
			// 
			this.rbFile.AutoSize = true;
			this.rbFile.Location = new System.Drawing.Point(12, 42);
			this.rbFile.Name = "rbFile";
			this.rbFile.Size = new System.Drawing.Size(14, 13);
			this.rbFile.TabIndex = 10;
			this.rbFile.TabStop = true;
			this.rbFile.UseVisualStyleBackColor = true;
			this.rbFile.CheckedChanged += new System.EventHandler(this.onSourceChanged);
			// 
			// rbPrbs
			// 
			this.rbPrbs.AutoSize = true;
			this.rbPrbs.Location = new System.Drawing.Point(12, 12);
			this.rbPrbs.Name = "rbPrbs";
			this.rbPrbs.Size = new System.Drawing.Size(14, 13);
			this.rbPrbs.TabIndex = 1;
			this.rbPrbs.TabStop = true;
			this.rbPrbs.UseVisualStyleBackColor = true;
			this.rbPrbs.CheckedChanged += new System.EventHandler(this.onSourceChanged);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(29, 12);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(65, 13);
			this.label3.TabIndex = 1;
			this.label3.Text = "O151 PRBS";
			// 
			// lbPath
			// 
			this.lbPath.AutoSize = true;
			this.lbPath.Location = new System.Drawing.Point(158, 46);
			this.lbPath.Name = "lbPath";
			this.lbPath.Size = new System.Drawing.Size(32, 13);
			this.lbPath.TabIndex = 12;
			this.lbPath.Text = "Path:";
			// 
			// lbBps1
			// 
			this.lbBps1.AutoSize = true;
			this.lbBps1.Location = new System.Drawing.Point(292, 16);
			this.lbBps1.Name = "lbBps1";
			this.lbBps1.Size = new System.Drawing.Size(24, 13);
			this.lbBps1.TabIndex = 28;
			this.lbBps1.Text = "bps";
			// 
			// lbBitrate
			// 
			this.lbBitrate.AutoSize = true;
			this.lbBitrate.Location = new System.Drawing.Point(150, 16);
			this.lbBitrate.Name = "lbBitrate";
			this.lbBitrate.Size = new System.Drawing.Size(40, 13);
			this.lbBitrate.TabIndex = 26;
			this.lbBitrate.Text = "Bitrate:";
			// 
			// tbBitrate
			// 
			this.tbBitrate.Location = new System.Drawing.Point(190, 12);
			this.tbBitrate.Name = "tbBitrate";
			this.tbBitrate.Size = new System.Drawing.Size(100, 20);
			this.tbBitrate.TabIndex = 2;
			this.tbBitrate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// lbPacketLength
			// 
			this.lbPacketLength.AutoSize = true;
			this.lbPacketLength.Location = new System.Drawing.Point(388, 16);
			this.lbPacketLength.Name = "lbPacketLength";
			this.lbPacketLength.Size = new System.Drawing.Size(80, 13);
			this.lbPacketLength.TabIndex = 29;
			this.lbPacketLength.Text = "Packet Length:";
			// 
			// tbPacketLength
			// 
			this.tbPacketLength.Location = new System.Drawing.Point(468, 13);
			this.tbPacketLength.Name = "tbPacketLength";
			this.tbPacketLength.Size = new System.Drawing.Size(100, 20);
			this.tbPacketLength.TabIndex = 3;
			this.tbPacketLength.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// lbIp1
			// 
			this.lbIp1.AutoSize = true;
			this.lbIp1.Location = new System.Drawing.Point(138, 206);
			this.lbIp1.Name = "lbIp1";
			this.lbIp1.Size = new System.Drawing.Size(52, 13);
			this.lbIp1.TabIndex = 12;
			this.lbIp1.Text = "Stream 1:";
			// 
			// lbIpSep1
			// 
			this.lbIpSep1.AutoSize = true;
			this.lbIpSep1.Location = new System.Drawing.Point(304, 206);
			this.lbIpSep1.Name = "lbIpSep1";
			this.lbIpSep1.Size = new System.Drawing.Size(10, 13);
			this.lbIpSep1.TabIndex = 33;
			this.lbIpSep1.Text = ":";
			// 
			// chbEnable1
			// 
			this.chbEnable1.AutoSize = true;
			this.chbEnable1.Location = new System.Drawing.Point(381, 204);
			this.chbEnable1.Name = "chbEnable1";
			this.chbEnable1.Size = new System.Drawing.Size(59, 17);
			this.chbEnable1.TabIndex = 43;
			this.chbEnable1.Text = "Enable";
			this.chbEnable1.UseVisualStyleBackColor = true;
			this.chbEnable1.CheckedChanged += new System.EventHandler(this.chbIp_CheckedChanged);
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(29, 206);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(75, 13);
			this.label5.TabIndex = 3;
			this.label5.Text = "ROUTE/MMT";
			// 
			// rbIpIn
			// 
			this.rbIpIn.AutoSize = true;
			this.rbIpIn.Location = new System.Drawing.Point(12, 206);
			this.rbIpIn.Name = "rbIpIn";
			this.rbIpIn.Size = new System.Drawing.Size(14, 13);
			this.rbIpIn.TabIndex = 40;
			this.rbIpIn.TabStop = true;
			this.rbIpIn.UseVisualStyleBackColor = true;
			this.rbIpIn.CheckedChanged += new System.EventHandler(this.onSourceChanged);
			// 
			// chbEnable2
			// 
			this.chbEnable2.AutoSize = true;
			this.chbEnable2.Location = new System.Drawing.Point(381, 230);
			this.chbEnable2.Name = "chbEnable2";
			this.chbEnable2.Size = new System.Drawing.Size(59, 17);
			this.chbEnable2.TabIndex = 53;
			this.chbEnable2.Text = "Enable";
			this.chbEnable2.UseVisualStyleBackColor = true;
			this.chbEnable2.CheckedChanged += new System.EventHandler(this.chbIp_CheckedChanged);
			// 
			// lbIpSep2
			// 
			this.lbIpSep2.AutoSize = true;
			this.lbIpSep2.Location = new System.Drawing.Point(304, 232);
			this.lbIpSep2.Name = "lbIpSep2";
			this.lbIpSep2.Size = new System.Drawing.Size(10, 13);
			this.lbIpSep2.TabIndex = 38;
			this.lbIpSep2.Text = ":";
			// 
			// lbIp2
			// 
			this.lbIp2.AutoSize = true;
			this.lbIp2.Location = new System.Drawing.Point(138, 232);
			this.lbIp2.Name = "lbIp2";
			this.lbIp2.Size = new System.Drawing.Size(52, 13);
			this.lbIp2.TabIndex = 35;
			this.lbIp2.Text = "Stream 2:";
			// 
			// lbIp3
			// 
			this.lbIp3.AutoSize = true;
			this.lbIp3.Location = new System.Drawing.Point(138, 258);
			this.lbIp3.Name = "lbIp3";
			this.lbIp3.Size = new System.Drawing.Size(52, 13);
			this.lbIp3.TabIndex = 35;
			this.lbIp3.Text = "Stream 3:";
			// 
			// lbIpSep3
			// 
			this.lbIpSep3.AutoSize = true;
			this.lbIpSep3.Location = new System.Drawing.Point(304, 258);
			this.lbIpSep3.Name = "lbIpSep3";
			this.lbIpSep3.Size = new System.Drawing.Size(10, 13);
			this.lbIpSep3.TabIndex = 38;
			this.lbIpSep3.Text = ":";
			// 
			// chbEnable3
			// 
			this.chbEnable3.AutoSize = true;
			this.chbEnable3.Location = new System.Drawing.Point(381, 256);
			this.chbEnable3.Name = "chbEnable3";
			this.chbEnable3.Size = new System.Drawing.Size(59, 17);
			this.chbEnable3.TabIndex = 56;
			this.chbEnable3.Text = "Enable";
			this.chbEnable3.UseVisualStyleBackColor = true;
			this.chbEnable3.CheckedChanged += new System.EventHandler(this.chbIp_CheckedChanged);
			// 
			// lbIp4
			// 
			this.lbIp4.AutoSize = true;
			this.lbIp4.Location = new System.Drawing.Point(138, 284);
			this.lbIp4.Name = "lbIp4";
			this.lbIp4.Size = new System.Drawing.Size(52, 13);
			this.lbIp4.TabIndex = 35;
			this.lbIp4.Text = "Stream 4:";
			// 
			// lbIpSep4
			// 
			this.lbIpSep4.AutoSize = true;
			this.lbIpSep4.Location = new System.Drawing.Point(304, 284);
			this.lbIpSep4.Name = "lbIpSep4";
			this.lbIpSep4.Size = new System.Drawing.Size(10, 13);
			this.lbIpSep4.TabIndex = 38;
			this.lbIpSep4.Text = ":";
			// 
			// chbEnable4
			// 
			this.chbEnable4.AutoSize = true;
			this.chbEnable4.Location = new System.Drawing.Point(381, 282);
			this.chbEnable4.Name = "chbEnable4";
			this.chbEnable4.Size = new System.Drawing.Size(59, 17);
			this.chbEnable4.TabIndex = 59;
			this.chbEnable4.Text = "Enable";
			this.chbEnable4.UseVisualStyleBackColor = true;
			this.chbEnable4.CheckedChanged += new System.EventHandler(this.chbIp_CheckedChanged);
			// 
			// lbIpNewSrc
			// 
			this.lbIpNewSrc.AutoSize = true;
			this.lbIpNewSrc.Location = new System.Drawing.Point(80, 726);
			this.lbIpNewSrc.Name = "lbIpNewSrc";
			this.lbIpNewSrc.Size = new System.Drawing.Size(110, 13);
			this.lbIpNewSrc.TabIndex = 35;
			this.lbIpNewSrc.Text = "New Source Address:";
			// 
			// lbIpSepNewSrc
			// 
			this.lbIpSepNewSrc.AutoSize = true;
			this.lbIpSepNewSrc.Location = new System.Drawing.Point(304, 752);
			this.lbIpSepNewSrc.Name = "lbIpSepNewSrc";
			this.lbIpSepNewSrc.Size = new System.Drawing.Size(10, 13);
			this.lbIpSepNewSrc.TabIndex = 38;
			this.lbIpSepNewSrc.Text = ":";
			// 
			// chbEnableNewSrc
			// 
			this.chbEnableNewSrc.AutoSize = true;
			this.chbEnableNewSrc.Location = new System.Drawing.Point(381, 724);
			this.chbEnableNewSrc.Name = "chbEnableNewSrc";
			this.chbEnableNewSrc.Size = new System.Drawing.Size(59, 17);
			this.chbEnableNewSrc.TabIndex = 113;
			this.chbEnableNewSrc.Text = "Enable";
			this.chbEnableNewSrc.UseVisualStyleBackColor = true;
			this.chbEnableNewSrc.CheckedChanged += new System.EventHandler(this.chbIp_CheckedChanged);
			// 
			// chbEnable5
			// 
			this.chbEnable5.AutoSize = true;
			this.chbEnable5.Location = new System.Drawing.Point(381, 308);
			this.chbEnable5.Name = "chbEnable5";
			this.chbEnable5.Size = new System.Drawing.Size(59, 17);
			this.chbEnable5.TabIndex = 62;
			this.chbEnable5.Text = "Enable";
			this.chbEnable5.UseVisualStyleBackColor = true;
			this.chbEnable5.CheckedChanged += new System.EventHandler(this.chbIp_CheckedChanged);
			// 
			// lbIp5
			// 
			this.lbIp5.AutoSize = true;
			this.lbIp5.Location = new System.Drawing.Point(138, 310);
			this.lbIp5.Name = "lbIp5";
			this.lbIp5.Size = new System.Drawing.Size(52, 13);
			this.lbIp5.TabIndex = 40;
			this.lbIp5.Text = "Stream 5:";
			// 
			// chbEnable6
			// 
			this.chbEnable6.AutoSize = true;
			this.chbEnable6.Location = new System.Drawing.Point(381, 334);
			this.chbEnable6.Name = "chbEnable6";
			this.chbEnable6.Size = new System.Drawing.Size(59, 17);
			this.chbEnable6.TabIndex = 65;
			this.chbEnable6.Text = "Enable";
			this.chbEnable6.UseVisualStyleBackColor = true;
			this.chbEnable6.CheckedChanged += new System.EventHandler(this.chbIp_CheckedChanged);
			// 
			// lbIp6
			// 
			this.lbIp6.AutoSize = true;
			this.lbIp6.Location = new System.Drawing.Point(138, 336);
			this.lbIp6.Name = "lbIp6";
			this.lbIp6.Size = new System.Drawing.Size(52, 13);
			this.lbIp6.TabIndex = 44;
			this.lbIp6.Text = "Stream 6:";
			// 
			// chbEnable7
			// 
			this.chbEnable7.AutoSize = true;
			this.chbEnable7.Location = new System.Drawing.Point(381, 360);
			this.chbEnable7.Name = "chbEnable7";
			this.chbEnable7.Size = new System.Drawing.Size(59, 17);
			this.chbEnable7.TabIndex = 68;
			this.chbEnable7.Text = "Enable";
			this.chbEnable7.UseVisualStyleBackColor = true;
			this.chbEnable7.CheckedChanged += new System.EventHandler(this.chbIp_CheckedChanged);
			// 
			// lbIp7
			// 
			this.lbIp7.AutoSize = true;
			this.lbIp7.Location = new System.Drawing.Point(138, 362);
			this.lbIp7.Name = "lbIp7";
			this.lbIp7.Size = new System.Drawing.Size(52, 13);
			this.lbIp7.TabIndex = 48;
			this.lbIp7.Text = "Stream 7:";
			// 
			// chbEnable8
			// 
			this.chbEnable8.AutoSize = true;
			this.chbEnable8.Location = new System.Drawing.Point(381, 386);
			this.chbEnable8.Name = "chbEnable8";
			this.chbEnable8.Size = new System.Drawing.Size(59, 17);
			this.chbEnable8.TabIndex = 71;
			this.chbEnable8.Text = "Enable";
			this.chbEnable8.UseVisualStyleBackColor = true;
			this.chbEnable8.CheckedChanged += new System.EventHandler(this.chbIp_CheckedChanged);
			// 
			// lbIp8
			// 
			this.lbIp8.AutoSize = true;
			this.lbIp8.Location = new System.Drawing.Point(138, 388);
			this.lbIp8.Name = "lbIp8";
			this.lbIp8.Size = new System.Drawing.Size(52, 13);
			this.lbIp8.TabIndex = 52;
			this.lbIp8.Text = "Stream 8:";
			// 
			// chbEnable9
			// 
			this.chbEnable9.AutoSize = true;
			this.chbEnable9.Location = new System.Drawing.Point(381, 412);
			this.chbEnable9.Name = "chbEnable9";
			this.chbEnable9.Size = new System.Drawing.Size(59, 17);
			this.chbEnable9.TabIndex = 74;
			this.chbEnable9.Text = "Enable";
			this.chbEnable9.UseVisualStyleBackColor = true;
			this.chbEnable9.CheckedChanged += new System.EventHandler(this.chbIp_CheckedChanged);
			// 
			// lbIp9
			// 
			this.lbIp9.AutoSize = true;
			this.lbIp9.Location = new System.Drawing.Point(138, 414);
			this.lbIp9.Name = "lbIp9";
			this.lbIp9.Size = new System.Drawing.Size(52, 13);
			this.lbIp9.TabIndex = 56;
			this.lbIp9.Text = "Stream 9:";
			// 
			// chbEnable10
			// 
			this.chbEnable10.AutoSize = true;
			this.chbEnable10.Location = new System.Drawing.Point(381, 438);
			this.chbEnable10.Name = "chbEnable10";
			this.chbEnable10.Size = new System.Drawing.Size(59, 17);
			this.chbEnable10.TabIndex = 77;
			this.chbEnable10.Text = "Enable";
			this.chbEnable10.UseVisualStyleBackColor = true;
			this.chbEnable10.CheckedChanged += new System.EventHandler(this.chbIp_CheckedChanged);
			// 
			// lbIp10
			// 
			this.lbIp10.AutoSize = true;
			this.lbIp10.Location = new System.Drawing.Point(132, 440);
			this.lbIp10.Name = "lbIp10";
			this.lbIp10.Size = new System.Drawing.Size(58, 13);
			this.lbIp10.TabIndex = 60;
			this.lbIp10.Text = "Stream 10:";
			// 
			// lbIpSep5
			// 
			this.lbIpSep5.AutoSize = true;
			this.lbIpSep5.Location = new System.Drawing.Point(304, 310);
			this.lbIpSep5.Name = "lbIpSep5";
			this.lbIpSep5.Size = new System.Drawing.Size(10, 13);
			this.lbIpSep5.TabIndex = 64;
			this.lbIpSep5.Text = ":";
			// 
			// lbIpSep6
			// 
			this.lbIpSep6.AutoSize = true;
			this.lbIpSep6.Location = new System.Drawing.Point(304, 336);
			this.lbIpSep6.Name = "lbIpSep6";
			this.lbIpSep6.Size = new System.Drawing.Size(10, 13);
			this.lbIpSep6.TabIndex = 65;
			this.lbIpSep6.Text = ":";
			// 
			// lbIpSep7
			// 
			this.lbIpSep7.AutoSize = true;
			this.lbIpSep7.Location = new System.Drawing.Point(304, 362);
			this.lbIpSep7.Name = "lbIpSep7";
			this.lbIpSep7.Size = new System.Drawing.Size(10, 13);
			this.lbIpSep7.TabIndex = 66;
			this.lbIpSep7.Text = ":";
			// 
			// lbIpSep8
			// 
			this.lbIpSep8.AutoSize = true;
			this.lbIpSep8.Location = new System.Drawing.Point(304, 388);
			this.lbIpSep8.Name = "lbIpSep8";
			this.lbIpSep8.Size = new System.Drawing.Size(10, 13);
			this.lbIpSep8.TabIndex = 67;
			this.lbIpSep8.Text = ":";
			// 
			// lbIpSep9
			// 
			this.lbIpSep9.AutoSize = true;
			this.lbIpSep9.Location = new System.Drawing.Point(304, 414);
			this.lbIpSep9.Name = "lbIpSep9";
			this.lbIpSep9.Size = new System.Drawing.Size(10, 13);
			this.lbIpSep9.TabIndex = 68;
			this.lbIpSep9.Text = ":";
			// 
			// lbIpSep10
			// 
			this.lbIpSep10.AutoSize = true;
			this.lbIpSep10.Location = new System.Drawing.Point(304, 440);
			this.lbIpSep10.Name = "lbIpSep10";
			this.lbIpSep10.Size = new System.Drawing.Size(10, 13);
			this.lbIpSep10.TabIndex = 69;
			this.lbIpSep10.Text = ":";
			// 
			// nudPort10
			// 
			this.nudPort10.Location = new System.Drawing.Point(315, 436);
			this.nudPort10.Name = "nudPort10";
			this.nudPort10.Size = new System.Drawing.Size(60, 20);
			this.nudPort10.TabIndex = 76;
			this.nudPort10.ToolTipText = null;
			// 
			// evdariaIpAddress10
			// 
			this.evdariaIpAddress10.Location = new System.Drawing.Point(190, 436);
			this.evdariaIpAddress10.Name = "evdariaIpAddress10";
			this.evdariaIpAddress10.Size = new System.Drawing.Size(112, 20);
			this.evdariaIpAddress10.TabIndex = 75;
			this.evdariaIpAddress10.ToolTipText = null;
			// 
			// nudPort9
			// 
			this.nudPort9.Location = new System.Drawing.Point(315, 410);
			this.nudPort9.Name = "nudPort9";
			this.nudPort9.Size = new System.Drawing.Size(60, 20);
			this.nudPort9.TabIndex = 73;
			this.nudPort9.ToolTipText = null;
			// 
			// evdariaIpAddress9
			// 
			this.evdariaIpAddress9.Location = new System.Drawing.Point(190, 410);
			this.evdariaIpAddress9.Name = "evdariaIpAddress9";
			this.evdariaIpAddress9.Size = new System.Drawing.Size(112, 20);
			this.evdariaIpAddress9.TabIndex = 72;
			this.evdariaIpAddress9.ToolTipText = null;
			// 
			// nudPort8
			// 
			this.nudPort8.Location = new System.Drawing.Point(315, 384);
			this.nudPort8.Name = "nudPort8";
			this.nudPort8.Size = new System.Drawing.Size(60, 20);
			this.nudPort8.TabIndex = 70;
			this.nudPort8.ToolTipText = null;
			// 
			// evdariaIpAddress8
			// 
			this.evdariaIpAddress8.Location = new System.Drawing.Point(190, 384);
			this.evdariaIpAddress8.Name = "evdariaIpAddress8";
			this.evdariaIpAddress8.Size = new System.Drawing.Size(112, 20);
			this.evdariaIpAddress8.TabIndex = 69;
			this.evdariaIpAddress8.ToolTipText = null;
			// 
			// nudPort7
			// 
			this.nudPort7.Location = new System.Drawing.Point(315, 358);
			this.nudPort7.Name = "nudPort7";
			this.nudPort7.Size = new System.Drawing.Size(60, 20);
			this.nudPort7.TabIndex = 67;
			this.nudPort7.ToolTipText = null;
			// 
			// evdariaIpAddress7
			// 
			this.evdariaIpAddress7.Location = new System.Drawing.Point(190, 358);
			this.evdariaIpAddress7.Name = "evdariaIpAddress7";
			this.evdariaIpAddress7.Size = new System.Drawing.Size(112, 20);
			this.evdariaIpAddress7.TabIndex = 66;
			this.evdariaIpAddress7.ToolTipText = null;
			// 
			// nudPort6
			// 
			this.nudPort6.Location = new System.Drawing.Point(315, 332);
			this.nudPort6.Name = "nudPort6";
			this.nudPort6.Size = new System.Drawing.Size(60, 20);
			this.nudPort6.TabIndex = 64;
			this.nudPort6.ToolTipText = null;
			// 
			// evdariaIpAddress6
			// 
			this.evdariaIpAddress6.Location = new System.Drawing.Point(190, 332);
			this.evdariaIpAddress6.Name = "evdariaIpAddress6";
			this.evdariaIpAddress6.Size = new System.Drawing.Size(112, 20);
			this.evdariaIpAddress6.TabIndex = 63;
			this.evdariaIpAddress6.ToolTipText = null;
			// 
			// nudPort5
			// 
			this.nudPort5.Location = new System.Drawing.Point(315, 306);
			this.nudPort5.Name = "nudPort5";
			this.nudPort5.Size = new System.Drawing.Size(60, 20);
			this.nudPort5.TabIndex = 61;
			this.nudPort5.ToolTipText = null;
			// 
			// evdariaIpAddress5
			// 
			this.evdariaIpAddress5.Location = new System.Drawing.Point(190, 306);
			this.evdariaIpAddress5.Name = "evdariaIpAddress5";
			this.evdariaIpAddress5.Size = new System.Drawing.Size(112, 20);
			this.evdariaIpAddress5.TabIndex = 60;
			this.evdariaIpAddress5.ToolTipText = null;
			// 
			// nudPortNewSrc
			// 
			this.nudPortNewSrc.Location = new System.Drawing.Point(315, 722);
			this.nudPortNewSrc.Name = "nudPortNewSrc";
			this.nudPortNewSrc.Size = new System.Drawing.Size(60, 20);
			this.nudPortNewSrc.TabIndex = 112;
			this.nudPortNewSrc.ToolTipText = null;
			// 
			// nudPort4
			// 
			this.nudPort4.Location = new System.Drawing.Point(315, 280);
			this.nudPort4.Name = "nudPort4";
			this.nudPort4.Size = new System.Drawing.Size(60, 20);
			this.nudPort4.TabIndex = 58;
			this.nudPort4.ToolTipText = null;
			// 
			// nudPort3
			// 
			this.nudPort3.Location = new System.Drawing.Point(315, 254);
			this.nudPort3.Name = "nudPort3";
			this.nudPort3.Size = new System.Drawing.Size(60, 20);
			this.nudPort3.TabIndex = 55;
			this.nudPort3.ToolTipText = null;
			// 
			// evdariaIpAddressNewSrc
			// 
			this.evdariaIpAddressNewSrc.Location = new System.Drawing.Point(190, 722);
			this.evdariaIpAddressNewSrc.Name = "evdariaIpAddressNewSrc";
			this.evdariaIpAddressNewSrc.Size = new System.Drawing.Size(112, 20);
			this.evdariaIpAddressNewSrc.TabIndex = 111;
			this.evdariaIpAddressNewSrc.ToolTipText = null;
			// 
			// evdariaIpAddress4
			// 
			this.evdariaIpAddress4.Location = new System.Drawing.Point(190, 280);
			this.evdariaIpAddress4.Name = "evdariaIpAddress4";
			this.evdariaIpAddress4.Size = new System.Drawing.Size(112, 20);
			this.evdariaIpAddress4.TabIndex = 57;
			this.evdariaIpAddress4.ToolTipText = null;
			// 
			// evdariaIpAddress3
			// 
			this.evdariaIpAddress3.Location = new System.Drawing.Point(190, 254);
			this.evdariaIpAddress3.Name = "evdariaIpAddress3";
			this.evdariaIpAddress3.Size = new System.Drawing.Size(112, 20);
			this.evdariaIpAddress3.TabIndex = 54;
			this.evdariaIpAddress3.ToolTipText = null;
			// 
			// nudPort2
			// 
			this.nudPort2.Location = new System.Drawing.Point(315, 228);
			this.nudPort2.Name = "nudPort2";
			this.nudPort2.Size = new System.Drawing.Size(60, 20);
			this.nudPort2.TabIndex = 52;
			this.nudPort2.ToolTipText = null;
			// 
			// evdariaIpAddress2
			// 
			this.evdariaIpAddress2.Location = new System.Drawing.Point(190, 228);
			this.evdariaIpAddress2.Name = "evdariaIpAddress2";
			this.evdariaIpAddress2.Size = new System.Drawing.Size(112, 20);
			this.evdariaIpAddress2.TabIndex = 51;
			this.evdariaIpAddress2.ToolTipText = null;
			// 
			// nudPort1
			// 
			this.nudPort1.Location = new System.Drawing.Point(315, 202);
			this.nudPort1.Name = "nudPort1";
			this.nudPort1.Size = new System.Drawing.Size(60, 20);
			this.nudPort1.TabIndex = 42;
			this.nudPort1.ToolTipText = null;
			// 
			// evdariaIpAddress1
			// 
			this.evdariaIpAddress1.Location = new System.Drawing.Point(190, 202);
			this.evdariaIpAddress1.Name = "evdariaIpAddress1";
			this.evdariaIpAddress1.Size = new System.Drawing.Size(112, 20);
			this.evdariaIpAddress1.TabIndex = 41;
			this.evdariaIpAddress1.ToolTipText = null;
			// 
			// lbIpSepAlp
			// 
			this.lbIpSepAlp.AutoSize = true;
			this.lbIpSepAlp.Location = new System.Drawing.Point(304, 176);
			this.lbIpSepAlp.Name = "lbIpSepAlp";
			this.lbIpSepAlp.Size = new System.Drawing.Size(10, 13);
			this.lbIpSepAlp.TabIndex = 75;
			this.lbIpSepAlp.Text = ":";
			// 
			// nudPortAlp
			// 
			this.nudPortAlp.Location = new System.Drawing.Point(315, 172);
			this.nudPortAlp.Name = "nudPortAlp";
			this.nudPortAlp.Size = new System.Drawing.Size(60, 20);
			this.nudPortAlp.TabIndex = 22;
			this.nudPortAlp.ToolTipText = null;
			// 
			// evdariaIpAddressAlp
			// 
			this.evdariaIpAddressAlp.Location = new System.Drawing.Point(190, 172);
			this.evdariaIpAddressAlp.Name = "evdariaIpAddressAlp";
			this.evdariaIpAddressAlp.Size = new System.Drawing.Size(112, 20);
			this.evdariaIpAddressAlp.TabIndex = 21;
			this.evdariaIpAddressAlp.ToolTipText = null;
			// 
			// rbIpAlpIn
			// 
			this.rbIpAlpIn.AutoSize = true;
			this.rbIpAlpIn.Location = new System.Drawing.Point(12, 176);
			this.rbIpAlpIn.Name = "rbIpAlpIn";
			this.rbIpAlpIn.Size = new System.Drawing.Size(14, 13);
			this.rbIpAlpIn.TabIndex = 20;
			this.rbIpAlpIn.TabStop = true;
			this.rbIpAlpIn.UseVisualStyleBackColor = true;
			this.rbIpAlpIn.CheckedChanged += new System.EventHandler(this.onSourceChanged);
			// 
			// lbIpAlp
			// 
			this.lbIpAlp.AutoSize = true;
			this.lbIpAlp.Location = new System.Drawing.Point(126, 176);
			this.lbIpAlp.Name = "lbIpAlp";
			this.lbIpAlp.Size = new System.Drawing.Size(66, 13);
			this.lbIpAlp.TabIndex = 72;
			this.lbIpAlp.Text = "ALP-Stream:";
			// 
			// labelAlp
			// 
			this.labelAlp.AutoSize = true;
			this.labelAlp.Location = new System.Drawing.Point(29, 176);
			this.labelAlp.Name = "labelAlp";
			this.labelAlp.Size = new System.Drawing.Size(77, 13);
			this.labelAlp.TabIndex = 71;
			this.labelAlp.Text = "ALP over UDP";
			// 
			// lbPcapBps
			// 
			this.lbPcapBps.AutoSize = true;
			this.lbPcapBps.Location = new System.Drawing.Point(292, 72);
			this.lbPcapBps.Name = "lbPcapBps";
			this.lbPcapBps.Size = new System.Drawing.Size(24, 13);
			this.lbPcapBps.TabIndex = 77;
			this.lbPcapBps.Text = "bps";
			// 
			// tbPcapBitrate
			// 
			this.tbPcapBitrate.Location = new System.Drawing.Point(190, 67);
			this.tbPcapBitrate.Name = "tbPcapBitrate";
			this.tbPcapBitrate.ReadOnly = true;
			this.tbPcapBitrate.Size = new System.Drawing.Size(100, 20);
			this.tbPcapBitrate.TabIndex = 13;
			this.tbPcapBitrate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// lbPcapBitrate
			// 
			this.lbPcapBitrate.AutoSize = true;
			this.lbPcapBitrate.Location = new System.Drawing.Point(101, 71);
			this.lbPcapBitrate.Name = "lbPcapBitrate";
			this.lbPcapBitrate.Size = new System.Drawing.Size(89, 13);
			this.lbPcapBitrate.TabIndex = 78;
			this.lbPcapBitrate.Text = "Estimated Bitrate:";
			// 
			// cbIpInpSelect
			// 
			this.cbIpInpSelect.checkedEnabled = true;
			this.cbIpInpSelect.Location = new System.Drawing.Point(190, 145);
			this.cbIpInpSelect.Name = "cbIpInpSelect";
			this.cbIpInpSelect.Size = new System.Drawing.Size(378, 21);
			this.cbIpInpSelect.TabIndex = 17;
			this.cbIpInpSelect.ToolTipText = null;
			// 
			// lbIpInp
			// 
			this.lbIpInp.AutoSize = true;
			this.lbIpInp.Location = new System.Drawing.Point(103, 149);
			this.lbIpInp.Name = "lbIpInp";
			this.lbIpInp.Size = new System.Drawing.Size(87, 13);
			this.lbIpInp.TabIndex = 78;
			this.lbIpInp.Text = "IP Input Adapter:";
			// 
			// tbPcapStartTime
			// 
			this.tbPcapStartTime.Location = new System.Drawing.Point(418, 67);
			this.tbPcapStartTime.Name = "tbPcapStartTime";
			this.tbPcapStartTime.ReadOnly = true;
			this.tbPcapStartTime.Size = new System.Drawing.Size(150, 20);
			this.tbPcapStartTime.TabIndex = 14;
			this.tbPcapStartTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// lbPcapStartTime
			// 
			this.lbPcapStartTime.AutoSize = true;
			this.lbPcapStartTime.Location = new System.Drawing.Point(334, 71);
			this.lbPcapStartTime.Name = "lbPcapStartTime";
			this.lbPcapStartTime.Size = new System.Drawing.Size(84, 13);
			this.lbPcapStartTime.TabIndex = 78;
			this.lbPcapStartTime.Text = "Start time (PTP):";
			// 
			// tbPcapContent
			// 
			this.tbPcapContent.Location = new System.Drawing.Point(190, 93);
			this.tbPcapContent.Name = "tbPcapContent";
			this.tbPcapContent.ReadOnly = true;
			this.tbPcapContent.Size = new System.Drawing.Size(100, 20);
			this.tbPcapContent.TabIndex = 15;
			this.tbPcapContent.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// lbPcapContent
			// 
			this.lbPcapContent.AutoSize = true;
			this.lbPcapContent.Location = new System.Drawing.Point(143, 97);
			this.lbPcapContent.Name = "lbPcapContent";
			this.lbPcapContent.Size = new System.Drawing.Size(47, 13);
			this.lbPcapContent.TabIndex = 78;
			this.lbPcapContent.Text = "Content:";
			// 
			// chbEnableIpFilter
			// 
			this.chbEnableIpFilter.AutoSize = true;
			this.chbEnableIpFilter.Location = new System.Drawing.Point(190, 119);
			this.chbEnableIpFilter.Name = "chbEnableIpFilter";
			this.chbEnableIpFilter.Size = new System.Drawing.Size(259, 17);
			this.chbEnableIpFilter.TabIndex = 16;
			this.chbEnableIpFilter.Text = "Enable Stream Filtering on Destination IP-Address";
			this.chbEnableIpFilter.UseVisualStyleBackColor = true;
			this.chbEnableIpFilter.CheckedChanged += new System.EventHandler(this.chbIpFilter_CheckedChanged);
			// 
			// lbIpSep20
			// 
			this.lbIpSep20.AutoSize = true;
			this.lbIpSep20.Location = new System.Drawing.Point(304, 700);
			this.lbIpSep20.Name = "lbIpSep20";
			this.lbIpSep20.Size = new System.Drawing.Size(10, 13);
			this.lbIpSep20.TabIndex = 130;
			this.lbIpSep20.Text = ":";
			// 
			// lbIpSep19
			// 
			this.lbIpSep19.AutoSize = true;
			this.lbIpSep19.Location = new System.Drawing.Point(304, 674);
			this.lbIpSep19.Name = "lbIpSep19";
			this.lbIpSep19.Size = new System.Drawing.Size(10, 13);
			this.lbIpSep19.TabIndex = 129;
			this.lbIpSep19.Text = ":";
			// 
			// lbIpSep18
			// 
			this.lbIpSep18.AutoSize = true;
			this.lbIpSep18.Location = new System.Drawing.Point(304, 648);
			this.lbIpSep18.Name = "lbIpSep18";
			this.lbIpSep18.Size = new System.Drawing.Size(10, 13);
			this.lbIpSep18.TabIndex = 128;
			this.lbIpSep18.Text = ":";
			// 
			// lbIpSep17
			// 
			this.lbIpSep17.AutoSize = true;
			this.lbIpSep17.Location = new System.Drawing.Point(304, 622);
			this.lbIpSep17.Name = "lbIpSep17";
			this.lbIpSep17.Size = new System.Drawing.Size(10, 13);
			this.lbIpSep17.TabIndex = 127;
			this.lbIpSep17.Text = ":";
			// 
			// lbIpSep16
			// 
			this.lbIpSep16.AutoSize = true;
			this.lbIpSep16.Location = new System.Drawing.Point(304, 596);
			this.lbIpSep16.Name = "lbIpSep16";
			this.lbIpSep16.Size = new System.Drawing.Size(10, 13);
			this.lbIpSep16.TabIndex = 126;
			this.lbIpSep16.Text = ":";
			// 
			// lbIpSep15
			// 
			this.lbIpSep15.AutoSize = true;
			this.lbIpSep15.Location = new System.Drawing.Point(304, 570);
			this.lbIpSep15.Name = "lbIpSep15";
			this.lbIpSep15.Size = new System.Drawing.Size(10, 13);
			this.lbIpSep15.TabIndex = 125;
			this.lbIpSep15.Text = ":";
			// 
			// chbEnable20
			// 
			this.chbEnable20.AutoSize = true;
			this.chbEnable20.Location = new System.Drawing.Point(381, 698);
			this.chbEnable20.Name = "chbEnable20";
			this.chbEnable20.Size = new System.Drawing.Size(59, 17);
			this.chbEnable20.TabIndex = 107;
			this.chbEnable20.Text = "Enable";
			this.chbEnable20.UseVisualStyleBackColor = true;
			this.chbEnable20.CheckedChanged += new System.EventHandler(this.chbIp_CheckedChanged);
			// 
			// nudPort20
			// 
			this.nudPort20.Location = new System.Drawing.Point(315, 696);
			this.nudPort20.Name = "nudPort20";
			this.nudPort20.Size = new System.Drawing.Size(60, 20);
			this.nudPort20.TabIndex = 106;
			this.nudPort20.ToolTipText = null;
			// 
			// evdariaIpAddress11
			// 
			this.evdariaIpAddress11.Location = new System.Drawing.Point(190, 462);
			this.evdariaIpAddress11.Name = "evdariaIpAddress11";
			this.evdariaIpAddress11.Size = new System.Drawing.Size(112, 20);
			this.evdariaIpAddress11.TabIndex = 78;
			this.evdariaIpAddress11.ToolTipText = null;
			// 
			// lbIp20
			// 
			this.lbIp20.AutoSize = true;
			this.lbIp20.Location = new System.Drawing.Point(132, 700);
			this.lbIp20.Name = "lbIp20";
			this.lbIp20.Size = new System.Drawing.Size(58, 13);
			this.lbIp20.TabIndex = 121;
			this.lbIp20.Text = "Stream 20:";
			// 
			// chbEnable19
			// 
			this.chbEnable19.AutoSize = true;
			this.chbEnable19.Location = new System.Drawing.Point(381, 672);
			this.chbEnable19.Name = "chbEnable19";
			this.chbEnable19.Size = new System.Drawing.Size(59, 17);
			this.chbEnable19.TabIndex = 104;
			this.chbEnable19.Text = "Enable";
			this.chbEnable19.UseVisualStyleBackColor = true;
			this.chbEnable19.CheckedChanged += new System.EventHandler(this.chbIp_CheckedChanged);
			// 
			// nudPort19
			// 
			this.nudPort19.Location = new System.Drawing.Point(315, 670);
			this.nudPort19.Name = "nudPort19";
			this.nudPort19.Size = new System.Drawing.Size(60, 20);
			this.nudPort19.TabIndex = 103;
			this.nudPort19.ToolTipText = null;
			// 
			// evdariaIpAddress12
			// 
			this.evdariaIpAddress12.Location = new System.Drawing.Point(190, 488);
			this.evdariaIpAddress12.Name = "evdariaIpAddress12";
			this.evdariaIpAddress12.Size = new System.Drawing.Size(112, 20);
			this.evdariaIpAddress12.TabIndex = 81;
			this.evdariaIpAddress12.ToolTipText = null;
			// 
			// lbIp19
			// 
			this.lbIp19.AutoSize = true;
			this.lbIp19.Location = new System.Drawing.Point(132, 674);
			this.lbIp19.Name = "lbIp19";
			this.lbIp19.Size = new System.Drawing.Size(58, 13);
			this.lbIp19.TabIndex = 117;
			this.lbIp19.Text = "Stream 19:";
			// 
			// chbEnable18
			// 
			this.chbEnable18.AutoSize = true;
			this.chbEnable18.Location = new System.Drawing.Point(381, 646);
			this.chbEnable18.Name = "chbEnable18";
			this.chbEnable18.Size = new System.Drawing.Size(59, 17);
			this.chbEnable18.TabIndex = 101;
			this.chbEnable18.Text = "Enable";
			this.chbEnable18.UseVisualStyleBackColor = true;
			this.chbEnable18.CheckedChanged += new System.EventHandler(this.chbIp_CheckedChanged);
			// 
			// nudPort18
			// 
			this.nudPort18.Location = new System.Drawing.Point(315, 644);
			this.nudPort18.Name = "nudPort18";
			this.nudPort18.Size = new System.Drawing.Size(60, 20);
			this.nudPort18.TabIndex = 100;
			this.nudPort18.ToolTipText = null;
			// 
			// evdariaIpAddress13
			// 
			this.evdariaIpAddress13.Location = new System.Drawing.Point(190, 514);
			this.evdariaIpAddress13.Name = "evdariaIpAddress13";
			this.evdariaIpAddress13.Size = new System.Drawing.Size(112, 20);
			this.evdariaIpAddress13.TabIndex = 84;
			this.evdariaIpAddress13.ToolTipText = null;
			// 
			// lbIp18
			// 
			this.lbIp18.AutoSize = true;
			this.lbIp18.Location = new System.Drawing.Point(132, 648);
			this.lbIp18.Name = "lbIp18";
			this.lbIp18.Size = new System.Drawing.Size(58, 13);
			this.lbIp18.TabIndex = 113;
			this.lbIp18.Text = "Stream 18:";
			// 
			// chbEnable17
			// 
			this.chbEnable17.AutoSize = true;
			this.chbEnable17.Location = new System.Drawing.Point(381, 620);
			this.chbEnable17.Name = "chbEnable17";
			this.chbEnable17.Size = new System.Drawing.Size(59, 17);
			this.chbEnable17.TabIndex = 98;
			this.chbEnable17.Text = "Enable";
			this.chbEnable17.UseVisualStyleBackColor = true;
			this.chbEnable17.CheckedChanged += new System.EventHandler(this.chbIp_CheckedChanged);
			// 
			// nudPort17
			// 
			this.nudPort17.Location = new System.Drawing.Point(315, 618);
			this.nudPort17.Name = "nudPort17";
			this.nudPort17.Size = new System.Drawing.Size(60, 20);
			this.nudPort17.TabIndex = 97;
			this.nudPort17.ToolTipText = null;
			// 
			// evdariaIpAddress14
			// 
			this.evdariaIpAddress14.Location = new System.Drawing.Point(190, 540);
			this.evdariaIpAddress14.Name = "evdariaIpAddress14";
			this.evdariaIpAddress14.Size = new System.Drawing.Size(112, 20);
			this.evdariaIpAddress14.TabIndex = 87;
			this.evdariaIpAddress14.ToolTipText = null;
			// 
			// lbIp17
			// 
			this.lbIp17.AutoSize = true;
			this.lbIp17.Location = new System.Drawing.Point(132, 622);
			this.lbIp17.Name = "lbIp17";
			this.lbIp17.Size = new System.Drawing.Size(58, 13);
			this.lbIp17.TabIndex = 109;
			this.lbIp17.Text = "Stream 17:";
			// 
			// chbEnable16
			// 
			this.chbEnable16.AutoSize = true;
			this.chbEnable16.Location = new System.Drawing.Point(381, 594);
			this.chbEnable16.Name = "chbEnable16";
			this.chbEnable16.Size = new System.Drawing.Size(59, 17);
			this.chbEnable16.TabIndex = 95;
			this.chbEnable16.Text = "Enable";
			this.chbEnable16.UseVisualStyleBackColor = true;
			this.chbEnable16.CheckedChanged += new System.EventHandler(this.chbIp_CheckedChanged);
			// 
			// nudPort16
			// 
			this.nudPort16.Location = new System.Drawing.Point(315, 592);
			this.nudPort16.Name = "nudPort16";
			this.nudPort16.Size = new System.Drawing.Size(60, 20);
			this.nudPort16.TabIndex = 94;
			this.nudPort16.ToolTipText = null;
			// 
			// evdariaIpAddress15
			// 
			this.evdariaIpAddress15.Location = new System.Drawing.Point(190, 566);
			this.evdariaIpAddress15.Name = "evdariaIpAddress15";
			this.evdariaIpAddress15.Size = new System.Drawing.Size(112, 20);
			this.evdariaIpAddress15.TabIndex = 90;
			this.evdariaIpAddress15.ToolTipText = null;
			// 
			// lbIp16
			// 
			this.lbIp16.AutoSize = true;
			this.lbIp16.Location = new System.Drawing.Point(132, 596);
			this.lbIp16.Name = "lbIp16";
			this.lbIp16.Size = new System.Drawing.Size(58, 13);
			this.lbIp16.TabIndex = 105;
			this.lbIp16.Text = "Stream 16:";
			// 
			// chbEnable15
			// 
			this.chbEnable15.AutoSize = true;
			this.chbEnable15.Location = new System.Drawing.Point(381, 568);
			this.chbEnable15.Name = "chbEnable15";
			this.chbEnable15.Size = new System.Drawing.Size(59, 17);
			this.chbEnable15.TabIndex = 92;
			this.chbEnable15.Text = "Enable";
			this.chbEnable15.UseVisualStyleBackColor = true;
			this.chbEnable15.CheckedChanged += new System.EventHandler(this.chbIp_CheckedChanged);
			// 
			// nudPort15
			// 
			this.nudPort15.Location = new System.Drawing.Point(315, 566);
			this.nudPort15.Name = "nudPort15";
			this.nudPort15.Size = new System.Drawing.Size(60, 20);
			this.nudPort15.TabIndex = 91;
			this.nudPort15.ToolTipText = null;
			// 
			// evdariaIpAddress16
			// 
			this.evdariaIpAddress16.Location = new System.Drawing.Point(190, 592);
			this.evdariaIpAddress16.Name = "evdariaIpAddress16";
			this.evdariaIpAddress16.Size = new System.Drawing.Size(112, 20);
			this.evdariaIpAddress16.TabIndex = 93;
			this.evdariaIpAddress16.ToolTipText = null;
			// 
			// lbIp15
			// 
			this.lbIp15.AutoSize = true;
			this.lbIp15.Location = new System.Drawing.Point(132, 570);
			this.lbIp15.Name = "lbIp15";
			this.lbIp15.Size = new System.Drawing.Size(58, 13);
			this.lbIp15.TabIndex = 101;
			this.lbIp15.Text = "Stream 15:";
			// 
			// chbEnable14
			// 
			this.chbEnable14.AutoSize = true;
			this.chbEnable14.Location = new System.Drawing.Point(381, 542);
			this.chbEnable14.Name = "chbEnable14";
			this.chbEnable14.Size = new System.Drawing.Size(59, 17);
			this.chbEnable14.TabIndex = 89;
			this.chbEnable14.Text = "Enable";
			this.chbEnable14.UseVisualStyleBackColor = true;
			this.chbEnable14.CheckedChanged += new System.EventHandler(this.chbIp_CheckedChanged);
			// 
			// chbEnable13
			// 
			this.chbEnable13.AutoSize = true;
			this.chbEnable13.Location = new System.Drawing.Point(381, 516);
			this.chbEnable13.Name = "chbEnable13";
			this.chbEnable13.Size = new System.Drawing.Size(59, 17);
			this.chbEnable13.TabIndex = 86;
			this.chbEnable13.Text = "Enable";
			this.chbEnable13.UseVisualStyleBackColor = true;
			this.chbEnable13.CheckedChanged += new System.EventHandler(this.chbIp_CheckedChanged);
			// 
			// lbIpSep14
			// 
			this.lbIpSep14.AutoSize = true;
			this.lbIpSep14.Location = new System.Drawing.Point(304, 544);
			this.lbIpSep14.Name = "lbIpSep14";
			this.lbIpSep14.Size = new System.Drawing.Size(10, 13);
			this.lbIpSep14.TabIndex = 96;
			this.lbIpSep14.Text = ":";
			// 
			// lbIpSep13
			// 
			this.lbIpSep13.AutoSize = true;
			this.lbIpSep13.Location = new System.Drawing.Point(304, 518);
			this.lbIpSep13.Name = "lbIpSep13";
			this.lbIpSep13.Size = new System.Drawing.Size(10, 13);
			this.lbIpSep13.TabIndex = 95;
			this.lbIpSep13.Text = ":";
			// 
			// chbEnable12
			// 
			this.chbEnable12.AutoSize = true;
			this.chbEnable12.Location = new System.Drawing.Point(381, 490);
			this.chbEnable12.Name = "chbEnable12";
			this.chbEnable12.Size = new System.Drawing.Size(59, 17);
			this.chbEnable12.TabIndex = 83;
			this.chbEnable12.Text = "Enable";
			this.chbEnable12.UseVisualStyleBackColor = true;
			this.chbEnable12.CheckedChanged += new System.EventHandler(this.chbIp_CheckedChanged);
			// 
			// nudPort14
			// 
			this.nudPort14.Location = new System.Drawing.Point(315, 540);
			this.nudPort14.Name = "nudPort14";
			this.nudPort14.Size = new System.Drawing.Size(60, 20);
			this.nudPort14.TabIndex = 88;
			this.nudPort14.ToolTipText = null;
			// 
			// nudPort13
			// 
			this.nudPort13.Location = new System.Drawing.Point(315, 514);
			this.nudPort13.Name = "nudPort13";
			this.nudPort13.Size = new System.Drawing.Size(60, 20);
			this.nudPort13.TabIndex = 85;
			this.nudPort13.ToolTipText = null;
			// 
			// lbIpSep12
			// 
			this.lbIpSep12.AutoSize = true;
			this.lbIpSep12.Location = new System.Drawing.Point(304, 492);
			this.lbIpSep12.Name = "lbIpSep12";
			this.lbIpSep12.Size = new System.Drawing.Size(10, 13);
			this.lbIpSep12.TabIndex = 97;
			this.lbIpSep12.Text = ":";
			// 
			// evdariaIpAddress17
			// 
			this.evdariaIpAddress17.Location = new System.Drawing.Point(190, 618);
			this.evdariaIpAddress17.Name = "evdariaIpAddress17";
			this.evdariaIpAddress17.Size = new System.Drawing.Size(112, 20);
			this.evdariaIpAddress17.TabIndex = 96;
			this.evdariaIpAddress17.ToolTipText = null;
			// 
			// evdariaIpAddress18
			// 
			this.evdariaIpAddress18.Location = new System.Drawing.Point(190, 644);
			this.evdariaIpAddress18.Name = "evdariaIpAddress18";
			this.evdariaIpAddress18.Size = new System.Drawing.Size(112, 20);
			this.evdariaIpAddress18.TabIndex = 99;
			this.evdariaIpAddress18.ToolTipText = null;
			// 
			// lbIp14
			// 
			this.lbIp14.AutoSize = true;
			this.lbIp14.Location = new System.Drawing.Point(132, 544);
			this.lbIp14.Name = "lbIp14";
			this.lbIp14.Size = new System.Drawing.Size(58, 13);
			this.lbIp14.TabIndex = 88;
			this.lbIp14.Text = "Stream 14:";
			// 
			// nudPort12
			// 
			this.nudPort12.Location = new System.Drawing.Point(315, 488);
			this.nudPort12.Name = "nudPort12";
			this.nudPort12.Size = new System.Drawing.Size(60, 20);
			this.nudPort12.TabIndex = 82;
			this.nudPort12.ToolTipText = null;
			// 
			// lbIp13
			// 
			this.lbIp13.AutoSize = true;
			this.lbIp13.Location = new System.Drawing.Point(132, 518);
			this.lbIp13.Name = "lbIp13";
			this.lbIp13.Size = new System.Drawing.Size(58, 13);
			this.lbIp13.TabIndex = 87;
			this.lbIp13.Text = "Stream 13:";
			// 
			// evdariaIpAddress19
			// 
			this.evdariaIpAddress19.Location = new System.Drawing.Point(190, 670);
			this.evdariaIpAddress19.Name = "evdariaIpAddress19";
			this.evdariaIpAddress19.Size = new System.Drawing.Size(112, 20);
			this.evdariaIpAddress19.TabIndex = 102;
			this.evdariaIpAddress19.ToolTipText = null;
			// 
			// lbIp12
			// 
			this.lbIp12.AutoSize = true;
			this.lbIp12.Location = new System.Drawing.Point(132, 492);
			this.lbIp12.Name = "lbIp12";
			this.lbIp12.Size = new System.Drawing.Size(58, 13);
			this.lbIp12.TabIndex = 86;
			this.lbIp12.Text = "Stream 12:";
			// 
			// chbEnable11
			// 
			this.chbEnable11.AutoSize = true;
			this.chbEnable11.Location = new System.Drawing.Point(381, 466);
			this.chbEnable11.Name = "chbEnable11";
			this.chbEnable11.Size = new System.Drawing.Size(59, 17);
			this.chbEnable11.TabIndex = 80;
			this.chbEnable11.Text = "Enable";
			this.chbEnable11.UseVisualStyleBackColor = true;
			this.chbEnable11.CheckedChanged += new System.EventHandler(this.chbIp_CheckedChanged);
			// 
			// lbIpSep11
			// 
			this.lbIpSep11.AutoSize = true;
			this.lbIpSep11.Location = new System.Drawing.Point(304, 466);
			this.lbIpSep11.Name = "lbIpSep11";
			this.lbIpSep11.Size = new System.Drawing.Size(10, 13);
			this.lbIpSep11.TabIndex = 84;
			this.lbIpSep11.Text = ":";
			// 
			// nudPort11
			// 
			this.nudPort11.Location = new System.Drawing.Point(315, 462);
			this.nudPort11.Name = "nudPort11";
			this.nudPort11.Size = new System.Drawing.Size(60, 20);
			this.nudPort11.TabIndex = 79;
			this.nudPort11.ToolTipText = null;
			// 
			// evdariaIpAddress20
			// 
			this.evdariaIpAddress20.Location = new System.Drawing.Point(190, 696);
			this.evdariaIpAddress20.Name = "evdariaIpAddress20";
			this.evdariaIpAddress20.Size = new System.Drawing.Size(112, 20);
			this.evdariaIpAddress20.TabIndex = 105;
			this.evdariaIpAddress20.ToolTipText = null;
			// 
			// lbIp11
			// 
			this.lbIp11.AutoSize = true;
			this.lbIp11.Location = new System.Drawing.Point(132, 466);
			this.lbIp11.Name = "lbIp11";
			this.lbIp11.Size = new System.Drawing.Size(58, 13);
			this.lbIp11.TabIndex = 81;
			this.lbIp11.Text = "Stream 11:";
			// 
			// chbEnableSsm1
			// 
			this.chbEnableSsm1.AutoSize = true;
			this.chbEnableSsm1.Location = new System.Drawing.Point(620, 204);
			this.chbEnableSsm1.Name = "chbEnableSsm1";
			this.chbEnableSsm1.Size = new System.Drawing.Size(91, 17);
			this.chbEnableSsm1.TabIndex = 45;
			this.chbEnableSsm1.Text = "IGMPv3 SSM";
			this.chbEnableSsm1.UseVisualStyleBackColor = true;
			this.chbEnableSsm1.CheckedChanged += new System.EventHandler(this.chbIp_CheckedChanged);
			// 
			// evdariaIpSsm1
			// 
			this.evdariaIpSsm1.Location = new System.Drawing.Point(500, 202);
			this.evdariaIpSsm1.Name = "evdariaIpSsm1";
			this.evdariaIpSsm1.Size = new System.Drawing.Size(112, 20);
			this.evdariaIpSsm1.TabIndex = 44;
			this.evdariaIpSsm1.ToolTipText = null;
			// 
			// lbSsm1
			// 
			this.lbSsm1.AutoSize = true;
			this.lbSsm1.Location = new System.Drawing.Point(446, 206);
			this.lbSsm1.Name = "lbSsm1";
			this.lbSsm1.Size = new System.Drawing.Size(53, 13);
			this.lbSsm1.TabIndex = 12;
			this.lbSsm1.Text = "Source 1:";
			// 
			// PlpSourceDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(717, 787);
			System.Drawing.Rectangle workingArea = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea;
			this.Size = new System.Drawing.Size(Math.Min(workingArea.Width, this.Size.Width), Math.Min(workingArea.Height - 50, this.Size.Height));
			this.Controls.Add(this.chbEnableSsm1);
			this.Controls.Add(this.evdariaIpSsm1);
			this.Controls.Add(this.lbIpSep20);
			this.Controls.Add(this.lbIpSep19);
			this.Controls.Add(this.lbIpSep18);
			this.Controls.Add(this.lbIpSep17);
			this.Controls.Add(this.lbIpSep16);
			this.Controls.Add(this.lbIpSep15);
			this.Controls.Add(this.chbEnable20);
			this.Controls.Add(this.nudPort20);
			this.Controls.Add(this.evdariaIpAddress11);
			this.Controls.Add(this.lbIp20);
			this.Controls.Add(this.chbEnable19);
			this.Controls.Add(this.nudPort19);
			this.Controls.Add(this.evdariaIpAddress12);
			this.Controls.Add(this.lbIp19);
			this.Controls.Add(this.chbEnable18);
			this.Controls.Add(this.nudPort18);
			this.Controls.Add(this.evdariaIpAddress13);
			this.Controls.Add(this.lbIp18);
			this.Controls.Add(this.chbEnable17);
			this.Controls.Add(this.nudPort17);
			this.Controls.Add(this.evdariaIpAddress14);
			this.Controls.Add(this.lbIp17);
			this.Controls.Add(this.chbEnable16);
			this.Controls.Add(this.nudPort16);
			this.Controls.Add(this.evdariaIpAddress15);
			this.Controls.Add(this.lbIp16);
			this.Controls.Add(this.chbEnable15);
			this.Controls.Add(this.nudPort15);
			this.Controls.Add(this.evdariaIpAddress16);
			this.Controls.Add(this.lbIp15);
			this.Controls.Add(this.chbEnable14);
			this.Controls.Add(this.chbEnable13);
			this.Controls.Add(this.lbIpSep14);
			this.Controls.Add(this.lbIpSep13);
			this.Controls.Add(this.chbEnable12);
			this.Controls.Add(this.nudPort14);
			this.Controls.Add(this.nudPort13);
			this.Controls.Add(this.lbIpSep12);
			this.Controls.Add(this.evdariaIpAddress17);
			this.Controls.Add(this.evdariaIpAddress18);
			this.Controls.Add(this.lbIp14);
			this.Controls.Add(this.nudPort12);
			this.Controls.Add(this.lbIp13);
			this.Controls.Add(this.evdariaIpAddress19);
			this.Controls.Add(this.lbIp12);
			this.Controls.Add(this.chbEnable11);
			this.Controls.Add(this.lbIpSep11);
			this.Controls.Add(this.nudPort11);
			this.Controls.Add(this.evdariaIpAddress20);
			this.Controls.Add(this.lbIp11);
			this.Controls.Add(this.chbEnableIpFilter);
			this.Controls.Add(this.cbIpInpSelect);
			this.Controls.Add(this.lbIpInp);
			this.Controls.Add(this.lbPcapStartTime);
			this.Controls.Add(this.lbPcapContent);
			this.Controls.Add(this.lbPcapBitrate);
			this.Controls.Add(this.lbPcapBps);
			this.Controls.Add(this.tbPcapStartTime);
			this.Controls.Add(this.tbPcapContent);
			this.Controls.Add(this.tbPcapBitrate);
			this.Controls.Add(this.lbIpSepAlp);
			this.Controls.Add(this.nudPortAlp);
			this.Controls.Add(this.evdariaIpAddressAlp);
			this.Controls.Add(this.rbIpAlpIn);
			this.Controls.Add(this.lbIpAlp);
			this.Controls.Add(this.labelAlp);
			this.Controls.Add(this.lbIpSep10);
			this.Controls.Add(this.lbIpSep9);
			this.Controls.Add(this.lbIpSep8);
			this.Controls.Add(this.lbIpSep7);
			this.Controls.Add(this.lbIpSep6);
			this.Controls.Add(this.lbIpSep5);
			this.Controls.Add(this.chbEnable10);
			this.Controls.Add(this.nudPort10);
			this.Controls.Add(this.evdariaIpAddress10);
			this.Controls.Add(this.lbIp10);
			this.Controls.Add(this.chbEnable9);
			this.Controls.Add(this.nudPort9);
			this.Controls.Add(this.evdariaIpAddress9);
			this.Controls.Add(this.lbIp9);
			this.Controls.Add(this.chbEnable8);
			this.Controls.Add(this.nudPort8);
			this.Controls.Add(this.evdariaIpAddress8);
			this.Controls.Add(this.lbIp8);
			this.Controls.Add(this.chbEnable7);
			this.Controls.Add(this.nudPort7);
			this.Controls.Add(this.evdariaIpAddress7);
			this.Controls.Add(this.lbIp7);
			this.Controls.Add(this.chbEnable6);
			this.Controls.Add(this.nudPort6);
			this.Controls.Add(this.evdariaIpAddress6);
			this.Controls.Add(this.lbIp6);
			this.Controls.Add(this.chbEnable5);
			this.Controls.Add(this.nudPort5);
			this.Controls.Add(this.evdariaIpAddress5);
			this.Controls.Add(this.lbIp5);
			this.Controls.Add(this.chbEnableNewSrc);
			this.Controls.Add(this.chbEnable4);
			this.Controls.Add(this.chbEnable3);
			this.Controls.Add(this.lbIpSepNewSrc);
			this.Controls.Add(this.lbIpSep4);
			this.Controls.Add(this.lbIpSep3);
			this.Controls.Add(this.chbEnable2);
			this.Controls.Add(this.nudPortNewSrc);
			this.Controls.Add(this.nudPort4);
			this.Controls.Add(this.nudPort3);
			this.Controls.Add(this.evdariaIpAddressNewSrc);
			this.Controls.Add(this.lbIpSep2);
			this.Controls.Add(this.evdariaIpAddress4);
			this.Controls.Add(this.lbIpNewSrc);
			this.Controls.Add(this.evdariaIpAddress3);
			this.Controls.Add(this.lbIp4);
			this.Controls.Add(this.nudPort2);
			this.Controls.Add(this.lbIp3);
			this.Controls.Add(this.evdariaIpAddress2);
			this.Controls.Add(this.lbIp2);
			this.Controls.Add(this.chbEnable1);
			this.Controls.Add(this.lbIpSep1);
			this.Controls.Add(this.nudPort1);
			this.Controls.Add(this.evdariaIpAddress1);
			this.Controls.Add(this.lbPacketLength);
			this.Controls.Add(this.tbPacketLength);
			this.Controls.Add(this.lbBps1);
			this.Controls.Add(this.lbBitrate);
			this.Controls.Add(this.tbBitrate);
			this.Controls.Add(this.rbPrbs);
			this.Controls.Add(this.rbIpIn);
			this.Controls.Add(this.rbFile);
			this.Controls.Add(this.btBrowse);
			this.Controls.Add(this.lbSsm1);
			this.Controls.Add(this.lbIp1);
			this.Controls.Add(this.lbPath);
			this.Controls.Add(this.OkButton);
			this.Controls.Add(this.CancelButton);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.tbFilename);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PlpSourceDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void UserInit(string formText)
		{
			int   port = 1234;
			const int maxPort = 65535;
			int   minPort = 0;
			int   portStep = 1;
			int   defaultBitrate = 50000000;
			int   defaultPacketLength = 1200;

			// The format string inserts the current culture's group separator, so 50000000 shows
			// as 50,000,000 under en-US. Bitrate and OkButton_Click parse with NumberStyles.Any,
			// which accepts those separators back.
			tbBitrate.Text = defaultBitrate.ToString("###,###,###,##0");
			tbPacketLength.Text = defaultPacketLength.ToString("###,###,###,##0");
			Text = formText;

			// Raised before rbPrbs.Checked is set, so onSourceChanged ignores it while the
			// remaining controls are still uninitialised. EnableControls at the end sets the
			// enabling once everything exists.
			PreventRecursion = true;
			rbPrbs.Checked = true;
			evdariaIpAddressAlp.InitIpAddress(0, 0, 0, 0);
			// Gets the same arguments as the stream ports in InitIp (minPort 0, maxPort 65535,
			// port 1234).
			nudPortAlp.Init(portStep, portStep, false, minPort, maxPort,
								port, 1, null, null, "IP port number");
			// Both ALP controls are hooked to OnIpAddressChanged, which accepts every value. The 0
			// to 65535 check of OnIpPortChanged is attached only to the stream and new-source
			// ports in InitIp.
			evdariaIpAddressAlp.ValueChanged += OnIpAddressChanged;
			nudPortAlp.ValueChanged += OnIpAddressChanged;

			// Rows -1 to 20 give 22 calls: the SSM source, the new-source address, then streams 1
			// to 20.
			for (int i=-1; i<=20; i++)
				InitIp(i);

			List<NicDevice.NicDescr> selections = null;
			// Scan fills the list through its ref argument; the null test below covers the case
			// where it leaves the list unset.
			NicDevice.Scan(ref selections);
			if ((selections == null) || (selections.Count == 0))
			{
				NicDevice.NicDescr n = new NicDevice.NicDescr();
				n.m_Ip = new byte[4] {0,0,0,0};
				n.m_Description = "1: IP (Any-Local-NIC)";
				selections = new List<NicDevice.NicDescr>();
				selections.Add(n);
			}
			object[] idc = new object[selections.Count];
			string[] strc = new string[selections.Count];
			for (int i=0; i<selections.Count; i++)
			{
				idc[i] = (selections[i].m_Ip[0]<<24) + (selections[i].m_Ip[1]<<16) + (selections[i].m_Ip[2]<<8) + (selections[i].m_Ip[3]);
				strc[i] = selections[i].m_Description;
			}
			// The first adapter becomes the initial selection. The ids are boxed ints, which
			// GetPlpSource casts back with (int).
			cbIpInpSelect.Init(false, idc, strc, idc[0], "IP-input adapter");
			
			cbIpInpSelect.ValueChanged += OnIpInputAdapterChanged;

			EnableIpFiltering = false;
			// PRBS is enabled and everything else disabled, to match rbPrbs set above.
			// PreventRecursion is cleared only after this.
			EnableControls(true, false, false, false, false);
			PreventRecursion = false;
		}

		/// <summary>
		/// Builds a new source object from the controls of whichever radio button is checked,
		/// tested in the order PRBS, file, ALP, IP; with none checked it throws
		/// ApplicationException. Nothing is cached: each call reads the controls again and
		/// constructs new objects.
		/// </summary>
		public TPlpSource GetPlpSource()
		{
			TPlpSource plp_source = null;
			TPlpInIp plp_ip = null;
			TPlpInAlpIp plp_AlpIp = null;
			TPlpInPcapFile plp_file = null;
			TIpAddress ip_addr = null;
			TIpAddress filter_addr = null;

			bool   preventRecursion = PreventRecursion;
			// Held for the whole read and restored in finally, even when a parse or cast throws,
			// so a failed read does not leave the handlers blocked.
			PreventRecursion = true;
			try
			{
				if (rbPrbs.Checked)
				{
					// Bitrate and PacketLength use int.Parse, which throws on text that is not a
					// number. OkButton_Click checks both with TryParse before the dialog closes.
					plp_source = new TPlpInPrbs(Bitrate, PacketLength);
				}
				else if (rbFile.Checked)
				{
					plp_file = new TPlpInPcapFile();
					plp_file.Filename = Filename;
					// Only streams 1 to 20 feed the filter, in row order with unchecked rows
					// dropped. With rows 2 and 5 checked, IpFilter gets [row 2, row 5]. The SSM
					// and new-source rows are ignored for a file.
					if ( chbEnableIpFilter.Checked )
					{
						filter_addr = null;
						bool state = false;
						for (int index=1; index <= 20; index++)
						{
							// GetIp returns a new TIpAddress on every call, so each entry added
							// below is its own object even though filter_addr is reused.
							GetIp(index, ref filter_addr, ref state);
							if (state)
							{
								plp_file.IpFilter.Add(filter_addr);
							}
						}
					}
					plp_source = plp_file;
				}
				else if (rbIpAlpIn.Checked)
				{
					TIpAddress alp_addr = new TIpAddress();
					byte[] ip = alp_addr.Ip;
					evdariaIpAddressAlp.GetIpAddress(ref ip[0], ref ip[1], ref ip[2], ref ip[3]);
					// Decimal.ToUInt16 throws OverflowException for a value outside 0 to 65535 and
					// drops any fraction.
					alp_addr.Port = Decimal.ToUInt16(nudPortAlp.GetValue());
					plp_AlpIp = new TPlpInAlpIp();
					plp_AlpIp.m_Ip = alp_addr;
					object alp_sel = null;
					cbIpInpSelect.GetSelection(ref alp_sel);
					// Unboxing works because UserInit stored plain ints as ids. The lines below
					// reverse that packing: -1062731510 yields bytes 192, 168, 1, 10. The right
					// shift copies the sign bit, but & 0xFF keeps only the wanted byte, e.g.
					// -1062731510>>24 is -64 and -64 & 0xFF is 192.
					int ip_addr_val = (int) alp_sel;
					byte[] tmp_ip = new byte[4];
					tmp_ip[0] = (byte) ((ip_addr_val>>24) & 0xFF);
					tmp_ip[1] = (byte) ((ip_addr_val>>16) & 0xFF);
					tmp_ip[2] = (byte) ((ip_addr_val>>8) & 0xFF);
					tmp_ip[3] = (byte) ((ip_addr_val) & 0xFF);
					plp_AlpIp.m_IpInpAdapter = new TIpAddress(tmp_ip, 0);
					plp_source = plp_AlpIp;
				}
				else if (rbIpIn.Checked)
				{
					plp_ip = new TPlpInIp();
					ip_addr = null;
					// Only checked rows are added, in row order, so m_IpDests has no gaps. With
					// rows 1, 3 and 4 checked it has three entries, and row 3 becomes
					// m_IpDests[1].
					for (int index=1; index <= 20; index++)
					{
						bool state = false;
						GetIp(index, ref ip_addr, ref state);
						// Only stream 1 may carry the SSM source. When row 1 and the SSM row are
						// both checked, the SSM address is copied into its SrcIp and SrcPort;
						// GetIp sets that port to 0. An unchecked row 1 skips this and adds
						// nothing.
						if (index == 1)
						{
							if (!state)
								continue;
							filter_addr = null;
							bool ssm_state = false;
							GetIp(-1, ref filter_addr, ref ssm_state);
							if (ssm_state)
							{
								for (int i=0; i<4; i++)
									ip_addr.SrcIp[i] = filter_addr.SrcIp[i];
								ip_addr.SrcPort = filter_addr.SrcPort;
							}
						}
						if (state)
							plp_ip.m_IpDests.Add(ip_addr);
					}
					// The new-source address is attached only when its row is checked; otherwise
					// m_IpNewSrc is left as TPlpInIp's constructor set it.
					bool new_src_state = false;
					GetIp(0, ref ip_addr, ref new_src_state);
					if (new_src_state)
						plp_ip.m_IpNewSrc = ip_addr;
					// Same adapter unpacking as the ALP branch above.
					object ip_inp_select = null;
					cbIpInpSelect.GetSelection(ref ip_inp_select);
					int ip_addr_val = (int) ip_inp_select;
					byte[] tmp_ip = new byte[4];
					tmp_ip[0] = (byte) ((ip_addr_val>>24) & 0xFF);
					tmp_ip[1] = (byte) ((ip_addr_val>>16) & 0xFF);
					tmp_ip[2] = (byte) ((ip_addr_val>>8) & 0xFF);
					tmp_ip[3] = (byte) ((ip_addr_val) & 0xFF);
					plp_ip.m_IpInpAdapter = new TIpAddress(tmp_ip, 0);
					plp_source = plp_ip;
				}
				else
					throw new ApplicationException("Unsupported PLP source");
			}
			finally
			{
				PreventRecursion = preventRecursion;
			}

			// Only reached when one branch set plp_source, since the final else throws.
			return plp_source;
		}

		// Shows a source: selects its kind and fills its fields (the reverse of GetPlpSource).
		public void SetPlpSource(TPlpSource plpSource)
		{
			// Each as-cast is null unless plpSource is of that type. A null plpSource leaves all
			// four null, which unchecks every radio button below until EnableControls falls back
			// to PRBS.
			TPlpInPrbs plp_prbs = plpSource as TPlpInPrbs;
			TPlpInPcapFile plp_file = plpSource as TPlpInPcapFile;
			TPlpInAlpIp plp_AlpIp = plpSource as TPlpInAlpIp;
			TPlpInIp plp_ip = plpSource as TPlpInIp;

			bool preventRecursion = PreventRecursion;
			PreventRecursion = true;
			try
			{
				// Setting these raises onSourceChanged, which returns at once because
				// PreventRecursion is held. EnableControls at the end does the enabling instead.
				rbPrbs.Checked = plp_prbs != null;
				rbFile.Checked = plp_file != null;
				rbIpAlpIn.Checked = plp_AlpIp != null;
				rbIpIn.Checked = plp_ip != null;

				if (plp_prbs != null)
				{
					// The Bitrate and PacketLength setters reformat the numbers with group
					// separators.
					Bitrate = plp_prbs.PlpBitrate;
					PacketLength = plp_prbs.PacketLength;
				}

				// The file filters and the IP destinations both use streams 1..20, in order.
				List<TIpAddress> streams = new List<TIpAddress>();
				if (plp_file != null)
				{
					Filename = plp_file.Filename;
					// streams now refers to the source's own IpFilter list; the loop below only
					// reads it.
					streams = plp_file.IpFilter;
					// The filter checkbox is checked when the saved filter has entries; an empty
					// list shows it unchecked.
					chbEnableIpFilter.Checked = streams.Count > 0;
				}
				if (plp_AlpIp != null)
				{
					// A null m_Ip leaves the ALP address and port as they were.
					if (plp_AlpIp.m_Ip != null)
					{
						evdariaIpAddressAlp.SetIpAddress(plp_AlpIp.m_Ip.Ip[0], plp_AlpIp.m_Ip.Ip[1], plp_AlpIp.m_Ip.Ip[2], plp_AlpIp.m_Ip.Ip[3]);
						nudPortAlp.SetValue(plp_AlpIp.m_Ip.Port);
					}
					// SetIpInputAdapter ignores a null adapter, which keeps the current selection.
					SetIpInputAdapter(plp_AlpIp.m_IpInpAdapter);
				}
				if (plp_ip != null)
				{
					streams = plp_ip.m_IpDests;
					// The SSM source belongs to stream 1.
					bool ssm = streams.Count > 0 && Array.Exists(streams[0].SrcIp, b => b != 0);
					// The SSM row is checked only when stream 1 has a non-zero source byte. This
					// is the inverse of GetPlpSource copying the SSM address into stream 1.
					// Otherwise the row is reset from a new TIpAddress.
					SetIp(-1, ssm ? streams[0] : new TIpAddress(), ssm);
					// The new-source row is checked exactly when m_IpNewSrc is non-null.
					SetIp(0, plp_ip.m_IpNewSrc != null ? plp_ip.m_IpNewSrc : new TIpAddress(), plp_ip.m_IpNewSrc != null);
					SetIpInputAdapter(plp_ip.m_IpInpAdapter);
				}
				// Rows 1 to 20 take the list entries in order, and the rest are reset from a new
				// TIpAddress and unchecked. A filter of 3 entries fills rows 1 to 3 and clears
				// rows 4 to 20; entries past the 20th are not shown. For PRBS and ALP the list is
				// empty, so every stream row is cleared.
				for (int index = 1; index <= 20; index++)
				{
					bool used = index <= streams.Count;
					SetIp(index, used ? streams[index - 1] : new TIpAddress(), used);
				}

				// Mirrors the checkbox state set above, so later row clicks handled by
				// chbIp_CheckedChanged see the restored filter state.
				EnableIpFiltering = plp_file != null && plp_file.IpFilter.Count > 0;
				EnableControls(plp_prbs != null, plp_file != null, plp_AlpIp != null, plp_ip != null, EnableIpFiltering);
			}
			finally
			{
				PreventRecursion = preventRecursion;
			}
		}

		// Selects the adapter with the address; one this machine does not have leaves the choice.
		private void SetIpInputAdapter(TIpAddress adapter)
		{
			// Uses the same big-endian packing as UserInit, so the value equals a combo id
			// whenever the scan found that adapter.
			if (adapter != null)
				cbIpInpSelect.SetSelection((adapter.Ip[0]<<24) + (adapter.Ip[1]<<16) + (adapter.Ip[2]<<8) + (adapter.Ip[3]));
		}

		// Picks a pcap file and shows its bitrate, start time and content.
		private void BrowseButton_Click(object sender, EventArgs e)
		{
			FileOpenFileDialog.Filter = "PCAP files (*.pcap)|*.pcap|All files (*.*)|*.*";
			// Opens at the current file name; cancelling returns before anything changes.
			FileOpenFileDialog.FileName = Filename;
			if (FileOpenFileDialog.ShowDialog(this) != DialogResult.OK)
				return;

			// The chosen name is kept even when reading the file fails below, and OkButton_Click
			// checks only that the name is not empty.
			Filename = FileOpenFileDialog.FileName;
			errorProvider1.Clear();
			// Each helper opens its own AtscPcapFileReader, so the file is read three times. Any
			// exception here clears all three info boxes and shows its message on the Browse
			// button; this includes the DateTime cast failing when the start time is not a boxed
			// DateTime.
			try
			{
				int bitrate = 0;
				GetFileBitrate(Filename, ref bitrate);
				System.ValueType startTime = null;
				GetFileStartTime(Filename, ref startTime);
				tbPcapBitrate.Text = bitrate.ToString("###,###,###,##0");
				tbPcapStartTime.Text = ((DateTime)startTime).ToString("yyyy-MM-dd HH:mm:ss");
				tbPcapContent.Text = GetIsAlpPcap(Filename) ? "ALP" : "IP";
			}
			catch (Exception ex)
			{
				tbPcapBitrate.Text = "";
				tbPcapStartTime.Text = "";
				tbPcapContent.Text = "";
				errorProvider1.SetError(btBrowse, ex.Message);
			}
		}

		// Member properties
		public string Filename
		{
			get { return tbFilename.Text; }
			set { tbFilename.Text = value; }
		}

		public int Bitrate
		{
			// NumberStyles.Any with the current culture accepts the separators the setter adds.
			// Text that is not a number throws FormatException, and values beyond int range throw
			// OverflowException.
			get { return int.Parse(tbBitrate.Text, System.Globalization.NumberStyles.Any); }
			set { tbBitrate.Text = value.ToString("###,###,###,##0"); }
		}

		public int PacketLength
		{
			// Same parsing and formatting rules as Bitrate.
			get { return int.Parse(tbPacketLength.Text, System.Globalization.NumberStyles.Any); }
			set { tbPacketLength.Text = value.ToString("###,###,###,##0"); }
		}

		/// <summary>
		/// The using block disposes the reader even when DetermineBitrate throws, so the exception
		/// reaches BrowseButton_Click with the reader already disposed.
		/// </summary>
		private void GetFileBitrate(string filename, ref int bitrate)
		{
			using (AtscPcapFileReader pcap_file = new AtscPcapFileReader())
			{
				bitrate = pcap_file.DetermineBitrate(filename);
			}
		}

		/// <summary>
		/// The result comes back boxed as System.ValueType; BrowseButton_Click casts it to
		/// DateTime.
		/// </summary>
		private void GetFileStartTime(string filename, ref System.ValueType startTime)
		{
			using (AtscPcapFileReader pcap_file = new AtscPcapFileReader())
			{
				startTime = pcap_file.DetermineUtcStartTime(filename);
			}
		}

		/// <summary>
		/// Decides the Content box text, ALP or IP, in BrowseButton_Click.
		/// </summary>
		private bool GetIsAlpPcap(string filename)
		{
			using (AtscPcapFileReader pcap_file = new AtscPcapFileReader())
			{
				return pcap_file.IsAlpPcapFile(filename);
			}
		}

		// Event Handlers:
		private void onSourceChanged(object sender, EventArgs e)
		{
			// Wired to all four source radio buttons. WinForms raises CheckedChanged both on the
			// button being cleared and on the one being set, so a click can run this twice. Each
			// run reads the current state, so the last one decides.
			if (!PreventRecursion)
			{
				errorProvider1.Clear();

				bool sel_prbs = rbPrbs.Checked;
				bool sel_file = rbFile.Checked;
				bool sel_alp = rbIpAlpIn.Checked;
				bool sel_ip = rbIpIn.Checked;
				// The filter counts only with the file source selected. Switching away from the
				// file leaves the filter checkbox ticked but disabled.
				bool filter = chbEnableIpFilter.Checked && sel_file ? true : false;

				// Covers the case where no button is checked, by forcing PRBS. Setting
				// rbPrbs.Checked here runs this handler again before PreventRecursion is raised;
				// that inner run finds PRBS checked and simply enables its controls.
				if (!sel_file && !sel_alp && !sel_ip)
				{
					sel_prbs = true;
					rbPrbs.Checked = true;
				}
				// Guards EnableControls, which can itself set rbPrbs.Checked. The flag is then
				// cleared to false, not restored.
				PreventRecursion = true;
				EnableControls(sel_prbs, sel_file, sel_alp, sel_ip, filter);
				PreventRecursion = false;
			}
		}

		/// <summary>
		/// Switches on IpNum + 1, so row -1 lands on case 0; numbers outside -1 to 20 change
		/// nothing. EnaAddr governs the row's label, address, separator and port, and EnaChb its
		/// checkbox. The SSM row has no port or separator.
		/// </summary>
		void EnableIp(int IpNum, bool EnaAddr, bool EnaChb)
		{
			switch (IpNum + 1)
			{
				case 0: // SSM-Stream #1
					lbSsm1.Enabled = EnaAddr;
					evdariaIpSsm1.Enabled = EnaAddr;
					chbEnableSsm1.Enabled = EnaChb;
					break;
				// Case 1 is row 0, the new-source address.
				case 1:
					lbIpNewSrc.Enabled = EnaAddr;
					evdariaIpAddressNewSrc.Enabled = EnaAddr;
					lbIpSepNewSrc.Enabled = EnaAddr;
					nudPortNewSrc.Enabled = EnaAddr;
					chbEnableNewSrc.Enabled = EnaChb;
					break;
				// From here case n + 1 serves stream n, up to case 21 for stream 20.
				case 2:
					lbIp1.Enabled = EnaAddr;
					evdariaIpAddress1.Enabled = EnaAddr;
					lbIpSep1.Enabled = EnaAddr;
					nudPort1.Enabled = EnaAddr;
					chbEnable1.Enabled = EnaChb;
					break;
				case 3:
					lbIp2.Enabled = EnaAddr;
					evdariaIpAddress2.Enabled = EnaAddr;
					lbIpSep2.Enabled = EnaAddr;
					nudPort2.Enabled = EnaAddr;
					chbEnable2.Enabled = EnaChb;
					break;
				case 4:
					lbIp3.Enabled = EnaAddr;
					evdariaIpAddress3.Enabled = EnaAddr;
					lbIpSep3.Enabled = EnaAddr;
					nudPort3.Enabled = EnaAddr;
					chbEnable3.Enabled = EnaChb;
					break;
				case 5:
					lbIp4.Enabled = EnaAddr;
					evdariaIpAddress4.Enabled = EnaAddr;
					lbIpSep4.Enabled = EnaAddr;
					nudPort4.Enabled = EnaAddr;
					chbEnable4.Enabled = EnaChb;
					break;
				case 6:
					lbIp5.Enabled = EnaAddr;
					evdariaIpAddress5.Enabled = EnaAddr;
					lbIpSep5.Enabled = EnaAddr;
					nudPort5.Enabled = EnaAddr;
					chbEnable5.Enabled = EnaChb;
					break;
				case 7:
					lbIp6.Enabled = EnaAddr;
					evdariaIpAddress6.Enabled = EnaAddr;
					lbIpSep6.Enabled = EnaAddr;
					nudPort6.Enabled = EnaAddr;
					chbEnable6.Enabled = EnaChb;
					break;
				case 8:
					lbIp7.Enabled = EnaAddr;
					evdariaIpAddress7.Enabled = EnaAddr;
					lbIpSep7.Enabled = EnaAddr;
					nudPort7.Enabled = EnaAddr;
					chbEnable7.Enabled = EnaChb;
					break;
				case 9:
					lbIp8.Enabled = EnaAddr;
					evdariaIpAddress8.Enabled = EnaAddr;
					lbIpSep8.Enabled = EnaAddr;
					nudPort8.Enabled = EnaAddr;
					chbEnable8.Enabled = EnaChb;
					break;
				case 10:
					lbIp9.Enabled = EnaAddr;
					evdariaIpAddress9.Enabled = EnaAddr;
					lbIpSep9.Enabled = EnaAddr;
					nudPort9.Enabled = EnaAddr;
					chbEnable9.Enabled = EnaChb;
					break;
				case 11:
					lbIp10.Enabled = EnaAddr;
					evdariaIpAddress10.Enabled = EnaAddr;
					lbIpSep10.Enabled = EnaAddr;
					nudPort10.Enabled = EnaAddr;
					chbEnable10.Enabled = EnaChb;
					break;
				case 12:
					lbIp11.Enabled = EnaAddr;
					evdariaIpAddress11.Enabled = EnaAddr;
					lbIpSep11.Enabled = EnaAddr;
					nudPort11.Enabled = EnaAddr;
					chbEnable11.Enabled = EnaChb;
					break;
				case 13:
					lbIp12.Enabled = EnaAddr;
					evdariaIpAddress12.Enabled = EnaAddr;
					lbIpSep12.Enabled = EnaAddr;
					nudPort12.Enabled = EnaAddr;
					chbEnable12.Enabled = EnaChb;
					break;
				case 14:
					lbIp13.Enabled = EnaAddr;
					evdariaIpAddress13.Enabled = EnaAddr;
					lbIpSep13.Enabled = EnaAddr;
					nudPort13.Enabled = EnaAddr;
					chbEnable13.Enabled = EnaChb;
					break;
				case 15:
					lbIp14.Enabled = EnaAddr;
					evdariaIpAddress14.Enabled = EnaAddr;
					lbIpSep14.Enabled = EnaAddr;
					nudPort14.Enabled = EnaAddr;
					chbEnable14.Enabled = EnaChb;
					break;
				case 16:
					lbIp15.Enabled = EnaAddr;
					evdariaIpAddress15.Enabled = EnaAddr;
					lbIpSep15.Enabled = EnaAddr;
					nudPort15.Enabled = EnaAddr;
					chbEnable15.Enabled = EnaChb;
					break;
				case 17:
					lbIp16.Enabled = EnaAddr;
					evdariaIpAddress16.Enabled = EnaAddr;
					lbIpSep16.Enabled = EnaAddr;
					nudPort16.Enabled = EnaAddr;
					chbEnable16.Enabled = EnaChb;
					break;
				case 18:
					lbIp17.Enabled = EnaAddr;
					evdariaIpAddress17.Enabled = EnaAddr;
					lbIpSep17.Enabled = EnaAddr;
					nudPort17.Enabled = EnaAddr;
					chbEnable17.Enabled = EnaChb;
					break;
				case 19:
					lbIp18.Enabled = EnaAddr;
					evdariaIpAddress18.Enabled = EnaAddr;
					lbIpSep18.Enabled = EnaAddr;
					nudPort18.Enabled = EnaAddr;
					chbEnable18.Enabled = EnaChb;
					break;
				case 20:
					lbIp19.Enabled = EnaAddr;
					evdariaIpAddress19.Enabled = EnaAddr;
					lbIpSep19.Enabled = EnaAddr;
					nudPort19.Enabled = EnaAddr;
					chbEnable19.Enabled = EnaChb;
					break;
				case 21:
					lbIp20.Enabled = EnaAddr;
					evdariaIpAddress20.Enabled = EnaAddr;
					lbIpSep20.Enabled = EnaAddr;
					nudPort20.Enabled = EnaAddr;
					chbEnable20.Enabled = EnaChb;
					break;
			}
		}

		void InitIp(int IpNum)
		{
			int   port = 1234;
			const int maxPort = 65535;
			int   minPort = 0;
			int   portStep = 1;
			// Used only in case 9, stream 8.
			int   stream8Port = 1238;
			switch (IpNum + 1)
			{
				case 0: // SSM-Stream #1
					evdariaIpSsm1.InitIpAddress(0, 0, 0, 0);
					evdariaIpSsm1.ValueChanged += OnIpAddressChanged;
					break;
				case 1: // New source address
					evdariaIpAddressNewSrc.InitIpAddress(0, 0, 0, 0);
					nudPortNewSrc.Init(portStep, portStep, false, minPort, maxPort,
										port, 1, null, null, "IP port number");
					evdariaIpAddressNewSrc.ValueChanged += OnIpAddressChanged;
					nudPortNewSrc.ValueChanged += OnIpPortChanged;
					break;
				case 2: // Route stream #1
					evdariaIpAddress1.InitIpAddress(0, 0, 0, 0);
					nudPort1.Init(portStep, portStep, false, minPort, maxPort,
										port, 1, null, null, "IP port number");
					evdariaIpAddress1.ValueChanged += OnIpAddressChanged;
					nudPort1.ValueChanged += OnIpPortChanged;
					break;
				case 3: // Route stream #2
					evdariaIpAddress2.InitIpAddress(0, 0, 0, 0);
					nudPort2.Init(portStep, portStep, false, minPort, maxPort,
										port, 1, null, null, "IP port number");
					evdariaIpAddress2.ValueChanged += OnIpAddressChanged;
					nudPort2.ValueChanged += OnIpPortChanged;
					break;
				case 4: // Route stream #3
					evdariaIpAddress3.InitIpAddress(0, 0, 0, 0);
					nudPort3.Init(portStep, portStep, false, minPort, maxPort,
										port, 1, null, null, "IP port number");
					evdariaIpAddress3.ValueChanged += OnIpAddressChanged;
					nudPort3.ValueChanged += OnIpPortChanged;
					break;
				case 5: // Route stream #4
					evdariaIpAddress4.InitIpAddress(0, 0, 0, 0);
					nudPort4.Init(portStep, portStep, false, minPort, maxPort,
										port, 1, null, null, "IP port number");
					evdariaIpAddress4.ValueChanged += OnIpAddressChanged;
					nudPort4.ValueChanged += OnIpPortChanged;
					break;
				case 6: // Route stream #5
					evdariaIpAddress5.InitIpAddress(0, 0, 0, 0);
					nudPort5.Init(portStep, portStep, false, minPort, maxPort,
										port, 1, null, null, "IP port number");
					evdariaIpAddress5.ValueChanged += OnIpAddressChanged;
					nudPort5.ValueChanged += OnIpPortChanged;
					break;
				case 7: // Route stream #6
					evdariaIpAddress6.InitIpAddress(0, 0, 0, 0);
					nudPort6.Init(portStep, portStep, false, minPort, maxPort,
										port, 1, null, null, "IP port number");
					evdariaIpAddress6.ValueChanged += OnIpAddressChanged;
					nudPort6.ValueChanged += OnIpPortChanged;
					break;
				case 8: // Route stream #7
					evdariaIpAddress7.InitIpAddress(0, 0, 0, 0);
					nudPort7.Init(portStep, portStep, false, minPort, maxPort,
										port, 1, null, null, "IP port number");
					evdariaIpAddress7.ValueChanged += OnIpAddressChanged;
					nudPort7.ValueChanged += OnIpPortChanged;
					break;
				case 9: // Route stream #8
					evdariaIpAddress8.InitIpAddress(0, 0, 0, 0);
					nudPort8.Init(portStep, portStep, false, minPort, maxPort,
										stream8Port, 1, null, null, "IP port number");
					evdariaIpAddress8.ValueChanged += OnIpAddressChanged;
					nudPort8.ValueChanged += OnIpPortChanged;
					break;
				case 10: // Route stream #9
					evdariaIpAddress9.InitIpAddress(0, 0, 0, 0);
					nudPort9.Init(portStep, portStep, false, minPort, maxPort,
										port, 1, null, null, "IP port number");
					evdariaIpAddress9.ValueChanged += OnIpAddressChanged;
					nudPort9.ValueChanged += OnIpPortChanged;
					break;
				case 11: // Route stream #10
					evdariaIpAddress10.InitIpAddress(0, 0, 0, 0);
					nudPort10.Init(portStep, portStep, false, minPort, maxPort,
										port, 1, null, null, "IP port number");
					evdariaIpAddress10.ValueChanged += OnIpAddressChanged;
					nudPort10.ValueChanged += OnIpPortChanged;
					break;
				case 12: // Route stream #11
					evdariaIpAddress11.InitIpAddress(0, 0, 0, 0);
					nudPort11.Init(portStep, portStep, false, minPort, maxPort,
										port, 1, null, null, "IP port number");
					evdariaIpAddress11.ValueChanged += OnIpAddressChanged;
					nudPort11.ValueChanged += OnIpPortChanged;
					break;
				case 13: // Route stream #12
					evdariaIpAddress12.InitIpAddress(0, 0, 0, 0);
					nudPort12.Init(portStep, portStep, false, minPort, maxPort,
										port, 1, null, null, "IP port number");
					evdariaIpAddress12.ValueChanged += OnIpAddressChanged;
					nudPort12.ValueChanged += OnIpPortChanged;
					break;
				case 14: // Route stream #13
					evdariaIpAddress13.InitIpAddress(0, 0, 0, 0);
					nudPort13.Init(portStep, portStep, false, minPort, maxPort,
										port, 1, null, null, "IP port number");
					evdariaIpAddress13.ValueChanged += OnIpAddressChanged;
					nudPort13.ValueChanged += OnIpPortChanged;
					break;
				case 15: // Route stream #14
					evdariaIpAddress14.InitIpAddress(0, 0, 0, 0);
					nudPort14.Init(portStep, portStep, false, minPort, maxPort,
										port, 1, null, null, "IP port number");
					evdariaIpAddress14.ValueChanged += OnIpAddressChanged;
					nudPort14.ValueChanged += OnIpPortChanged;
					break;
				case 16: // Route stream #15
					evdariaIpAddress15.InitIpAddress(0, 0, 0, 0);
					nudPort15.Init(portStep, portStep, false, minPort, maxPort,
										port, 1, null, null, "IP port number");
					evdariaIpAddress15.ValueChanged += OnIpAddressChanged;
					nudPort15.ValueChanged += OnIpPortChanged;
					break;
				case 17: // Route stream #16
					evdariaIpAddress16.InitIpAddress(0, 0, 0, 0);
					nudPort16.Init(portStep, portStep, false, minPort, maxPort,
										port, 1, null, null, "IP port number");
					evdariaIpAddress16.ValueChanged += OnIpAddressChanged;
					nudPort16.ValueChanged += OnIpPortChanged;
					break;
				case 18: // Route stream #17
					evdariaIpAddress17.InitIpAddress(0, 0, 0, 0);
					nudPort17.Init(portStep, portStep, false, minPort, maxPort,
										port, 1, null, null, "IP port number");
					evdariaIpAddress17.ValueChanged += OnIpAddressChanged;
					nudPort17.ValueChanged += OnIpPortChanged;
					break;
				case 19: // Route stream #18
					evdariaIpAddress18.InitIpAddress(0, 0, 0, 0);
					nudPort18.Init(portStep, portStep, false, minPort, maxPort,
										port, 1, null, null, "IP port number");
					evdariaIpAddress18.ValueChanged += OnIpAddressChanged;
					nudPort18.ValueChanged += OnIpPortChanged;
					break;
				case 20: // Route stream #19
					evdariaIpAddress19.InitIpAddress(0, 0, 0, 0);
					nudPort19.Init(portStep, portStep, false, minPort, maxPort,
										port, 1, null, null, "IP port number");
					evdariaIpAddress19.ValueChanged += OnIpAddressChanged;
					nudPort19.ValueChanged += OnIpPortChanged;
					break;
				case 21: // Route stream #20
					evdariaIpAddress20.InitIpAddress(0, 0, 0, 0);
					nudPort20.Init(portStep, portStep, false, minPort, maxPort,
										port, 1, null, null, "IP port number");
					evdariaIpAddress20.ValueChanged += OnIpAddressChanged;
					nudPort20.ValueChanged += OnIpPortChanged;
					break;
			}
		}

		/// <summary>
		/// Reads one row into a new TIpAddress and its checkbox into isChecked. For the SSM row the
		/// address goes into SrcIp with SrcPort 0; every other row fills Ip and Port. For a number
		/// outside -1 to 20 it returns the new, unfilled TIpAddress and leaves isChecked as passed.
		/// </summary>
		void GetIp(int IpNum, ref TIpAddress ipAddress, ref bool isChecked)
		{
			ipAddress = new TIpAddress();
			switch (IpNum + 1)
			{
				case 0: // SSM-Stream #1
					isChecked = chbEnableSsm1.Checked;
					evdariaIpSsm1.GetIpAddress(ref (ipAddress.SrcIp[0]), ref (ipAddress.SrcIp[1]), ref (ipAddress.SrcIp[2]), ref (ipAddress.SrcIp[3]));
					ipAddress.SrcPort = 0;
					break;
				case 1: // New source address
					isChecked = chbEnableNewSrc.Checked;
					evdariaIpAddressNewSrc.GetIpAddress(ref (ipAddress.Ip[0]), ref (ipAddress.Ip[1]), ref (ipAddress.Ip[2]), ref (ipAddress.Ip[3]));
					// Decimal.ToUInt16 throws OverflowException for a port outside 0 to 65535; the
					// other rows convert the same way.
					ipAddress.Port = Decimal.ToUInt16(nudPortNewSrc.GetValue());
					break;
				case 2: // Route stream #1
					isChecked = chbEnable1.Checked;
					evdariaIpAddress1.GetIpAddress(ref (ipAddress.Ip[0]), ref (ipAddress.Ip[1]), ref (ipAddress.Ip[2]), ref (ipAddress.Ip[3]));
					ipAddress.Port = Decimal.ToUInt16(nudPort1.GetValue());
					break;
				case 3: // Route stream #2
					isChecked = chbEnable2.Checked;
					evdariaIpAddress2.GetIpAddress(ref (ipAddress.Ip[0]), ref (ipAddress.Ip[1]), ref (ipAddress.Ip[2]), ref (ipAddress.Ip[3]));
					ipAddress.Port = Decimal.ToUInt16(nudPort2.GetValue());
					break;
				case 4: // Route stream #3
					isChecked = chbEnable3.Checked;
					evdariaIpAddress3.GetIpAddress(ref (ipAddress.Ip[0]), ref (ipAddress.Ip[1]), ref (ipAddress.Ip[2]), ref (ipAddress.Ip[3]));
					ipAddress.Port = Decimal.ToUInt16(nudPort3.GetValue());
					break;
				case 5: // Route stream #4
					isChecked = chbEnable4.Checked;
					evdariaIpAddress4.GetIpAddress(ref (ipAddress.Ip[0]), ref (ipAddress.Ip[1]), ref (ipAddress.Ip[2]), ref (ipAddress.Ip[3]));
					ipAddress.Port = Decimal.ToUInt16(nudPort4.GetValue());
					break;
				case 6: // Route stream #5
					isChecked = chbEnable5.Checked;
					evdariaIpAddress5.GetIpAddress(ref (ipAddress.Ip[0]), ref (ipAddress.Ip[1]), ref (ipAddress.Ip[2]), ref (ipAddress.Ip[3]));
					ipAddress.Port = Decimal.ToUInt16(nudPort5.GetValue());
					break;
				case 7: // Route stream #6
					isChecked = chbEnable6.Checked;
					evdariaIpAddress6.GetIpAddress(ref (ipAddress.Ip[0]), ref (ipAddress.Ip[1]), ref (ipAddress.Ip[2]), ref (ipAddress.Ip[3]));
					ipAddress.Port = Decimal.ToUInt16(nudPort6.GetValue());
					break;
				case 8: // Route stream #7
					isChecked = chbEnable7.Checked;
					evdariaIpAddress7.GetIpAddress(ref (ipAddress.Ip[0]), ref (ipAddress.Ip[1]), ref (ipAddress.Ip[2]), ref (ipAddress.Ip[3]));
					ipAddress.Port = Decimal.ToUInt16(nudPort7.GetValue());
					break;
				case 9: // Route stream #8
					isChecked = chbEnable8.Checked;
					evdariaIpAddress8.GetIpAddress(ref (ipAddress.Ip[0]), ref (ipAddress.Ip[1]), ref (ipAddress.Ip[2]), ref (ipAddress.Ip[3]));
					ipAddress.Port = Decimal.ToUInt16(nudPort8.GetValue());
					break;
				case 10: // Route stream #9
					isChecked = chbEnable9.Checked;
					evdariaIpAddress9.GetIpAddress(ref (ipAddress.Ip[0]), ref (ipAddress.Ip[1]), ref (ipAddress.Ip[2]), ref (ipAddress.Ip[3]));
					ipAddress.Port = Decimal.ToUInt16(nudPort9.GetValue());
					break;
				case 11: // Route stream #10
					isChecked = chbEnable10.Checked;
					evdariaIpAddress10.GetIpAddress(ref (ipAddress.Ip[0]), ref (ipAddress.Ip[1]), ref (ipAddress.Ip[2]), ref (ipAddress.Ip[3]));
					ipAddress.Port = Decimal.ToUInt16(nudPort10.GetValue());
					break;
				case 12: // Route stream #11
					isChecked = chbEnable11.Checked;
					evdariaIpAddress11.GetIpAddress(ref (ipAddress.Ip[0]), ref (ipAddress.Ip[1]), ref (ipAddress.Ip[2]), ref (ipAddress.Ip[3]));
					ipAddress.Port = Decimal.ToUInt16(nudPort11.GetValue());
					break;
				case 13: // Route stream #12
					isChecked = chbEnable12.Checked;
					evdariaIpAddress12.GetIpAddress(ref (ipAddress.Ip[0]), ref (ipAddress.Ip[1]), ref (ipAddress.Ip[2]), ref (ipAddress.Ip[3]));
					ipAddress.Port = Decimal.ToUInt16(nudPort12.GetValue());
					break;
				case 14: // Route stream #13
					isChecked = chbEnable13.Checked;
					evdariaIpAddress13.GetIpAddress(ref (ipAddress.Ip[0]), ref (ipAddress.Ip[1]), ref (ipAddress.Ip[2]), ref (ipAddress.Ip[3]));
					ipAddress.Port = Decimal.ToUInt16(nudPort13.GetValue());
					break;
				case 15: // Route stream #14
					isChecked = chbEnable14.Checked;
					evdariaIpAddress14.GetIpAddress(ref (ipAddress.Ip[0]), ref (ipAddress.Ip[1]), ref (ipAddress.Ip[2]), ref (ipAddress.Ip[3]));
					ipAddress.Port = Decimal.ToUInt16(nudPort14.GetValue());
					break;
				case 16: // Route stream #15
					isChecked = chbEnable15.Checked;
					evdariaIpAddress15.GetIpAddress(ref (ipAddress.Ip[0]), ref (ipAddress.Ip[1]), ref (ipAddress.Ip[2]), ref (ipAddress.Ip[3]));
					ipAddress.Port = Decimal.ToUInt16(nudPort15.GetValue());
					break;
				case 17: // Route stream #16
					isChecked = chbEnable16.Checked;
					evdariaIpAddress16.GetIpAddress(ref (ipAddress.Ip[0]), ref (ipAddress.Ip[1]), ref (ipAddress.Ip[2]), ref (ipAddress.Ip[3]));
					ipAddress.Port = Decimal.ToUInt16(nudPort16.GetValue());
					break;
				case 18: // Route stream #17
					isChecked = chbEnable17.Checked;
					evdariaIpAddress17.GetIpAddress(ref (ipAddress.Ip[0]), ref (ipAddress.Ip[1]), ref (ipAddress.Ip[2]), ref (ipAddress.Ip[3]));
					ipAddress.Port = Decimal.ToUInt16(nudPort17.GetValue());
					break;
				case 19: // Route stream #18
					isChecked = chbEnable18.Checked;
					evdariaIpAddress18.GetIpAddress(ref (ipAddress.Ip[0]), ref (ipAddress.Ip[1]), ref (ipAddress.Ip[2]), ref (ipAddress.Ip[3]));
					ipAddress.Port = Decimal.ToUInt16(nudPort18.GetValue());
					break;
				case 20: // Route stream #19
					isChecked = chbEnable19.Checked;
					evdariaIpAddress19.GetIpAddress(ref (ipAddress.Ip[0]), ref (ipAddress.Ip[1]), ref (ipAddress.Ip[2]), ref (ipAddress.Ip[3]));
					ipAddress.Port = Decimal.ToUInt16(nudPort19.GetValue());
					break;
				case 21: // Route stream #20
					isChecked = chbEnable20.Checked;
					evdariaIpAddress20.GetIpAddress(ref (ipAddress.Ip[0]), ref (ipAddress.Ip[1]), ref (ipAddress.Ip[2]), ref (ipAddress.Ip[3]));
					ipAddress.Port = Decimal.ToUInt16(nudPort20.GetValue());
					break;
			}
		}

		/// <summary>
		/// Writes a row from a TIpAddress, the reverse of GetIp: the SSM row takes SrcIp, and the
		/// others take Ip and Port. ipAddress must not be null for rows -1 to 20. Setting Checked
		/// raises chbIp_CheckedChanged, so callers hold PreventRecursion, as SetPlpSource does.
		/// </summary>
		void SetIp(int IpNum, TIpAddress ipAddress, bool isChecked)
		{
			switch (IpNum + 1)
			{
				case 0: // SSM-Stream #1
					chbEnableSsm1.Checked = isChecked;
					evdariaIpSsm1.SetIpAddress(ipAddress.SrcIp[0], ipAddress.SrcIp[1], ipAddress.SrcIp[2], ipAddress.SrcIp[3]);
					break;
				case 1: // New source address
					chbEnableNewSrc.Checked = isChecked;
					evdariaIpAddressNewSrc.SetIpAddress(ipAddress.Ip[0], ipAddress.Ip[1], ipAddress.Ip[2], ipAddress.Ip[3]);
					nudPortNewSrc.SetValue(ipAddress.Port);
					break;
				case 2: // Route stream #1
					chbEnable1.Checked = isChecked;
					evdariaIpAddress1.SetIpAddress(ipAddress.Ip[0], ipAddress.Ip[1], ipAddress.Ip[2], ipAddress.Ip[3]);
					nudPort1.SetValue(ipAddress.Port);
					break;
				case 3: // Route stream #2
					chbEnable2.Checked = isChecked;
					evdariaIpAddress2.SetIpAddress(ipAddress.Ip[0], ipAddress.Ip[1], ipAddress.Ip[2], ipAddress.Ip[3]);
					nudPort2.SetValue(ipAddress.Port);
					break;
				case 4: // Route stream #3
					chbEnable3.Checked = isChecked;
					evdariaIpAddress3.SetIpAddress(ipAddress.Ip[0], ipAddress.Ip[1], ipAddress.Ip[2], ipAddress.Ip[3]);
					nudPort3.SetValue(ipAddress.Port);
					break;
				case 5: // Route stream #4
					chbEnable4.Checked = isChecked;
					evdariaIpAddress4.SetIpAddress(ipAddress.Ip[0], ipAddress.Ip[1], ipAddress.Ip[2], ipAddress.Ip[3]);
					nudPort4.SetValue(ipAddress.Port);
					break;
				case 6: // Route stream #5
					chbEnable5.Checked = isChecked;
					evdariaIpAddress5.SetIpAddress(ipAddress.Ip[0], ipAddress.Ip[1], ipAddress.Ip[2], ipAddress.Ip[3]);
					nudPort5.SetValue(ipAddress.Port);
					break;
				case 7: // Route stream #6
					chbEnable6.Checked = isChecked;
					evdariaIpAddress6.SetIpAddress(ipAddress.Ip[0], ipAddress.Ip[1], ipAddress.Ip[2], ipAddress.Ip[3]);
					nudPort6.SetValue(ipAddress.Port);
					break;
				case 8: // Route stream #7
					chbEnable7.Checked = isChecked;
					evdariaIpAddress7.SetIpAddress(ipAddress.Ip[0], ipAddress.Ip[1], ipAddress.Ip[2], ipAddress.Ip[3]);
					nudPort7.SetValue(ipAddress.Port);
					break;
				case 9: // Route stream #8
					chbEnable8.Checked = isChecked;
					evdariaIpAddress8.SetIpAddress(ipAddress.Ip[0], ipAddress.Ip[1], ipAddress.Ip[2], ipAddress.Ip[3]);
					nudPort8.SetValue(ipAddress.Port);
					break;
				case 10: // Route stream #9
					chbEnable9.Checked = isChecked;
					evdariaIpAddress9.SetIpAddress(ipAddress.Ip[0], ipAddress.Ip[1], ipAddress.Ip[2], ipAddress.Ip[3]);
					nudPort9.SetValue(ipAddress.Port);
					break;
				case 11: // Route stream #10
					chbEnable10.Checked = isChecked;
					evdariaIpAddress10.SetIpAddress(ipAddress.Ip[0], ipAddress.Ip[1], ipAddress.Ip[2], ipAddress.Ip[3]);
					nudPort10.SetValue(ipAddress.Port);
					break;
				case 12: // Route stream #11
					chbEnable11.Checked = isChecked;
					evdariaIpAddress11.SetIpAddress(ipAddress.Ip[0], ipAddress.Ip[1], ipAddress.Ip[2], ipAddress.Ip[3]);
					nudPort11.SetValue(ipAddress.Port);
					break;
				case 13: // Route stream #12
					chbEnable12.Checked = isChecked;
					evdariaIpAddress12.SetIpAddress(ipAddress.Ip[0], ipAddress.Ip[1], ipAddress.Ip[2], ipAddress.Ip[3]);
					nudPort12.SetValue(ipAddress.Port);
					break;
				case 14: // Route stream #13
					chbEnable13.Checked = isChecked;
					evdariaIpAddress13.SetIpAddress(ipAddress.Ip[0], ipAddress.Ip[1], ipAddress.Ip[2], ipAddress.Ip[3]);
					nudPort13.SetValue(ipAddress.Port);
					break;
				case 15: // Route stream #14
					chbEnable14.Checked = isChecked;
					evdariaIpAddress14.SetIpAddress(ipAddress.Ip[0], ipAddress.Ip[1], ipAddress.Ip[2], ipAddress.Ip[3]);
					nudPort14.SetValue(ipAddress.Port);
					break;
				case 16: // Route stream #15
					chbEnable15.Checked = isChecked;
					evdariaIpAddress15.SetIpAddress(ipAddress.Ip[0], ipAddress.Ip[1], ipAddress.Ip[2], ipAddress.Ip[3]);
					nudPort15.SetValue(ipAddress.Port);
					break;
				case 17: // Route stream #16
					chbEnable16.Checked = isChecked;
					evdariaIpAddress16.SetIpAddress(ipAddress.Ip[0], ipAddress.Ip[1], ipAddress.Ip[2], ipAddress.Ip[3]);
					nudPort16.SetValue(ipAddress.Port);
					break;
				case 18: // Route stream #17
					chbEnable17.Checked = isChecked;
					evdariaIpAddress17.SetIpAddress(ipAddress.Ip[0], ipAddress.Ip[1], ipAddress.Ip[2], ipAddress.Ip[3]);
					nudPort17.SetValue(ipAddress.Port);
					break;
				case 19: // Route stream #18
					chbEnable18.Checked = isChecked;
					evdariaIpAddress18.SetIpAddress(ipAddress.Ip[0], ipAddress.Ip[1], ipAddress.Ip[2], ipAddress.Ip[3]);
					nudPort18.SetValue(ipAddress.Port);
					break;
				case 20: // Route stream #19
					chbEnable19.Checked = isChecked;
					evdariaIpAddress19.SetIpAddress(ipAddress.Ip[0], ipAddress.Ip[1], ipAddress.Ip[2], ipAddress.Ip[3]);
					nudPort19.SetValue(ipAddress.Port);
					break;
				case 21: // Route stream #20
					chbEnable20.Checked = isChecked;
					evdariaIpAddress20.SetIpAddress(ipAddress.Ip[0], ipAddress.Ip[1], ipAddress.Ip[2], ipAddress.Ip[3]);
					nudPort20.SetValue(ipAddress.Port);
					break;
			}
		}

		/// <summary>
		/// Sets which controls are usable for the chosen source. If none of the four flags is set,
		/// it falls back to PRBS and checks rbPrbs, as onSourceChanged does. The file filter
		/// checkbox is enabled only for the file source, and the adapter list only for ALP and IP.
		/// </summary>
		void EnableControls(bool prbsSel, bool fileSel, bool alpIpSel, bool ipSel, bool ipFilter)
		{
			bool enaAddr, enaCheckbox;

			if (!prbsSel && !fileSel && !alpIpSel && !ipSel)
			{
				prbsSel = true;
				rbPrbs.Checked = true;
			}
			tbBitrate.Enabled = prbsSel;
			tbBitrate.Enabled = prbsSel;
			lbBitrate.Enabled = prbsSel;
			lbBps1.Enabled = prbsSel;
			lbPacketLength.Enabled = prbsSel;
			tbPacketLength.Enabled = prbsSel;

			tbFilename.Enabled = fileSel;
			lbPath.Enabled = fileSel;
			btBrowse.Enabled = fileSel;
			lbPcapBitrate.Enabled = fileSel;
			tbPcapBitrate.Enabled = fileSel;
			lbPcapStartTime.Enabled = fileSel;
			tbPcapStartTime.Enabled = fileSel;
			lbPcapBps.Enabled = fileSel;
			tbPcapContent.Enabled = fileSel;
			lbPcapContent.Enabled = fileSel;
			chbEnableIpFilter.Enabled = fileSel;

			lbIpInp.Enabled = alpIpSel || ipSel;
			cbIpInpSelect.Enabled = alpIpSel || ipSel;
			lbIpAlp.Enabled = alpIpSel;
			evdariaIpAddressAlp.Enabled = alpIpSel;
			lbIpSepAlp.Enabled = alpIpSel;
			nudPortAlp.Enabled = alpIpSel;
			// After the branches below, a row's checkbox is enabled when ipSel is set, or when
			// ipFilter is set and the row is a stream (1 to 20). Its address is enabled when the
			// checkbox is enabled and the row is also checked. For example, the file source with
			// the filter on disables rows -1 and 0 and gives rows 1 to 20 live checkboxes, with
			// only checked rows editable. With PRBS or ALP every row is disabled.
			for (int index=-1; index <= 20; index++)
			{
				TIpAddress ipAddress = null;
				bool isChecked = false;
				// GetIp is called here only for the checked state; the address it builds is
				// discarded.
				GetIp(index, ref ipAddress, ref isChecked);
				enaAddr = ipSel || ( ipFilter && index > 0);
				if (!ipSel && ipFilter && index <= 0)
				{
					enaCheckbox = false;
				}
				else
				{
					enaCheckbox = true;
				}
				if (!isChecked)
				{
					enaAddr = false;
				}
				if (ipSel || ( ipFilter && index > 0))
				{
				}
				else
				{
					enaAddr = false;
					enaCheckbox = false;
				}
				EnableIp(index, enaAddr, enaCheckbox);
			}
		}

		/// <summary>
		/// Checks the fields of the chosen source. On the first failure it sets the error icon and
		/// returns with the dialog still open. PRBS needs a bitrate from 1 to 160,000,000 and a
		/// packet length from 0 to 4094, and the file source a non-empty name; ALP and IP are not
		/// checked.
		/// </summary>
		private void OkButton_Click(object sender, EventArgs e)
		{
			errorProvider1.Clear();

			if (rbPrbs.Checked)
			{
				// Parses as Bitrate does, with NumberStyles.Any and the current culture, so
				// "50,000,000" passes under en-US. Text that is not a number gets the message
				// "must be > 0".
				if (!int.TryParse(tbBitrate.Text, System.Globalization.NumberStyles.Any,
													System.Threading.Thread.CurrentThread.CurrentCulture,
													out int tmp_bitrate))
				{
					errorProvider1.SetError(tbBitrate, "must be > 0");
					return;
				}
				// The limit is in bits per second: 160*1000*1000 is 160,000,000, so 160,000,001
				// fails.
				if (tmp_bitrate <= 0)
				{
					errorProvider1.SetError(tbBitrate, "must be > 0 Mb/s");
					return;
				}
				else if (tmp_bitrate > (160*1000*1000))
				{
					errorProvider1.SetError(tbBitrate, "must be <= 160 Mb/s");
					return;
				}
			}

			if (rbFile.Checked)
			{
				if (tbFilename.Text == "")
				{
					errorProvider1.SetError(btBrowse, "No file selected");
					return;
				}
			}

			if (rbPrbs.Checked)
			{
				if (!int.TryParse(tbPacketLength.Text, System.Globalization.NumberStyles.Any,
														System.Threading.Thread.CurrentThread.CurrentCulture,
														out int tmp_packetLen))
				{
					errorProvider1.SetError(tbPacketLength, "Valid range: 0..4094");
					return;
				}
				// Both ends are allowed: 0 and 4094 pass, while 4095 fails.
				if ((tmp_packetLen < 0) || (tmp_packetLen > 4094))
				{
					errorProvider1.SetError(tbPacketLength, "Valid range: 0..4094");
					return;
				}
			}

			// Hide runs first; setting DialogResult to OK then ends ShowDialog with that result.
			// For Cancel, the button's own DialogResult does this without any check.
			Hide();
			DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Recomputes every row when the filter checkbox changes. Stream rows 1 to 20 get live
		/// checkboxes when filtering is on, with the address editable where the row is checked, and
		/// rows -1 and 0 are disabled. It ignores the radio buttons; EnableControls enables the
		/// filter checkbox only for the file source.
		/// </summary>
		private void chbIpFilter_CheckedChanged(object sender, EventArgs e)
		{
			bool isChecked = false;
			TIpAddress ipAddress = null;
			if ((!PreventRecursion) && (rbFile != null))
			{
				PreventRecursion = true;
				// Recorded so that chbIp_CheckedChanged, which runs on later row clicks, applies
				// the same rule.
				EnableIpFiltering = chbEnableIpFilter.Checked;
				for (int index=-1; index <= 20; index++)
				{
					ipAddress = null;
					GetIp(index, ref ipAddress, ref isChecked);
					bool srcIpEna = EnableIpFiltering;
					byte chbEnable;
					if ((srcIpEna) && (index > 0))
						chbEnable = 1;
					else
						chbEnable = 0;
					byte enaIpEna;
					if ((isChecked) && (srcIpEna) && (index > 0))
						enaIpEna = 1;
					else
						enaIpEna = 0;
					EnableIp(index, enaIpEna != 0, chbEnable != 0);
				}
				PreventRecursion = false;
			}
		}

		/// <summary>
		/// Runs on any row checkbox, including the SSM one, and recomputes all 22 rows rather than
		/// only the clicked one. A checkbox is enabled when the IP source is selected, or when
		/// filtering is on and the row is a stream; its address is enabled when it is also checked.
		/// Ticking stream 3 with the IP source, for example, enables stream 3's address and port.
		/// </summary>
		private void chbIp_CheckedChanged(object sender, EventArgs e)
		{
			bool isChecked = false;
			TIpAddress ipAddress = null;
			if (!PreventRecursion)
			{
				PreventRecursion = true;
				bool rb_ipCheck = rbIpIn.Checked;
				bool srcIpEna = EnableIpFiltering;
				for (int index=-1; index <= 20; index++)
				{
					ipAddress = null;
					GetIp(index, ref ipAddress, ref isChecked);
					byte chbEnable;
					if ((rb_ipCheck) || (srcIpEna && index > 0))
						chbEnable = 1;
					else
						chbEnable = 0;
					byte enaIpEna;
					// && binds tighter than ||, so this reads rb_ipCheck || (srcIpEna && index >
					// 0), the same test as the checkbox rule above.
					if ((isChecked) && (rb_ipCheck || srcIpEna && index > 0))
						enaIpEna = 1;
					else
						enaIpEna = 0;
					EnableIp(index, enaIpEna != 0, chbEnable != 0);
				}
				PreventRecursion = false;
			}
		}


		// IP Port Number selection
		void OnIpPortChanged(object sender, ValueChangedEventArgs e)
		{
			// Sets Accepted to false outside 0 to 65535: 65535 passes and 70000 is refused. What a
			// refusal does is up to the control that raised the event. e.Value must hold a boxed
			// decimal for the cast to succeed.
			const decimal minIpPort = 0;
			const decimal maxIpPort = 65535;
			decimal value = (decimal)e.Value;

			if ((value < minIpPort) || (value > maxIpPort))
				e.Accepted = false;
			else
				e.Accepted = true;
		}

		// NIC Adapter select
		void OnIpAddressChanged(object sender, ValueChangedEventArgs e)
		{
			// Accepts every change without looking at the value.
			e.Accepted = true;
		}

		void OnIpInputAdapterChanged(object sender, ValueChangedEventArgs e)
		{
			// Accepts every adapter selection; GetPlpSource reads the current selection when it is
			// called.
			e.Accepted = true;
		}
	}
}
