// Stand-in for the commercial tree-list control library (LidorSystems.IntegralUI), which no
// registry serves: columns, nodes (rows) and sub-items (cells). See README.md.
using System;
using System.Drawing;
using System.Windows.Forms;
using LidorSystems.IntegralUI.Lists.Style;

namespace LidorSystems.IntegralUI.Lists
{
    public enum ColumnContentType { Text, Combobox }

    public enum ContentControlVisibility { Selected, NormalOrSelectedOrHovered }

    public class TreeListViewColumn
    {
        internal TreeListView m_Owner;
        private string m_HeaderText = "";
        private int m_Width = 100;

        public bool StyleFromParent { get; set; } = true;
        public string FooterText { get; set; }
        public ListColumnFormatStyle FormatStyle { get; set; } = new ListColumnFormatStyle();
        public ListColumnColorStyle NormalStyle { get; set; }
        public ListColumnColorStyle HoverStyle { get; set; }
        public ListColumnColorStyle SelectedStyle { get; set; }
        public ColumnContentType ContentType { get; set; }
        public ContentControlVisibility ContentControlVisibility { get; set; }
        public bool FixedWidth { get; set; }

        // The header text; "\n" starts a second line.
        public string HeaderText
        {
            get { return m_HeaderText; }
            set { m_HeaderText = value ?? ""; if (m_Owner != null) m_Owner.InvalidateLayout(); }
        }

        public int Width
        {
            get { return m_Width; }
            set { m_Width = Math.Max(0, value); if (m_Owner != null) m_Owner.InvalidateLayout(); }
        }
    }

    // A row of the control. Its cells are SubItems, its child rows Nodes.
    public class TreeListViewNode : IDisposable
    {
        internal TreeListViewNode m_Parent;
        internal TreeListView m_Tree;
        internal Rectangle m_Bounds;
        internal int m_Level;
        private readonly TreeListViewNodeCollection m_Nodes;
        private readonly TreeListViewSubItemCollection m_SubItems;
        private bool m_Expanded;
        private bool m_Checked;
        private bool m_CheckBoxVisible = true;
        private ListItemColorStyle m_NormalStyle = new ListItemColorStyle();
        private ListItemColorStyle m_HoverStyle = new ListItemColorStyle();
        private ListItemColorStyle m_SelectedStyle = new ListItemColorStyle();

        public TreeListViewNode()
        {
            m_Nodes = new TreeListViewNodeCollection(this, null);
            m_SubItems = new TreeListViewSubItemCollection(this);
        }

        public TreeListViewNodeCollection Nodes { get { return m_Nodes; } }
        public TreeListViewSubItemCollection SubItems { get { return m_SubItems; } }
        public TreeListViewNode Parent { get { return m_Parent; } }

        // The control that shows this node; null while the node is not attached to one.
        public TreeListView TreeListView
        {
            get { return m_Parent != null ? m_Parent.TreeListView : m_Tree; }
        }

        public bool StyleFromParent { get; set; } = true;
        public bool IsExpanded { get { return m_Expanded; } }

        public bool CheckBoxVisible
        {
            get { return m_CheckBoxVisible; }
            set { m_CheckBoxVisible = value; Changed(); }
        }

        // Raises the control's AfterCheck when the state changes.
        public bool Checked
        {
            get { return m_Checked; }
            set
            {
                if (m_Checked == value)
                    return;
                m_Checked = value;
                if (TreeListView != null)
                    TreeListView.OnNodeChecked(this);
            }
        }

        public ListItemColorStyle NormalStyle { get { return m_NormalStyle; } set { m_NormalStyle = value; Changed(); } }
        public ListItemColorStyle HoverStyle { get { return m_HoverStyle; } set { m_HoverStyle = value; Changed(); } }
        public ListItemColorStyle SelectedStyle { get { return m_SelectedStyle; } set { m_SelectedStyle = value; Changed(); } }

        // The row in the control's content, before scrolling; empty while not shown.
        public Rectangle Bounds
        {
            get
            {
                TreeListView tree = TreeListView;
                if (tree == null)
                    return Rectangle.Empty;
                tree.UpdateLayoutIfDirty();
                return m_Bounds;
            }
        }

        private TreeListViewNodeCollection Siblings
        {
            get { return m_Parent != null ? m_Parent.Nodes : (m_Tree != null ? m_Tree.Nodes : null); }
        }

        public TreeListViewNode NextNode
        {
            get
            {
                TreeListViewNodeCollection siblings = Siblings;
                int idx = siblings == null ? -1 : siblings.IndexOf(this);
                return idx >= 0 && idx + 1 < siblings.Count ? siblings[idx + 1] : null;
            }
        }

        public TreeListViewNode PrevNode
        {
            get
            {
                TreeListViewNodeCollection siblings = Siblings;
                int idx = siblings == null ? -1 : siblings.IndexOf(this);
                return idx > 0 ? siblings[idx - 1] : null;
            }
        }

        public void Expand()
        {
            m_Expanded = true;
            Changed();
        }

        public void Collapse()
        {
            m_Expanded = false;
            Changed();
        }

        public void ExpandAll()
        {
            Expand();
            for (int i = 0; i < m_Nodes.Count; i++)
                m_Nodes[i].ExpandAll();
        }

        // Expands the parents and scrolls the row into view.
        public void EnsureVisible()
        {
            for (TreeListViewNode p = m_Parent; p != null; p = p.m_Parent)
                p.m_Expanded = true;
            if (TreeListView != null)
                TreeListView.ScrollIntoView(this);
        }

        internal void Changed()
        {
            if (TreeListView != null)
                TreeListView.InvalidateLayout();
        }

        public virtual void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
        }
    }

    // A cell. Its Control, when set, is shown over the cell instead of the text and image.
    public class TreeListViewSubItem : IDisposable
    {
        internal TreeListViewNode m_Parent;
        private string m_Text = "";
        private int m_ImageIndex = -1;
        private Control m_Control;

        public TreeListViewSubItem()
        {
        }

        public TreeListViewSubItem(string text)
        {
            m_Text = text ?? "";
        }

        public TreeListViewNode Parent { get { return m_Parent; } }

        // The cell text; "\n" starts a second line.
        public string Text
        {
            get { return m_Text; }
            set { m_Text = value ?? ""; Changed(); }
        }

        // An image of the control's ImageList, -1 for none.
        public int ImageIndex
        {
            get { return m_ImageIndex; }
            set { m_ImageIndex = value; Changed(); }
        }

        public Control Control
        {
            get { return m_Control; }
            set { m_Control = value; Changed(); }
        }

        public bool StyleFromParent { get; set; } = true;
        public ListItemColorStyle NormalStyle { get; set; }
        public ListItemColorStyle HoverStyle { get; set; }
        public ListItemColorStyle SelectedStyle { get; set; }

        private void Changed()
        {
            if (m_Parent != null)
                m_Parent.Changed();
        }

        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
        }
    }
}
