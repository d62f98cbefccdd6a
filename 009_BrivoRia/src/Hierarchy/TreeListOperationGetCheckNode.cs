/*
 * A tree-list operation that gathers, in visiting order, every visited node whose CheckState is
 * Checked into CheckedNodes, leaving out unchecked and indeterminate nodes.
 */
using System.Collections.Generic;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Nodes.Operations;

namespace BrivoRia.Hierarchy
{
    internal class TreeListOperationGetCheckNode : TreeListOperation
    {
        public List<TreeListNode> CheckedNodes = new List<TreeListNode> ();

        public override void Execute( TreeListNode node )
        {
            if (node.CheckState == System.Windows.Forms.CheckState.Checked)
            {
                CheckedNodes.Add( node );
            }
        }
    }
}
