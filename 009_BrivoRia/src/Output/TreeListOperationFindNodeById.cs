/*
 * Visited once per tree-list node, it expands each node whose record shares a DbId with an entry
 * in Items, collapses all others, and focuses the node whose UiId matches focusedNode.
 */
using System.Collections.Generic;
using BrivoRia.Core.DefinitionHierarchy;
using DevExpress.XtraTreeList.Nodes.Operations;

namespace BrivoRia.Output {
    internal class TreeListOperationFindNodeById : TreeListOperation {
        private readonly DevExpress.XtraTreeList.TreeList treeList;
        private readonly IHierarchyNode focusedNode;
        public TreeListOperationFindNodeById(IHierarchyNode focusedNode, List<IHierarchyNode> items, DevExpress.XtraTreeList.TreeList treeList) {
            Items = items;
            this.treeList = treeList;
            this.focusedNode = focusedNode;
        }

        public List<IHierarchyNode> Items { get; private set; }

        public List<IHierarchyNode> DataSource {
            get { return treeList.DataSource as List<IHierarchyNode>; }
        }

        public override void Execute(DevExpress.XtraTreeList.Nodes.TreeListNode node) {
            var item = (IHierarchyNode)treeList.GetDataRecordByNode(node);
            // Matching is by DbId, not by reference, and every visited node is set one way or the
            // other, so a node missing from Items is collapsed even if it was open.
            if (Items.Find(i => i.DbId == item.DbId) != null)
                node.Expanded = true;
            else
                node.Expanded = false;

            // Focus matches on UiId instead, and a null focusedNode leaves focus unchanged.
            if (focusedNode != null && item.UiId == focusedNode.UiId) {
                node.TreeList.FocusedNode = node;
            }
        }
    }
}
