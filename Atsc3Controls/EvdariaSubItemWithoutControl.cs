/*
 * Shows plain text in a tree-list sub-item with no hosted control, computing Text from an error
 * message, a stored value and an enabled flag. ErrorInfo and TextValue refresh Text only when
 * their value changes, while Enabled refreshes it on every write. GetTextForSubItem is virtual, so
 * derived classes can change the displayed text, and every refresh goes through it.
 */
namespace Atsc3Controls
{
    // --------------------------------------------------------
    // class EvdariaSubItemWithoutControl:
    // --------------------------------------------------------
    //
    public class EvdariaSubItemWithoutControl : LidorSystems.IntegralUI.Lists.TreeListViewSubItem
    {
        // --------------------------------------------------------
        // Properties:
        // --------------------------------------------------------
        //
        private string m_ErrorInfo;
        public string ErrorInfo
        {
            get { return m_ErrorInfo; }
            // Assigning the same text again leaves Text untouched, so a change made directly to
            // Text survives until ErrorInfo actually changes.
            set
            {
                if (m_ErrorInfo != value)
                {
                    m_ErrorInfo = value;
                    Text = GetTextForSubItem();
                }
            }
        }

        private string m_TextValue;
        protected string TextValue
        {
            get { return m_TextValue; }
            // Setting an equal string is a no-op, so Text is recomputed only on a real change.
            set
            {
                if (m_TextValue != value)
                {
                    m_TextValue = value;
                    Text = GetTextForSubItem();
                }
            }
        }

        private bool m_Enabled;
        public bool Enabled
        {
            get { return m_Enabled; }
            // No equality check here: every write recomputes Text, even if the flag is unchanged.
            set
            {
                m_Enabled = value;
                Text = GetTextForSubItem();
            }
        }

        // --------------------------------------------------------
        // Constructors/Destructors :
        // --------------------------------------------------------
        //    
        public void CopyStyleFromNode(LidorSystems.IntegralUI.Lists.TreeListViewNode node)
        {
            // Install the node style to provide same view for Control-less subitem:
            StyleFromParent = false;
            NormalStyle = node.NormalStyle;
            HoverStyle = node.HoverStyle;
            var style = (LidorSystems.IntegralUI.Lists.Style.ListItemColorStyle)node.SelectedStyle.Clone();
            style.BorderColor = System.Drawing.Color.Gray; // Gray border for selected items
            SelectedStyle = style;
        }


        /// <summary>
        /// If any step throws, the finally block disposes the partly built sub-item before the
        /// exception leaves.
        /// </summary>
        public EvdariaSubItemWithoutControl(LidorSystems.IntegralUI.Lists.TreeListViewNode parent, string initText, int width)
        {
            bool incomplete = true;
            try
            {
                Control = null;
                // The field is set directly, bypassing the property's refresh; the Enabled
                // assignment that follows computes Text.
                m_TextValue = initText;
                Enabled = true;
                // GetTextForSubItem is virtual, so an override runs here before any derived
                // constructor body has set its own fields.
                Text = GetTextForSubItem();
                incomplete = false;
            }
            finally
            {
                if (incomplete)
                {
                    Dispose();
                }
            }
        }

        // --------------------------------------------------------
        // Methods:
        // --------------------------------------------------------
        //
        protected virtual string GetTextForSubItem()
        {
            // A non-empty error message takes priority over everything; with no error, a disabled
            // item shows "-" and an enabled one shows the stored text, which may be null.
            if (ErrorInfo != null && ErrorInfo != "")
                return ErrorInfo;
            else if (Enabled)
                return m_TextValue;
            else
                return "-";                    //Disabled
        } // GetTextForSubItem
    } // class EvdariaSubItemWithoutControl
}
