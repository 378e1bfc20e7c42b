using System;
using System.Globalization;
using System.Windows.Forms;
using LidorSystems.IntegralUI.Lists;

namespace Atsc3Controls
{
    /// <summary>
    /// A grid cell that shows a number and edits it with a number box. A new value is raised as
    /// ValueChanged (a decimal) and kept only if a handler accepts it.
    /// </summary>
    public class EvdariaSubItemWithNumUpDown : TreeListViewSubItem, IEvdariaSubItemEditor
    {
        private decimal m_Value;
        private bool m_Enabled = true;
        private bool m_ShowControl;
        private string m_ErrorInfo;
        private EvdariaNumUpDown m_Editor;
        private EvdariaNumUpDown.TextToDecConvertor m_TextToDec;
        private EvdariaNumUpDown.DecToTextConvertor m_DecToText;

        public event ValueChangedEventHandler ValueChanged;

        // May be called again on a cell to change its range, value and converters.
        public void Init(TreeListViewNode parent, decimal smallStep, decimal bigStep, bool hexAllowed, decimal min, decimal max, decimal value, int scale,
            EvdariaNumUpDown.TextToDecConvertor textToDec, EvdariaNumUpDown.DecToTextConvertor decToText, int width, string toolTipTxt)
        {
            if (m_Editor == null)
            {
                m_Editor = new EvdariaNumUpDown();
                m_Editor.ValueChanged += OnEditorValueChanged;
            }
            m_Editor.Width = width;
            m_TextToDec = textToDec;
            m_DecToText = decToText;
            m_Editor.Init(smallStep, bigStep, hexAllowed, min, max, value, scale, textToDec, decToText, toolTipTxt);
            m_Value = value;
            UpdateText();
        }

        // Changes the range and the value; the converters stay.
        protected void SetParams(decimal smallStep, decimal bigStep, bool hexAllowed, decimal min, decimal max, decimal value, int scale)
        {
            m_Editor.Init(smallStep, bigStep, hexAllowed, min, max, value, scale, m_TextToDec, m_DecToText, m_Editor.ToolTipText);
            m_Value = value;
            UpdateText();
        }

        public decimal Value
        {
            get { return m_Value; }
            set
            {
                m_Value = value;
                m_Editor.SetValue(value);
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

        // Shown in the cell instead of the value while set.
        public string ErrorInfo
        {
            get { return m_ErrorInfo; }
            set { m_ErrorInfo = value; UpdateText(); }
        }

        protected virtual string GetTextForSubItem()
        {
            if (!string.IsNullOrEmpty(m_ErrorInfo))
                return m_ErrorInfo;
            if (!m_Enabled)
                return "-";
            string txt = null;
            if (m_DecToText != null && m_DecToText(m_Value, ref txt))
                return txt;
            return m_Value.ToString(CultureInfo.CurrentCulture);
        }

        // Parses typed text (group separators allowed); a converter for the number box.
        protected bool TextToDecimal(string txt, ref decimal dec)
        {
            decimal value;
            if (!decimal.TryParse(txt, NumberStyles.Any, CultureInfo.CurrentCulture, out value))
                return false;
            dec = value;
            return true;
        }

        Control IEvdariaSubItemEditor.BeginEdit()
        {
            m_Editor.SetValue(m_Value);
            return m_Editor;
        }

        void IEvdariaSubItemEditor.EndEdit()
        {
            m_Editor.EndEdit();
        }

        private void OnEditorValueChanged(object sender, ValueChangedEventArgs e)
        {
            if (ValueChanged != null)
                ValueChanged(this, e);
            if (e.Accepted)
            {
                m_Value = (decimal)e.Value;
                UpdateText();
            }
        }

        private void UpdateText()
        {
            Text = GetTextForSubItem();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && m_Editor != null)
                m_Editor.Dispose();
            base.Dispose(disposing);
        }
    }
}
