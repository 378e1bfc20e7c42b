/*
 * An About box of fixed size: InitializeComponent lays out five stacked labels and an OK button
 * that both confirms and cancels, and SetAboutInfo fills the labels and the title.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Atsc3Xpress
{
    /// <summary>
    /// Help/About: the program's name, its long name, version and copyright, and a hint (shown
    /// when the program runs without a licence).
    /// </summary>
    public class AboutDialog : Form
    {
        private Label lblAppName;
        private Label lblLongAppName;
        private Label lblVersion;
        private Label lblCopyright;
        private Label lblHint;
        private Button btOk;

        public AboutDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// y ends at 140 (15 plus five steps of 25), which puts OK at 145 and makes the client area
        /// 180 high.
        /// </summary>
        private void InitializeComponent()
        {
            lblAppName = new Label();
            lblLongAppName = new Label();
            lblVersion = new Label();
            lblCopyright = new Label();
            lblHint = new Label();
            btOk = new Button();
            SuspendLayout();

            int y = 15;
            foreach (Label label in new[] { lblAppName, lblLongAppName, lblVersion, lblCopyright, lblHint })
            {
                label.Location = new Point(15, y);
                label.Size = new Size(350, 20);
                Controls.Add(label);
                y += 25;
            }
            lblAppName.Font = new Font(Font.FontFamily, 12F, FontStyle.Bold);
            lblAppName.Size = new Size(350, 25);
            lblHint.ForeColor = Color.Red;

            btOk.Text = "OK";
            btOk.DialogResult = DialogResult.OK;
            btOk.Location = new Point(290, y + 5);
            btOk.Size = new Size(75, 23);
            Controls.Add(btOk);

            AcceptButton = btOk;
            CancelButton = btOk;
            ClientSize = new Size(380, y + 40);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Name = "AboutDialog";
            ResumeLayout(false);
        }

        public void SetAboutInfo(string appName, string longAppName, string hint, string version, string copyright)
        {
            Text = "About " + appName;
            lblAppName.Text = appName;
            lblLongAppName.Text = longAppName;
            lblVersion.Text = version;
            lblCopyright.Text = copyright;
            lblHint.Text = hint;
        }
    }
}
