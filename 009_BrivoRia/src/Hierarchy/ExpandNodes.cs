/*
 * A DevExpress tree-list operation that, as the tree list visits its nodes, expands each visited
 * node whose data record's RealId matches an entry in Items and collapses each visited node that
 * has no match. Records are read through the tree list passed to the constructor.
 */
using System.Collections.Generic;

using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Nodes.Operations;

using BrivoRia.BusinessLayer.Entities;

namespace BrivoRia.Hierarchy
{
    internal class ExpandNodes : TreeListOperation
    {
        public List<HierarchyTreeListItem> Items { get; private set; }

        private readonly TreeList treeList;

        public List<HierarchyTreeListItem> DataSource
        {
            get { return treeList.DataSource as List<HierarchyTreeListItem>; }
        }

        public ExpandNodes( List<HierarchyTreeListItem> items, TreeList treeList )
        {
            Items = items;
            this.treeList = treeList;
        }

        public override void Execute( TreeListNode node )
        {
            var item = ( HierarchyTreeListItem ) treeList.GetDataRecordByNode( node );
            // Matching uses RealId rather than object identity, so entries from another list
            // instance still match; each node costs one linear search of Items.
            if ( Items.Find( i => i.RealId == item.RealId ) != null )
            {
                node.Expanded = true;
                return;
            }
            node.Expanded = false;
        }
    }
}
