using System;
using System.Windows.Forms;
using LidorSystems.IntegralUI.Lists;

namespace Atsc3Controls
{
    /// <summary>
    /// A grid cell that shows the label of its value and edits it with a drop-down list. A
    /// selection is raised as ValueChanged (the value) and kept only if a handler accepts it.
    /// </summary>
    public class EvdariaSubItemWithComboBox : TreeListViewSubItem, IEvdariaSubItemEditor
    {
        private object[] m_Values = new object[0];
        private string[] m_Labels = new string[0];
        private object m_SelectedObject;
        private bool m_Enabled = true;
        private bool m_ShowControl;
        private EvdariaComboBox m_Editor;

        public event ValueChangedEventHandler ValueChanged;

        // values and labels pair up by index.
        public void Init(TreeListViewNode parent, object[] values, string[] labels, object value, int width, string toolTipTxt)
        {
            m_Values = values;
            m_Labels = labels;
            m_SelectedObject = value;
            if (m_Editor == null)
            {
                m_Editor = new EvdariaComboBox();
                m_Editor.ValueChanged += OnEditorValueChanged;
            }
            m_Editor.Width = width;
            m_Editor.Init(true, values, labels, value, toolTipTxt);
            UpdateText();
        }

        protected object SelectedObject
        {
            get { return m_SelectedObject; }
            set
            {
                m_SelectedObject = value;
                m_Editor.SetSelection(value);
                UpdateText();
            }
        }

        // A disabled cell shows "-" and cannot be edited.
        public bool Enabled
        {
            get { return m_Enabled; }
            set
            {
                m_Enabled = value;
                UpdateText();
                if (!value)
                    Control = null;
            }
        }

        // When set, the editor stays shown in the cell; else only while the cell is open.
        public bool ShowControl
        {
            get { return m_ShowControl; }
            set
            {
                m_ShowControl = value;
                Control = value && m_Enabled ? m_Editor : null;
            }
        }

        Control IEvdariaSubItemEditor.BeginEdit()
        {
            m_Editor.SetSelection(m_SelectedObject);
            return m_Editor;
        }

        void IEvdariaSubItemEditor.EndEdit()
        {
        }

        private void OnEditorValueChanged(object sender, ValueChangedEventArgs e)
        {
            if (ValueChanged != null)
                ValueChanged(this, e);
            if (e.Accepted)
            {
                m_SelectedObject = e.Value;
                UpdateText();
            }
        }

        private void UpdateText()
        {
            int index = Array.FindIndex(m_Values, v => object.Equals(v, m_SelectedObject));
            Text = !m_Enabled ? "-" : (index >= 0 ? m_Labels[index] : "");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && m_Editor != null)
                m_Editor.Dispose();
            base.Dispose(disposing);
        }
    }
}
