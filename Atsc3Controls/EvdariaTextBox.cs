using System;
using System.Windows.Forms;

namespace Atsc3Controls
{
    /// <summary>
    /// A text box whose text is taken on Enter or when it is left: a changed text is raised as
    /// ValueChanged (a string) and kept only if a handler accepts it.
    /// </summary>
    public class EvdariaTextBox : EvdariaControlBase
    {
        private TextBox m_TextBox;
        private string m_Text = "";

        public EvdariaTextBox()
        {
            m_TextBox = new TextBox();
            m_TextBox.Dock = DockStyle.Fill;
            m_TextBox.BackColor = BackGroundColor;
            m_TextBox.KeyDown += OnTextBoxKeyDown;
            m_TextBox.Leave += OnTextBoxLeave;
            Controls.Add(m_TextBox);
        }

        public string GetText()
        {
            return m_Text;
        }

        // Setting it raises no ValueChanged.
        public override string Text
        {
            get { return m_Text; }
            set { m_Text = value ?? ""; if (m_TextBox != null) m_TextBox.Text = m_Text; }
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
            if (m_TextBox.Text != m_Text && RaiseValueChanged(m_TextBox.Text))
                m_Text = m_TextBox.Text;
            m_TextBox.Text = m_Text;
        }
    }
}
