/*
 * Tree-list traversal that finds the Property node for a given hierarchy item and expands the path
 * to it. The tree calls Execute on each visited node. A Property node whose RealId equals the
 * target's is recorded, expanded and focused, while an ancestor of the target (per IsParent) is
 * recorded, expanded and has its children searched directly. NeedsVisitChildren stops descent once
 * a node is recorded, so Node and FoundItem hold the last match, or null if nothing matched.
 */
using BrivoRia.BusinessLayer.Entities;
using BrivoRia.Core.DefinitionHierarchy;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Nodes.Operations;
using DevExpress.XtraTreeList.StyleFormatConditions;

namespace BrivoRia.Hierarchy
{
    class TreeListOperationFindNodeById : TreeListOperation
    {
        private TreeListNode foundNode;
        private HierarchyTreeListItem foundItem;

        public TreeListOperationFindNodeById(HierarchyTreeListItem hierarchyItem)
        {
            foundNode = null;
            HierarchyItem = hierarchyItem;
        }

        public TreeListNode Node
        {
            get { return foundNode; }
        }
        public HierarchyTreeListItem FoundItem
        {
            get { return foundItem; }
        }

        public HierarchyTreeListItem HierarchyItem { get; private set; }

        public override void Execute(TreeListNode node)
        {
            var hierItem = (HierarchyTreeListItem)node.TreeList.GetDataRecordByNode(node);
            if (hierItem.ItemType == NodeType.Property)
            {
                if (hierItem.RealId == HierarchyItem.RealId) //Find item with Exactly such RealId
                {
                    foundItem = hierItem;
                    foundNode = node;
                    node.Expanded = true;
                    node.TreeList.FocusedNode = node;
                    return;
                }

                // An ancestor is recorded provisionally, and the recursion overwrites the record
                // whenever a deeper match is found.
                if (HierarchyItem.IsParent(hierItem.RealId)) //Found item have child with such RealId
                {
                    foundItem = hierItem;
                    foundNode = node;
                    node.Expanded = true;
                    foreach (TreeListNode treeListNode in node.Nodes)
                        Execute(treeListNode);
                }
                
            }
        }

        public override bool NeedsVisitChildren(TreeListNode node)
        {
            return foundNode == null; //Need expand while item not found
        }

    }
}
