// Stand-in for the commercial tree-list control library (LidorSystems.IntegralUI), which no
// registry serves: the option and style types the program sets. See README.md.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace LidorSystems.IntegralUI
{
    public enum VisualStyle { System, XP, Custom }

    public class ObjectEventArgs : EventArgs
    {
        private readonly object m_Object;

        public ObjectEventArgs(object obj)
        {
            m_Object = obj;
        }

        public object Object { get { return m_Object; } }
    }

    public delegate void ObjectEventHandler(object sender, ObjectEventArgs e);
}

namespace LidorSystems.IntegralUI.Style
{
    public enum FillStyle { Solid, Gradient }

    public enum LineStyle { None, Solid, Dots }

    public enum CornerShape { Square, Rounded }

    public class BorderCornerShape
    {
        public CornerShape TopLeft { get; set; }
        public CornerShape TopRight { get; set; }
        public CornerShape BottomLeft { get; set; }
        public CornerShape BottomRight { get; set; }
    }

    // How the control shows that it is busy; kept, nothing is drawn for it.
    public class BackgroundProcessStyle
    {
    }

    // An image behind the content; kept, nothing is drawn for it.
    public class WatermarkImage
    {
    }
}

namespace LidorSystems.IntegralUI.Controls.Style
{
    // The images of the node check boxes.
    public class CheckBoxButtonStyle
    {
        public Image CheckedImage { get; set; }
        public Image UncheckedImage { get; set; }
        public Size ButtonSize { get; set; } = new Size(13, 13);
    }
}

namespace LidorSystems.IntegralUI.Lists.Style
{
    using LidorSystems.IntegralUI.Style;

    // The colours of a row or a cell in one state (normal, hover, selected).
    public class ListItemColorStyle : ICloneable
    {
        public Color BackColor { get; set; } = Color.Empty;
        public Color BorderColor { get; set; } = Color.Empty;
        public FillStyle FillStyle { get; set; }

        public object Clone()
        {
            return MemberwiseClone();
        }
    }

    public class ListColumnColorStyle
    {
        public Color BackColor { get; set; } = Color.Empty;
    }

    public class ListColumnFormatStyle
    {
        public ContentAlignment HeaderTextAlign { get; set; } = ContentAlignment.MiddleLeft;
        public HorizontalAlignment ContentAlign { get; set; } = HorizontalAlignment.Left;
    }

    public class TreeListViewFormatStyle
    {
        public LineStyle LineStyle { get; set; } = LineStyle.Solid;
    }
}

namespace LidorSystems.IntegralUI.Configuration
{
    // Sizes of the tree-list's layout, in pixels.
    public static class TreeListViewMetrics
    {
        public const int Indent = 16;
        public const int GlyphSize = 9;
        public const int CellPadding = 3;
        public const int MinRowHeight = 22;
    }
}

namespace LidorSystems.IntegralUI.Glyphs
{
    using System.Drawing.Drawing2D;

    // The +/- box in front of a node with children.
    public static class ExpandBoxGlyph
    {
        public static void Draw(Graphics g, Rectangle box, bool expanded)
        {
            g.FillRectangle(Brushes.White, box);
            g.DrawRectangle(Pens.Gray, box);
            int midY = box.Top + box.Height / 2;
            int midX = box.Left + box.Width / 2;
            g.DrawLine(Pens.Black, box.Left + 2, midY, box.Right - 2, midY);
            if (!expanded)
                g.DrawLine(Pens.Black, midX, box.Top + 2, midX, box.Bottom - 2);
        }

        public static void DrawLine(Graphics g, Point from, Point to, LidorSystems.IntegralUI.Style.LineStyle style)
        {
            if (style == LidorSystems.IntegralUI.Style.LineStyle.None)
                return;
            using (Pen pen = new Pen(Color.Gray))
            {
                if (style == LidorSystems.IntegralUI.Style.LineStyle.Dots)
                    pen.DashStyle = DashStyle.Dot;
                g.DrawLine(pen, from, to);
            }
        }
    }
}
