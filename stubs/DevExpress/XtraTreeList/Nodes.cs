// Stands in for DevExpress.XtraTreeList.Nodes: the nodes of a TreeList, their children, values, check
// and expand state, and the operations that visit them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Columns;

namespace DevExpress.XtraTreeList.Nodes
{
    public class TreeListNode
    {
        private readonly TreeListNodes _nodes;
        private readonly Dictionary<TreeListColumn, object> _values = new Dictionary<TreeListColumn, object>();
        private CheckState _checkState = CheckState.Unchecked;
        private bool _expanded;
        private object _tag;

        public TreeListNode(int id, TreeListNodes owner)
        {
            Id = id;
            Owner = owner;
            _nodes = new TreeListNodes(owner == null ? null : owner.TreeList, this);
            Visible = true;
            ImageIndex = -1;
            SelectImageIndex = -1;
            StateImageIndex = -1;
        }

        public int Id { get; private set; }

        /// <summary>The collection the node stands in: its parent's children, or the tree's roots.</summary>
        public TreeListNodes Owner { get; internal set; }

        public TreeListNodes Nodes { get { return _nodes; } }

        public TreeList TreeList { get { return Owner == null ? null : Owner.TreeList; } }

        public TreeListNode ParentNode { get { return Owner == null ? null : Owner.ParentNode; } }

        public TreeListNode RootNode
        {
            get
            {
                TreeListNode node = this;
                while (node.ParentNode != null) node = node.ParentNode;
                return node;
            }
        }

        public int Level { get { return ParentNode == null ? 0 : ParentNode.Level + 1; } }

        /// <summary>True when the node has children, or has children its tree has not loaded yet.</summary>
        public bool HasChildren
        {
            get { return _nodes.Count > 0 || (TreeList != null && TreeList.MayHaveUnloadedChildren(this)); }
            // Setting HasChildren does nothing in this stub. In DevExpress, setting it to true
            // shows a node's expand button before any children are loaded, and dynamic loading
            // relies on that.
            set { }
        }

        public bool Checked
        {
            get { return _checkState == CheckState.Checked; }
            set { CheckState = value ? CheckState.Checked : CheckState.Unchecked; }
        }

        public CheckState CheckState
        {
            get { return _checkState; }
            set
            {
                if (TreeList != null) TreeList.SetNodeCheckState(this, value, TreeList.OptionsBehavior.AllowRecursiveNodeChecking);
                else _checkState = value;
            }
        }

        internal void SetCheckStateCore(CheckState state)
        {
            _checkState = state;
        }

        public bool Expanded
        {
            get { return _expanded; }
            set
            {
                if (TreeList != null) TreeList.SetNodeExpanded(this, value);
                else _expanded = value;
            }
        }

        internal void SetExpandedCore(bool expanded)
        {
            _expanded = expanded;
        }

        public bool Selected
        {
            get { return TreeList != null && TreeList.Selection.Contains(this); }
            set
            {
                if (TreeList == null) return;
                if (value) TreeList.Selection.Add(this);
                else TreeList.Selection.Remove(this);
            }
        }

        public bool Focused { get { return TreeList != null && TreeList.FocusedNode == this; } }

        /// <summary>
        /// A hidden node here is only left out of visible-index counts, VisibleNodesCount and
        /// SelectAll. AddViewNode still puts it on the TreeView, whereas DevExpress does not show a
        /// node whose Visible is false.
        /// </summary>
        public bool Visible { get; set; }

        public object Tag
        {
            get { return _tag; }
            set
            {
                _tag = value;
                if (TreeList != null) TreeList.RaiseNodeChanged(this, NodeChangeTypeEnum.Tag);
            }
        }

        public int ImageIndex { get; set; }

        public int SelectImageIndex { get; set; }

        public int StateImageIndex { get; set; }

        public bool IsExpandable { get { return HasChildren; } }

        public int Index { get { return Owner == null ? -1 : Owner.IndexOf(this); } }

        /// <summary>The record of a bound or virtual tree, or null in an unbound tree.</summary>
        internal object Record { get; set; }

        /// <summary>True once a virtual tree has asked for this node's children.</summary>
        internal bool ChildrenLoaded { get; set; }

        internal TreeNode ViewNode { get; set; }

        internal Dictionary<TreeListColumn, object> Values { get { return _values; } }

        public object GetValue(object column)
        {
            return TreeList == null ? null : TreeList.GetNodeValue(this, column);
        }

        public void SetValue(object column, object value)
        {
            if (TreeList != null) TreeList.SetNodeValue(this, column, value);
        }

        public string GetDisplayText(object column)
        {
            return TreeList == null ? string.Empty : TreeList.GetNodeDisplayText(this, column);
        }

        public object this[object column]
        {
            get { return GetValue(column); }
            set { SetValue(column, value); }
        }

        public TreeListNode FirstNode { get { return _nodes.FirstNode; } }

        public TreeListNode LastNode { get { return _nodes.LastNode; } }

        public TreeListNode PrevNode
        {
            get
            {
                int index = Index;
                return index > 0 ? Owner[index - 1] : null;
            }
        }

        public TreeListNode NextNode
        {
            get
            {
                int index = Index;
                return index >= 0 && index + 1 < Owner.Count ? Owner[index + 1] : null;
            }
        }

        public bool HasAsParent(TreeListNode node)
        {
            for (TreeListNode parent = ParentNode; parent != null; parent = parent.ParentNode)
            {
                if (parent == node) return true;
            }
            return false;
        }

        public void ExpandAll()
        {
            Expanded = true;
            foreach (TreeListNode child in _nodes.ToList()) child.ExpandAll();
        }

        public void CollapseAll()
        {
            foreach (TreeListNode child in _nodes.ToList()) child.CollapseAll();
            Expanded = false;
        }

        public override string ToString()
        {
            return TreeList == null ? base.ToString() : TreeList.GetNodeText(this);
        }
    }

    /// <summary>The children of a node, or the root nodes of a tree.</summary>
    public class TreeListNodes : IEnumerable<TreeListNode>
    {
        private readonly List<TreeListNode> _list = new List<TreeListNode>();

        public TreeListNodes(TreeList treeList)
            : this(treeList, null)
        {
        }

        internal TreeListNodes(TreeList treeList, TreeListNode parentNode)
        {
            TreeList = treeList;
            ParentNode = parentNode;
        }

        /// <summary>A list of nodes that belong elsewhere in the tree (as GetAllCheckedNodes returns).</summary>
        internal TreeListNodes(IEnumerable<TreeListNode> nodes)
        {
            _list.AddRange(nodes);
            IsDetached = true;
        }

        internal bool IsDetached { get; private set; }

        public TreeList TreeList { get; internal set; }

        public TreeListNode ParentNode { get; private set; }

        public int Count { get { return _list.Count; } }

        public TreeListNode this[int index] { get { return _list[index]; } }

        public TreeListNode FirstNode { get { return _list.Count == 0 ? null : _list[0]; } }

        public TreeListNode LastNode { get { return _list.Count == 0 ? null : _list[_list.Count - 1]; } }

        public int IndexOf(TreeListNode node)
        {
            return _list.IndexOf(node);
        }

        public bool Contains(TreeListNode node)
        {
            return _list.Contains(node);
        }

        public TreeListNode Add(object nodeData)
        {
            return TreeList == null ? null : TreeList.AppendNode(nodeData, ParentNode);
        }

        public void Remove(TreeListNode node)
        {
            if (IsDetached || TreeList == null) _list.Remove(node);
            else TreeList.DeleteNode(node);
        }

        public void Clear()
        {
            if (IsDetached || TreeList == null) _list.Clear();
            else foreach (TreeListNode node in _list.ToList()) TreeList.DeleteNode(node);
        }

        internal void AddCore(TreeListNode node)
        {
            _list.Add(node);
        }

        internal void InsertCore(int index, TreeListNode node)
        {
            _list.Insert(Math.Max(0, Math.Min(index, _list.Count)), node);
        }

        internal void RemoveCore(TreeListNode node)
        {
            _list.Remove(node);
        }

        internal void ClearCore()
        {
            _list.Clear();
        }

        public IEnumerator<TreeListNode> GetEnumerator()
        {
            return _list.ToList().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>The selected nodes of a tree.</summary>
    public class TreeListMultiSelection : IEnumerable<TreeListNode>
    {
        private readonly TreeList _treeList;
        private readonly List<TreeListNode> _list = new List<TreeListNode>();

        internal TreeListMultiSelection(TreeList treeList)
        {
            _treeList = treeList;
        }

        public int Count { get { return _list.Count; } }

        public TreeListNode this[int index] { get { return _list[index]; } }

        public bool Contains(TreeListNode node)
        {
            return _list.Contains(node);
        }

        public void Add(TreeListNode node)
        {
            if (node == null || _list.Contains(node)) return;
            if (!_treeList.OptionsSelection.MultiSelect) _list.Clear();
            _list.Add(node);
            _treeList.OnSelectionChanged();
        }

        public void Add(IEnumerable<TreeListNode> nodes)
        {
            foreach (TreeListNode node in nodes) Add(node);
        }

        public void Remove(TreeListNode node)
        {
            if (_list.Remove(node)) _treeList.OnSelectionChanged();
        }

        public void Clear()
        {
            if (_list.Count == 0) return;
            _list.Clear();
            _treeList.OnSelectionChanged();
        }

        /// <summary>Makes the node the only selected one.</summary>
        public void Set(TreeListNode node)
        {
            _list.Clear();
            if (node != null) _list.Add(node);
            _treeList.OnSelectionChanged();
        }

        internal void SetCore(TreeListNode node)
        {
            _list.Clear();
            if (node != null) _list.Add(node);
        }

        internal void RemoveWhere(Func<TreeListNode, bool> predicate)
        {
            _list.RemoveAll(n => predicate(n));
        }

        public IEnumerator<TreeListNode> GetEnumerator()
        {
            return _list.ToList().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}

namespace DevExpress.XtraTreeList.Nodes.Operations
{
    using DevExpress.XtraTreeList.Nodes;

    /// <summary>An action applied to each node a TreeList's NodesIterator visits.</summary>
    public abstract class TreeListOperation
    {
        public abstract void Execute(TreeListNode node);

        public virtual bool NeedsVisitChildren(TreeListNode node)
        {
            return true;
        }

        public virtual bool CanContinueIteration(TreeListNode node)
        {
            return true;
        }

        public virtual bool NeedsFullIteration { get { return true; } }

        public virtual void FinalizeOperation()
        {
        }
    }

    /// <summary>Visits nodes depth first, each node before its children.</summary>
    public class TreeListNodesIterator
    {
        private readonly TreeList _treeList;

        public TreeListNodesIterator(TreeList treeList)
        {
            _treeList = treeList;
        }

        public void DoOperation(TreeListOperation operation)
        {
            DoLocalOperation(operation, _treeList.Nodes);
        }

        public void DoOperation(TreeListNode node, TreeListOperation operation)
        {
            if (Visit(node, operation)) operation.FinalizeOperation();
        }

        public void DoLocalOperation(TreeListOperation operation, TreeListNodes nodes)
        {
            foreach (TreeListNode node in nodes)
            {
                if (!Visit(node, operation)) break;
            }
            operation.FinalizeOperation();
        }

        private static bool Visit(TreeListNode node, TreeListOperation operation)
        {
            if (!operation.CanContinueIteration(node)) return false;
            operation.Execute(node);
            if (!operation.NeedsVisitChildren(node)) return true;
            foreach (TreeListNode child in node.Nodes)
            {
                if (!Visit(child, operation)) return false;
            }
            return true;
        }
    }
}
