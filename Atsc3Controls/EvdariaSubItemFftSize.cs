/*
 * Shows a combo-box sub-item for picking one of three tFftSize values and exposes the choice as
 * FftSize, a cast over the base class's SelectedObject.
 */
using Atsc3Config;
using System.Drawing;
using System.Windows.Forms;

namespace Atsc3Controls
{
    /// <summary>
    /// Represents the FFT Size item on the user interface.
    /// </summary>
    public class EvdariaSubItemFftSize : EvdariaSubItemWithComboBox
    {
        public tFftSize FftSize
        {
            get { return (tFftSize)SelectedObject; }
            set { SelectedObject = value; }
        }
        public EvdariaSubItemFftSize(LidorSystems.IntegralUI.Lists.TreeListViewNode parent, tFftSize value, int width, string toolTipTxt)
        {
            bool incomplete = true;
            try
            {
                // The display strings and objs are matched by position, so entry i of one labels
                // entry i of the other; both arrays must keep the same length and order.
                string[] strings = new string[]
                {
                "8K", "16K", "32K"
                };
                object[] objs = new object[]
                {
                tFftSize.Mode8K, tFftSize.Mode16K, tFftSize.Mode32K
                };
                Init(parent, objs, strings, value, width, toolTipTxt);
                incomplete = false;
            }
            finally
            {
                // Reached only when Init threw, so the partly built sub-item is disposed before
                // the exception propagates.
                if (incomplete)
                {
                    Dispose(true);
                }
            }
        }
    }
}
