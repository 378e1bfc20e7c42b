/*
 * Manages a tree node whose children are PLP nodes, one per physical layer pipe. It turns a list
 * of TAtsc3PlpPars into child nodes and turns the children back into lists, in tree order. Its
 * right-click menu can insert, remove or clear pipes. Each change is reported through
 * PlpParamsChanged, as are changes forwarded from the children. CreateContextMenu stores
 * ContextMenuNode and ContextMenuColumn, and the click handlers read them later, so the menu must
 * be built before any of its items is clicked.
 */
using System;

using Atsc3Serializer;
using Atsc3Config;


using LidorSystems.IntegralUI.Lists;
using System.Collections.Generic;
using LidorSystems.IntegralUI;
using LidorSystems.IntegralUI.Lists.Style;
using LidorSystems.IntegralUI.Collections;
using System.Windows.Forms;

namespace Atsc3Controls
{

    public class EvdariaPlpCollectionNode : EvdariaConfigNode, IDisposable
    {

        /// <summary>
        /// Raised once by SetPlpConfigs, after each insert, remove or clear done from the menu, and
        /// again whenever a child node raises its own PlpParamsChanged.
        /// </summary>
        public event System.EventHandler PlpParamsChanged;

        protected void raise_PlpParamsChanged(object sender, System.EventArgs e)
        {
            // The delegate is copied to a local so that a handler unsubscribing between the null
            // check and the call cannot leave a null to invoke.
            System.EventHandler handler = PlpParamsChanged;
            if (handler != null)
                handler(sender, e);
        }

        /// <summary>
        /// Applies the styles to this node first, then each child copies them from this node. Every
        /// child must be an EvdariaPlpNode, or the cast throws.
        /// </summary>
        public override void SetColorStyles(ListItemColorStyle normalStyle, ListItemColorStyle hoverStyle, ListItemColorStyle selectedStyle, ListItemColorStyle focusedStyle)
        {
            base.SetColorStyles(normalStyle, hoverStyle, selectedStyle, focusedStyle);

            for (int i = 0; i < Nodes.Count; i++)
                ((EvdariaPlpNode)Nodes[i]).CopyColorStyles(this);
        }

        public override void CopyColorStyles(TreeListViewNode node)
        {
            // The base copy runs first so the children copy the styles this node has just taken,
            // not its old ones.
            base.CopyColorStyles(node);

            for (int i = 0; i < Nodes.Count; i++)
                ((EvdariaPlpNode)Nodes[i]).CopyColorStyles(this);
        }

        public EvdariaPlpCollectionNode(TreeListViewNode parent)
            : base()
        {
            // This node keeps its own styles instead of inheriting them, so the styles set through
            // SetColorStyles stay in effect.
            StyleFromParent = false;
            // These sub-items act as column captions for the pipe rows below; each "\n" splits a
            // caption over two lines.
            SubItems.AddRange(new EvdariaDummySubItem[] {
				new EvdariaDummySubItem("PLP-ID"),
				new EvdariaDummySubItem("Modulation"),
				new EvdariaDummySubItem("Code Rate"),
				new EvdariaDummySubItem("FEC\nLength"),
				new EvdariaDummySubItem("FEC\nOuter"),
				new EvdariaDummySubItem("LLS"),
				new EvdariaDummySubItem("Core"),
				new EvdariaDummySubItem("LDM\nLevel"),
				new EvdariaDummySubItem("Disp"),
				new EvdariaDummySubItem("Num\nSubslices"),
				new EvdariaDummySubItem("Subslice\nInterval"),
				new EvdariaDummySubItem("TI-Mode"),
				new EvdariaDummySubItem("CTI\nDepth"),
				new EvdariaDummySubItem("Ext\nIL"),
				new EvdariaDummySubItem("HTI\nI-Subfr"),
				new EvdariaDummySubItem("HTI Num\nTI-blocks"),
				new EvdariaDummySubItem("HTI Max\nFEC-blocks"),
				new EvdariaDummySubItem("HTI\nCell IL"),
				new EvdariaDummySubItem("Core\nPLP-ID"),
				new EvdariaDummySubItem("PLP-Size"),
				new EvdariaDummySubItem("PLP-Start"),
				new EvdariaDummySubItem("HTI Num\nFEC-blocks"),
				new EvdariaDummySubItem("MIMO"),
				new EvdariaDummySubItem("Stream\nComb"),
				new EvdariaDummySubItem("IQ\nIL"),
				new EvdariaDummySubItem("Phase\nHop"),
				new EvdariaDummySubItem("Source")
			});
            CheckBoxVisible = false;
        }

        private void DisposeChildren()
        {
            // Each item is taken out of the collection before it is disposed, so the collection
            // never holds a disposed item; the loops end when the collections are empty.
            while (SubItems.Count > 0)
            {
                var subItem = SubItems[0];

                SubItems.RemoveAt(0);

                if (subItem != null)
                {
                    subItem.Dispose();
                }

            }

            while (Nodes.Count > 0)
            {
                var node = Nodes[0];

                Nodes.RemoveAt(0);

                if (node != null)
                {
                    node.Dispose();
                }
            }
        }

        public override bool NodeEnabled
        {
            set
            {
                // The value is stored and pushed to every existing child. AddPlp copies it into
                // new children, so pipes added later match.
                m_NodeEnabled = value;
                // enable all child nodes too
                for (int i = 0; i < Nodes.Count; i++)
                    ((EvdariaPlpNode)Nodes[i]).NodeEnabled = value;
            }
        }

        /// <summary>
        /// The most pipes allowed: SetPlpConfigs throws above this count, and the context menu
        /// stops offering inserts once it is reached.
        /// </summary>
        private static int MaxNumPlps = 64;

        /// <summary>
        /// Returns one entry per child pipe in tree order, and an empty list when there are none.
        /// Every child must be a EvdariaPlpNode or the cast throws.
        /// </summary>
        public List<TAtsc3PlpPars> GetPlpConfigs()
        {
            // extract the PLP configs
            List<TAtsc3PlpPars> plps = new List<TAtsc3PlpPars>();
            for (int i = 0; i < Nodes.Count; i++)
            {
                EvdariaPlpNode evdariaPlpNode = (EvdariaPlpNode)Nodes[i];
                plps.Add(evdariaPlpNode.GetPlpParams());
            }
            // return the list
            return plps;
        }

        /// <summary>
        /// Works like GetPlpConfigs but collects each child's LMT parameters, one entry per child
        /// in tree order.
        /// </summary>
        public List<TLmtPlp> GetPlpLmtPars()
        {
            // extract the PLP configs
            List<TLmtPlp> plps = new List<TLmtPlp>();
            for (int i = 0; i < Nodes.Count; i++)
            {
                EvdariaPlpNode evdariaPlpNode = (EvdariaPlpNode)Nodes[i];
                plps.Add(evdariaPlpNode.GetPlpLmtPars());
            }
            // return the list
            return plps;
        }

        /// <summary>
        /// Replaces all children with one node per entry, in list order. For example, a list of 65
        /// entries throws before any node is touched. A list of 3 disposes the old children,
        /// appends three new nodes and fills them, and then raises one event from here. A null list
        /// throws on its Count.
        /// </summary>
        public void SetPlpConfigs(List<TAtsc3PlpPars> plps)
        {
            // toss out PLPs if there are too many
            if (plps.Count > MaxNumPlps)
                throw new System.ApplicationException("Config contains too many PLPs");

            // don't update on all the changes
            if (TreeListView != null)
                TreeListView.SuspendUpdate();

            // remove any existing nodes
            while (Nodes.Count > 0)
            {
                var node = Nodes[0];

                Nodes.RemoveAt(0);

                if (node != null)
                {
                    node.Dispose();
                }
            }

            // create a node for each PLP
            for (int i = 0; i < plps.Count; i++)
            {
                // Suspend is passed as false because the tree is already suspended above. AddPlp
                // then never touches TreeListView, which may be null when the node is not yet
                // attached.
                EvdariaPlpNode evdariaPlpNode = AddPlp(-1, false);
                // set the PLP param
                evdariaPlpNode.SetPlpParams(plps[i]);
            }

            // update the PLP LMT pars
            raise_PlpParamsChanged(this, System.EventArgs.Empty);

            // resume so tree will update
            if (TreeListView != null)
                TreeListView.ResumeUpdate();
        }

        /// <summary>
        /// Hands the same MIMO mode to every child; each child decides what to change.
        /// </summary>
        public void SetPlpMimoMode(tMimoMode mimoMode)
        {
            for (int i = 0; i < Nodes.Count; i++)
            {
                EvdariaPlpNode evdariaPlpNode = (EvdariaPlpNode)Nodes[i];
                evdariaPlpNode.SetMimoMode(mimoMode);
            }
        }

        /// <summary>
        /// An idx of -1 appends the node, and any other value inserts it at that position. With
        /// suspend true, TreeListView must not be null. The child's enabled state and event
        /// subscription are set before it is returned, so a caller filling it can rely on both.
        /// </summary>
        public EvdariaPlpNode AddPlp(int idx, bool suspend)
        {
            // turn off update for performance
            if (suspend)
                TreeListView.SuspendUpdate();
            // create a new PLP node
            EvdariaPlpNode plpNode = new EvdariaPlpNode(this);
            if (idx == -1)
                Nodes.Add(plpNode);
            else
                Nodes.Insert(idx, plpNode);
            plpNode.NodeEnabled = this.NodeEnabled;
            // receive events 
            plpNode.PlpParamsChanged += new EventHandler(OnPlpParamsChanged);
            // turn it back on
            if (suspend)
                TreeListView.ResumeUpdate();
            // return the new plpnode
            return plpNode;
        }

        /// <summary>
        /// Does the same as the two-argument version but always suspends tree updates, so the node
        /// must already be in a TreeListView.
        /// </summary>
        public EvdariaPlpNode AddPlp(int idx){
            return AddPlp(idx, true);
        }

        public void RemovePlp(EvdariaPlpNode plp)
        {
            // Chooses the next sibling, else the previous one, else the parent, to take the
            // selection. Removing the last of three pipes selects the second, and removing the
            // only pipe selects its parent.
            TreeListViewNode newNode = plp.NextNode;
            if (newNode == null)
                newNode = plp.PrevNode;
            if (newNode == null)
                newNode = plp.Parent;
            // The node is removed before the selection moves and is disposed last, after it no
            // longer belongs to the tree.
            Nodes.Remove(plp);
            newNode.TreeListView.SelectedNode = newNode;
            if (plp != null)
            {
                plp.Dispose();
            }
        }

        public override void CreateContextMenu(ContextMenuStrip contextMenuStrip, int column, EvdariaConfigNode node)
        {

            // save the context menu node
            ContextMenuNode = node;
            ContextMenuColumn = column;

            // parent handlers
            EvdariaConfigNode parent = this.Parent as EvdariaConfigNode;
            // The parent adds its items first, so they appear above this node's items in the menu.
            if (parent != null)
                parent.CreateContextMenu(contextMenuStrip, column, this);

            // insert PLP, offered only while below the limit on pipes and a PLP ID is free
            bool bCanInsert = (Nodes.Count < MaxNumPlps) && EvdariaPlpNode.HasFreePlpId();
            // The exact type must match, so a node of a subclass of EvdariaPlpNode gets the single
            // Insert PLP item instead of above/below. Opening the menu on this collection node
            // itself also gives Insert PLP.
            if ((ContextMenuNode != null) && (ContextMenuNode.GetType() == typeof(EvdariaPlpNode)) && bCanInsert)
            {
                ToolStripMenuItem insertPlpAboveMenuItem = new ToolStripMenuItem();
                insertPlpAboveMenuItem.Text = "Insert PLP above";
                insertPlpAboveMenuItem.Click += new EventHandler(OnInsertPlpAboveClick);
                contextMenuStrip.Items.Add(insertPlpAboveMenuItem);

                ToolStripMenuItem insertPlpBelowMenuItem = new ToolStripMenuItem();
                insertPlpBelowMenuItem.Text = "Insert PLP below";
                insertPlpBelowMenuItem.Click += new EventHandler(OnInsertPlpBelowClick);
                contextMenuStrip.Items.Add(insertPlpBelowMenuItem);
            }
            else if (bCanInsert)
            {
                ToolStripMenuItem insertPlpMenuItem = new ToolStripMenuItem();
                insertPlpMenuItem.Text = "Insert PLP";
                insertPlpMenuItem.Click += new EventHandler(OnInsertPlpClick);
                contextMenuStrip.Items.Add(insertPlpMenuItem);
            }

            // clear PLPs
            ToolStripMenuItem clearPlpsMenuItem = new ToolStripMenuItem();
            clearPlpsMenuItem.Text = "Remove all PLPs";
            clearPlpsMenuItem.Click += new EventHandler(OnClearPlpsClick);
            contextMenuStrip.Items.Add(clearPlpsMenuItem);

            // remove PLP
            if ((ContextMenuNode != null) && (ContextMenuNode.GetType() == typeof(EvdariaPlpNode)))
            {
                ToolStripMenuItem removePlpMenuItem = new ToolStripMenuItem();
                removePlpMenuItem.Text = "Remove PLP";
                removePlpMenuItem.Click += new EventHandler(OnRemovePlpClick);
                contextMenuStrip.Items.Add(removePlpMenuItem);
            }
        }

        private void OnPlpParamsChanged(object sender, System.EventArgs e)
        {
            // The event is raised again with this node as sender, so listeners see the collection
            // and not the child.
            raise_PlpParamsChanged(this, e);
        }

        private void OnInsertPlpClick(object sender, System.EventArgs e)
        {
            // When the menu was opened on this node, IndexOf returns -1 and the new pipe is
            // appended. When it was opened on the child at index 2, the new pipe goes in at 2 and
            // that child moves to 3.
            int idx = Nodes.IndexOf(ContextMenuNode);
            AddPlp(idx);
            // update the PLP LMT pars
            raise_PlpParamsChanged(this, System.EventArgs.Empty);
            // show the change
            this.Expand();
        }

        private void OnInsertPlpAboveClick(object sender, System.EventArgs e)
        {
            // Inserting at the clicked child's own index already places the new pipe above it, so
            // the plain insert handler is reused.
            OnInsertPlpClick(sender, e);
        }

        private void OnInsertPlpBelowClick(object sender, System.EventArgs e)
        {
            // For the child at index 2, the new pipe goes in at 3. For the last child, idx + 1
            // equals Count, so the insert lands at the end.
            int idx = Nodes.IndexOf(ContextMenuNode);
            AddPlp(idx + 1);
            // update the PLP LMT pars
            raise_PlpParamsChanged(this, System.EventArgs.Empty);
            // show the change
            this.Expand();
        }

        private void OnRemovePlpClick(object sender, System.EventArgs e)
        {
            RemovePlp((EvdariaPlpNode)ContextMenuNode);
            // update the PLP LMT pars
            raise_PlpParamsChanged(this, System.EventArgs.Empty);
        }

        private void OnClearPlpsClick(object sender, System.EventArgs e)
        {
            // The default button is No, so pressing Enter by accident keeps the pipes. On Yes,
            // every child is disposed and one event is raised.
            if (MessageBox.Show("Are you sure you want to remove all items?", "Confirm Remove",
                   MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                   MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {

                // remove any existing nodes
                while (Nodes.Count > 0)
                {
                    var node = Nodes[0];

                    Nodes.RemoveAt(0);

                    if (node != null)
                    {
                        node.Dispose();
                    }
                }
                // update the PLP LMT pars
                raise_PlpParamsChanged(this, System.EventArgs.Empty);
            }
        }

        /// <summary>
        /// Children are disposed first. base.Dispose sits in finally so it still runs if a child's
        /// Dispose throws.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    DisposeChildren();
                }
                finally
                {
                    base.Dispose();
                }
            }
        }

        /// <summary>
        /// Sealed so that subclasses add their cleanup through Dispose(bool). Finalization is
        /// suppressed once cleanup has run.
        /// </summary>
        public sealed override void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

}
