/*
 * SaveState records the key values of the expanded nodes, the key of the focused node and the
 * index of the top row. LoadState, called after the tree's data is reloaded, finds each node again
 * by key and restores these inside one BeginUpdate and EndUpdate pair. Keys that no longer match a
 * node are skipped.
 */
using System.Collections.Generic;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace BrivoRia.Output.Helpers
{
    /// <summary>
    /// Keeps the expanded nodes, the focused node and the top row of a tree list across a reload
    /// of its data source; nodes are matched by the tree's KeyFieldName.
    /// </summary>
    public class TreeListViewState
    {
        private readonly TreeList treeList;
        private readonly List<object> expanded = new List<object>();
        private object focused;
        private int topIndex;

        public TreeListViewState(TreeList treeList)
        {
            this.treeList = treeList;
        }

        public void SaveState()
        {
            expanded.Clear();
            foreach (TreeListNode node in treeList.Nodes)
            {
                SaveExpanded(node);
            }
            // Null when no node has focus; LoadState then leaves focus as the reload set it.
            focused = treeList.FocusedNode == null ? null : treeList.FocusedNode.GetValue(treeList.KeyFieldName);
            topIndex = treeList.TopVisibleNodeIndex;
        }

        public void LoadState()
        {
            treeList.BeginUpdate();
            try
            {
                foreach (var key in expanded)
                {
                    var node = treeList.FindNodeByKeyID(key);
                    if (node != null)
                    {
                        node.Expanded = true;
                    }
                }
                if (focused != null)
                {
                    var node = treeList.FindNodeByKeyID(focused);
                    if (node != null)
                    {
                        treeList.FocusedNode = node;
                    }
                }
            }
            finally
            {
                treeList.EndUpdate();
            }
            // Set after EndUpdate, so it applies to the tree with its nodes already expanded
            // again.
            treeList.TopVisibleNodeIndex = topIndex;
        }

        private void SaveExpanded(TreeListNode node)
        {
            // The children of a collapsed node are not visited, so expanded nodes under a
            // collapsed parent are not recorded and come back collapsed.
            if (!node.Expanded)
            {
                return;
            }
            expanded.Add(node.GetValue(treeList.KeyFieldName));
            foreach (TreeListNode child in node.Nodes)
            {
                SaveExpanded(child);
            }
        }
    }
}
