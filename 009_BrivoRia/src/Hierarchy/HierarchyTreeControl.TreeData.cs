/*
 * Builds and maintains the data behind the hierarchy tree list and the raw-text editor beside it.
 * CreateItemDefinitionTree flattens hierarchy nodes into records linked by ID and ParentID, which
 * the tree list binds to; level 0 text fragments become Column rows under the node they are linked
 * to. Before edits and refreshes, the focused record's RealId, the expanded records and the top
 * visible row are saved in fields tagged with the current category id, and they are only restored
 * while that same category is loaded. CreateHighlightingDictionary and FillRichTextEditor place
 * the level 0 text in the editor, color words by match state, and build fuzzy, acronym, plural,
 * vowel-removal and abridgement suggestions against vocabulary-word rules, caching variations and
 * distances across calls. CreateInputFilterRelation links a dropped text fragment to an attribute,
 * either directly or through a selection dialog, and then announces the hierarchy change.
 */
using GardeLio.DataMatch;
using BrivoRia.Analysis;
using BrivoRia.BusinessLayer;
using BrivoRia.BusinessLayer.Entities;
using BrivoRia.BusinessLayer.Interfaces;
using BrivoRia.BusinessLayer.Services;
using BrivoRia.Core.Dictionary;
using BrivoRia.Core.Entities;
using BrivoRia.Core.Entities.Data;
using BrivoRia.Core.Entities.Security;
using BrivoRia.Core.Extensions;
using BrivoRia.Core.DefinitionHierarchy;
using BrivoRia.Core.Exeptions;
using BrivoRia.Core.Helpers;
using BrivoRia.Core.Settings;
using BrivoRia.Dialogs;
using BrivoRia.Storage;
using MathNet.Numerics.LinearAlgebra;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraLayout;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using ProductMatch.Common.UI.Controls;
using ProductMatch.Common.UI.Help;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Windows.Threading;

namespace BrivoRia.Hierarchy
{
    public partial class HierarchyTreeControl : BaseUserControl, IControlHelp
    {
        /// <summary>
        /// Saves the focus and expansion state before raising the event, so the tree can be put
        /// back after the handler changes the hierarchy. If the focused record is a regexp and its
        /// parent record is also a regexp, the handler receives the parent. Nested regexp rows are
        /// therefore edited through their enclosing regexp. The handler receives null when nothing
        /// is focused or when GetListItemByNode rejects the node.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        private void DoOnEditButtonPressed()
        {
            SaveSelectedNode();
            RememberExpandedNodes();
            if (OnEditButtonPressed != null)
            {
                var currentItem = GetListItemByNode(treeListDefinition.FocusedNode);
                if (currentItem != null && currentItem.ItemType == NodeType.Regexp)
                {
                    // The parent record replaces the focused one only when it is also a regexp;
                    // otherwise the focused regexp record is kept.
                    var newTtem = (HierarchyTreeListAdvanceItem)treeListDefinition.GetDataRecordByNode(treeListDefinition.FocusedNode.ParentNode);
                    if (newTtem.ItemType == NodeType.Regexp)
                    {
                        currentItem = newTtem;
                    }
                }
                OnEditButtonPressed(currentItem, EventArgs.Empty);
            }
        }
        
        /// <summary>
        /// Works the same way as DoOnEditButtonPressed, but for delete. State is saved first, and a
        /// regexp nested under another regexp resolves to that parent before the delete handler is
        /// called.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        private void DoOnDeleteButtonPressed()
        {
            SaveSelectedNode();
            RememberExpandedNodes();
            if (OnDeleteButtonPressed != null)
            {
                var currentItem = GetListItemByNode(treeListDefinition.FocusedNode);
                if (currentItem != null && currentItem.ItemType == NodeType.Regexp)
                {
                    var newTtem = (HierarchyTreeListAdvanceItem)treeListDefinition.GetDataRecordByNode(treeListDefinition.FocusedNode.ParentNode);
                    if (newTtem.ItemType == NodeType.Regexp)
                    {
                        currentItem = newTtem;
                    }
                }
                OnDeleteButtonPressed(currentItem, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Returns the bound record for a tree node, or null for a null node. The caller must
        /// accept null, since both the edit and delete handlers can pass it on.
        /// </summary>
        private HierarchyTreeListAdvanceItem GetListItemByNode(TreeListNode node)
        {
            if (node == null)
            {
                return null;
            }
            //item edited in combobox removes children, return null to suppress exception
            if (!node.HasChildren && node.ParentNode == null && node.FirstNode == null)
            {
                // The test covers any root-level node that has no children, not only a node left
                // over from a combobox edit. All such nodes yield null here.
                return null;
            }
            return (HierarchyTreeListAdvanceItem)treeListDefinition.GetDataRecordByNode(node);
        }

        /// <summary>
        /// Reloads the tree list from its bound list. Unless skipNodeRestoring is true, the focused
        /// record and the expanded records are captured first. CreateItemDefinitionTree passes true
        /// because it has just rebuilt the list, and the old nodes no longer describe it.
        /// </summary>
        private void RefreshData(bool skipNodeRestoring = false)
        {
            HierarchyTreeListAdvanceItem currentItem = null;

            if (!skipNodeRestoring)
            {
                RememberExpandedNodes();
                SaveSelectedNode();
            }
            // RefreshDataSource recreates the nodes from the bound records. Saved state therefore
            // refers to records and ids, never to node objects.
            treeListDefinition.RefreshDataSource();
            if (!skipNodeRestoring && currentItem != null)
            {
                RestoreExpandedNodes();
                RestoreSelectedNode();
            }
        }

        /// <summary>
        /// Stores the focused record's RealId in selectedItemId, or Guid.Empty when no usable
        /// record is focused. RestoreSelectedNode treats Guid.Empty as nothing to restore. RealId
        /// is used rather than ID because Column rows get a fresh ID each time the tree is rebuilt,
        /// while RealId keeps the database id.
        /// </summary>
        private void SaveSelectedNode()
        {
            var selectedItem = GetListItemByNode(treeListDefinition.FocusedNode);
            if (selectedItem != null)
            {
                selectedItemId = selectedItem.RealId;
            }
            else selectedItemId = Guid.Empty;
        }

        /// <summary>
        /// Searches all nodes with FindAndExpandNode for the saved RealId. Three things are
        /// required: a non-empty tree, a saved id, and a category id recorded at save time that
        /// still equals currentCategoryId. This keeps a selection from one category from being
        /// applied to another.
        /// </summary>
        private void RestoreSelectedNode()
        {
            if (selectedItemId != Guid.Empty && treeListDefinition.Nodes.Count > 0
                && currentCategoryId == expandedCategoryId && expandedCategoryId != Guid.Empty)
            {
                var operation = new FindAndExpandNode(selectedItemId);
                treeListDefinition.NodesIterator.DoOperation(operation);
            }
        }

        /// <summary>
        /// Re-expands the remembered records with ExpandNodes and scrolls back to the saved top
        /// row. It uses the same category guard as RestoreSelectedNode. An empty expanded list
        /// skips the scroll as well.
        /// </summary>
        private void RestoreExpandedNodes()
        {
            if (expandedNodes.Count > 0 && currentCategoryId == expandedCategoryId
                && expandedCategoryId != Guid.Empty)
            {
                var operation = new ExpandNodes(expandedNodes, treeListDefinition);
                treeListDefinition.NodesIterator.DoOperation(operation);
                treeListDefinition.TopVisibleNodeIndex = topTreeItem;
            }
        }

        /// <summary>
        /// Recursive. The top call, with nodes null, records the scroll position, tags the snapshot
        /// with currentCategoryId, clears the list and starts from the root nodes. Recursive calls
        /// pass a child collection and append to the list. Only expanded nodes are recorded, and
        /// only their children are visited. Example: A is expanded, its child B is collapsed, and
        /// B's child C is expanded. Only A is recorded, because B's subtree is never entered.
        /// </summary>
        private void RememberExpandedNodes(TreeListNodes nodes = null)
        {
            topTreeItem = treeListDefinition.TopVisibleNodeIndex;

            expandedCategoryId = currentCategoryId;
            
            if (nodes == null)
            {
                nodes = treeListDefinition.Nodes;
                expandedNodes.Clear();
            }

            foreach (TreeListNode node in nodes)
            {
                HierarchyTreeListAdvanceItem item = null;

                if (node.Expanded)
                {
                    item = (HierarchyTreeListAdvanceItem)treeListDefinition.GetDataRecordByNode(node);
                    expandedNodes.Add(item);
                }

                // item is non-null only for an expanded node, so collapsed branches stop the
                // descent here.
                if (item != null && node.HasChildren)
                {
                    RememberExpandedNodes(node.Nodes);
                }
            }
        }

        /// <summary>
        /// Clears the bound list and the highlighting dictionary, then converts each hierarchy node
        /// into one HierarchyTreeListAdvanceItem. Nodes above level 0 keep DbId as ID. Their
        /// runtime type selects ItemType and LevelType, and each definition node overwrites
        /// currentCategoryId, so the last definition in the list wins. Level 0 nodes are text
        /// fragments.
        /// </summary>
        private void CreateItemDefinitionTree(IList<IHierarchyNode> hierarchy, List<HierarchyTreeListAdvanceItem> source)
        {
            // Character offset of each level 0 fragment within the text that PrepareRichTextEditor
            // builds, where fragments are joined by single spaces. Example: fragments "red" and
            // "box" get offsets 0 and 4.
            int textPosition = 0;
            source.Clear();
            highlightWord.ClearDictionary();

            if (hierarchy != null)
            {
                foreach (IHierarchyNode item in hierarchy)
                {
                    // Compares against ID. ID equals DbId only for non-Column records, because
                    // Column rows carry a fresh Guid. So a node is skipped when a non-Column
                    // record with its DbId already exists, and the first occurrence wins.
                    if (source.Any(i => i.ID == item.DbId))
                    {
                        continue;
                    }
                    
                    var dto = new HierarchyTreeListAdvanceItem();
                    
                    //Filling up all data for TreeList
                    if (item.Level > 0)
                    {
                        dto.RealId = item.DbId;
                        dto.RealParentId = item.Parent == null ? dto.ID : item.Parent.DbId;
                        dto.ID = item.DbId;
                        dto.Name = item.Name;
                        // A node without a parent gets its own ID as ParentID.
                        dto.ParentID = item.Parent == null ? dto.ID : item.Parent.DbId;
                        dto.IsError = item.Error != null;
                        dto.Weight = string.Empty;
                        if (item is DefinitionNode)
                        {
                            dto.ItemType = NodeType.Definition;
                            dto.LevelType = TreeLevelType.Definition;
                            currentCategoryId = item.DbId;
                        }
                        else if (item is PropertyNode)
                        {
                            var prop = (item as PropertyNode);
                            dto.ItemType = NodeType.Property;
                            dto.LevelType = TreeLevelType.Attribute;
                            dto.IsExclude = prop.IsExcluded;
                            dto.IsDisabled = prop.IsDisabled;
                            // A weight of zero is shown as empty text rather than "0".
                            dto.Weight = prop.Weight == 0 ? "" : prop.Weight.ToString();
                        }
                        else if (item is RegexpNode)
                        {
                            dto.ItemType = NodeType.Regexp;
                            dto.LevelType = TreeLevelType.KeyWord;
                        }
                        else if (item is VocabularyWordNode)
                        {
                            dto.ItemType = NodeType.VocabularyWord;
                            dto.LevelType = TreeLevelType.KeyWord;
                        }

                        source.Add(dto);
                    }
                    else
                    {
                        // A level 0 fragment gets a row only if it has a parent, and the row
                        // becomes a Column child of that parent's record. Fragments without a
                        // parent produce no row, but they still advance textPosition below, so the
                        // offsets of later fragments stay aligned with the joined text.
                        if (item.Parent != null)
                        {
                            dto.RealId = item.DbId;
                            dto.RealParentId = item.Parent == null ? dto.ID : item.Parent.DbId;
                            // A new Guid is generated on every build, so a Column row's ID is not
                            // stable across rebuilds. RealId keeps the node's DbId.
                            dto.ID = Guid.NewGuid();
                            dto.Name = item.Name;
                            dto.ParentID = item.Parent.DbId;
                            dto.ItemType = NodeType.Column;
                            dto.LevelType = TreeLevelType.KeyWord;
                            dto.IsError = item.Error != null;
                            source.Add(dto);
                            // The offset is set after Add. The list holds the same object, so the
                            // value is still visible to the bound tree.
                            dto.positionInText = textPosition;
                        }

                        // Advances by the fragment length plus the single separating space.
                        // Example: after "red" the offset moves from 0 to 4.
                        textPosition += item.Name.Length + 1;
                    }
                }
            }
            // Rebinds without capturing state, because the previous nodes no longer match the
            // rebuilt list.
            RefreshData(true);
        }

        /// <summary>
        /// attrItems is the target attribute row and textItems is the dropped text row. Its Name
        /// becomes the vocabulary word, or the sample shown in the dialog. Both paths pass
        /// attrItems.RealId and attrItems.RealParentId to the controller. A successful change
        /// resets the analysis rules and ends with SendHierarchyChangedEvent.
        /// </summary>
        private void CreateInputFilterRelation(HierarchyTreeListAdvanceItem attrItems,
            HierarchyTreeListAdvanceItem textItems, bool isRegularExpression)
        {
            Guid ruleDefinitionId = attrItems.RealId;
            // Quick path: with QuickDragDrop enabled and no regular expression, the text is added
            // as a vocabulary word at once, with no dialog.
            if (AnalyseSettings.Current.QuickDragDrop && !isRegularExpression)
            {
                using (var srv = ServiceFactory.CreateVocabularyService(false))
                {
                    try
                    {
                        srv.AddVocabularyWord(ruleDefinitionId, attrItems.RealParentId, new List<string>() { textItems.Name }, null, false);
                    }
                    catch (StringTooLongException ex)
                    {
                        // A word that is too long is reported in a message box. The method then
                        // returns before the rules are reset and before the hierarchy-changed
                        // event is sent.
                        System.Windows.Forms.MessageBox.Show(this, ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    DMController.ResetAnalyzeRules();
                }
            }
            else
            {
                using (var dialog = new InputFilterSelectorDialog())
                {
                    dialog.SampleInput = textItems.Name;
                    dialog.FullSampleInput = AnalisisText;
                    dialog.IsRegexp = isRegularExpression;

                    // Cancelling the dialog returns with nothing changed and no event sent.
                    if (dialog.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }

                    if (dialog.IsRegexp)
                    {
                        // The dialog may switch between regexp and word mode, so its IsRegexp
                        // decides which link is made, not the original argument.
                        DMController.AddExistingRegexp(ruleDefinitionId,
                            attrItems.RealParentId, new List<Guid>() { dialog.SelectedRegexpId }, new List<Guid>());
                    }
                    else
                    {
                        // Finds the vocabulary word's id by exact text within the current
                        // session's project, and links that existing word to the attribute.
                        var vocabWordId = DMController.DataContext.VocabularyWords
                            .FirstOrDefault(w => w.Word == dialog.SelectedWord && w.ProjectId == Session.Current.CurrentProject.Id).Id;
                        DMController.AddExistingWord(ruleDefinitionId, attrItems.RealParentId, new List<Guid>() { vocabWordId }, new List<Guid>());
                    }
                    DMController.ResetAnalyzeRules();
                    // On the dialog path, the controller's regexpTreeForParent is cleared together
                    // with the rules reset. The quick path does not clear it.
                    DMController.regexpTreeForParent = null;
                }
            }
            DMController.SendHierarchyChangedEvent();
        }

        /// <summary>
        /// Expands the tree to the given level type by applying ExpandTreeLevel to every node
        /// through the tree's node iterator.
        /// </summary>
        private void ExpandToLevel(TreeLevelType level)
        {
            var operation = new ExpandTreeLevel(treeListDefinition, level);
            treeListDefinition.NodesIterator.DoOperation(operation);
        }

        /// <summary>
        /// Walks level 0 fragments in order. Each fragment is searched for in the raw data starting
        /// at the end of the previous match, so repeated words map to successive occurrences.
        /// Example: the data "red box red" with fragments red, box, red gives positions 0, 4 and 8.
        /// The color follows this order of precedence: excluded, then linked item (no color), then
        /// a fragment with a parent (keyword), then everything else (cannot be matched). A null
        /// hierarchy clears the dictionary instead.
        /// </summary>
        private void CreateHighlightingDictionary(IList<IHierarchyNode> hierarchy)
        {
            int previousEndPosition = 0;
            int newPos = 0;

            if (hierarchy != null)
            {
                foreach (IHierarchyNode item in hierarchy)
                {
                    //every item on level 0 is a full text
                    if (item.Level == 0)
                    {
                        newPos = CurrentRawData.Data.IndexOf(item.Name, previousEndPosition);
                        //Color words/phrases
                        if (item.IsExcluded)
                            highlightWord.AddWord(item.Name, WordType.Excluded, newPos);
                        else if (item.LinkedItem != null)
                            highlightWord.AddWord(item.Name, WordType.None, newPos);
                        else if (item.Parent != null)
                            highlightWord.AddWord(item.Name, WordType.KeyWord, newPos);
                        else
                            highlightWord.AddWord(item.Name, WordType.CanNotBeMatched, newPos);

                        // The next search starts right after this match. Example: "box" found at 4
                        // sets the start to 7.
                        previousEndPosition = newPos + item.Name.Length;
                    }
                }
            }
            else
            {
                highlightWord.ClearDictionary();
            }
        }

        /// <summary>
        /// Joins the names of level 0 nodes, each followed by one space, including a trailing
        /// space. A null hierarchy gives an empty string. This is the layout that textPosition and
        /// sourcePosition count against.
        /// </summary>
        private string PrepareRichTextEditor(IList<IHierarchyNode> hierarchy)
        {
            var sb = new StringBuilder();

            if (hierarchy != null)
            {
                //every item on level 0 is a full text
                foreach (IHierarchyNode item in hierarchy.Where(item => item.Level == 0))
                {
                    sb.Append(item.Name);
                    sb.Append(" ");
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Clears the highlight positions and loads the editor with AnalisisText when showKeyWord
        /// is set, otherwise with the raw data. With no raw data the editor is emptied. When
        /// suggestions are disabled, the grid is unbound and the method returns before any
        /// highlighting is refreshed. Otherwise it builds the suggestion list, marks the words that
        /// received suggestions, runs the highlighter and binds the grid.
        /// </summary>
        private void FillRichTextEditor(IList<IHierarchyNode> hierarchy)
        {
            highlightWord.ClearHighlightPosition();

            //Sets RirchTextbox to a basic view
            if (CurrentRawData != null)
            {
                richEditRawData.Document.Text = showKeyWord ? AnalisisText:CurrentRawData.Data;
            }
            else
            {
                richEditRawData.Document.Text = "";
            }

            if (!AnalyseSettings.Current.ProposeSuggestions)
            {
                SuggestionGrid.DataSource = null;
                return;
            }

            var suggestions = new List<Suggestion>();
            if (CurrentRawData != null)
            {
                Dictionary<string, RulesElementForDictionary> rules;
                // Only vocabulary-word rules are used. With the category flag set, a rule is kept
                // only if at least one of its expressions belongs to currentCategoryId.
                if (_suggestionsOnlyFromMatchedCategoryRules)
                {
                    rules = DMController.AnalyzeRules.Where(r => r.Value.Type == RuleMatchType.VocabularyWord && r.Value.RulesWithExpression.Where(rx => rx.DefinitionId == currentCategoryId).Count() > 0)
                        .ToDictionary(x => x.Key, x => x.Value);
                }
                else
                {
                    rules = DMController.AnalyzeRules.Where(r => r.Value.Type == RuleMatchType.VocabularyWord)
                        .ToDictionary(x => x.Key, x => x.Value);
                }

                // Offset of the current level 0 fragment in the joined text, advanced below in the
                // same way as textPosition in CreateItemDefinitionTree.
                int sourcePosition = 0;
                foreach (var kvp in rules)
                {
                    // Each variation list is generated once per rule text and option, and cached
                    // in dictionaries that live across calls. The variations are uppercased so
                    // that comparing them with the uppercased source word ignores case.
                    if (_suggestionOptions.HasFlag(SuggestionOptions.Acronym) && !wordAcronums.ContainsKey(kvp.Key))
		            {
                         List<string> similarWord = StringExtensions.GenerateVariations(kvp.Key, GenerationOptions.Acronym).Select(s => s.ToUpper()).ToList();
                            wordAcronums.Add(kvp.Key, similarWord);
		            }
                    if (_suggestionOptions.HasFlag(SuggestionOptions.Plurals) && !wordPlurals.ContainsKey(kvp.Key))
		            {
                         List<string> similarWord = StringExtensions.GenerateVariations(kvp.Key, GenerationOptions.Plurals).Select(s => s.ToUpper()).ToList();
                            wordPlurals.Add(kvp.Key, similarWord);
		            }
                    if (_suggestionOptions.HasFlag(SuggestionOptions.RemoveVowels) && !wordRemoveVowels.ContainsKey(kvp.Key))
		            {
                         List<string> similarWord = StringExtensions.GenerateVariations(kvp.Key, GenerationOptions.RemoveVowels).Select(s => s.ToUpper()).ToList();
                            wordRemoveVowels.Add(kvp.Key, similarWord);
		            }
                    if (_suggestionOptions.HasFlag(SuggestionOptions.SingleAbridgement) && !wordAbridgements.ContainsKey(kvp.Key))
		            {
                         List<string> similarWord = StringExtensions.GenerateVariations(kvp.Key, GenerationOptions.Abridgment).Select(s => s.ToUpper()).ToList();
                            wordAbridgements.Add(kvp.Key, similarWord);
		            }
                }

                if (hierarchy != null)
                {
                    foreach (IHierarchyNode item in hierarchy)
                    {
                        // Only word nodes are checked against the rules. Every node still advances
                        // sourcePosition if it is at level 0.
                        if (item is WordNode)
                        {
                            string source = item.Name;
                            string sourceUpper = source.ToUpper();

                            Guid parentId = Guid.Empty;

                            if (item.Parent != null)
                            {
                                parentId = item.Parent.DbId;
                            }

                            // Suggestion count before this word. The difference decides
                            // IsSuggested below.
                            int countOrg = suggestions.Count;

                            foreach (var kvp in rules)
                            {
                                // The fuzzy distance is computed only when the lengths differ by
                                // at most 3. Example: "colour" (6) against "col" (3) is measured,
                                // against "co" (2) it is not. The variation checks below run for
                                // every rule regardless of length.
                                if (Math.Abs(source.Length - kvp.Key.Length) <= 3)
                                {
                                    double distance;
                                    WordPair wp = new WordPair(source, kvp.Key);
                                    // Distances are cached per WordPair across calls, so a source
                                    // and rule pair is measured once.
                                    if (wordDistances.ContainsKey(wp))
                                    {
                                        distance = wordDistances[wp];
                                    } else
                                    {
                                        distance = StringDistance.GetDistance(source, kvp.Key);
                                        wordDistances.Add(wp, distance);
                                    }

                                    // A fuzzy suggestion is made only when the distance is
                                    // strictly greater than _fuzzyLevel. One suggestion is added
                                    // per expression of the rule, limited to currentCategoryId
                                    // when the category flag is set.
                                    if (distance > _fuzzyLevel)
                                    {
                                        foreach (var sr in kvp.Value.RulesWithExpression)
                                        {
                                            if (!_suggestionsOnlyFromMatchedCategoryRules || (_suggestionsOnlyFromMatchedCategoryRules && sr.DefinitionId == currentCategoryId))
                                            {
                                                // AlreadyMatched is true when the word's parent DbId
                                                // equals the expression's InputId. A word without a
                                                // parent compares as Guid.Empty.
                                                bool isMatched = parentId == sr.InputId;
                                                suggestions.Add(new Suggestion()
                                                {
                                                    SourceText = source,
                                                    SimilarRule = kvp.Key,
                                                    ProposedAttribute = sr.PropertyName,
                                                    ProposedCategory = sr.DefinitionName,
                                                    AlreadyMatched = isMatched,
                                                    SimilarType = "Fuzzy Matches",
                                                    StartPosition = sourcePosition
                                                    ,MatchedPos = item.StartPosition
                                                });
                                            }
                                        }
                                    }
                               
                                }

                                if (_suggestionOptions.HasFlag(SuggestionOptions.Acronym))
                                {
                                    // Every cached variation equal to the source adds its own set
                                    // of suggestions. Two equal variations of one rule therefore
                                    // produce duplicate entries.
                                    foreach (var val in wordAcronums[kvp.Key])
                                    {
                                        if (sourceUpper == val)
                                        {
                                            foreach (var sr in kvp.Value.RulesWithExpression)
                                            {
                                                if (!_suggestionsOnlyFromMatchedCategoryRules || (_suggestionsOnlyFromMatchedCategoryRules && sr.DefinitionId == currentCategoryId))
                                                {
                                                    bool isMatched = parentId == sr.InputId;
                                                    suggestions.Add(new Suggestion()
                                                    {
                                                        SourceText = source,
                                                        SimilarRule = kvp.Key,
                                                        ProposedAttribute = sr.PropertyName,
                                                        ProposedCategory = sr.DefinitionName,
                                                        AlreadyMatched = isMatched,
                                                        SimilarType = "Acronum",
                                                        StartPosition = sourcePosition
                                                        ,MatchedPos = item.StartPosition
                                                    });
                                                }
                                            }
                                        }
                                    }
                                }
                                if (_suggestionOptions.HasFlag(SuggestionOptions.Plurals))
                                {
                                    // Same matching as the acronym block, using the plural
                                    // variations.
                                    foreach (var val in wordPlurals[kvp.Key])
                                    {
                                        if (sourceUpper == val)
                                        {
                                            foreach (var sr in kvp.Value.RulesWithExpression)
                                            {
                                                if (!_suggestionsOnlyFromMatchedCategoryRules || (_suggestionsOnlyFromMatchedCategoryRules && sr.DefinitionId == currentCategoryId))
                                                {
                                                    bool isMatched = parentId == sr.InputId;
                                                    suggestions.Add(new Suggestion()
                                                    {
                                                        SourceText = source,
                                                        SimilarRule = kvp.Key,
                                                        ProposedAttribute = sr.PropertyName,
                                                        ProposedCategory = sr.DefinitionName,
                                                        AlreadyMatched = isMatched,
                                                        SimilarType = "Plural",
                                                        StartPosition = sourcePosition
                                                        ,MatchedPos = item.StartPosition
                                                    });
                                                }
                                            }
                                        }
                                    }
                                }
                                if (_suggestionOptions.HasFlag(SuggestionOptions.RemoveVowels))
                                {
                                    // Same matching as the acronym block, using the vowel-removed
                                    // variations.
                                    foreach (var val in wordRemoveVowels[kvp.Key])
                                    {
                                        if (sourceUpper == val)
                                        {
                                            foreach (var sr in kvp.Value.RulesWithExpression)
                                            {
                                                if (!_suggestionsOnlyFromMatchedCategoryRules || (_suggestionsOnlyFromMatchedCategoryRules && sr.DefinitionId == currentCategoryId))
                                                {
                                                    bool isMatched = parentId == sr.InputId;
                                                    suggestions.Add(new Suggestion()
                                                    { 
                                                        SourceText = source,
                                                        SimilarRule = kvp.Key,
                                                        ProposedAttribute = sr.PropertyName,
                                                        ProposedCategory = sr.DefinitionName,
                                                        AlreadyMatched = isMatched,
                                                        SimilarType = "Remove Vowels",
                                                        StartPosition = sourcePosition
                                                        ,MatchedPos = item.StartPosition
                                                    });
                                                }
                                            }
                                        }
                                    }
                                }
                                if (_suggestionOptions.HasFlag(SuggestionOptions.SingleAbridgement))
                                {
                                    // Same matching as the acronym block, using the abridgement
                                    // variations.
                                    foreach (var val in wordAbridgements[kvp.Key])
                                    {
                                        if (sourceUpper == val)
                                        {
                                            foreach (var sr in kvp.Value.RulesWithExpression)
                                            {
                                                if (!_suggestionsOnlyFromMatchedCategoryRules || (_suggestionsOnlyFromMatchedCategoryRules && sr.DefinitionId == currentCategoryId))
                                                {
                                                    bool isMatched = parentId == sr.InputId;
                                                    suggestions.Add(new Suggestion()
                                                    {
                                                        SourceText = source,
                                                        SimilarRule = kvp.Key,
                                                        ProposedAttribute = sr.PropertyName,
                                                        ProposedCategory = sr.DefinitionName,
                                                        AlreadyMatched = isMatched,
                                                        SimilarType = "Abridgement",
                                                        StartPosition = sourcePosition
                                                        ,MatchedPos = item.StartPosition
                                                    });
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            // Flags the word by whether this pass added any suggestions for it.
                            // Words with none are reset to false, so flags from a previous pass do
                            // not linger.
                            if (suggestions.Count - countOrg > 0)
                            {
                                (item as WordNode).IsSuggested = true;
                            } else
                            {
                                (item as WordNode).IsSuggested = false;
                            }
                        }

                        // Advances by the name plus its separator, for level 0 nodes only. Each
                        // suggestion's StartPosition therefore holds the offset reached when its
                        // word was visited.
                        if (item.Level == 0)
                        {
                            sourcePosition += item.Name.Length + 1;
                        }
                    }
                }

                // The hierarchy is cached only when raw data is present.
                _cachedHierarchy = hierarchy;
            }

            _previousSelectedWord = null;

            // Marking happens before the highlighter runs. The highlight positions are then
            // cleared again and the highlighter is executed.
            MarkSuggestions(suggestions);

            highlightWord.ClearHighlightPosition();
            highlightWord.ForceExecute();

            // The grid is bound to the new list, which is empty when there is no raw data.
            SuggestionGrid.DataSource = suggestions;
        }
    }
}
