/*
 * Shows a combo-box sub-item listing twelve tGuardItv choices and exposes the selection as
 * GuardItv, which casts the base class's SelectedObject.
 */
using Atsc3Config;
using System.Windows.Forms;

namespace Atsc3Controls
{
    public class EvdariaSubItemGuardItv : EvdariaSubItemWithComboBox
    {
        public tGuardItv GuardItv
        {
            // The cast holds only while SelectedObject contains a tGuardItv, which is all the
            // constructor offers.
            get { return (tGuardItv)SelectedObject; }
            set { SelectedObject = value; }
        }
        public EvdariaSubItemGuardItv(LidorSystems.IntegralUI.Lists.TreeListViewNode parent, tGuardItv value, int width, string toolTipTxt)
        {
            bool incomplete = true;
            try
            {
                // Labels and objs are paired by index, so the label at position i names the value
                // at position i; adding or reordering an option means editing both arrays
                // together.
                string[] strings = new string[] {
                "1_192", "2_384", "3_512", "4_768", "5_1024", "6_1536",
                "7_2048", "8_2432", "9_3072", "10_3648", "11_4096", "12_4864" };
                object[] objs = new object[] {
                tGuardItv.Option1_192,  tGuardItv.Option3_384, tGuardItv.Option3_512,
                tGuardItv.Option4_768,  tGuardItv.Option5_1024, tGuardItv.Option6_1536,
                tGuardItv.Option7_2048, tGuardItv.Option8_2432, tGuardItv.Option9_3072,
                tGuardItv.Option10_3648, tGuardItv.Option11_4096, tGuardItv.Option12_4864 };
                Init(parent, objs, strings, value, width, toolTipTxt);
                incomplete = false;
            }
            finally
            {
                // Reached only when Init threw, so the unfinished sub-item is disposed before the
                // exception propagates.
                if (incomplete)
                {
                    Dispose(true);
                }
            }
        }
    }
}
