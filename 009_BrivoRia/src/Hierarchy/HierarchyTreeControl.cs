/*
 * Hosts a WinForms user control that shows a product-definition hierarchy as a tree, along with
 * raw-data text and several grids of matched, unmatched, grouped and fuzzy-similar rules.
 * ShowTreePageViewHiererchy is the main entry point. It rebuilds the bound tree list from the
 * hierarchy, fills the rich-text editor, splits the supplied rule scores across the grids, and
 * then restores expansion and selection. The master view registers toolbar commands through
 * Initialize. It then asks RefreshCommandState to enable or disable each command, based on the
 * tree item returned by CurrentTreeListItem. The DoOn... invokers save tree state and raise the
 * public events with the chosen item as sender.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using BrivoRia.BusinessLayer.Entities;
using System.Linq;

using BrivoRia.Core;
using BrivoRia.Core.Entities;
using BrivoRia.Core.Entities.Data;
using ProductMatch.Common.UI.Controls;
using BrivoRia.Core.DefinitionHierarchy;

using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraEditors;
using DevExpress.XtraPrinting.Native;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.Services;

using System.Collections.Concurrent;
using ProductMatch.Common.UI.Help;
using BrivoRia.Core.Settings;
using DevExpress.XtraEditors.Repository;
using ProductMatch.Common.UI.Contracts;

using BrivoRia.Core.Dictionary;
using BrivoRia.Core.Utils;
#endregion

namespace BrivoRia.Hierarchy
{
	public partial class HierarchyTreeControl : BaseUserControl, IControlHelp
	{
        #region Fields

        /// <summary>
        /// Starts as true and is not read anywhere in this control's shown members.
        /// </summary>
        private bool _suggestionsOnlyFromMatchedCategoryRules = true;
        private GridHitInfo downHitInfo;
        /// <summary>
        /// The tree's data source. The same list instance is bound in the constructor, then cleared
        /// and refilled on each ShowTreePageViewHiererchy call. RefreshCommandState treats an empty
        /// list as "no hierarchy loaded".
        /// </summary>
        private List<BrivoRia.BusinessLayer.Entities.HierarchyTreeListAdvanceItem> itemDefSource = new List<BrivoRia.BusinessLayer.Entities.HierarchyTreeListAdvanceItem>();
        private readonly List<HierarchyTreeListItem> expandedNodes = new List<HierarchyTreeListItem>();

        private Dictionary<WordPair, double> wordDistances = new Dictionary<WordPair, double>();
        private Dictionary<string, List<string>> wordAcronums = new Dictionary<string, List<string>>();
        private Dictionary<string, List<string>> wordPlurals = new Dictionary<string, List<string>>();
        private Dictionary<string, List<string>> wordRemoveVowels = new Dictionary<string, List<string>>();
        private Dictionary<string, List<string>> wordAbridgements = new Dictionary<string, List<string>>();

        /// <summary>
        /// Created over the raw-data editor's document in the constructor. It is swapped in as that
        /// editor's ISyntaxHighlightService.
        /// </summary>
        private CustomSyntaxHighlightService highlightWord;
        private string AnalisisText;
        /// <summary>
        /// Set from the rawData argument at the start of each ShowTreePageViewHiererchy call,
        /// before any of the tree or editor helpers run.
        /// </summary>
        private BrivoRia.Core.Entities.Data.RawData CurrentRawData;
        /// <summary>
        /// Holds the scores passed to ShowTreePageViewHiererchy. The matched and crossed grids are
        /// bound to filters over this list.
        /// </summary>
        private List<ProductDefinitionScore> currentMatchedRules;
        private Guid currentCategoryId = Guid.Empty;
        private Guid expandedCategoryId = Guid.Empty;
        private int topTreeItem = 0;
        private Guid selectedItemId = Guid.Empty;
        /// <summary>
        /// When not null, CurrentTreeListItem uses this node in preference to the tree's focused
        /// node.
        /// </summary>
        private DevExpress.XtraTreeList.Nodes.TreeListNode selectedNode;
        private bool doubleClick;
        /// <summary>
        /// Selects between raw-text and keyword display. The constructor syncs both menu checks,
        /// both bar checks and the status caption from this value.
        /// </summary>
        private bool showKeyWord = false;
        /// <summary>
        /// Drives whether the save button is enabled. It is false at construction, so save starts
        /// disabled.
        /// </summary>
        private bool changedRawData =false;
        
        /// <summary>
        /// Mirrors the fuzzy-level spin edit, which is initialised from this value in the
        /// constructor.
        /// </summary>
        private Double _fuzzyLevel;
		private IList<IHierarchyNode> _cachedHierarchy;
		private KeyWordDictionary _previousSelectedWord;
        private SuggestionOptions _suggestionOptions;
        #endregion

        #region Designer fields

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl3;
        private DevExpress.XtraTreeList.TreeList treeListDefinition;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListName;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListType;
        private System.Windows.Forms.ContextMenuStrip cmsTreePageView;
        private System.Windows.Forms.ToolStripMenuItem tsmiAdd;
        private System.Windows.Forms.ToolStripMenuItem tsmiAddDefinition;
        private System.Windows.Forms.ToolStripMenuItem tsmiAddProperty;
        private System.Windows.Forms.ToolStripMenuItem tsmiAddRegexp;
        private System.Windows.Forms.ToolStripMenuItem tsmiAddVocabularyWord;
        private System.Windows.Forms.ToolStripMenuItem tsmiEdit;
        private System.Windows.Forms.ToolStripMenuItem tsmiDelete;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem tsmiShowProperties;
        private System.Windows.Forms.ToolStripMenuItem tsmiShowAttributes;
        private System.Windows.Forms.ToolStripMenuItem tsmiShowKeyWord;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem tsmiExpandAll;
        private System.Windows.Forms.ToolStripMenuItem tsmiCollapseAll;
        private System.Windows.Forms.ToolStripMenuItem tsmiExpandNode;
        private System.Windows.Forms.ToolStripMenuItem tsmiCollapseNode;
        private System.Windows.Forms.ToolStripMenuItem tsmiCollapseAllButThis;
        private System.Windows.Forms.ContextMenuStrip cmsRichEditRawData;
        private System.Windows.Forms.ToolStripMenuItem tsmiChoiceRawText;
        private System.Windows.Forms.ToolStripMenuItem tsmiChoiceKeyWords;
        private DevExpress.XtraBars.BarManager BarManager;
        private DevExpress.XtraBars.Bar ToolBar;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarSubItem NewHierarchyItem;
        private DevExpress.XtraBars.BarButtonItem NewDefinition;
        private DevExpress.XtraBars.BarButtonItem NewAttribute;
        private DevExpress.XtraBars.BarButtonItem NewRegxp;
        private DevExpress.XtraBars.BarButtonItem NewVocabularyWord;
        private DevExpress.XtraBars.BarSubItem bsiShowLevel;
        private DevExpress.XtraBars.BarButtonItem bbiShowProperties;
        private DevExpress.XtraBars.BarButtonItem bbiShowAttributes;
        private DevExpress.XtraBars.BarButtonItem bbiShowKeyWord;
        private DevExpress.XtraBars.BarSubItem bsiExpandCollapse;
        private DevExpress.XtraBars.BarButtonItem bbiExpandAll;
        private DevExpress.XtraBars.BarButtonItem bbiCollapseAll;
        private DevExpress.XtraBars.BarButtonItem bbiExpandNode;
        private DevExpress.XtraBars.BarButtonItem bbiCollapseNode;
        private DevExpress.XtraBars.BarButtonItem bbiCollapseAllButThis;
        private DevExpress.XtraBars.BarButtonItem DeleteHierarchyItem;
        private DevExpress.XtraBars.BarButtonItem EditHierarchyItem;
        private DevExpress.XtraBars.BarButtonItem bbiSave;
        private DevExpress.XtraBars.BarSubItem bsiShowData;
        private DevExpress.XtraBars.BarCheckItem bciRawData;
        private DevExpress.XtraBars.BarCheckItem bciKeyWord;
        private DevExpress.XtraBars.BarStaticItem bsiTextMessage;
        private DevExpress.XtraTab.XtraTabControl CategoryMatchesGrid;
        private DevExpress.XtraTab.XtraTabPage xtpRawData;
        private DevExpress.XtraTab.XtraTabPage xtpKeyWord;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraTab.XtraTabPage xtpMatches;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraGrid.GridControl MatchesGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView CategoryMatchesGridView;
        private DevExpress.XtraGrid.Columns.GridColumn CurrentRegexpColumn;
        private DevExpress.XtraGrid.Columns.GridColumn CurrentStartPosColumn;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private DevExpress.XtraGrid.GridControl CrossedMatchesGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView CrossedMatchesGridView;
        private DevExpress.XtraGrid.Columns.GridColumn CrossAttributeColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit repositoryItemHyperLinkEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn CrossRuleTypeColumn;
        private DevExpress.XtraGrid.Columns.GridColumn CrossAttributeWeightColumn;
        private DevExpress.XtraGrid.Columns.GridColumn CrossExpressionColumn;
        private DevExpress.XtraTab.XtraTabPage xtpGroupMatches;
        private DevExpress.XtraGrid.GridControl GroupMatchGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView GroupMatchGridView;
        private DevExpress.XtraGrid.Columns.GridColumn colCategory;
        private DevExpress.XtraGrid.Columns.GridColumn colAttribute;
        private DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit repositoryItemHyperLinkEdit2;
        private DevExpress.XtraGrid.Columns.GridColumn colRuleType;
        private DevExpress.XtraGrid.Columns.GridColumn colWeight;
        private DevExpress.XtraGrid.Columns.GridColumn colIsRequired;
        private DevExpress.XtraGrid.Columns.GridColumn colIsExclude;
        private DevExpress.XtraGrid.Columns.GridColumn colExpression;
        private DevExpress.XtraGrid.Columns.GridColumn colText;
        private DevExpress.XtraGrid.Columns.GridColumn colStartPos;
        private DevExpress.XtraGrid.Columns.GridColumn CurrentAttributeColumn;
        private DevExpress.XtraGrid.Columns.GridColumn CurrentExpressionColumn;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit repositoryItemHyperLinkEdit3;
        private DevExpress.XtraGrid.Columns.GridColumn CurrentAttributeTypeColumn;
        private DevExpress.XtraGrid.Columns.GridColumn CurrentRuleTypeColumn;
        private DevExpress.XtraGrid.Columns.GridColumn CurrentAttributeWeightColumn;
        private DevExpress.XtraGrid.Columns.GridColumn CrossAttributeTypeColumn;
        private DevExpress.XtraGrid.Columns.GridColumn CrossStartPositionColumn;
        private DevExpress.XtraGrid.Columns.GridColumn CrossRawTextColumn;
        private DevExpress.XtraTab.XtraTabPage xtpFuzzySimilarWords;
        private DevExpress.XtraGrid.GridControl FuzzySimilarWordsGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView FuzzySimilarWordsView;
        private DevExpress.XtraGrid.Columns.GridColumn colFuzzyWord;
        private DevExpress.XtraGrid.Columns.GridColumn colFuzzyAttributes;
        private DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit repositoryItemHyperLinkEdit4;
        private DevExpress.XtraGrid.Columns.GridColumn colFuzzyRuleName;
        private DevExpress.XtraGrid.Columns.GridColumn colFuzzy;
        private DevExpress.XtraGrid.Columns.GridColumn colFuzzyExpression;
        private DevExpress.XtraGrid.Columns.GridColumn colFuzzyWordPosition;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private DevExpress.XtraEditors.GroupControl groupControl4;
        private DevExpress.XtraRichEdit.RichEditControl richEditRawData;
        private DevExpress.XtraEditors.GroupControl groupControl3;
        private DevExpress.XtraGrid.GridControl SuggestionGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView SuggestionView;
        private DevExpress.XtraGrid.Columns.GridColumn SourceTextColumn;
        private DevExpress.XtraGrid.Columns.GridColumn SimilarRuleColumn;
        private DevExpress.XtraGrid.Columns.GridColumn ProposedAttributeColumn;
        private DevExpress.XtraGrid.Columns.GridColumn SimilarTypeColumn;
        private DevExpress.XtraGrid.Columns.GridColumn AlreadyMatchedColumn;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SpinEdit SpinEditFuzzyLevel;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraGrid.Columns.GridColumn StartPositionColumn;
        private DevExpress.XtraGrid.Columns.GridColumn MatchedPosColumn;
        private DevExpress.XtraEditors.CheckEdit CheckEditSuggestOnlyFromSelectedCategory;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.CheckedComboBoxEdit CheckedComboBoxSuggestedSources;
        private DevExpress.XtraGrid.Columns.GridColumn ProposedDefinitionColumn;

        #endregion


        /// <summary>
        /// Wires up the designer controls, installs the custom highlighter, binds the tree to
        /// itemDefSource, and sets toggle and status items to match the initial showKeyWord and
        /// changedRawData values.
        /// </summary>
        public HierarchyTreeControl()
		{
            InitializeComponent();

			// Add our own syntax highlight service.
			highlightWord = new CustomSyntaxHighlightService(richEditRawData.Document);

            // Puts the raw-data editor in its simple view before the highlight service is swapped
            // in.
            richEditRawData.ActiveViewType = RichEditViewType.Simple;
            // Replaces the editor's built-in syntax highlight service with highlightWord, so
            // highlighting of the raw data goes through the custom service.
            richEditRawData.ReplaceService<ISyntaxHighlightService>(highlightWord);
            treeListDefinition.DataSource = itemDefSource;
            // With showKeyWord false, the raw-text menu item and bar check end up checked and the
            // keyword ones unchecked. The four assignments keep the two pairs mutually exclusive.
            tsmiChoiceRawText.Checked = !showKeyWord;
            tsmiChoiceKeyWords.Checked = showKeyWord;
            bciKeyWord.Checked = showKeyWord;
            bciRawData.Checked = !showKeyWord;
            richEditRawData.ReadOnly = true;

            // Caption and enabled state both follow showKeyWord. With the default of false, the
            // caption reads "Editable" and the item is enabled.
            bsiTextMessage.Caption = showKeyWord ? "Not editable" : "Editable";
            bsiTextMessage.Enabled= !showKeyWord;
            bbiSave.Enabled = changedRawData;
            
            currentMatchedRules = new List<ProductDefinitionScore>();
            // The default fuzzy level is 0.95. It is cast to decimal because the spin edit's Value
            // is decimal, so the control shows 0.95.
            _fuzzyLevel = 0.95;
            SpinEditFuzzyLevel.Value = (decimal)_fuzzyLevel;
            // Both caches start empty and are only set elsewhere.
            _cachedHierarchy = null;
            _previousSelectedWord = null;
        }

		#region OnAddDefinitionButtonPressed event

		/// <summary>
		/// Occurs when AddDefinition button is pressed.
		/// </summary>
		[Category("Options View")]
		public event EventHandler OnAddDefinitionButtonPressed;

		#endregion

		#region OnAddPropertyButtonPressed event

		/// <summary>
		/// Occurs when AddProperty button is pressed.
		/// </summary>
		[Category("Custom events")]
		public event EventHandler OnAddPropertyButtonPressed;

		#endregion

		#region OnAddRegexpButtonPressed event

		/// <summary>
		/// Occurs when AddRegexp button is pressed.
		/// </summary>
		[Category("Custom events")]
		public  event EventHandler OnAddRegexpButtonPressed;

		#endregion

		#region OnAddVocabularyWordButtonPressed event

		/// <summary>
		/// Occurs when AddVocabularyWord button is pressed.
		/// </summary>
		[Category("Custom events")]
		public event EventHandler OnAddVocabularyWordButtonPressed;

		#endregion

		#region OnEditButtonPressed event

		/// <summary>
		/// Occurs when Edit button is pressed.
		/// </summary>
		[Category("Custom events")]
		public event EventHandler OnEditButtonPressed;

		#endregion

		#region OnDeleteButtonPressed event

		/// <summary>
		/// Occurs when Delete button is pressed.
		/// </summary>
		[Category("Custom events")]
		public event EventHandler OnDeleteButtonPressed;

		#endregion

        #region functions

        /// <summary>
        /// Rebuilds everything the control shows for one raw-data record. It refills the tree and
        /// editor, binds the matched and crossed rule grids from currentMatches, flattens defList
        /// into the group grid, and filters similarRules into the fuzzy grid. It finishes by
        /// expanding to keyword level and restoring the saved expansion and selection.
        /// currentMatches and defList must be non-null, because both are enumerated
        /// unconditionally.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public void ShowTreePageViewHiererchy(IList<IHierarchyNode> hierarchy, Core.Entities.Data.RawData rawData, bool keepCurrentDefinition,
            List<ProductDefinitionScore> currentMatches,
            Dictionary<CategoryScore, List<ProductDefinitionScore>> defList,
            Dictionary<string, List<SimilarRulesForWord>> similarRules)
        {

            // Fresh lists are built on every call, so the group and fuzzy grids are bound to new
            // instances each time rather than accumulating rows.
            List<ProductDefinitionScore> lstDefs = new List<ProductDefinitionScore>();
            List<SimilarRulesForWord> allsimilarFuzzy = new List<SimilarRulesForWord>();

            try
            {
                // Shows a wait cursor for the whole rebuild. The finally block resets it even if a
                // step throws.
                Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                // The tree is bound to this same list instance, so both the list and the tree
                // nodes are cleared before CreateItemDefinitionTree fills the list again.
                itemDefSource.Clear();
                treeListDefinition.ClearNodes();
                
                CurrentRawData = rawData;
                CreateItemDefinitionTree(hierarchy, itemDefSource);

                // Re-assigns the now refilled list as the data source so the tree picks up the new
                // items.
                treeListDefinition.DataSource = itemDefSource;

                CreateHighlightingDictionary(hierarchy);
                AnalisisText = PrepareRichTextEditor(hierarchy);
                FillRichTextEditor(hierarchy);


                currentMatchedRules = currentMatches;

                // A score lands in exactly one of the two grids, depending on IsMatch. For
                // example, three scores with IsMatch true, true, false give two rows under matches
                // and one under crossed. Where is deferred, so each grid enumerates
                // currentMatchedRules when it reads its source.
                MatchesGridControl.DataSource = currentMatchedRules.Where(m => m.IsMatch);
                CrossedMatchesGrid.DataSource = currentMatchedRules.Where(m => !m.IsMatch);

                MatchesGridControl.RefreshDataSource();

                // Concatenates the score lists of every category into one flat list in key
                // enumeration order, keeping duplicates. Categories with 2 and 3 scores yield 5
                // rows in the group grid.
                foreach (var categorKey in defList.Keys)
                {
                    var lst2 = defList[categorKey];
                    lstDefs.AddRange(lst2);
                }
                
                // With a null hierarchy, the fuzzy tab's visibility and data source are left as
                // they were from the previous call.
                if (hierarchy != null)
                {
                    List<System.Guid> findCategoryRulesId = new List<Guid>();
                    // Collects the distinct DbId values of the vocabulary-word nodes in the
                    // hierarchy being shown.
                    findCategoryRulesId = hierarchy.Where(i => i is VocabularyWordNode)
                                               .Select(r => r.DbId)
                                               .Distinct().ToList();

                    // The fuzzy tab is visible only when fuzzy search is enabled in the settings.
                    // When it is disabled, similarRules is never read.
                    xtpFuzzySimilarWords.PageVisible = AnalyseSettings.Current.EnableFuzzySearch;
                    if (AnalyseSettings.Current.EnableFuzzySearch)
                    {
                        similarRules.Keys.ForEach(i =>
                        {
                            // Keeps only similar words whose vocabulary id is absent from the
                            // hierarchy. If the hierarchy holds ids A and B and the candidates
                            // point at A and C, only the C candidate is added. An empty id list
                            // keeps every candidate.
                            allsimilarFuzzy.AddRange(similarRules[i].Where(w => findCategoryRulesId.All(r => r != w.WocabularyWordId)));

                        });

                        FuzzySimilarWordsGrid.DataSource = allsimilarFuzzy;
                        FuzzySimilarWordsGrid.RefreshDataSource();
                    }
                }
                
                GroupMatchGrid.DataSource = lstDefs;
                GroupMatchGrid.RefreshDataSource();

                treeListDefinition.RefreshDataSource();
                treeListDefinition.Refresh();
                // Expands to keyword level first. The remembered expansion and the saved selection
                // are then applied on top of that baseline.
                ExpandToLevel(TreeLevelType.KeyWord);

                RestoreExpandedNodes();
                RestoreSelectedNode();
            }
            finally
            {
                // Runs on both normal completion and exceptions, so the wait cursor never stays
                // set.
                Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        }

		#endregion

		#region IView Members

		/// <summary>
		/// Register commands which can call MasterView (ToolBar or Main menu).
		/// </summary>
		public override void Initialize(IMasterView masterView)
		{
			// Registers seven commands with the master view, each keyed by its bar item's Name,
			// with this control as the owner. RefreshCommandState compares against these same Name
			// values.
			masterView.RegisterUICommand(new UICommand(NewHierarchyItem.Name, NewHierarchyItem, this));
			masterView.RegisterUICommand(new UICommand(NewDefinition.Name, NewDefinition, this));
			masterView.RegisterUICommand(new UICommand(NewAttribute.Name, NewAttribute, this));
			masterView.RegisterUICommand(new UICommand(NewRegxp.Name, NewRegxp, this));
			masterView.RegisterUICommand(new UICommand(NewVocabularyWord.Name, NewVocabularyWord, this));
			masterView.RegisterUICommand(new UICommand(EditHierarchyItem.Name, EditHierarchyItem, this));
			masterView.RegisterUICommand(new UICommand(DeleteHierarchyItem.Name, DeleteHierarchyItem, this));
		}

        /// <summary>
        /// Starts every command at None and only ever switches it to Disabled. Any command name not
        /// tested here stays enabled.
        /// </summary>
        public override void RefreshCommandState(string commandName, out CommandFlag flag)
		{
            flag = CommandFlag.None;

			if (commandName == NewHierarchyItem.Name)
			{
				// Because && binds tighter than ||, this reads as "item present and neither
				// Definition nor Property, or item absent". The result is that NewHierarchyItem
				// stays enabled only when the current item is a Definition or a Property.
				if (CurrentTreeListItem != null &&
                    CurrentTreeListItem.ItemType != NodeType.Definition &&
                    CurrentTreeListItem.ItemType != NodeType.Property ||
					CurrentTreeListItem == null)
				{
                    flag = CommandFlag.Disabled;
				}
			}
			else
				if (commandName == EditHierarchyItem.Name || commandName == DeleteHierarchyItem.Name)
				{
					// For RootHierarchy we disable EditHierarchyItem and DeleteHierarchyItem buttons.
					if (CurrentTreeListItem == null || CurrentTreeListItem.ItemType == NodeType.None)
					{
                        flag = CommandFlag.Disabled;
					}
				}
				else if (commandName == NewAttribute.Name || commandName == NewDefinition.Name)
				{
					// Adding an attribute or definition needs a loaded tree and a current item of
					// type Definition. An empty tree disables it even if an item is somehow
					// current.
					if (itemDefSource == null || itemDefSource.Count == 0)
					{
						flag = CommandFlag.Disabled;
					}
					else
						if (CurrentTreeListItem == null || CurrentTreeListItem.ItemType != NodeType.Definition)
						{
                            flag = CommandFlag.Disabled;
						}
				}
				else
					if (commandName == NewRegxp.Name || commandName == NewVocabularyWord.Name)
					{
						// Adding a regexp or vocabulary word needs a loaded tree and a current
						// item of type Property.
						if (itemDefSource == null || itemDefSource.Count == 0)
						{
                            flag = CommandFlag.Disabled;
						}
						else
							if (CurrentTreeListItem == null || CurrentTreeListItem.ItemType != NodeType.Property)
							{
                                flag = CommandFlag.Disabled;
							}
					}

		}

		/// <summary>
		/// Resolves the list item for selectedNode when that is set, and otherwise for the tree's
		/// focused node. It is recomputed through GetListItemByNode on every access, including
		/// several times within one RefreshCommandState call.
		/// </summary>
		public BrivoRia.BusinessLayer.Entities.HierarchyTreeListAdvanceItem CurrentTreeListItem
		{
			get
			{
				return GetListItemByNode(selectedNode == null? treeListDefinition.FocusedNode : selectedNode);
			}
		}

        /// <summary>
        /// Shows the suggestions section by setting the splitter to 488, or hides it by setting the
        /// splitter to 0. Hidden also fixes the splitter, so the user cannot drag the section open.
        /// </summary>
        public void UpdateSuggestionsPanelVisibility(bool isVisible)
        {
            splitContainerControl1.SplitterPosition = isVisible ? 488 : 0; //0 será no visible o abrir la seccion de Suggestions
            splitContainerControl1.IsSplitterFixed = !isVisible;
        }

		#endregion

		#region Invokers

		/// <summary>
		/// Helper function to invoke OnAddDefinitionButtonPressed event.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		private void DoOnAddDefinitionButtonPressed()
		{
			// Saves the selection and remembers expansion before the event handler runs, even when
			// nobody is subscribed. ShowTreePageViewHiererchy later calls RestoreExpandedNodes and
			// RestoreSelectedNode after rebuilding the tree.
			SaveSelectedNode();
			RememberExpandedNodes(null);

			if (OnAddDefinitionButtonPressed != null)
			{
				HierarchyTreeListAdvanceItem selectedItem = GetListItemByNode(treeListDefinition.FocusedNode);
				// An attribute whose parent record is also an attribute is replaced by that parent
				// as the event sender. An attribute under a definition, or any other node type, is
				// sent as is.
				if (selectedItem.ItemType == NodeType.Attribute)
				{
					// GetDataRecordByNode returns object, so the parent's bound record is cast
					// back to the list item type before its ItemType is checked.
					var parentListItem = (HierarchyTreeListAdvanceItem)treeListDefinition.GetDataRecordByNode(treeListDefinition.FocusedNode.ParentNode);
					if (parentListItem.ItemType == NodeType.Attribute)
					{
						selectedItem = parentListItem;
					}
				}
				// The chosen tree item, not this control, is passed as the sender, so handlers
				// read the target item from the sender argument.
				OnAddDefinitionButtonPressed(selectedItem, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Helper function to invoke OnAddPropertyButtonPressed event.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		private void DoOnAddPropertyButtonPressed()
		{
			// Follows the same sequence as DoOnAddDefinitionButtonPressed: save tree state, pick
			// the item (climbing from a nested attribute to its attribute parent), then raise
			// OnAddPropertyButtonPressed with that item as sender.
			SaveSelectedNode();
			RememberExpandedNodes(null);

			if (OnAddPropertyButtonPressed != null)
			{
				HierarchyTreeListAdvanceItem selectedItem = GetListItemByNode(treeListDefinition.FocusedNode);
				if (selectedItem.ItemType == NodeType.Attribute)
				{
					var parentListItem = (HierarchyTreeListAdvanceItem)treeListDefinition.GetDataRecordByNode(treeListDefinition.FocusedNode.ParentNode);
					if (parentListItem.ItemType == NodeType.Attribute)
					{
						selectedItem = parentListItem;
					}
				}
				OnAddPropertyButtonPressed(selectedItem, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Helper function to invoke OnAddVocabularyWordButtonPressed event.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		private void DoOnAddVocabularyWordButtonPressed()
		{
			// Uses the same state-saving and attribute-parent substitution as the other add
			// invokers, then raises OnAddVocabularyWordButtonPressed with the chosen item as
			// sender.
			SaveSelectedNode();
			RememberExpandedNodes(null);

			if (OnAddVocabularyWordButtonPressed != null)
			{
				HierarchyTreeListAdvanceItem selectedItem = GetListItemByNode(treeListDefinition.FocusedNode);
				if (selectedItem.ItemType == NodeType.Attribute)
				{
					var parentListItem = (HierarchyTreeListAdvanceItem)treeListDefinition.GetDataRecordByNode(treeListDefinition.FocusedNode.ParentNode);
					if (parentListItem.ItemType == NodeType.Attribute)
					{
						selectedItem = parentListItem;
					}
				}
				OnAddVocabularyWordButtonPressed(selectedItem, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Helper function to invoke OnAddRegexpButtonPressed event.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		private void DoOnAddRegexpButtonPressed()
		{
			// Uses the same state-saving and attribute-parent substitution as the other add
			// invokers, then raises OnAddRegexpButtonPressed with the chosen item as sender.
			SaveSelectedNode();
			RememberExpandedNodes(null);

			if (OnAddRegexpButtonPressed != null)
			{
				HierarchyTreeListAdvanceItem selectedItem = GetListItemByNode(treeListDefinition.FocusedNode);
				if (selectedItem.ItemType == NodeType.Attribute)
				{
					var parentListItem = (HierarchyTreeListAdvanceItem)treeListDefinition.GetDataRecordByNode(treeListDefinition.FocusedNode.ParentNode);
					if (parentListItem.ItemType == NodeType.Attribute)
					{
						selectedItem = parentListItem;
					}
				}
				OnAddRegexpButtonPressed(selectedItem, EventArgs.Empty);
			}
		}

		#endregion              
        
	}
}
