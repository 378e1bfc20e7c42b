// Stand-in for the commercial tree-list control library (LidorSystems.IntegralUI), which no
// registry serves: its collections. See README.md.
using System.Collections;

namespace LidorSystems.IntegralUI.Collections
{
    // A list whose items are reached by index as objects; the typed collections derive from it.
    public class ObjectCollection : CollectionBase
    {
        public object this[int index]
        {
            get { return List[index]; }
            set { List[index] = value; }
        }
    }
}

namespace LidorSystems.IntegralUI.Lists
{
    using LidorSystems.IntegralUI.Collections;

    public class TreeListViewColumnCollection : CollectionBase
    {
        private readonly TreeListView m_Owner;

        internal TreeListViewColumnCollection(TreeListView owner)
        {
            m_Owner = owner;
        }

        public TreeListViewColumn this[int index]
        {
            get { return (TreeListViewColumn)List[index]; }
        }

        public int Add(TreeListViewColumn column)
        {
            return List.Add(column);
        }

        protected override void OnInsertComplete(int index, object value)
        {
            ((TreeListViewColumn)value).m_Owner = m_Owner;
            m_Owner.InvalidateLayout();
        }
    }

    // The child nodes of a node, or the top-level nodes of the control. Adding a node makes this
    // collection's owner its parent; a node may be filled before it is attached.
    public class TreeListViewNodeCollection : CollectionBase
    {
        private readonly TreeListViewNode m_OwnerNode;
        private readonly TreeListView m_OwnerTree;

        internal TreeListViewNodeCollection(TreeListViewNode ownerNode, TreeListView ownerTree)
        {
            m_OwnerNode = ownerNode;
            m_OwnerTree = ownerTree;
        }

        private TreeListView Tree
        {
            get { return m_OwnerTree != null ? m_OwnerTree : m_OwnerNode.TreeListView; }
        }

        public TreeListViewNode this[int index]
        {
            get { return (TreeListViewNode)List[index]; }
        }

        public int Add(TreeListViewNode node)
        {
            return List.Add(node);
        }

        public void AddRange(TreeListViewNode[] nodes)
        {
            foreach (TreeListViewNode node in nodes)
                List.Add(node);
        }

        public void Insert(int index, TreeListViewNode node)
        {
            List.Insert(index, node);
        }

        public void Remove(TreeListViewNode node)
        {
            List.Remove(node);
        }

        public int IndexOf(TreeListViewNode node)
        {
            return List.IndexOf(node);
        }

        protected override void OnInsertComplete(int index, object value)
        {
            TreeListViewNode node = (TreeListViewNode)value;
            node.m_Parent = m_OwnerNode;
            node.m_Tree = m_OwnerTree;
            if (Tree != null)
                Tree.InvalidateLayout();
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            TreeListViewNode node = (TreeListViewNode)value;
            TreeListView tree = Tree;
            if (tree != null)
                tree.OnNodeRemoved(node);
            node.m_Parent = null;
            node.m_Tree = null;
            if (tree != null)
                tree.InvalidateLayout();
        }
    }

    // The cells of a node; the cell at index i is shown in column i.
    public class TreeListViewSubItemCollection : ObjectCollection
    {
        private readonly TreeListViewNode m_Owner;

        internal TreeListViewSubItemCollection(TreeListViewNode owner)
        {
            m_Owner = owner;
        }

        public new TreeListViewSubItem this[int index]
        {
            get { return (TreeListViewSubItem)List[index]; }
            set { List[index] = value; }
        }

        public int Add(TreeListViewSubItem item)
        {
            return List.Add(item);
        }

        public void AddRange(TreeListViewSubItem[] items)
        {
            foreach (TreeListViewSubItem item in items)
                List.Add(item);
        }

        protected override void OnInsertComplete(int index, object value)
        {
            ((TreeListViewSubItem)value).m_Parent = m_Owner;
            m_Owner.Changed();
        }

        protected override void OnSetComplete(int index, object oldValue, object newValue)
        {
            ((TreeListViewSubItem)oldValue).m_Parent = null;
            ((TreeListViewSubItem)newValue).m_Parent = m_Owner;
            m_Owner.Changed();
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            ((TreeListViewSubItem)value).m_Parent = null;
            m_Owner.Changed();
        }
    }
}
