/*
 * Shows a tree for choosing which items to merge. On load it builds a fixed sample hierarchy: one
 * category, one property under it, and three vocabulary words and three patterns under that
 * property. It flattens the hierarchy into a list and binds the list to the tree list, which
 * rebuilds the nesting from each node's UiId and UiParentNodeId.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BrivoRia.Core.DefinitionHierarchy;

namespace BrivoRia.Import.Merge
{
    public partial class EntitySelectorControl : DevExpress.XtraEditors.XtraUserControl
    {
        public EntitySelectorControl()
        {
            InitializeComponent();
        }

        private void EntitySelectorControl_Load(object sender, EventArgs e)
        {
            // Roots are keyed by name, so the flattening visits them in key order, and adding a
            // second root with the same name makes Add throw.
            SortedDictionary<string, IHierarchyNode> hierarchyNodes = new SortedDictionary<string, IHierarchyNode>();

            DefinitionNode definitionNode = new DefinitionNode(1, "Category 1");
            PropertyNode propertyNode1 = new PropertyNode(11, "Property 11");
            propertyNode1.Parent = definitionNode;

            new VocabularyWordNode(111, "Word 1") { Parent = propertyNode1 };
            new VocabularyWordNode(112, "Word 2") { Parent = propertyNode1 };
            new VocabularyWordNode(113, "Word 3") { Parent = propertyNode1 };

            new RegexpNode(121, "Pattern 1") { Parent = propertyNode1 };
            new RegexpNode(122, "Pattern 2") { Parent = propertyNode1 };
            new RegexpNode(123, "Pattern 3") { Parent = propertyNode1 };

            var propertyNode2 = new PropertyNode(12, "Property 12");

            hierarchyNodes.Add(definitionNode.Name, definitionNode);

            List<IHierarchyNode> nodesList = new List<IHierarchyNode>();
            // The tree list is bound to a flat list, not to nested nodes, so the walk fills
            // nodesList in place before binding.
            ConvertHierarchyToPlainList(hierarchyNodes, nodesList);

            TreeList.DataSource = nodesList;
        }

        /// <summary>
        /// Recursive depth-first walk that appends each node after all of its descendants, so for
        /// the sample data the list ends with Property 11 and then Category 1.
        /// </summary>
        private void ConvertHierarchyToPlainList(SortedDictionary<string, IHierarchyNode> hierarchyNodes, List<IHierarchyNode> nodesList)
        {
            foreach (var node in hierarchyNodes.Values)
            {
                if (node.ChildNodes.Count > 0)
                {
                    ConvertHierarchyToPlainList(node.ChildNodes, nodesList);
                }

                nodesList.Add(node);
            }
        }

        private void TreeList_GetSelectImage(object sender, DevExpress.XtraTreeList.GetSelectImageEventArgs e)
        {
            bool root = e.Node.Selected;
        }

        private void TreeList_NodeCellStyle(object sender, DevExpress.XtraTreeList.GetCustomNodeCellStyleEventArgs e)
        {
            // Runs for each cell the tree list styles and draws its text in black.
            e.Appearance.ForeColor = System.Drawing.Color.Black;
        }
    }
}
