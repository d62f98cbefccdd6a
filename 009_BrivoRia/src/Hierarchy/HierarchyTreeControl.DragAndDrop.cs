/*
 * Handles mouse and drag-and-drop input for the definition tree and the match grids of
 * HierarchyTreeControl. While text is dragged, the allowed effect depends on the payload and on
 * the node under the cursor. Dropping plain text on a node builds a new Attribute item under that
 * node, saves the tree state and passes the item to CreateInputFilterRelation. A shared
 * doubleClick flag is set on double-click and cleared by the next collapse or expand event, so a
 * double-click on a cell opens the editor without also toggling the node. Mouse-up on the tree
 * enables menu and bar items by node type, and mouse-up on a grid cell builds a
 * HierarchyTreeListItem from the row's rule and passes it to OnEditButtonPressed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.ViewInfo;
using BrivoRia.BusinessLayer.Entities;
using BrivoRia.Core;
using BrivoRia.Core.DefinitionHierarchy;
using BrivoRia.Core.Dictionary;
using BrivoRia.Core.Entities;
using BrivoRia.Core.Entities.Data;
using BrivoRia.Core.Extensions;
using BrivoRia.Data;
using ProductMatch.Common.UI;
using ProductMatch.Common.UI.Controls;
using ProductMatch.Common.UI.Help;

namespace BrivoRia.Hierarchy
{
    /// <summary>  
    /// Control for work with hierarchie
    /// </summary>
    public partial class HierarchyTreeControl : BaseUserControl, IControlHelp
    {
        #region Drag and Drop
        /// <summary>
        /// Проверка перетаскивания узла
        /// </summary>
        /// <param name="sender">отправитель</param>
        /// <param name="e">аргументы события</param>
        private void treeListDefinition_DragOver(Object sender, System.Windows.Forms.DragEventArgs e)
        {
            TreeList treeList = (TreeList)sender;
            if (treeList != null)
            {
                // The hit test uses the live cursor position (Control.MousePosition, in screen
                // coordinates) converted to client coordinates, not the e.X and e.Y values carried
                // by the event.
                TreeListHitInfo info = treeList.CalcHitInfo(treeList.PointToClient(Control.MousePosition));
                TreeListNode currentNode = info.Node;
                TreeListNode dragNode = GetDragNode(e.Data);
                // A drag over empty space is refused, and so is any drag whose data yields a tree
                // node from GetDragNode. Only data from outside the tree can be dropped here.
                if (currentNode == null || dragNode != null)
                {
                    e.Effect = System.Windows.Forms.DragDropEffects.None;
                    return;
                }
                // A SimilarRulesForWord payload is accepted as Copy over any node. This check runs
                // before the node's list item is looked up, so such a payload is accepted even
                // where the later checks would refuse it.
                var rule = (SimilarRulesForWord)e.Data.GetData(typeof(SimilarRulesForWord));

                if (rule != null)
                {
                    e.Effect = System.Windows.Forms.DragDropEffects.Copy;
                    return;
                }
                HierarchyTreeListAdvanceItem item = GetListItemByNode(currentNode);
                // A node with no matching HierarchyTreeListAdvanceItem takes no drop.
                if (item == null)
                {
                    e.Effect = System.Windows.Forms.DragDropEffects.None;
                    return;
                }
                // At this point rule is always null, so only Property nodes accept the drop. For
                // example, text dragged over a Definition or Attribute node shows the None cursor.
                if (rule == null)
                {
                    if (item.ItemType == NodeType.Property)
                        e.Effect = System.Windows.Forms.DragDropEffects.Copy;
                    else
                        e.Effect = System.Windows.Forms.DragDropEffects.None;
                }
                else
                {
                    e.Effect = System.Windows.Forms.DragDropEffects.Copy;
                }
            }
        }

        /// <summary>
        /// Drag Drop node
        /// </summary>
        /// <param name="sender">Отправитель</param>
        /// <param name="e">параметры события</param>
        private void treeListDefinition_DragDrop(Object sender, System.Windows.Forms.DragEventArgs e)
        {
            // A null result means the data came from outside this tree, such as text from another
            // control. Only that case creates anything.
            TreeListNode dragNodeFrom = GetDragNode(e.Data);
            if (dragNodeFrom == null)
            {
                TreeList treeList = (TreeList)sender;
                if (treeList != null)
                {
                    // The payload is read in string format. A drop that carries no string data
                    // ends here without changes.
                    object droppedText = e.Data.GetData(System.Windows.Forms.DataFormats.StringFormat);
                    if (droppedText == null)
                        return;
                    // Surrounding whitespace is trimmed, so a dropped " 250 ml " becomes the name
                    // "250 ml".
                    string name = droppedText.ToString().Trim();
                    TreeListHitInfo info = treeList.CalcHitInfo(treeList.PointToClient(Control.MousePosition));
                    TreeListNode dragNodeTo = info.Node;
                    // A drop on empty space, with no node under the cursor, does nothing.
                    if (dragNodeTo != null)
                    {
                        HierarchyTreeListAdvanceItem item = new HierarchyTreeListAdvanceItem();

                        HierarchyTreeListAdvanceItem nodeInfo = GetListItemByNode(dragNodeTo);
                        item.Name = name;
                        // Every drop gets a fresh Guid, so dropping the same text twice yields two
                        // items with distinct IDs. The target node's ID becomes the new item's
                        // ParentID.
                        item.ItemType = NodeType.Attribute;
                        item.ID = Guid.NewGuid();

                        item.ParentID = nodeInfo.ID;

                        // HasDigit is evaluated on the trimmed name, and its result is passed as
                        // the third argument of CreateInputFilterRelation.
                        bool hasDigit = item.Name.HasDigit();
                        // The target is focused and its subtree expanded before SaveSelectedNode
                        // and RememberExpandedNodes run. The saved selection and expansion
                        // therefore describe the drop target, and both are recorded before
                        // CreateInputFilterRelation is called.
                        treeListDefinition.FocusedNode = dragNodeTo;
                        treeListDefinition.FocusedNode.ExpandAll();
                        SaveSelectedNode();
                        RememberExpandedNodes();

                        CreateInputFilterRelation(nodeInfo, item, hasDigit);
                    }
                }
            }
            else
            {
                TreeList treeList = (TreeList)sender;
                // A node dragged from a different TreeList gets a hit test at the drop point taken
                // from e.X and e.Y. A node dragged within this same tree causes nothing here.
                if (treeList != null && treeList != dragNodeFrom.TreeList)
                {
                    treeList.CalcHitInfo(treeList.PointToClient(new Point(e.X, e.Y)));
                }
            }
        }

        #endregion
          
        #region Обработка нажатий мыши (дабл клик вызывает редактирование записи)
        private void treeListDefinition_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // The flag is set before anything else, so the BeforeCollapse or BeforeExpand raised
            // by the same double-click can see it. The editor opens only when the double-click
            // lands on a cell, not on an expand button or empty area.
            doubleClick = true;
            TreeListHitInfo info = treeListDefinition.CalcHitInfo(treeListDefinition.PointToClient(Control.MousePosition));

            if (info.HitInfoType == HitInfoType.Cell)
            {
                DoOnEditButtonPressed();
            }
        }

        /// <summary>
        /// This handler cancels the collapse when a double-click was just recorded and the cursor
        /// is over a cell. The flag is cleared whatever the hit type was, so it affects only the
        /// first collapse after the double-click.
        /// </summary>
        private void treeListDefinition_BeforeCollapse(object sender, BeforeCollapseEventArgs e)
        {
            if (doubleClick)
            {
                TreeList treeList = sender as TreeList;
                if (treeList != null)
                {
                    var hitInfo = treeList.CalcHitInfo(treeList.PointToClient(Control.MousePosition));

                    if (hitInfo.HitInfoType == HitInfoType.Cell)
                    {
                        e.CanCollapse = false;
                    }
                    doubleClick = false;
                }
            }
        }

        /// <summary>
        /// This handler mirrors treeListDefinition_BeforeCollapse for expanding. It cancels the
        /// expand for a double-click on a cell and then clears the shared flag, so only one expand
        /// or collapse is ever vetoed per double-click.
        /// </summary>
        private void treeListDefinition_BeforeExpand(object sender, BeforeExpandEventArgs e)
        {
            if (doubleClick)
            {
                TreeList treeList = sender as TreeList;
                if (treeList != null)
                {
                    var hitInfo = treeList.CalcHitInfo(treeList.PointToClient(Control.MousePosition));
                    if (hitInfo.HitInfoType == HitInfoType.Cell)
                    {
                        e.CanExpand = false;
                    }
                    doubleClick = false;
                }
            }
        }
        #endregion
        #region Save state of tree

        /// <summary>
        /// The selection and the expanded nodes are saved every time the pointer leaves the tree.
        /// </summary>
        private void treeListDefinition_MouseLeave(object sender, EventArgs e)
        {
            SaveSelectedNode();
            RememberExpandedNodes();
        }

        private void treeListDefinition_MouseDown(object sender, MouseEventArgs e)
        {
            TreeList treeList = sender as TreeList;
            if (treeList != null)
            {
                TreeListHitInfo info = treeList.CalcHitInfo(treeList.PointToClient(Control.MousePosition));
                // selectedNode receives the node under the cursor on each press. It is set to null
                // when the press lands on empty space.
                selectedNode = info.Node;
            }
        }

        /// <summary>
        /// On release over a node, that node is focused and the context menu is brought in line
        /// with it. On release over empty space, the menu is changed only when no node is focused.
        /// </summary>
        private void treeListDefinition_MouseUp(object sender, MouseEventArgs e)
        {
            TreeList  treeList = sender as TreeList;
            if (treeList != null)
            {
                TreeListHitInfo info = treeList.CalcHitInfo(treeList.PointToClient(Control.MousePosition));
                if (info.Node != null)
                {
                    treeListDefinition.FocusedNode = info.Node;                    
                    HierarchyTreeListAdvanceItem item = GetListItemByNode(info.Node);

                    // These whole-tree items are enabled for any node hit. The switch below may
                    // disable the level items again for unknown node types.
                    tsmiExpandAll.Enabled = true;
                    tsmiCollapseAll.Enabled = true;
                    bsiShowLevel.Enabled = true;
                    bsiExpandCollapse.Enabled = true;

                    // The add, edit and delete menu items copy the Enabled state of the matching
                    // bar items. Those bar items must therefore be current before the mouse is
                    // released.
                    tsmiAddDefinition.Enabled = NewDefinition.Enabled;
                    tsmiAddProperty.Enabled = NewAttribute.Enabled;
                    tsmiAddRegexp.Enabled = NewRegxp.Enabled;
                    tsmiAddVocabularyWord.Enabled = NewVocabularyWord.Enabled;

                    tsmiAdd.Enabled = NewHierarchyItem.Enabled;
                    tsmiEdit.Enabled = EditHierarchyItem.Enabled;
                    tsmiDelete.Enabled = DeleteHierarchyItem.Enabled;


                    if (item != null)
                    {
                        // Definition, Property and VocabularyWord nodes enable every node-level
                        // expand and collapse item. Regexp enables them too but then turns off
                        // tsmiAdd. Attribute nodes disable them, because they are treated as
                        // leaves.
                        switch (item.ItemType)
                        {
                            case NodeType.Definition:
                                tsmiCollapseAllButThis.Enabled = true;
                                tsmiCollapseNode.Enabled = true;
                                tsmiExpandNode.Enabled = true;
                                bbiExpandNode.Enabled = true;
                                bbiCollapseNode.Enabled = true;
                                bbiCollapseAllButThis.Enabled = true;
                                break;
                            case NodeType.Property:
                                tsmiCollapseAllButThis.Enabled = true;
                                tsmiCollapseNode.Enabled = true;
                                tsmiExpandNode.Enabled = true;
                                bbiExpandNode.Enabled = true;
                                bbiCollapseNode.Enabled = true;
                                bbiCollapseAllButThis.Enabled = true;
                                break;
                            case NodeType.VocabularyWord:
                                tsmiCollapseAllButThis.Enabled = true;
                                tsmiCollapseNode.Enabled = true;
                                tsmiExpandNode.Enabled = true;
                                bbiExpandNode.Enabled = true;
                                bbiCollapseNode.Enabled = true;
                                bbiCollapseAllButThis.Enabled = true;
                                break;
                            case NodeType.Regexp:
                                tsmiCollapseAllButThis.Enabled = true;
                                tsmiCollapseNode.Enabled = true;
                                tsmiExpandNode.Enabled = true;
                                bbiExpandNode.Enabled = true;
                                bbiCollapseNode.Enabled = true;
                                bbiCollapseAllButThis.Enabled = true;

                                // This setting overrides the value copied from
                                // NewHierarchyItem.Enabled above, so no Add is offered under a
                                // regular-expression node.
                                tsmiAdd.Enabled = false;                                
                                break;
                            case NodeType.Attribute:
                                
                                tsmiCollapseAllButThis.Enabled = false;
                                tsmiCollapseNode.Enabled = false;
                                tsmiExpandNode.Enabled = false;
                                bbiExpandNode.Enabled = false;
                                bbiCollapseNode.Enabled = false;
                                bbiCollapseAllButThis.Enabled = false;                                
                                break;
                            default:
                                // Any other node type disables only the level and expand/collapse
                                // submenus. The node-level items keep whatever state an earlier
                                // click left them in.
                                bsiShowLevel.Enabled = false;
                                bsiExpandCollapse.Enabled = false;
                                break;
                        }
                    }
                }
                else if (treeListDefinition.FocusedNode == null)
                {                        
                    // This branch runs when the release is over empty space and nothing is
                    // focused. If a node is still focused, the menu items keep their previous
                    // state.
                    tsmiCollapseAllButThis.Enabled = false;
                    tsmiCollapseNode.Enabled = false;
                    tsmiExpandNode.Enabled = false;
                    tsmiExpandAll.Enabled = false;
                    tsmiCollapseAll.Enabled = false;
                    bsiShowLevel.Enabled = false;
                    bsiExpandCollapse.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Both this item and tsmiShowAttributes_Click expand to the Definition level.
        /// tsmiShowKeyWord_Click expands one level further, to Property.
        /// </summary>
        private void tsmiShowProperties_Click(object sender, EventArgs e)
        {
            ExpandToLevel(TreeLevelType.Definition);
        }

        private void tsmiShowAttributes_Click(object sender, EventArgs e)
        {
            ExpandToLevel(TreeLevelType.Definition);
        }

        private void tsmiShowKeyWord_Click(object sender, EventArgs e)
        {
            ExpandToLevel(TreeLevelType.Property);
        }

        private void tsmiExpandAll_Click(object sender, EventArgs e)
        {
            treeListDefinition.ExpandAll();
        }

        private void tsmiCollapseAll_Click(object sender, EventArgs e)
        {
            treeListDefinition.CollapseAll();                        
        }

        private void tsmiExpandNode_Click(object sender, EventArgs e)
        {
            // Expand Node opens the whole subtree of the focused node. Collapse Node below clears
            // only the focused node's own Expanded flag.
            if (treeListDefinition.FocusedNode != null)
            {
                treeListDefinition.FocusedNode.ExpandAll();
            }
        }

        private void tsmiCollapseNode_Click(object sender, EventArgs e)
        {
            if (treeListDefinition.FocusedNode != null)
            {
                treeListDefinition.FocusedNode.Expanded = false;
            }
        }

        private void tsmiCollapseAllButThis_Click(object sender, EventArgs e)
        {
            // RestoreSelectedNode runs between CollapseAll and ExpandAll. This way the node
            // expanded at the end is the one that was selected before the collapse, leaving only
            // its branch open.
            SaveSelectedNode();
            treeListDefinition.CollapseAll();
            RestoreSelectedNode();
            if (treeListDefinition.FocusedNode != null)
            {
                treeListDefinition.FocusedNode.ExpandAll();
            }
        }

        private void tsmiDelete_Click(object sender, EventArgs e)
        {
            DoOnDeleteButtonPressed();
        }

        private void tsmiEdit_Click(object sender, EventArgs e)
        {
            DoOnEditButtonPressed();
        }

        private void tsmiAddDefinition_Click(object sender, EventArgs e)
        {
            DoOnAddDefinitionButtonPressed();
        }

        private void tsmiAddProperty_Click(object sender, EventArgs e)
        {
            DoOnAddPropertyButtonPressed();
        }

        private void tsmiAddRegexp_Click(object sender, EventArgs e)
        {
            DoOnAddRegexpButtonPressed();
        }

        private void tsmiAddVocabularyWord_Click(object sender, EventArgs e)
        {
            DoOnAddVocabularyWordButtonPressed();
        }

        private void cmsTreePageView_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The menu is cancelled when it is opened over empty space. Otherwise the add, edit
            // and delete items are passed to CheckMenuItemAccess before the menu is shown.
            TreeList  treeList = treeListDefinition;
            TreeListHitInfo info = treeList.CalcHitInfo(treeList.PointToClient(Control.MousePosition));
            TreeListNode node = info.Node;
            if (node == null)
            {
                e.Cancel = true;
            }
            else
            {
                CheckMenuItemAccess(tsmiAdd);
                CheckMenuItemAccess(tsmiEdit);
                CheckMenuItemAccess(tsmiDelete);
            }
        }

        #endregion        

        /// <summary>
        /// The hierarchy tree beside this view, on which the Dictionary window drops its words.
        /// </summary>
        public DefinitionHierarchyTreeControl HierarchyTree { get; set; }

        private void barButtonItem1_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The dictionary window is given HierarchyTree and opened with Show, not ShowDialog,
            // so the user can keep working with this control while it stays open.
            BrivoRia.Dictionaries.DictionaryForm df = new Dictionaries.DictionaryForm(HierarchyTree);
            df.Show();
        }

        public string TopicId
        {
            // A fixed help topic page is returned to IControlHelp, the same one for every instance
            // of the control.
            get { return "paragraph-view.html"; }
        }

        private void RulesGridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
        }

        private void CategoryMatchesGridView_FocusedColumnChanged(object sender, FocusedColumnChangedEventArgs e)
        {
        }

        /// <summary>
        /// A click on an attribute cell opens the editor for the rule's property, and a click on an
        /// expression cell opens it for the rule's input. Clicks on other columns, headers or empty
        /// space are ignored.
        /// </summary>
        private void GroupMatchGridView_MouseUp(object sender, MouseEventArgs e)
        {
            var hitInfo = GroupMatchGridView.CalcHitInfo(e.Location);
            if (hitInfo.InRowCell)
            {
                if (hitInfo.Column == colAttribute)
                {
                    // Rows that are not ProductDefinitionScore, or are missing, are skipped.
                    var row = GroupMatchGridView.GetRow(hitInfo.RowHandle) as ProductDefinitionScore;
                    if (row != null)
                    {
                        // The property item uses Guid.Empty for ID and carries the database
                        // identifiers in RealId and RealParentId. Both ParentID and RealParentId
                        // are set to the rule's DefinitionId.
                        var item = new HierarchyTreeListItem
                        {
                            ID = Guid.Empty,
                            RealId = row.Rule.PropertyId,
                            Name = row.Rule.PropertyName,
                            ParentID = row.Rule.DefinitionId,
                            RealParentId = row.Rule.DefinitionId,
                            ItemType = NodeType.Property
                        };
                        OnEditButtonPressed(item, EventArgs.Empty);
                    }
                }
                else if (hitInfo.Column == colExpression)
                {
                    var row = GroupMatchGridView.GetRow(hitInfo.RowHandle) as ProductDefinitionScore;
                    if (row != null)
                    {
                        // The expression item sets no Name or ParentID, only RealId from InputId
                        // and RealParentId from PropertyId. A rule of type RuleMatchType.RegEx
                        // opens as Regexp, and any other type opens as VocabularyWord.
                        var item = new HierarchyTreeListItem
                        {
                            ID = Guid.Empty,
                            RealId = row.Rule.InputId,
                            RealParentId = row.Rule.PropertyId,
                            ItemType = row.Rule.Type == RuleMatchType.RegEx ? NodeType.Regexp : NodeType.VocabularyWord
                        };
                        OnEditButtonPressed(item, EventArgs.Empty);
                    }
                }
            }
        }

        private void CategoryMatchesGridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            // The crossed-matches grid is refreshed so that CrossedMatchesGridView_RowStyle
            // repaints its rows against the newly focused category match.
            CrossedMatchesGridView.RefreshData();
        }



        /// <summary>
        /// This handler follows the same pattern as GroupMatchGridView_MouseUp, here for the
        /// CrossAttributeColumn and CrossExpressionColumn cells of the crossed-matches grid.
        /// </summary>
        private void CrossedMatchesGridView_MouseUp(object sender, MouseEventArgs e)
        {
            var hitInfo = CrossedMatchesGridView.CalcHitInfo(e.Location);
            if (hitInfo.InRowCell)
            {
                if (hitInfo.Column == CrossAttributeColumn)
                {
                    var row = CrossedMatchesGridView.GetRow(hitInfo.RowHandle) as ProductDefinitionScore;
                    if (row != null)
                    {
                        var item = new HierarchyTreeListItem
                        {
                            ID = Guid.Empty,
                            RealId = row.Rule.PropertyId,
                            Name = row.Rule.PropertyName,
                            ParentID = row.Rule.DefinitionId,
                            RealParentId = row.Rule.DefinitionId,
                            ItemType = NodeType.Property
                        };
                        OnEditButtonPressed(item, EventArgs.Empty);
                    }
                }
                else if (hitInfo.Column == CrossExpressionColumn)
                {
                    var row = CrossedMatchesGridView.GetRow(hitInfo.RowHandle) as ProductDefinitionScore;
                    if (row != null)
                    {
                        var item = new HierarchyTreeListItem
                        {
                            ID = Guid.Empty,
                            RealId = row.Rule.InputId,
                            RealParentId = row.Rule.PropertyId,
                            ItemType = row.Rule.Type == RuleMatchType.RegEx ? NodeType.Regexp : NodeType.VocabularyWord
                        };
                        OnEditButtonPressed(item, EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// This handler follows the same pattern as GroupMatchGridView_MouseUp, here for the
        /// CurrentAttributeColumn and CurrentExpressionColumn cells of the category grid.
        /// </summary>
        private void CategoryMatchesGridView_MouseUp(object sender, MouseEventArgs e)
        {
            var hitInfo = CategoryMatchesGridView.CalcHitInfo(e.Location);
            if (hitInfo.InRowCell)
            {
                if (hitInfo.Column == CurrentAttributeColumn)
                {
                    var row = CategoryMatchesGridView.GetRow(hitInfo.RowHandle) as ProductDefinitionScore;
                    if (row != null)
                    {
                        var item = new HierarchyTreeListItem
                        {
                            ID = Guid.Empty,
                            RealId = row.Rule.PropertyId,
                            Name = row.Rule.PropertyName,
                            ParentID = row.Rule.DefinitionId,
                            RealParentId = row.Rule.DefinitionId,
                            ItemType = NodeType.Property
                        };
                        OnEditButtonPressed(item, EventArgs.Empty);
                    }
                }
                else if (hitInfo.Column == CurrentExpressionColumn)
                {
                    var row = CategoryMatchesGridView.GetRow(hitInfo.RowHandle) as ProductDefinitionScore;
                    if (row != null)
                    {
                        var item = new HierarchyTreeListItem
                        {
                            ID = Guid.Empty,
                            RealId = row.Rule.InputId,
                            RealParentId = row.Rule.PropertyId,
                            ItemType = row.Rule.Type == RuleMatchType.RegEx ? NodeType.Regexp : NodeType.VocabularyWord
                        };
                        OnEditButtonPressed(item, EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Rows of currentMatchedRules whose text span overlaps the span of the focused category
        /// match are painted light salmon. The list is rebuilt on each RowStyle call, which happens
        /// once per row drawn.
        /// </summary>
        private void CrossedMatchesGridView_RowStyle(object sender, RowStyleEventArgs e)
        {
            var view = sender as GridView;
            var match = CategoryMatchesGridView.GetFocusedRow() as ProductDefinitionScore;
            var intersectedRows = new List<ProductDefinitionScore>();
            // A span m overlaps the focused match in three cases: m starts inside [Start, Finish),
            // m covers the whole match, or m ends inside (Start, Finish]. For a match spanning 10
            // to 20, spans 15–25, 5–30 and 5–12 are marked. Spans 20–30 and 0–10 only touch the
            // match, so they fail all three tests. The match itself is excluded by the m != match
            // test.
            if (match != null)
                intersectedRows = currentMatchedRules.FindAll(
                    m =>
                        m != match && (m.StartPos >= match.StartPos && m.StartPos < match.FinishPos ||
                                       m.StartPos <= match.StartPos && m.FinishPos >= match.FinishPos ||
                                       m.FinishPos > match.StartPos && m.FinishPos <= match.FinishPos));
            // Negative row handles, such as group rows, are never colored. With no focused
            // category row the list stays empty, so nothing is highlighted.
            if (e.RowHandle >= 0 && intersectedRows.Cast<object>().Contains(view.GetRow(e.RowHandle)))
                e.Appearance.BackColor = Color.LightSalmon;
        }

        /// <summary>
        /// Only the first rule in RulesWithExpression is used. A row whose list is null or empty is
        /// ignored.
        /// </summary>
        private void FuzzySimilarWordsGrid_MouseUp(object sender, MouseEventArgs e)
        {
            var hitInfo = FuzzySimilarWordsView.CalcHitInfo(e.Location);
            if (hitInfo.InRowCell)
            {
                if (hitInfo.Column == colFuzzyAttributes)
                {
                    var row = FuzzySimilarWordsView.GetRow(hitInfo.RowHandle) as SimilarRulesForWord;
                    if (row != null && row.Rules.RulesWithExpression != null && row.Rules.RulesWithExpression.Count > 0)
                    {
                        // The attribute column opens the first rule's property, with its
                        // definition as both ParentID and RealParentId, as in the other grids.
                        var item = new HierarchyTreeListItem
                        {
                            ID = Guid.Empty,
                            RealId = row.Rules.RulesWithExpression.First().PropertyId,
                            Name = row.Rules.RulesWithExpression.First().PropertyName,
                            ParentID = row.Rules.RulesWithExpression.First().DefinitionId,
                            RealParentId = row.Rules.RulesWithExpression.First().DefinitionId,
                            ItemType = NodeType.Property
                        };
                        OnEditButtonPressed(item, EventArgs.Empty);
                    }
                }
                else if (hitInfo.Column == colFuzzyRuleName)
                {
                    var row = FuzzySimilarWordsView.GetRow(hitInfo.RowHandle) as SimilarRulesForWord;
                    if (row != null && row.Rules.RulesWithExpression != null && row.Rules.RulesWithExpression.Count > 0)
                    {
                        // The rule-name column opens an Attribute item named after the row's word.
                        // RealId is the rule's InputId and ParentID is its PropertyId, and
                        // RealParentId is left unset.
                        var item = new HierarchyTreeListItem
                        {
                            ID = Guid.Empty,
                            RealId = row.Rules.RulesWithExpression.First().InputId,
                            ParentID = row.Rules.RulesWithExpression.First().PropertyId,
                            Name = row.Word,
                            ItemType = NodeType.Attribute
                        };
                        OnEditButtonPressed(item, EventArgs.Empty);
                    }
                }
            }
        }
    }
}
