/*
 * Draws flat check box images at construction and hands them out as two image lists for the grid
 * cells. Each image is a 13-pixel check box centred on a transparent square. The order of the Add
 * calls fixes the image indices the grids use, so adding, removing or reordering them shifts every
 * index after that point.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Atsc3Controls
{
    /// <summary>
    /// The check box images of the grids, drawn in code. EvdariaImageList (16x16): 0 enabled and
    /// checked, 1 enabled and not checked, 2 disabled and checked, 3 disabled and not checked.
    /// EvdariaImageList13x13: 0 checked, 1 not checked.
    /// </summary>
    public class EvdariaImages
    {
        private ImageList m_ImageList;
        private ImageList m_ImageList13x13;

        public EvdariaImages()
        {
            m_ImageList = new ImageList();
            m_ImageList.ImageSize = new Size(16, 16);
            m_ImageList.Images.Add(CheckBoxImage(16, ButtonState.Checked));
            m_ImageList.Images.Add(CheckBoxImage(16, ButtonState.Normal));
            // Inactive combined with Checked draws a greyed box that still shows its tick.
            m_ImageList.Images.Add(CheckBoxImage(16, ButtonState.Checked | ButtonState.Inactive));
            m_ImageList.Images.Add(CheckBoxImage(16, ButtonState.Inactive));

            m_ImageList13x13 = new ImageList();
            m_ImageList13x13.ImageSize = new Size(13, 13);
            m_ImageList13x13.Images.Add(CheckBoxImage(13, ButtonState.Checked));
            m_ImageList13x13.Images.Add(CheckBoxImage(13, ButtonState.Normal));
        }

        public ImageList EvdariaImageList { get { return m_ImageList; } }
        public ImageList EvdariaImageList13x13 { get { return m_ImageList13x13; } }

        private static Image CheckBoxImage(int size, ButtonState state)
        {
            Bitmap image = new Bitmap(size, size);
            using (Graphics g = Graphics.FromImage(image))
            {
                g.Clear(Color.Transparent);
                int box = 13;
                // Integer division centres the box: for size 16 the offset is (16 - 13) / 2 = 1,
                // leaving two spare pixels at the right and bottom; for size 13 it is 0.
                int offset = (size - box) / 2;
                ControlPaint.DrawCheckBox(g, offset, offset, box, box, state | ButtonState.Flat);
            }
            return image;
        }
    }
}
