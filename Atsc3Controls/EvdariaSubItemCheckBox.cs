using LidorSystems.IntegralUI.Lists;
using System;
using System.Windows.Forms;

namespace Atsc3Controls
{
    public class EvdariaSubItemCheckBox : EvdariaSubItemWithCheckBoxImage
    {
        /// <summary>
        /// Public wrapper for the protected Checked; setting it also updates the image.
        /// </summary>
        public bool CheckState
        {
            // Properties:
            //
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get { return this.Checked; }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set { this.Checked = value; }
        }

        /// <summary>
        /// width is not used here; the item starts visible and enabled.
        /// </summary>
        public EvdariaSubItemCheckBox(TreeListViewNode parent, bool value, int width, string toolTipTxt)
        {
            bool flag = true;
            try
            {
                Init(parent, value, toolTipTxt);
                flag = false;
            }
            finally
            {
                if (flag)
                {
                    ((System.IDisposable)this).Dispose();
                }
            }
        }
    }
}
