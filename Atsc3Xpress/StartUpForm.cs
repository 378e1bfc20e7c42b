/*
 * Startup dialog that lists fixed header lines and every IPv4 unicast address of the host's
 * network interfaces, and shows the modulator text and a status message that the caller passes in.
 * The caller must call SetMessageFields to fill it, since the designer leaves placeholder text in
 * the text box and label. The Ok button closes the form through CloseAction, which also works when
 * triggered from a thread other than the form's own.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using System.Net.Sockets;

using Atsc3Xpress;


namespace Atsc3Xpress
{
	/// <summary>
	/// Startup dialog that shows the host network interfaces and the modulator information.
	/// </summary>
	public class StartUpForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TextBox DataTextBox;
		private System.Windows.Forms.Button CancelButton;
		private System.Windows.Forms.PictureBox PictureBox;
		private System.Windows.Forms.ListBox MessageList;
        private System.Windows.Forms.Label modulatorInfoLabel;
        private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Constructor
		/// </summary>
		public StartUpForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StartUpForm));
            this.MessageList = new System.Windows.Forms.ListBox();
            this.PictureBox = new System.Windows.Forms.PictureBox();
            this.CancelButton = new System.Windows.Forms.Button();
            this.DataTextBox = new System.Windows.Forms.TextBox();
            this.modulatorInfoLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // MessageList
            // 
            this.MessageList.Location = new System.Drawing.Point(114, 8);
            this.MessageList.Name = "MessageList";
            this.MessageList.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.MessageList.Size = new System.Drawing.Size(180, 95);
            this.MessageList.TabIndex = 5;
            // 
            // PictureBox
            // 
            this.PictureBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(154)))), ((int)(((byte)(215)))), ((int)(((byte)(224)))));
            this.PictureBox.Image = global::Atsc3Xpress.Atsc3XpressImages.mainLogo;
            this.PictureBox.Location = new System.Drawing.Point(8, 8);
            this.PictureBox.Name = "PictureBox";
            this.PictureBox.Size = new System.Drawing.Size(96, 96);
            this.PictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.PictureBox.TabIndex = 0;
            this.PictureBox.TabStop = false;
            // 
            // CancelButton
            // 
            this.CancelButton.BackColor = System.Drawing.SystemColors.Control;
            this.CancelButton.Location = new System.Drawing.Point(208, 112);
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.Size = new System.Drawing.Size(88, 24);
            this.CancelButton.TabIndex = 1;
            this.CancelButton.Text = "&Ok";
            this.CancelButton.UseVisualStyleBackColor = false;
            this.CancelButton.Click += new System.EventHandler(this.MessageForm_Close);
            // 
            // DataTextBox
            // 
            this.DataTextBox.Location = new System.Drawing.Point(8, 152);
            this.DataTextBox.Multiline = true;
            this.DataTextBox.Name = "DataTextBox";
            this.DataTextBox.ReadOnly = true;
            this.DataTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.DataTextBox.Size = new System.Drawing.Size(288, 168);
            this.DataTextBox.TabIndex = 89;
            this.DataTextBox.Text = "DataTextBox";
            // 
            // modulatorInfoLabel
            // 
            this.modulatorInfoLabel.AutoSize = true;
            this.modulatorInfoLabel.Location = new System.Drawing.Point(8, 120);
            this.modulatorInfoLabel.Name = "modulatorInfoLabel";
            this.modulatorInfoLabel.Size = new System.Drawing.Size(134, 17);
            this.modulatorInfoLabel.TabIndex = 8;
            this.modulatorInfoLabel.Text = "Checking Modulator...";
            // 
            // StartUpForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(310, 325);
            this.Controls.Add(this.modulatorInfoLabel);
            this.Controls.Add(this.DataTextBox);
            this.Controls.Add(this.PictureBox);
            this.Controls.Add(this.CancelButton);
            this.Controls.Add(this.MessageList);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "StartUpForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Atsc3 Express Startup";
            this.Shown += new System.EventHandler(this.MessageBoxExtended_OnShown);
            this.ResumeLayout(false);
            this.PerformLayout();

		}//InitializeComponent

		#endregion

		/// <summary>
		/// Appends to the list rather than replacing it, so calling this twice repeats the header
		/// and interface lines; each interface adds one "name - address" line per IPv4 address, and
		/// IPv6 addresses are skipped.
		/// </summary>
		public void SetMessageFields( string inModulatorData, string message )
		{
			MessageList.Items.Add( "Atsc3 Generator Host" );
			MessageList.Items.Add("Atsc3Xpress");
			MessageList.Items.Add("@cydelor L.L.C");

			MessageList.Items.Add("############################");
			MessageList.Items.Add( "Network Interfaces ");

			MessageList.Items.Add("############################");

            // Get this computers network adapter information
            NetworkInterface[] networkInterfaces = NetworkInterface.GetAllNetworkInterfaces();
			// Loop through all network interfaces
			for (int ifIndex=0; ifIndex < networkInterfaces.Length; ifIndex++)
			{
                IPInterfaceProperties ipProps = networkInterfaces[ifIndex].GetIPProperties();

				UnicastIPAddressInformationCollection uniCol = ipProps.UnicastAddresses;
				foreach (UnicastIPAddressInformation uni in uniCol)
				{
					// Check for an ipv4 address
					if (uni.Address.AddressFamily == AddressFamily.InterNetwork)
					{
                        MessageList.Items.Add( networkInterfaces[ifIndex].Name + " - "+ uni.Address.ToString( ) );
					}
				}
			}

			// These two assignments replace the placeholder texts set in InitializeComponent.
			DataTextBox.Text = inModulatorData;

			modulatorInfoLabel.Text = message;
		}

		/// <summary>
		/// Concel this dialog
		/// </summary>
		private void MessageForm_Close(object sender, System.EventArgs e)
		{
			CloseAction();
		}

		/// <summary>
		/// Invoke a safe close
		/// </summary>
		private void CloseAction()
		{
			// When called from another thread, the method queues itself on the form's thread
			// through Invoke, which waits until it has run; on that second pass InvokeRequired is
			// false and the form is closed.
			if( !CancelButton.InvokeRequired )
			{
				CancelButton.FindForm().Close();
			}
			else
			{
				MethodInvoker CloseDel = new MethodInvoker( CloseAction );
				CancelButton.FindForm().Invoke( CloseDel );
			}
		}

		private void MessageBoxExtended_OnShown(object sender, System.EventArgs e)
		{
		}
	}//EndOf StartUpForm
}//EndOf namespace Atsc3Xpress
