using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using LidorSystems.IntegralUI.Lists;

namespace Atsc3Controls
{
    /// <summary>
    /// A grid cell with an editor control that the grid opens (combo, number and text cells).
    /// </summary>
    internal interface IEvdariaSubItemEditor
    {
        bool Enabled { get; }
        bool ShowControl { get; }
        // Prepares the editor with the cell's value and returns it.
        Control BeginEdit();
        // Takes what the user typed into the editor.
        void EndEdit();
    }

    /// <summary>
    /// The tree-list of the configuration grids: it opens a cell's editor in the cell and closes it
    /// again, and moves between rows and cells with the keyboard. SpecialCmdKey gets Enter, Tab,
    /// Shift+Tab, the arrow keys and Space first.
    /// </summary>
    public class MyTreeListView2 : TreeListView
    {
        private Timer m_FocusTimer;
        private Timer m_CloseTimer;
        private TreeListViewSubItem m_CurrentSubItem;
        private Control m_CurrentEditor;
        private int m_CurrentColumn;

        public Func<Keys, bool> SpecialCmdKey { get; set; }

        /// <summary>
        /// focusTimer gives an editor opened by a click the keyboard focus once the click is done;
        /// closeTimer closes the open editor when the focus has left the grid.
        /// </summary>
        public void SetTimers(Timer focusTimer, Timer closeTimer)
        {
            m_FocusTimer = focusTimer;
            m_FocusTimer.Interval = 10;
            m_FocusTimer.Tick += OnFocusTimer;
            m_CloseTimer = closeTimer;
            m_CloseTimer.Interval = 100;
            m_CloseTimer.Tick += OnCloseTimer;
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            bool special = keyData == Keys.Return || keyData == Keys.Tab || keyData == (Keys.Tab | Keys.Shift)
                || keyData == Keys.Left || keyData == Keys.Right || keyData == Keys.Up || keyData == Keys.Down || keyData == Keys.Space;
            if (special && SpecialCmdKey != null && SpecialCmdKey(keyData))
                return true;
            return base.ProcessCmdKey(ref msg, keyData);
        }

        // Shows the cell's editor in the cell; cells without an editor and disabled cells only
        // become the current cell.
        public void OpenSubItem(TreeListViewSubItem item, bool byUser)
        {
            CloseSubItem();
            if (item == null || item.Parent == null)
                return;
            m_CurrentColumn = ((IList)item.Parent.SubItems).IndexOf(item);

            IEvdariaSubItemEditor cell = item as IEvdariaSubItemEditor;
            if (cell == null || !cell.Enabled)
                return;
            m_CurrentSubItem = item;
            m_CurrentEditor = cell.BeginEdit();
            m_CurrentEditor.Leave += OnEditorLeave;
            item.Control = m_CurrentEditor;
            UpdateLayoutIfDirty();
            if (byUser && m_FocusTimer != null)
                m_FocusTimer.Start();
        }

        // Takes the open editor's input and removes the editor; false when none was open.
        public bool CloseSubItem()
        {
            if (m_CurrentSubItem == null)
                return false;
            TreeListViewSubItem item = m_CurrentSubItem;
            IEvdariaSubItemEditor cell = (IEvdariaSubItemEditor)item;
            m_CurrentSubItem = null;
            m_CurrentEditor.Leave -= OnEditorLeave;
            cell.EndEdit();
            if (!cell.ShowControl || !cell.Enabled)
                item.Control = null;
            return true;
        }

        public TreeListViewSubItem GetCurrentSubItem()
        {
            return m_CurrentSubItem;
        }

        public void UpdateLayoutIfNeeded()
        {
            UpdateLayoutIfDirty();
        }

        public bool IsVScrollVisible()
        {
            return VerticalScrollBarVisible;
        }

        public Point GetScrollPos()
        {
            return ScrollPosition;
        }

        // Enter closes the open editor, or opens the current cell.
        public bool HandleKeyEnter()
        {
            if (CloseSubItem())
            {
                Focus();
                return true;
            }
            if (SelectedNode == null || m_CurrentColumn >= SelectedNode.SubItems.Count)
                return false;
            OpenSubItem(SelectedNode.SubItems[m_CurrentColumn], true);
            return m_CurrentSubItem != null;
        }

        public bool HandleKeyTab()
        {
            return OpenNextCell(1);
        }

        public bool HandleKeyShiftTab()
        {
            return OpenNextCell(-1);
        }

        // Without an open editor, Right expands the row and Left collapses it.
        public bool HandleKeyRight()
        {
            if (m_CurrentSubItem != null || SelectedNode == null || SelectedNode.Nodes.Count == 0)
                return false;
            SelectedNode.Expand();
            return true;
        }

        public bool HandleKeyLeft()
        {
            if (m_CurrentSubItem != null || SelectedNode == null || SelectedNode.Nodes.Count == 0)
                return false;
            SelectedNode.Collapse();
            return true;
        }

        // Without an open editor, Up and Down select the row above or below.
        public bool HandleKeyUp()
        {
            return SelectRow(-1);
        }

        public bool HandleKeyDown()
        {
            return SelectRow(1);
        }

        // Without an open editor, Space flips the current cell's check box.
        public bool HandleKeySpace()
        {
            EvdariaConfigNode node = SelectedNode as EvdariaConfigNode;
            return m_CurrentSubItem == null && node != null && node.Toggle(m_CurrentColumn);
        }

        private bool OpenNextCell(int step)
        {
            TreeListViewNode node = SelectedNode;
            if (node == null)
                return false;
            for (int column = m_CurrentColumn + step; column >= 0 && column < node.SubItems.Count; column += step)
            {
                IEvdariaSubItemEditor cell = node.SubItems[column] as IEvdariaSubItemEditor;
                if (cell != null && cell.Enabled)
                {
                    OpenSubItem(node.SubItems[column], true);
                    return true;
                }
            }
            return false;
        }

        private bool SelectRow(int step)
        {
            IList<TreeListViewNode> rows = VisibleNodes;
            int index = rows.IndexOf(SelectedNode) + step;
            if (m_CurrentSubItem != null || SelectedNode == null || index < 0 || index >= rows.Count)
                return false;
            SelectedNode = rows[index];
            SelectedNode.EnsureVisible();
            return true;
        }

        private void OnFocusTimer(object sender, EventArgs e)
        {
            m_FocusTimer.Stop();
            if (m_CurrentSubItem != null)
                m_CurrentEditor.Focus();
        }

        private void OnEditorLeave(object sender, EventArgs e)
        {
            if (m_CloseTimer != null)
                m_CloseTimer.Start();
        }

        private void OnCloseTimer(object sender, EventArgs e)
        {
            m_CloseTimer.Stop();
            if (!ContainsFocus)
                CloseSubItem();
        }
    }
}
