using System;
using System.Windows.Forms;
using LidorSystems.IntegralUI.Lists;

namespace Atsc3Controls
{
    /// <summary>
    /// A grid cell edited as text. On Enter or when the editor is left, the text is converted by
    /// ConvertToMyType; a valid value is raised as ValueChanged and the text is kept only if a
    /// handler accepts it.
    /// </summary>
    public class EvdariaSubItemWithTextBox : TreeListViewSubItem, IEvdariaSubItemEditor
    {
        private string m_TextValue;
        private bool m_Enabled;
        private bool m_ShowControl;
        private string m_ErrorInfo;
        private TextBox m_Editor;
        private ToolTip m_ToolTip;

        public event ValueChangedEventHandler ValueChanged;

        // parent is not used here.
        public EvdariaSubItemWithTextBox(TreeListViewNode parent, string initText, int width, int maxLength, HorizontalAlignment alignment, string toolTipTxt)
        {
            m_Editor = new TextBox();
            m_Editor.Width = width;
            m_Editor.MaxLength = maxLength;
            m_Editor.TextAlign = alignment;
            m_Editor.KeyDown += OnEditorKeyDown;
            m_Editor.Leave += OnEditorLeave;
            m_ToolTip = new ToolTip();
            m_ToolTip.SetToolTip(m_Editor, toolTipTxt);
            m_TextValue = initText;
            m_Enabled = true;
            Text = GetTextForSubItem();
        }

        protected string TextValue
        {
            get { return m_TextValue; }
            set { m_TextValue = value; Text = GetTextForSubItem(); }
        }

        // A disabled cell shows "-" and cannot be edited.
        public bool Enabled
        {
            get { return m_Enabled; }
            set
            {
                m_Enabled = value;
                Text = GetTextForSubItem();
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
            set { m_ErrorInfo = value; Text = GetTextForSubItem(); }
        }

        protected virtual string GetTextForSubItem()
        {
            if (!string.IsNullOrEmpty(m_ErrorInfo))
                return m_ErrorInfo;
            return m_Enabled ? m_TextValue : "-";
        }

        protected virtual string GetTextForTextBox()
        {
            return m_TextValue;
        }

        // Converts the typed text to the cell's value; false when the text is not valid.
        protected virtual bool ConvertToMyType(string txt, ref object obj)
        {
            obj = txt;
            return true;
        }

        Control IEvdariaSubItemEditor.BeginEdit()
        {
            m_Editor.Text = GetTextForTextBox();
            return m_Editor;
        }

        private void OnEditorKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                ((IEvdariaSubItemEditor)this).EndEdit();
        }

        private void OnEditorLeave(object sender, EventArgs e)
        {
            ((IEvdariaSubItemEditor)this).EndEdit();
        }

        void IEvdariaSubItemEditor.EndEdit()
        {
            string txt = m_Editor.Text;
            object obj = null;
            if (txt != GetTextForTextBox() && ConvertToMyType(txt, ref obj))
            {
                ValueChangedEventArgs e = new ValueChangedEventArgs();
                e.Value = obj;
                if (ValueChanged != null)
                    ValueChanged(this, e);
                if (e.Accepted)
                    TextValue = txt;
            }
            m_Editor.Text = GetTextForTextBox();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_Editor.Dispose();
                m_ToolTip.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
