/*
 * Shows hierarchy node records in a DevExpress tree list and chooses each node's icon by its node
 * type and by whether it is the focused node. DataSource is handed straight to the tree list, and
 * the designer sets UiId and UiParentNodeId as its key and parent fields. The toolbar buttons call
 * the public ExpandAll and CollapseAll methods. The icon handler reads the focused node's record
 * each time a node image is requested.
 */
using System;
using System.Windows.Forms;
using BrivoRia.Core.DefinitionHierarchy;
using DevExpress.XtraBars;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using IHierarchyNode = BrivoRia.Core.DefinitionHierarchy.IHierarchyNode;

namespace BrivoRia.Hierarchy
{
    public partial class TreeHierarchyControl : ProductMatch.Common.UI.Controls.BaseUserControl
    {
        public object DataSource
        {
            get { return TreeList.DataSource; }
            set { TreeList.DataSource = value; }
        }

        public TreeHierarchyControl()
        {
            // TreeList only exists after InitializeComponent, so its settings must come after this
            // call.
            InitializeComponent();
            this.TreeList.EnableDynamicLoading = true;
        }

        public void RefreshDataSource()
        {
            TreeList.RefreshDataSource();
        }

        public void ExpandAll()
        {
            TreeList.ExpandAll();
        }

        public void CollapseAll()
        {
            TreeList.CollapseAll();
        }

        private IHierarchyNode GetListItemByNode(TreeListNode node)
        {
            // A null node gives null, but a record that is not an IHierarchyNode makes the cast
            // throw.
            return node == null ? null : (IHierarchyNode)TreeList.GetDataRecordByNode(node);
        }

        private IHierarchyNode CurrentTreeListItem
        {
            get { return this.GetListItemByNode(TreeList.FocusedNode); }
        }

        private void TreeList_GetSelectImage(object sender, GetSelectImageEventArgs e)
        {
            IHierarchyNode treeItem = this.GetListItemByNode(e.Node);
            // Node types are tested in the order definition, word, regexp, property, and each
            // branch returns once it sets the index. A record of none of these types leaves
            // NodeImageIndex unchanged.
            if (treeItem != null)
            {
                // This is a reference comparison with the focused node's record, and it picks the
                // brighter icon of each pair.
                var isSelected = treeItem == CurrentTreeListItem;
                // метка
                {
                    var def = treeItem as DefinitionNode;
                    if (def != null)
                    {
                        // An empty DbId gives icon 19 whether or not the node is focused.
                        if (def.DbId == Guid.Empty)
                        {
                            e.NodeImageIndex = 19;
                        }
                        else
                        {
                            e.NodeImageIndex = isSelected ? 2 : 0;
                        }
                        return;
                    }
                }
                // Слово
                {
                    var word = treeItem as WordNode;
                    if (word != null)
                    {
                        e.NodeImageIndex = isSelected ? 18 : 17;
                        return;
                    }
                }
                // Регексп
                {
                    var reg = treeItem as RegexpNode;
                    if (reg != null)
                    {
                        e.NodeImageIndex = isSelected ? 16 : 15;
                        return;
                    }
                }
                // свойство
                {
                    var property = treeItem as PropertyNode;
                    if (property != null)
                    {
                        // выбор иконки для свойства
                        if (property.IsExcluded)
                        {
                            e.NodeImageIndex = 10;
                        }
                        else
                        {
                            if (property.IsRequired)
                            {
                                e.NodeImageIndex = isSelected ? 7 /*яркая "обязательная" иконка*/ : 6 /*тусклая обязательная иконка*/;
                            }
                            else
                            {
                                e.NodeImageIndex = isSelected ? 3 /*яркая свойство*/ : 1 /*тусклое свойство*/;
                            }
                        }
                        return;
                    }
                }
            }
        }

        private void CollapseItemButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            CollapseAll();
        }

        private void ExpandAllButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            ExpandAll();
        }

    }
}
