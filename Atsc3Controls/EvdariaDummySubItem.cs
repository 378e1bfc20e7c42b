/*
 * Defines a tree-list sub-item with three constructors: one sets only an image index, one passes
 * display text to the base sub-item, and one sets neither.
 */
namespace Atsc3Controls
{
    // --------------------------------------------------------
    // Class EvdariaDummySubItem:
    // --------------------------------------------------------
    //

    public class EvdariaDummySubItem : LidorSystems.IntegralUI.Lists.TreeListViewSubItem
    {
        public EvdariaDummySubItem(int imgIdx)
        {
            ImageIndex = imgIdx;
        }

        public EvdariaDummySubItem(string text) : base(text)
        {
        }

        public EvdariaDummySubItem()
        {
        }
    }
}
