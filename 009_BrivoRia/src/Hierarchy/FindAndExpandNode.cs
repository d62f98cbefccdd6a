/*
 * A tree-list operation that looks for the node whose record has a given RealId, makes it the
 * focused node and exposes it through Node. The id is passed directly or read from another node's
 * record. Once a match is stored, NeedsVisitChildren returns false, so children of later nodes are
 * skipped; Node stays null if nothing matches.
 */
using System;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Nodes.Operations;
using BrivoRia.BusinessLayer.Entities;

namespace BrivoRia.Hierarchy
{
    internal class FindAndExpandNode : TreeListOperation
    {
        private Guid findNodeId;

        private TreeListNode foundNode;

        /// <summary>
        /// The node's record must be a HierarchyTreeListItem, since it is cast to one to read its
        /// RealId.
        /// </summary>
        public FindAndExpandNode( TreeListNode node )
        {
            var item = ( HierarchyTreeListItem ) node.TreeList.GetDataRecordByNode( node );
            findNodeId = item.RealId;
            foundNode = null;
        }

        public FindAndExpandNode( Guid nodeId )
        {
            foundNode = null;
            findNodeId = nodeId;
        }

        public TreeListNode Node
        {
            get { return foundNode; }
        }

        public override void Execute( TreeListNode node )
        {
            var itemDataNode = ( HierarchyTreeListItem ) node.TreeList.GetDataRecordByNode( node );

            if ( itemDataNode.RealId == findNodeId )
            {
                foundNode = node;
                // A later-visited sibling with the same id would replace this match and take the
                // focus.
                node.TreeList.FocusedNode = node;
            }
        }

        public override bool NeedsVisitChildren( TreeListNode node )
        {
            return foundNode == null;
        }
    }
}
