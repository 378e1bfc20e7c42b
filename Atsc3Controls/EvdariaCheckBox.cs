using System;
using System.Windows.Forms;

namespace Atsc3Controls
{
    /// <summary>
    /// A check box with a label. A click by the user raises ValueChanged with the new state (a
    /// bool); the box changes only if a handler accepts it.
    /// </summary>
    public class EvdariaCheckBox : EvdariaControlBase
    {
        private CheckBox m_CheckBox;

        public EvdariaCheckBox()
        {
            m_CheckBox = new CheckBox();
            m_CheckBox.AutoCheck = false;
            m_CheckBox.Dock = DockStyle.Fill;
            m_CheckBox.Click += OnClick;
            Controls.Add(m_CheckBox);
        }

        // Setting it raises no ValueChanged.
        public bool Checked
        {
            get { return m_CheckBox.Checked; }
            set { m_CheckBox.Checked = value; }
        }

        public string LabelText
        {
            get { return m_CheckBox.Text; }
            set { m_CheckBox.Text = value; }
        }

        private void OnClick(object sender, EventArgs e)
        {
            bool newState = !m_CheckBox.Checked;
            if (RaiseValueChanged(newState))
                m_CheckBox.Checked = newState;
        }
    }
}
