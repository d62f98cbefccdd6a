/*
 * A tree-list operation that opens the tree to a chosen depth: each visited node is expanded when
 * its record's LevelType is at or below LevelNodeType in enum order, and collapsed otherwise.
 * Records come from the tree list given to the constructor.
 */
using System.Collections.Generic;

using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Nodes.Operations;

using BrivoRia.BusinessLayer.Entities;

namespace BrivoRia.Hierarchy
{
    internal class ExpandTreeLevel : TreeListOperation
    {
        public List<HierarchyTreeListAdvanceItem> Items { get; private set; }

        public TreeLevelType LevelNodeType { get; private set; }

        private readonly TreeList treeList;

        public List<HierarchyTreeListAdvanceItem> DataSource
        {
            get { return treeList.DataSource as List<HierarchyTreeListAdvanceItem>; }
        }

        public ExpandTreeLevel( TreeList treeList, TreeLevelType level )
        {
            LevelNodeType = level;
            this.treeList = treeList;
        }

        public override void Execute( TreeListNode node )
        {
            var item = ( HierarchyTreeListAdvanceItem ) treeList.GetDataRecordByNode( node );
            // The comparison is by the enums' numeric values; with LevelNodeType at value 1,
            // records at 0 or 1 expand and records at 2 or higher collapse.
            if ( item.LevelType <= LevelNodeType )
            {
                node.Expanded = true;
                return;
            }
            node.Expanded = false;
        }
    }
}
