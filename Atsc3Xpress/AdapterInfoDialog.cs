/*
 * Shows a read-only summary of one modulator card and port. SetAdapterInfo looks the card up by
 * serial number through Dtapi and writes one line per detail, or one explanatory line when no card
 * is found.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Atsc3Xpress
{
    /// <summary>
    /// The details of the modulator card of an output port, as the driver tells them.
    /// </summary>
    public class AdapterInfoDialog : Form
    {
        private TextBox tbInfo;
        private Button btOk;

        public AdapterInfoDialog()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            tbInfo = new TextBox();
            btOk = new Button();
            SuspendLayout();

            tbInfo.Multiline = true;
            tbInfo.ReadOnly = true;
            tbInfo.Location = new Point(12, 12);
            tbInfo.Size = new Size(400, 150);
            tbInfo.Name = "tbInfo";
            Controls.Add(tbInfo);

            btOk.Text = "OK";
            btOk.DialogResult = DialogResult.OK;
            btOk.Location = new Point(337, 172);
            btOk.Size = new Size(75, 23);
            Controls.Add(btOk);

            AcceptButton = btOk;
            CancelButton = btOk;
            ClientSize = new Size(424, 207);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            Text = "Adapter Info";
            Name = "AdapterInfoDialog";
            ResumeLayout(false);
        }

        public void SetAdapterInfo(long serial, int port)
        {
            Dtapi.DtDeviceDesc card = Dtapi.DtDeviceDesc.Find(serial);
            if (card == null)
            {
                // A negative serial means no adapter was chosen; any other serial without a match
                // means that card is absent.
                tbInfo.Text = serial < 0 ? "No output adapter selected." : "No modulator card with serial number " + serial + " is present.";
                return;
            }

            string portType = "-";
            // A port number missing from the card's list leaves the type as "-"; if several
            // entries match, the last one wins.
            foreach (Dtapi.DtOutputPort outputPort in card.m_Ports)
            {
                if (outputPort.m_Port == port)
                    portType = outputPort.m_Type;
            }
            // The ranges are formatted with the current culture, so decimals use the user's
            // separator.
            tbInfo.Text = string.Join(Environment.NewLine, new[] {
                "Card: " + card.m_TypeName,
                "Serial number: " + card.m_Serial,
                "Port: " + port + " (" + portType + ", " + card.m_Ports.Count + " output ports)",
                "Firmware version: " + card.m_FirmwareVersion,
                "Driver version: " + card.m_DriverVersion,
                string.Format(CultureInfo.CurrentCulture, "Frequency: {0} .. {1} MHz", card.m_MinFreqMHz, card.m_MaxFreqMHz),
                string.Format(CultureInfo.CurrentCulture, "Level: {0} .. {1} dBm", card.m_MinLevelDbm, card.m_MaxLevelDbm) });
        }
    }
}
