using System;
using System.Windows.Forms;

namespace Atsc3Controls
{
    /// <summary>
    /// An IPv4 address box ("a.b.c.d"). Typed text is taken on Enter or when the box is left; a
    /// valid new address is raised as ValueChanged (its four bytes), anything else shows the old
    /// address again.
    /// </summary>
    public class EvdariaIpAddress : EvdariaControlBase
    {
        private TextBox m_TextBox;
        private byte[] m_Ip = new byte[4];

        public EvdariaIpAddress()
        {
            m_TextBox = new TextBox();
            m_TextBox.Dock = DockStyle.Fill;
            m_TextBox.BackColor = BackGroundColor;
            m_TextBox.KeyDown += OnTextBoxKeyDown;
            m_TextBox.Leave += OnTextBoxLeave;
            Controls.Add(m_TextBox);
            ShowAddress();
        }

        public void InitIpAddress(byte ip0, byte ip1, byte ip2, byte ip3)
        {
            SetIpAddress(ip0, ip1, ip2, ip3);
        }

        // Shows an address; raises no ValueChanged.
        public void SetIpAddress(byte ip0, byte ip1, byte ip2, byte ip3)
        {
            m_Ip = new byte[] { ip0, ip1, ip2, ip3 };
            ShowAddress();
        }

        public void GetIpAddress(ref byte ip0, ref byte ip1, ref byte ip2, ref byte ip3)
        {
            ip0 = m_Ip[0];
            ip1 = m_Ip[1];
            ip2 = m_Ip[2];
            ip3 = m_Ip[3];
        }

        private void OnTextBoxKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                EndEdit();
        }

        private void OnTextBoxLeave(object sender, EventArgs e)
        {
            EndEdit();
        }

        private void EndEdit()
        {
            string[] parts = m_TextBox.Text.Trim().Split('.');
            byte[] ip = new byte[4];
            bool valid = parts.Length == 4;
            for (int i = 0; valid && i < 4; i++)
                valid = byte.TryParse(parts[i], out ip[i]);

            if (valid && string.Join(".", ip) != string.Join(".", m_Ip) && RaiseValueChanged(ip))
                m_Ip = ip;
            ShowAddress();
        }

        private void ShowAddress()
        {
            m_TextBox.Text = string.Join(".", m_Ip);
        }
    }
}
