/*
 * Loads an IHierarchyNode tree into a tree-list lookup editor and raises SelectionChanged when the
 * user applies the checked nodes. Setting DataSource rebuilds the unbound tree, and each row
 * stores the hierarchy node's name, the node itself and its position. The display text, the path
 * list and the apply step each flatten the tree with GetChildHierarcyNodes and then filter for
 * checked nodes. CheckedDefinitions reads the stored nodes' DbId values straight from the editor's
 * tree list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BrivoRia.Core.DefinitionHierarchy;
using BrivoRia.BusinessLayer.Entities;
using BrivoRia.Core.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList.Nodes;

namespace GardeLio.DataMatch.MatchDefinition
{
    public partial class ShowCategoryHierarhyControl : UserControl
    {
        public ShowCategoryHierarhyControl()
        {
            InitializeComponent();
            cbeHierarchy.Properties.DisplayMember = "Name";
        }

        /// <summary>
        /// Check boxes and multi-select are switched on or off together, so a single setting
        /// decides whether several nodes can be picked.
        /// </summary>
        public bool ShowCheckBoxes
        {
            get { return cbeHierarchy.Properties.TreeList.OptionsView.ShowCheckBoxes; }
            set
            {
                cbeHierarchy.Properties.TreeList.OptionsView.ShowCheckBoxes = value;
                cbeHierarchy.Properties.TreeList.OptionsSelection.MultiSelect = value;
            }

        }

        private IHierarchyNode _dataSource;

        public IHierarchyNode DataSource
        {
            get
            {
                return _dataSource;
            }
            set
            {
                _dataSource = value;
                // The bound data source is cleared so the rows come only from the unbound load in
                // FillTreeList.
                cbeHierarchy.Properties.DataSource = null;
                FillTreeList(cbeHierarchy.Properties.TreeList, value);
            }
        }

        public event EventHandler<DefinitionChangedEventArgs> SelectionChanged;

        private void OnSelectionChanged(object sender, DefinitionChangedEventArgs e)
        {
            if (SelectionChanged != null)
            {
                SelectionChanged(sender, e);
            }
        }

        public List<Guid> CheckedDefinitions
        {
            get
            {
                var result = new List<Guid>();

                // The result holds DbId values in the order GetAllCheckedNodes returns them.
                var checkedNodes = cbeHierarchy.Properties.TreeList.GetAllCheckedNodes();

                foreach (TreeListNode node in checkedNodes)
                {
                    // The unbound tree keeps each node's hierarchy node in its Value column; a node
                    // without one is skipped, so the list can be shorter than the checked nodes.
                    var item = node.GetValue("Value") as IHierarchyNode;
                    if (item != null)
                    {
                        result.Add(item.DbId);
                    }

                }
                return result;
            }
        }


        /// <summary>
        /// Adds the node, then its whole subtree depth-first, with children in the order
        /// ChildNodes.Values yields them. A null node adds nothing, so a null DataSource leaves the
        /// tree empty.
        /// </summary>
        private void AddChildNodesToParent(DevExpress.XtraTreeList.TreeList treeList, IHierarchyNode node, TreeListNode parentNode)
        {
            if (node != null)
            {
                // The values fill columns by position: index 0 is Name, index 1 is Value (the node
                // object, read back through GetValue("Value")), and index 2 is the column
                // captioned Count, which holds Position.
                var row = treeList.AppendNode(new object[] { node.Name, node, node.Position }, parentNode);
                foreach (IHierarchyNode chNode in node.ChildNodes.Values )
                {
                    AddChildNodesToParent(treeList, chNode, row);
                }
            }
        }

        private void FillTreeList(DevExpress.XtraTreeList.TreeList treeList, IHierarchyNode parentNode)
        {
            // The Begin and End unbound-load calls bracket the whole rebuild, including the clear
            // and the column additions.
            treeList.BeginUnboundLoad();

            treeList.ClearNodes();

            treeList.Columns.Add();
            treeList.Columns[1].Caption = "Value";
            treeList.Columns[1].VisibleIndex = -1;
            treeList.Columns.Add();
            treeList.Columns[2].Caption = "Count";
            treeList.Columns[2].VisibleIndex = 1;
            // A null parent makes the data source's root the tree's single top-level node.
            TreeListNode parent = null;
            AddChildNodesToParent(treeList, parentNode, parent);

            treeList.EndUnboundLoad();

        }

        private void cbeHierarchy_EditValueChanged(object sender, EventArgs e)
        {
        }

        private void cbeHierarchy_Closed(object sender, ClosedEventArgs e)
        {
        }

        /// <summary>
        /// Returns the node followed by all of its descendants in pre-order. For example, A with
        /// children B (child D) and C gives [A, B, D, C].
        /// </summary>
        private List<TreeListNode> GetChildHierarcyNodes(TreeListNode node)
        {
            var result = new List<TreeListNode> { node };
            if (node.HasChildren)
            {
                foreach (TreeListNode childNode in node.Nodes)
                {
                    result.AddRange(GetChildHierarcyNodes(childNode));
                }
            }
            return result;
        }

        private List<string> GetSelectedCategoryPaths()
        {
            var tree = cbeHierarchy.Properties.TreeList;
            List<string> resultList = new List<string>();
            if (tree != null)
            {
                var childNodes = new List<TreeListNode>();
                foreach (TreeListNode node in tree.Nodes)
                {
                    childNodes.AddRange(GetChildHierarcyNodes(node));
                }

                // Every checked node contributes a path, including parents, not only leaves.
                foreach (TreeListNode node in childNodes.Where(n => n.Checked))
                {
                    resultList.Add(GetNodeFullPath(node));
                }
            }
            return resultList;
        }

        /// <summary>
        /// Builds a "-&gt;" path from the node up to, but excluding, the top-level node. For Root
        /// &gt; Fruit &gt; Apple it gives "Fruit-&gt;Apple", and a checked top-level node gives an
        /// empty string.
        /// </summary>
        private string GetNodeFullPath(TreeListNode node)
        {

            var result = new List<string>();
            for (var n = node; n != null; n = n.ParentNode)
            {
                if (n.ParentNode != null)
                {
                    result.Add((string)n.GetValue("Name"));
                }
            }
            result.Reverse();
            return string.Join("->", result);
        }

        private void cbeHierarchy_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            var tree = cbeHierarchy.Properties.TreeList;
            if (tree != null)
            {
                var childNodes = new List<TreeListNode>();
                foreach (TreeListNode node in tree.Nodes)
                {
                    childNodes.AddRange(GetChildHierarcyNodes(node));
                }

                // Only checked leaves are named, so checking a parent whose children are unchecked
                // adds nothing to the shown text.
                e.DisplayText = string.Join(", ", childNodes.Where(n => n.Checked && !n.HasChildren).Select(n => (string)n.GetValue("Name")));
            }

        }

        private void ApplyButton_Click(object sender, EventArgs e)
        {
            using (new WaitCursor())
            {
                ApplyFilter();
            }
        }

        private void ApplyFilter()
        {
            var catList = GetSelectedCategoryPaths();
            // If the edit value is a DefinitionNode, its name is added after the checked paths.
            var node = cbeHierarchy.EditValue as DefinitionNode;
            if (node != null)
            {
                catList.Add(node.Name);
            }
            
            var tree = cbeHierarchy.Properties.TreeList;
            if (tree != null)
            {
                var childNodes = new List<TreeListNode>();
                foreach (TreeListNode child in tree.Nodes)
                {
                    childNodes.AddRange(GetChildHierarcyNodes(child));
                }

                // Cast throws if any checked node's Value is a non-null object that is not a
                // DefinitionNode.
                var nodes =
                    childNodes.Where(n => n.Checked)
                              .Select(n => n.GetValue("Value"))
                              .Cast<DefinitionNode>()
                              .ToList();

                // With nothing checked, no event is raised. Otherwise DefinitionNode is the first
                // checked node in pre-order, which puts a parent ahead of its descendants.
                if (nodes.Any())
                {
                    var changeArgs = new DefinitionChangedEventArgs
                        {
                            DefinitionNode = nodes.FirstOrDefault(),
                            SelectedCategoryNames = catList
                        };
                    OnSelectionChanged(this, changeArgs);
                }
            }

        }
    }
        
    /// <summary>
    /// Carries one chosen definition and the category path strings. SelectedCategoryNames stays
    /// null unless it is set.
    /// </summary>
    public class DefinitionChangedEventArgs : EventArgs
    {
        private DefinitionNode _definitionNode;
        private List<string> _selectedCategoryNames;

        public DefinitionChangedEventArgs()
        {
            _definitionNode = null;
        }

        public DefinitionNode DefinitionNode
        {
            get { return _definitionNode; }
            set { _definitionNode = value; }
        }

        public List<string> SelectedCategoryNames
        {
            get { return _selectedCategoryNames; }
            set { _selectedCategoryNames = value; }
        }
    }

}
