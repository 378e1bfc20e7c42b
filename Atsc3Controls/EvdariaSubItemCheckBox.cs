/*
 * Wraps the check-box image sub-item so that its protected Checked flag can be read and written
 * through the public CheckState property.
 */
using LidorSystems.IntegralUI.Lists;
using System;
using System.Windows.Forms;

namespace Atsc3Controls
{
    public class EvdariaSubItemCheckBox : EvdariaSubItemWithCheckBoxImage
    {
        public bool CheckState
        {
            // Properties:
            //
            get { return this.Checked; }
            set { this.Checked = value; }
        }

        /// <summary>
        /// Init sets the initial check state and tooltip text; if it throws, incomplete stays true
        /// and the finally block disposes the half-built sub-item before the exception leaves.
        /// </summary>
        public EvdariaSubItemCheckBox(TreeListViewNode parent, bool value, int width, string toolTipTxt)
        {
            bool incomplete = true;
            try
            {
                Init(parent, value, toolTipTxt);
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
    }
}
