using System;
using System.Windows.Forms;

namespace Atsc3Controls
{
    /// <summary>
    /// A drop-down list of values shown by their labels. A selection by the user is raised as
    /// ValueChanged with the selected value.
    /// </summary>
    public class EvdariaComboBox : EvdariaControlBase
    {
        private ComboBox m_ComboBox;
        private object[] m_Values = new object[0];
        private int m_SelectedIndex = -1;
        private bool m_Updating;
        private bool m_CheckedEnabled;

        public EvdariaComboBox()
        {
            m_ComboBox = new ComboBox();
            m_ComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            m_ComboBox.Dock = DockStyle.Fill;
            m_ComboBox.BackColor = BackGroundColor;
            m_ComboBox.SelectedIndexChanged += OnSelectedIndexChanged;
            Controls.Add(m_ComboBox);
        }

        /// <summary>
        /// When set, a new selection is kept only if a ValueChanged handler accepts it; when clear,
        /// every selection is kept and ValueChanged only reports it.
        /// </summary>
        public bool checkedEnabled
        {
            get { return m_CheckedEnabled; }
            set { m_CheckedEnabled = value; }
        }

        public void Init(bool checkedEnabled, object[] values, string[] labels, object selected, string toolTipText)
        {
            this.checkedEnabled = checkedEnabled;
            ToolTipText = toolTipText;
            m_ToolTip.SetToolTip(m_ComboBox, toolTipText);
            SetNewList(values, labels, selected);
        }

        // Replaces the list; raises no ValueChanged.
        public void SetNewList(object[] values, string[] labels, object selected)
        {
            m_Updating = true;
            m_ComboBox.Items.Clear();
            m_ComboBox.Items.AddRange(labels);
            m_Values = values;
            m_SelectedIndex = Array.FindIndex(m_Values, v => object.Equals(v, selected));
            m_ComboBox.SelectedIndex = m_SelectedIndex;
            m_Updating = false;
        }

        // The selected value, null when nothing is selected.
        public void GetSelection(ref object value)
        {
            value = m_SelectedIndex >= 0 ? m_Values[m_SelectedIndex] : null;
        }

        // Selects a value of the list; a value not in the list leaves the selection as it is.
        // Raises no ValueChanged.
        public void SetSelection(object value)
        {
            int index = Array.FindIndex(m_Values, v => object.Equals(v, value));
            if (index < 0)
                return;
            m_Updating = true;
            m_SelectedIndex = index;
            m_ComboBox.SelectedIndex = index;
            m_Updating = false;
        }

        private void OnSelectedIndexChanged(object sender, EventArgs e)
        {
            int newIndex = m_ComboBox.SelectedIndex;
            if (m_Updating || newIndex < 0 || newIndex == m_SelectedIndex)
                return;

            if (RaiseValueChanged(m_Values[newIndex]) || !m_CheckedEnabled)
            {
                m_SelectedIndex = newIndex;
            }
            else
            {
                m_Updating = true;
                m_ComboBox.SelectedIndex = m_SelectedIndex;
                m_Updating = false;
            }
        }
    }
}
