using System;
using System.Windows.Forms;
using LidorSystems.IntegralUI.Lists;
using LidorSystems.IntegralUI.Lists.Style;

namespace Atsc3Controls
{
    /// <summary>
    /// Base of the rows of a configuration grid. The grid passes clicks, double clicks, mouse moves,
    /// check box changes and the context menu to the row under the pointer; a row does nothing with
    /// them unless it overrides the handler.
    /// </summary>
    public class EvdariaConfigNode : TreeListViewNode
    {
        protected bool m_NodeEnabled;
        protected bool m_PreventCheckBoxRecursion;
        private ListItemColorStyle m_FocusedStyle;

        // The node and column the context menu was opened on.
        protected EvdariaConfigNode ContextMenuNode { get; set; }
        protected int ContextMenuColumn { get; set; }

        public EvdariaConfigNode()
        {
            m_NodeEnabled = true;
        }

        public virtual bool NodeEnabled
        {
            get { return m_NodeEnabled; }
            set { m_NodeEnabled = value; }
        }

        /// <summary>
        /// Colours the row; cells without an editor take the row's colours too.
        /// </summary>
        public virtual void SetColorStyles(ListItemColorStyle normalStyle, ListItemColorStyle hoverStyle, ListItemColorStyle selectedStyle, ListItemColorStyle focusedStyle)
        {
            NormalStyle = normalStyle;
            HoverStyle = hoverStyle;
            SelectedStyle = selectedStyle;
            m_FocusedStyle = focusedStyle;

            for (int i = 0; i < SubItems.Count; i++)
            {
                if (SubItems[i] is EvdariaSubItemWithoutControl)
                    ((EvdariaSubItemWithoutControl)SubItems[i]).CopyStyleFromNode(this);
                else if (SubItems[i] is EvdariaSubItemWithCheckBoxImage)
                    ((EvdariaSubItemWithCheckBoxImage)SubItems[i]).CopyStyleFromNode(this);
            }
        }

        // Colours the row like another row.
        public virtual void CopyColorStyles(TreeListViewNode node)
        {
            EvdariaConfigNode configNode = node as EvdariaConfigNode;
            SetColorStyles(node.NormalStyle, node.HoverStyle, node.SelectedStyle, configNode != null ? configNode.m_FocusedStyle : node.SelectedStyle);
        }

        public virtual void CreateContextMenu(ContextMenuStrip contextMenuStrip, int column, EvdariaConfigNode node)
        {
        }

        public virtual int CompareTo(EvdariaConfigNode otherNode)
        {
            return 0;
        }

        public virtual void LeftMouseClicked(int column)
        {
        }

        // Flips the check box cell of a column; false when the column has none.
        public virtual bool Toggle(int column)
        {
            return false;
        }

        public virtual void MouseMove(int column, IWin32Window window, int x, int y)
        {
        }

        public virtual void DoubleClicked(int column)
        {
        }

        public virtual void OnCheckBoxChanged(object sender, LidorSystems.IntegralUI.ObjectEventArgs e)
        {
        }
    }
}
