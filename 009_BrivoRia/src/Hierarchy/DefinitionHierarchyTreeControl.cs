/*
 * Shows the current project's category (definition) and attribute (property) hierarchy in a
 * DevExpress TreeList. Children are loaded on demand through the nested DefinitionData class and a
 * cached definition service. Add, edit, delete, enable/disable, attribute drag-copy and word drops
 * go through dialogs and the service, then reset DMController caches and call ReloadData.
 * ReloadData rebuilds the data source and restores the focused node, the expanded definitions and
 * the scroll position saved just before it. Typing in the filter box starts a one-second timer
 * that swaps in a filtered flat hierarchy. The Filter button shows check boxes; the checked items,
 * kept in rulesFilter, feed GetRulesFilter and the XML export, and nothing loads until Activated
 * runs with a current project.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using BrivoRia.BusinessLayer.Entities;
using BrivoRia.BusinessLayer.Services;
using BrivoRia.Core;
using BrivoRia.Core.Entities;
using BrivoRia.Core.Entities.Data;
using BrivoRia.Core.Entities.Security;
using BrivoRia.Core.Settings;
using BrivoRia.Core.Utils;
using BrivoRia.Entity;
using BrivoRia.EventArguments;
using BrivoRia.Hierarchy.Definitions;
using BrivoRia.Storage.MsSqlStorage;
using BrivoRia.Vocabulary;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.StyleFormatConditions;
using DevExpress.XtraWaitForm;
using ProductMatch.Common.UI.Contracts;
using ProductMatch.Common.UI.Controls;
using DefinitionHierarchy = BrivoRia.Core.DefinitionHierarchy;

namespace BrivoRia.Hierarchy
{
    /// <summary>
    /// Overrides the BaseUserControl hooks Initialize, RefreshCommandState, ReloadData, Activated
    /// and Closing, which take part in the host's command and activation cycle.
    /// </summary>
    public class DefinitionHierarchyTreeControl : BaseUserControl
    {
        #region Static Members
        /// <summary>
        /// Delay between the last filter edit and BeginFiltering. Each edit disposes the pending
        /// timer and starts a new one, so only a pause of this length lets filtering run.
        /// </summary>
        private const int FilterDelayMilliseconds = 1000;
        #endregion

        #region Dynamic Members

        #region Public Members
        public DefinitionHierarchyTreeControl()
        {
            InitializeComponent();

            // With dynamic loading the TreeList asks DefinitionData for a node's children only
            // when that node is expanded, so large hierarchies are not fetched all at once.
            TreeList.EnableDynamicLoading = true;

            // A project switch reaches OnSessionChanged, which clears isActivated and re-runs
            // Activated to load the new project's tree.
            DMController.SessionChanged += OnSessionChanged;
            // Must follow InitializeComponent because the panel is parented to TreeList, which
            // only exists after the designer code has run.
            InitProgressPanel();
        }
        #endregion
        #region Local Members
        /// <summary>
        /// One-shot System.Threading.Timer whose callback runs on a pool thread, which is why
        /// BeginFiltering marshals its work to the UI thread.
        /// </summary>
        private System.Threading.Timer filterDelay;
        /// <summary>
        /// RealId of the item to focus after a reload, written by SaveSelectedNode or SaveNode;
        /// Guid.Empty means RestoreSelectedNode does nothing.
        /// </summary>
        private Guid selectedItemId;
        /// <summary>
        /// Definition items that were expanded when RememberExpandedNodes last ran;
        /// RestoreExpandedNodes replays them after the data source is rebuilt.
        /// </summary>
        private readonly List<HierarchyTreeListItem> expandedNodes = new List<HierarchyTreeListItem>();
        /// <summary>
        /// TopVisibleNodeIndex captured with the expanded nodes, so the scroll position comes back
        /// after RestoreExpandedNodes.
        /// </summary>
        private int topTreeItem;
        private HierarchyTreeListItem itemToSelect;
        /// <summary>
        /// False until Activated has run with a current project; ReloadData returns at once while
        /// it is false, and OnSessionChanged clears it to force a full reactivation.
        /// </summary>
        private bool isActivated;
        private Guid? lastProjectId;
        /// <summary>
        /// Shared by every DefinitionData child request and created there on first use; Activated
        /// sets it to null so the next request creates a new service.
        /// </summary>
        private IDefinitionService virtualTreeDefinitionService;

        /// <summary>
        /// Copied from the attribute dialog after an edit; while true, DoOnEditButtonPressed does
        /// not reload the tree after a property edit.
        /// </summary>
        private bool rulesDisabledStateUpdateProcessStarted;
        /// <summary>
        /// Items whose nodes are checked while check boxes are shown, refreshed on every
        /// AfterCheckNode. Read by GetRulesFilter, RestoreCheckedNodes and the export handler.
        /// </summary>
        private List<HierarchyTreeListItem> rulesFilter = new List<HierarchyTreeListItem>();
        /// <summary>
        /// Overlay shown by Activated and hidden again at the end of ReloadDataInvoke.
        /// </summary>
        private ProgressPanel progressPanel;
        #endregion
        #region Public properties
        public HierarchyTreeListItem CurrentTreeListItem
        {
            // Data record of the focused node, or null when no node has focus.
            get { return GetListItemByNode(TreeList.FocusedNode); }
        }

        public Guid RecipientDefinition { get; set; }

        public string FilterText
        {
            get
            {
                // Yields null for a null edit value or for text that is empty after trimming, so
                // callers test only for null; "  abc " comes back as "abc".
                string text = null;
                if (FilterTextEdit.EditValue != null)
                {
                    text = FilterTextEdit.EditValue.ToString().Trim();
                    if (string.IsNullOrWhiteSpace(text))
                        text = null;
                }
                return text;
            }
            // Sets the raw value without trimming; the getter trims it on read.
            set { FilterTextEdit.EditValue = value; }
        }

        /// <summary>
        /// Read only by ContextMenuStrip_Opening: when false, the "Use for matching" and "Set
        /// category as Preferred" items stay hidden.
        /// </summary>
        public bool AllowMatch { get; set; }

        /// <summary>
        /// Depth-first collection of a definition's subtree from the service with no filter text.
        /// With isAttribute true only properties are added; with false every item is added,
        /// definitions included. Each child definition is then walked the same way. Example: A
        /// holds p1 and child definition B, and B holds p2. With true this yields [p1, p2]; with
        /// false it yields [p1, B, p2], assuming the service returns p1 before B.
        /// </summary>
        private void GetAllChildAttributes(HierarchyTreeListItem def, IDefinitionService definitionService, List<PropDefHierarchyItem> selectedProperty, bool isAttribute)
        {
            var itemsFiltered = definitionService.GetPropDefHierarchy(null, def.RealId);
            selectedProperty.AddRange(itemsFiltered.Where(p => p.ItemType == DefinitionHierarchy.NodeType.Property || !isAttribute));
            // ToList takes a copy of the definition children before recursing, so the recursion
            // does not enumerate the query while lists grow.
            foreach (var item in itemsFiltered.Where(i => i.ItemType == DefinitionHierarchy.NodeType.Definition).ToList())
                GetAllChildAttributes(item, definitionService, selectedProperty, isAttribute);
        }

        /// <summary>
        /// Expands the checked items into the properties they cover. It returns null when check
        /// boxes are hidden or nothing is checked. Checked properties are taken as they are. For a
        /// checked definition, each loaded child that is not itself checked has its subtree
        /// fetched. A definition with no loaded children has its whole subtree fetched from the
        /// service. The one service instance is shared by every recursive call.
        /// </summary>
        public List<PropDefHierarchyItem> GetRulesFilter(bool isAttribute = true)
        {
            if (!ShowCheckBoxes || rulesFilter == null || rulesFilter.Count == 0)
                return null;

            var rules = new List<PropDefHierarchyItem>();
            // One service is opened for the whole loop and disposed when the using block ends.
            using (var definitionService = ServiceFactory.CreateDefinitionService())
                foreach (var item in rulesFilter)
                {
                    if (item.ItemType == DefinitionHierarchy.NodeType.Property)
                        rules.Add(item);
                    else
                    {
                        if (item.Children != null)
                        {
                            foreach (var child in item.Children)
                            {
                                // Children that are checked themselves are skipped here because
                                // they appear in rulesFilter and are expanded on their own pass of
                                // the loop.
                                if (!rulesFilter.Select(r => r.RealId).Contains(child.RealId))
                                {
                                    var selectedProperty = new List<PropDefHierarchyItem>();
                                    GetAllChildAttributes(child, definitionService, selectedProperty, isAttribute);
                                    rules.AddRange(selectedProperty);
                                }
                            }
                        }
                        // Children is filled only when DefinitionData serves a definition's
                        // children, so an unexpanded definition lands here and its subtree is read
                        // from the service.
                        if (item.Children == null || item.Children.Count == 0)
                        {
                            var selectedProperty = new List<PropDefHierarchyItem>();
                            GetAllChildAttributes(item, definitionService, selectedProperty, isAttribute);
                            rules.AddRange(selectedProperty);
                        }
                    }
                }
            return rules;
        }
        /// <summary>
        /// Property record captured in TreeList_BeforeDragNode and cleared in TreeList_DragDrop
        /// once an attribute copy completes.
        /// </summary>
        private HierarchyTreeListItem DragNode { get; set; }
        /// <summary>
        /// Definition that owns DragNode, read from the service when the drag starts. It serves as
        /// the source definition for CopyProperty.
        /// </summary>
        private BrivoRia.Storage.MsSqlStorage.Definition DefinitionForDragNode { get; set; }

        /// <summary>
        /// Mirrors the TreeList check box option and also acts as the "filter mode on" flag tested
        /// by GetRulesFilter, RefreshCommandState and the menus.
        /// </summary>
        private bool ShowCheckBoxes
        {
            get { return TreeList.OptionsView.ShowCheckBoxes; }
            set { TreeList.OptionsView.ShowCheckBoxes = value; }
        }

        #endregion
        #region Public Custom Events

        /// <summary>
        /// Raised through DoOnUseForHierarchyPressed when "Use for matching" is picked from the
        /// context menu.
        /// </summary>
        [Category("Custom events")]
        public event EventHandler OnUseForHierarchyViewPressed;
        /// <summary>
        /// Raised after a dragged attribute has been copied to a drop target and the definition
        /// caches updated.
        /// </summary>
        [Category("Custom events")]
        public event EventHandler OnDragDropProcess;
        /// <summary>
        /// Raised when "Set category as Preferred" is picked from the context menu.
        /// </summary>
        [Category("Custom events")]
        public event EventHandler OnSetPrefferedDefinition;
        /// <summary>
        /// Raised after dropped words have been saved through DMController.AddNewWords. The
        /// arguments carry the target property id, or Guid.Empty for a definition, plus the words
        /// and variation options.
        /// </summary>
        [Category("Custom events")]
        public event EventHandler<WordsAddedEventArgs> OnWordsAddedToAttribute;
        #endregion
        #region Public Methods
        /// <summary>
        /// Registers each toolbar command under its item name so the master view can route it, then
        /// syncs the Filter button and the export menu item with the current check box state.
        /// </summary>
        public override void Initialize(IMasterView masterView)
        {
            masterView.RegisterUICommand(new UICommand(MenuNew.Name, MenuNew, this));
            masterView.RegisterUICommand(new UICommand(MenuNewProperty.Name, MenuNewProperty, this));
            masterView.RegisterUICommand(new UICommand(MenuNewDefinition.Name, MenuNewDefinition, this));
            masterView.RegisterUICommand(new UICommand(MenuEdit.Name, MenuEdit, this));
            masterView.RegisterUICommand(new UICommand(DeleteButton.Name, DeleteButton, this));
            masterView.RegisterUICommand(new UICommand(FilterButton.Name, FilterButton, this));
            masterView.RegisterUICommand(new UICommand(ExportPartProjectButton.Name, ExportPartProjectButton, this));

            FilterButton.Down = ShowCheckBoxes;
            ExportRulesMenuItem.Visible = ShowCheckBoxes;
            // Recursive checking makes a check on a definition reach its descendant nodes;
            // TreeList_AfterExpand covers children loaded later.
            TreeList.OptionsBehavior.AllowRecursiveNodeChecking = true;
        }

        /// <summary>
        /// Null-safe bridge from a TreeList node to its HierarchyTreeListItem record, used by most
        /// handlers.
        /// </summary>
        public HierarchyTreeListItem GetListItemByNode(TreeListNode node)
        {
            if (node == null)
                return null;

            return (HierarchyTreeListItem)TreeList.GetDataRecordByNode(node);
        }

        /// <summary>
        /// Inspects only the child nodes already created in the tree, so an unexpanded definition
        /// can report false even when the data has subcategories.
        /// </summary>
        public bool HasChildDefinitions(TreeListNode node)
        {
            if (node == null)
                return false;

            foreach (TreeListNode childNode in node.Nodes)
            {
                var childItem = GetListItemByNode(childNode);
                if (childItem.ItemType == DefinitionHierarchy.NodeType.Definition)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Same test as the node overload, but over the Children list that DefinitionData fills on
        /// expansion.
        /// </summary>
        public bool HasChildDefinitions(HierarchyTreeListItem item)
        {
            if (item == null || item.Children == null || item.Children.Count == 0)
                return false;

            foreach (HierarchyTreeListItem childItem in item.Children)
            {
                if (childItem.ItemType == DefinitionHierarchy.NodeType.Definition)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Captures the focused item unless told to skip, reapplies the filter when filter text is
        /// present and refreshes the data source. It then re-focuses the same item by id through
        /// TreeListOperationFindNodeById.
        /// </summary>
        public void RefreshData(bool skipNodeRestoring = false)
        {
            HierarchyTreeListItem item = null;
            if (!skipNodeRestoring)
                item = GetListItemByNode(TreeList.FocusedNode);

            if (!string.IsNullOrEmpty(FilterText))
                BeginFiltering(this);

            // Refreshing rebuilds the nodes and drops focus, which is why the item is taken before
            // this call and searched for afterwards.
            TreeList.RefreshDataSource();

            if (!skipNodeRestoring && item != null)
            {
                var tslfs = new TreeListOperationFindNodeById(item);
                TreeList.NodesIterator.DoOperation(tslfs);
            }
        }

        /// <summary>
        /// Rebuilds the tree in place. Expanded nodes are recorded before the refresh, because the
        /// refresh discards node state. Passing skipSavingSelection keeps an id stored earlier by
        /// SaveNode, for example a newly added item. RefreshData(true) leaves restoring to
        /// RestoreSelectedNode and RestoreExpandedNodes.
        /// </summary>
        public void CreateDefinitionTree(bool skipSavingSelection = false)
        {
            RememberExpandedNodes();
            if (!skipSavingSelection)
                SaveSelectedNode();
            RefreshData(true);
            RestoreSelectedNode();
            RestoreExpandedNodes();
        }

        #region DXG specific
        /// <summary>
        /// Starts each command at None and adds Disabled when needed. New is disabled on a
        /// None-type item, Edit and Delete with no item or a None-type item, New Attribute with no
        /// data source, and Export unless check boxes are shown. Commands not listed stay None.
        /// </summary>
        public override void RefreshCommandState(string commandName, out CommandFlag flag)
        {
            flag = CommandFlag.None;
            if (commandName == MenuNew.Name)
            {
                if (CurrentTreeListItem != null && CurrentTreeListItem.ItemType == DefinitionHierarchy.NodeType.None)
                {
                    flag = flag | CommandFlag.Disabled;
                    return;
                }
            }
            else if (commandName == MenuEdit.Name || commandName == DeleteButton.Name)
            {
                if (CurrentTreeListItem == null || CurrentTreeListItem.ItemType == DefinitionHierarchy.NodeType.None)
                {
                    flag = flag | CommandFlag.Disabled;
                    return;
                }
            }
            else if (commandName == MenuNewProperty.Name)
            {
                if (TreeList.DataSource == null)
                {
                    flag = flag | CommandFlag.Disabled;
                    return;
                }
            }
            else if (commandName == ExportPartProjectButton.Name)
            {
                if (!ShowCheckBoxes)
                    flag = flag | CommandFlag.Disabled;
            }
        }

        /// <summary>
        /// Does nothing before activation and marshals to the UI thread when called from another
        /// thread, since ReloadDataInvoke touches controls.
        /// </summary>
        public override void ReloadData()
        {
            if (!isActivated) return;

            if (InvokeRequired)
                Invoke((MethodInvoker)(ReloadDataInvoke));
            else
                ReloadDataInvoke();
        }

        /// <summary>
        /// Records the expanded nodes and the focused id before replacing the data source, because
        /// a new DefinitionData discards every node. RefreshData(true) skips its own restore, since
        /// the two restore calls use the stored state. A second refresh runs only when something
        /// was restored. The progress panel shown by Activated is hidden at the end.
        /// </summary>
        private void ReloadDataInvoke()
        {
            RememberExpandedNodes();
            SaveSelectedNode();
            TreeList.DataSource = new DefinitionData(this);
            RefreshData(true);
            bool isNodeRestored = RestoreSelectedNode();
            bool isNodesRestored = RestoreExpandedNodes();
            if (isNodeRestored || isNodesRestored)
                TreeList.RefreshDataSource();

            SetProgressPanelVisibility(false);
        }

        /// <summary>
        /// Runs only with a current project and only when not yet active. The cached service is
        /// dropped, and isActivated is set before ReloadData because ReloadData ignores calls while
        /// it is false. The progress panel stays up until ReloadDataInvoke hides it.
        /// </summary>
        public override void Activated()
        {
            if (Session.Current.CurrentProject == null) return;
            if (!isActivated)
            {
                virtualTreeDefinitionService = null;
                isActivated = true;
                SetProgressPanelVisibility(true);
                ReloadData();
            }
        }

        public override void Closing()
        {
        }
        #endregion
        #endregion
        #region Methods and operations
        #region Public Methods
        /// <summary>
        /// Keeps the previous id when no node has focus, so losing focus does not erase the
        /// remembered selection.
        /// </summary>
        public void SaveSelectedNode()
        {
            var item = GetListItemByNode(TreeList.FocusedNode);
            if (item != null)
                selectedItemId = item.RealId;
        }

        /// <summary>
        /// Lets callers choose what gets focused after the next restore; the add dialogs use it to
        /// focus the item they just created.
        /// </summary>
        public void SaveNode(Guid id)
        {
            selectedItemId = id;
        }

        /// <summary>
        /// Resolves the stored id to a hierarchy item through the service and focuses its node. It
        /// returns true whenever the service finds the item, even if no matching node is present in
        /// the tree.
        /// </summary>
        public bool RestoreSelectedNode()
        {
            var restoreNode = false;
            if (selectedItemId != Guid.Empty)
            {
                using (var definitionService = ServiceFactory.CreateDefinitionService(false))
                {
                    var item = definitionService.GetHierarchyForDefinition(selectedItemId);
                    if (item != null)
                    {
                        restoreNode = true;
                        var tslfs = new TreeListOperationFindNodeById(item);
                        TreeList.NodesIterator.DoOperation(tslfs);
                    }
                }
            }
            return restoreNode;
        }

        /// <summary>
        /// Finds the definition's hierarchy item, focuses its node and scrolls so that node becomes
        /// the top visible row. Nothing happens when the service returns null.
        /// </summary>
        public void SelectDefinition(Guid definitionId)
        {
            using (var definitionService = ServiceFactory.CreateDefinitionService(false))
            {
                itemToSelect = definitionService.GetHierarchyForDefinition(definitionId);
                if (itemToSelect != null)
                {
                    var tslfs = new TreeListOperationFindNodeById(itemToSelect);
                    TreeList.NodesIterator.DoOperation(tslfs);
                    if (tslfs.Node != null)
                        TreeList.TopVisibleNodeIndex = TreeList.GetNodeIndex(tslfs.Node);
                }
            }
        }
        #endregion
        #region Private Methods

        /// <summary>
        /// Re-centres the panel on every call because the tree may have been resized, and disables
        /// the whole control while the panel shows. Example: a 200x40 panel over a 383x514 tree is
        /// placed at (91, 237) through integer division.
        /// </summary>
        public void SetProgressPanelVisibility(bool visible)
        {
            progressPanel.Location = new Point(TreeList.Width / 2 - progressPanel.Width / 2, TreeList.Height / 2 - progressPanel.Height / 2);
            progressPanel.Visible = visible;
            Enabled = !visible;
        }

        #region Event Invokation
        /// <summary>
        /// After confirmation it removes all categories and clears regexpTreeForParent plus the
        /// definitions, property-hierarchy and analyse-rule caches held by DMController.
        /// </summary>
        private void DeleteAllDefinitionsButton_ItemClick(
            object sender, ItemClickEventArgs e)
        {
            if (MessageBox.Show(this, @"Are you really want to delete all categories for current project? The operation can't be restored.",
                "Delete Category", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                DMController.RemoveAllCategories(true);
                DMController.regexpTreeForParent = null;
                DMController.ResetDefinitionsInfo();
                DMController.ResetParticularPropDefHierarchy();
                DMController.ResetAnalyzeRules();
            }
        }

        /// <summary>
        /// The DoOn… raisers below check for subscribers and pass this control as the sender.
        /// </summary>
        private void DoOnUseForHierarchyPressed()
        {
            if (OnUseForHierarchyViewPressed != null)
                OnUseForHierarchyViewPressed(this, EventArgs.Empty);
        }

        private void DoOnDragDropProcess()
        {
            if (OnDragDropProcess != null)
                OnDragDropProcess(this, EventArgs.Empty);
        }

        private void DoOnSetPreffferedDefinition()
        {
            if (OnSetPrefferedDefinition != null)
                OnSetPrefferedDefinition(this, EventArgs.Empty);
        }
        private void DoOnWordsAddedToAttribute(Guid propertyId, Guid definitionId, List<string> words, WordVariationGenerationOptions variationGenerationOptions)
        {
            var args = new WordsAddedEventArgs(propertyId, definitionId, words, variationGenerationOptions);
            if (OnWordsAddedToAttribute != null)
                OnWordsAddedToAttribute(this, args);
        }
        #endregion
        #endregion
        #region Control specific methods

        /// <summary>
        /// Picks a SelectImageList index from the item type and its flags. The index 2 set for a
        /// selected node is kept only when no record exists or the type is neither Definition nor
        /// Property. Definitions use the disabled image, otherwise one for focused and one for
        /// unfocused. Properties use a disabled image, otherwise a pair per excluded, required or
        /// plain state, chosen by IsInherited. Example: an unfocused, inherited, required property
        /// gets 13. A focused excluded one gets the same 6 or 4 as a focused plain one.
        /// </summary>
        private void HierarchyTreeList_GetSelectImage(object sender, GetSelectImageEventArgs e)
        {
            if (e.Node.Selected)
                e.NodeImageIndex = 2;

            HierarchyTreeListItem item = GetListItemByNode(e.Node);
            if (item != null)
            {
                // Compares references with the focused record, so only the focused node gets the
                // focused variants.
                bool isSelected = (item == CurrentTreeListItem);
                if (item.ItemType == DefinitionHierarchy.NodeType.Definition)
                {
                    if (item.IsDisabled)
                    {
                        e.NodeImageIndex = 2;
                    }
                    else
                    {
                        e.NodeImageIndex = isSelected ? 1 : 0;
                    }
                }
                else if (item.ItemType == DefinitionHierarchy.NodeType.Property)
                {
                    if (item.IsDisabled)
                    {
                        e.NodeImageIndex = 15;
                    }
                    else if (isSelected)
                    {
                        if (item.IsExclude)
                        {
                            e.NodeImageIndex = (item.IsInherited) ? 6 : 4;
                        }
                        else if (item.IsRequired)
                        {
                            e.NodeImageIndex = (item.IsInherited) ? 11 : 8;
                        }
                        else
                        {
                            e.NodeImageIndex = (item.IsInherited) ? 6 : 4;
                        }
                    }
                    else
                    {
                        if (item.IsExclude)
                        {
                            e.NodeImageIndex = (item.IsInherited) ? 12 : 7;
                        }
                        else if (item.IsRequired)
                        {
                            e.NodeImageIndex = (item.IsInherited) ? 13 : 9;
                        }
                        else
                        {
                            e.NodeImageIndex = (item.IsInherited) ? 5 : 3;
                        }
                    }
                }
            }
        }

        private void MenuEdit_ItemClick(
            object sender, ItemClickEventArgs e)
        {
        }

        /// <summary>
        /// Cache resets come before ReloadData, so the rebuilt tree and the rules read fresh data;
        /// listeners are notified only after the reload.
        /// </summary>
        private void RemoveHiererchyItem()
        {
            if (RemoveItem())
            {
                DMController.ResetAnalyzeRules();
                DMController.ResetDefinitionsInfo();
                DMController.ResetParticularPropDefHierarchy();
                DMController.ResetDefinitionList();
                ReloadData();
                DMController.SendHierarchyChangedEvent();
            }
        }

        /// <summary>
        /// Toolbar and context-menu delete share RemoveHiererchyItem so both follow the same
        /// confirmation path.
        /// </summary>
        private void MenuDelete_ItemClick(
            object sender, ItemClickEventArgs e)
        {
            RemoveHiererchyItem();
        }

        private void deleteMenuItem_Click(object sender, EventArgs e)
        {
            RemoveHiererchyItem();
        }

        /// <summary>
        /// Runs only when the dialog was confirmed. Definition info was already reloaded per id
        /// inside DialogAddNewDefinition, so only the analyse rules are reset here.
        /// </summary>
        private void AddDefinition()
        {
            if (AddNewDefinition())
            {
                DMController.ResetAnalyzeRules();
                ReloadData();
                DMController.SendHierarchyChangedEvent();
            }
        }

        private void MenuNewDefinition_ItemClick(
            object sender, ItemClickEventArgs e)
        {
            AddDefinition();
        }

        private void definitionNewMenuItem_Click(object sender, EventArgs e)
        {
            AddDefinition();
        }

        /// <summary>
        /// Same flow as AddDefinition, for attributes; the new property id was saved for
        /// re-focusing inside DialogAddNewProperty.
        /// </summary>
        private void AddPropery()
        {
            if (AddNewProperty())
            {
                DMController.ResetAnalyzeRules();
                ReloadData();
                DMController.SendHierarchyChangedEvent();
            }
        }

        private void MenuNewProperty_ItemClick(
            object sender, ItemClickEventArgs e)
        {
            AddPropery();
        }

        private void propertyNewMenuItem_Click(object sender, EventArgs e)
        {
            AddPropery();
        }

        /// <summary>
        /// Ignores double-clicks off a node, and hides the hover tooltip so it does not stay over
        /// the edit dialog.
        /// </summary>
        private void TreeList_MouseDoubleClick(object sender,
            MouseEventArgs e)
        {
            if (TreeList.CalcHitInfo(e.Location).Node == null)
                return;

            toolTipController.HideHint();
            DoOnEditButtonPressed();
        }

        private void MenuUseForHierarchyView_Click(object sender, EventArgs e)
        {
            DoOnUseForHierarchyPressed();
        }

        private void setDefinitionAsPrefferedToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DoOnSetPreffferedDefinition();
        }

        private void editMenuItem_Click(object sender, EventArgs e)
        {
            DoOnEditButtonPressed();
        }

        /// <summary>
        /// Cancels the menu when the right-click is not on a node. The matching items need
        /// AllowMatch, a leaf definition and at least one selected source. The export separator
        /// shows only for definitions. The node under the cursor is focused so the menu handlers
        /// act on it through CurrentTreeListItem.
        /// </summary>
        private void ContextMenuStrip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            TreeListHitInfo hitInfo =
                TreeList.CalcHitInfo(TreeList.PointToClient(Cursor.Position));
            if (hitInfo.Node == null)
            {
                e.Cancel = true;
                return;
            }

            HierarchyTreeListItem item = GetListItemByNode(hitInfo.Node);
            using (var definitionService = ServiceFactory.CreateDefinitionService())
            {
                bool notAccess = !AllowMatch ||
                                 !IsLeafDefinition(hitInfo.Node) ||
                                 definitionService.GetSelectedSources() == 0;
                setDefinitionAsPrefferedToolStripMenuItem.Visible = !notAccess;
                MenuUseForHierarchyView.Visible = !notAccess;

                toolStripSeparatorExport.Visible = item.ItemType == DefinitionHierarchy.NodeType.Definition;
            }

            ExportRulesMenuItem.Visible = ShowCheckBoxes;

            TreeList.FocusedNode = hitInfo.Node;
            CheckMenuItemAccess(MenuUseForHierarchyView);
            CheckMenuItemAccess(setDefinitionAsPrefferedToolStripMenuItem);
            CheckMenuItemAccess(addMenuItem);
            CheckMenuItemAccess(editMenuItem);
            CheckMenuItemAccess(deleteMenuItem);
            CheckMenuItemAccess(ExportRulesMenuItem);
        }

        /// <summary>
        /// True for a definition with no definition among its loaded child nodes; attribute
        /// children do not count.
        /// </summary>
        private bool IsLeafDefinition(TreeListNode node)
        {
            if (GetListItemByNode(node).ItemType != DefinitionHierarchy.NodeType.Definition)
                return false;

            foreach (TreeListNode childNode in node.Nodes)
            {
                var childItem = GetListItemByNode(childNode);
                if (childItem.ItemType == DefinitionHierarchy.NodeType.Definition)
                    return false;
            }
            return true;
        }
        #region Tooltip
        /// <summary>
        /// Rebuilds the tooltip on every mouse move over a property, with a new service each time.
        /// The text has the name, "Required" when set, and the weight. A virtual property then
        /// lists the leaf categories under its parent, or "none". An inherited one names the
        /// definition reported by FindDefinitionWithVirtualProperty. Example: "Name:
        /// Color\r\nRequired\r\nWeight: 5\r\n\r\nInherited from: Shoes".
        /// </summary>
        private void TreeList_MouseMove(object sender, MouseEventArgs e)
        {
            TreeListHitInfo hitInfo =
                TreeList.CalcHitInfo(e.Location);
            var node = hitInfo.Node;
            if (node == null)
            {
                toolTipController.HideHint();
                return;
            }
            var recordItem = (HierarchyTreeListItem)TreeList.GetDataRecordByNode(node);
            // Definitions and empty records get no tooltip, and any tooltip still shown from a
            // previous property is hidden.
            if (recordItem == null || recordItem.ItemType != DefinitionHierarchy.NodeType.Property)
            {
                toolTipController.HideHint();
                return;
            }
            
            using (var definitionService = ServiceFactory.CreateDefinitionService(true))
            {
                var property = definitionService.GetPropertyInfo(recordItem.RealParentId, recordItem.RealId);
                if (property == null)
                {
                    toolTipController.HideHint();
                    return;
                }
                string info = string.Format("Name: {0}\r\n", property.Name);
                if (property.IsRequired)
                    info += "Required\r\n";
                info += string.Format("Weight: {0}\r\n\r\n", property.Weight);

                string virtualPropertyInfo = "";
                if (property.IsVirtual)
                {
                    var definitions = definitionService.GetLeafDefinitions(recordItem.RealParentId);
                    if (definitions.Count > 0)
                    {
                        virtualPropertyInfo = string.Format("Categories : \r\n");
                        virtualPropertyInfo += string.Join("\r\n", definitions.Select(d => d.Name));
                    }
                    else
                        virtualPropertyInfo = "none";
                }
                else if (property.IsInherited)
                {
                    var definition = definitionService.FindDefinitionWithVirtualProperty(recordItem.RealParentId, recordItem.RealId);
                    if (definition != null)
                        virtualPropertyInfo = string.Format("Inherited from: {0}", definition.Name);
                }

                info += virtualPropertyInfo;

                SuperToolTip superToolTip = new SuperToolTip();
                
                var args = toolTipController.CreateShowArgs();

                args.SuperTip = superToolTip;
                superToolTip.Items.Add(new ToolTipTitleItem { Text = "Info:" });
                superToolTip.Items.Add(new ToolTipItem { Text = info });

                toolTipController.ShowHint(args); 
            }
        }

        /// <summary>
        /// Besides hiding the tooltip, it records the focused item so a later reload can restore
        /// it.
        /// </summary>
        private void TreeList_MouseLeave(object sender, EventArgs e)
        {
            toolTipController.HideHint();
            SaveSelectedNode();
        }
        #endregion

        /// <summary>
        /// Only non-special properties may be dragged; special ones show a message and cancel. The
        /// dragged record and its owning definition are stored for TreeList_DragDrop.
        /// </summary>
        private void TreeList_BeforeDragNode(object sender, BeforeDragNodeEventArgs e)
        {
            if (CurrentTreeListItem == null ||
                CurrentTreeListItem.ItemType != DefinitionHierarchy.NodeType.Property)
            {
                e.CanDrag = false;
                return;
            }

            if (CurrentTreeListItem.IsSpecial)
            {
                XtraMessageBox.Show(
                    string.Format(
                        "[{0}] is a special property. You can't move it property.",
                        CurrentTreeListItem.Name),
                    "Confirmation", MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk);
                e.CanDrag = false;
                return;
            }

            // OK - get the node.
            DragNode = (HierarchyTreeListItem)TreeList.GetDataRecordByNode(e.Node);
            if (DragNode == null)
                return;

            using (var service = ServiceFactory.CreateDefinitionService())
                DefinitionForDragNode = service.GetById(DragNode.RealParentId);
        }

        /// <summary>
        /// Handles two payloads. A List&lt;string&gt; of words opens AddWordListDialog and, on OK,
        /// saves the words against the target and raises OnWordsAddedToAttribute. A dragged
        /// attribute is copied to the target through CopyProperty, the definition-info cache
        /// entries of source and target are refreshed, and the drag state is cleared. The effect
        /// starts at None.
        /// </summary>
        private void TreeList_DragDrop(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.None;

            object droppedData = e.Data.GetData(typeof(List<string>));
            if (droppedData is List<string>)
            {
                List<string> dragWords = (List<string>)droppedData;
                Point p = TreeList.PointToClient(new Point(e.X, e.Y));
                TreeListNode node = TreeList.CalcHitInfo(p).Node;
                if (node == null)
                    return;
                HierarchyTreeListItem item = (HierarchyTreeListItem)TreeList.GetDataRecordByNode(node);
                using (ServiceFactory.CreateDefinitionService())
                {
                    // Dropping on property P of definition D gives (P, D); dropping on definition
                    // D gives (Guid.Empty, D).
                    var propertyId = item.ItemType == DefinitionHierarchy.NodeType.Property ? item.RealId : Guid.Empty;
                    var definitionId = item.ItemType == DefinitionHierarchy.NodeType.Definition ? item.RealId : item.RealParentId;

                    using (var form = new AddWordListDialog())
                    {
                        form.Words = dragWords;
                        // The dialog gets a copy of the current variation options, so edits in the
                        // dialog reach the saved words through form.VariationGenerationOptions
                        // only.
                        form.VariationGenerationOptions =
                            new WordVariationGenerationOptions(WordVariationGenerationOptions.Current);

                        if (form.ShowDialog() != DialogResult.OK)
                            return;

                        List<string> words = form.Words;
                        WordVariationGenerationOptions variationGenerationOptions = form.VariationGenerationOptions;
                        DMController.AddNewWords(propertyId, definitionId, words, variationGenerationOptions);
                        DoOnWordsAddedToAttribute(propertyId, definitionId, words, variationGenerationOptions);
                    }
                }
            }
            else if (DragNode != null && DefinitionForDragNode != null)
            {
                Point p = TreeList.PointToClient(new Point(e.X, e.Y));
                TreeListNode node = TreeList.CalcHitInfo(p).Node;
                if (node == null) return;
                HierarchyTreeListItem item = (HierarchyTreeListItem)TreeList.GetDataRecordByNode(node);
                using (var definitionService = ServiceFactory.CreateDefinitionService())
                {
                    var propertyId = item.ItemType == DefinitionHierarchy.NodeType.Property ? item.RealId : Guid.Empty;
                    var definitionId = item.ItemType == DefinitionHierarchy.NodeType.Definition ? item.RealId : item.RealParentId;

                    definitionService.CopyProperty(
                        DragNode.RealId, propertyId,
                        DefinitionForDragNode.Id, definitionId);

                    // Both definitions' info is reloaded because the copy changes the target, and
                    // the source entry is refreshed as well.
                    DMController.DefinitionsInfo[definitionId] =
                        definitionService.GetDefinitionInfo(definitionId);
                    DMController.DefinitionsInfo[DefinitionForDragNode.Id] =
                        definitionService.GetDefinitionInfo(DefinitionForDragNode.Id);
                    DMController.ResetParticularPropDefHierarchy();
                }
                DoOnDragDropProcess();
                DragNode = null;
                DefinitionForDragNode = null;
            }
        }

        /// <summary>
        /// Starts a drag from the tree carrying a List&lt;string&gt;, so a drop on this tree takes
        /// the word branch of TreeList_DragDrop.
        /// </summary>
        public void TreeListDoDragDrop(List<string> items)
        {
            TreeList.DoDragDrop(items, DragDropEffects.All);
        }

        /// <summary>
        /// Debounces filtering. Any pending timer is disposed. A new one-shot timer starts only
        /// when the text is cleared or at least three characters remain after trimming. Example:
        /// typing "co" cancels the pending run and starts none; "col" filters one second after the
        /// last keystroke; clearing the box filters with null text. Passing -1 as the period makes
        /// the timer fire once.
        /// </summary>
        private void FilterTextEdit_EditValueChanged(object sender, EventArgs e)
        {
            if (filterDelay != null)
            {
                filterDelay.Dispose();
                filterDelay = null;
            }

            if (FilterText == null || FilterText.Trim().Length >= 3)
                filterDelay = new System.Threading.Timer(BeginFiltering, null, FilterDelayMilliseconds, -1);
        }

        private void ExpandAllButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            TreeList.ExpandAll();
        }

        private void CollapseItemButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            TreeList.CollapseAll();
        }

        /// <summary>
        /// Definition-info and property-hierarchy caches are reset first, so the reload reads from
        /// storage.
        /// </summary>
        private void RefreshButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            DMController.ResetDefinitionsInfo();
            DMController.ResetParticularPropDefHierarchy();
            ReloadData();
        }

        /// <summary>
        /// For a node drag with unordered matching, it blocks dropping an attribute onto a sibling
        /// attribute or onto its own parent definition. With ordered matching it blocks only
        /// dropping onto the same attribute, compared by RealId. A word list is allowed as Copy
        /// over attributes and blocked where there is no node. Other cases keep the effect already
        /// set.
        /// </summary>
        private void TreeList_DragOver(object sender, DragEventArgs e)
        {
            TreeListNode curNode = e.Data.GetData(typeof(TreeListNode)) as TreeListNode;
            if (curNode != null)
            {
                HierarchyTreeListItem curNodeItem = (HierarchyTreeListItem)TreeList.GetDataRecordByNode(curNode);
                Point p = TreeList.PointToClient(new Point(e.X, e.Y));
                TreeListNode dragNode = TreeList.CalcHitInfo(p).Node;
                HierarchyTreeListItem dragNodeItem = (HierarchyTreeListItem)TreeList.GetDataRecordByNode(dragNode);
                if (dragNodeItem == null)
                    e.Effect = DragDropEffects.None;
                else
                    if (!AnalyseSettings.Current.UseOrderedMatching)
                    {
                        if ((curNodeItem.ItemType == DefinitionHierarchy.NodeType.Property) && 
                            ((dragNodeItem.ItemType == DefinitionHierarchy.NodeType.Property && 
                            curNodeItem.ParentID == dragNodeItem.ParentID) || 
                            (dragNodeItem.ItemType == DefinitionHierarchy.NodeType.Definition && 
                            curNodeItem.ParentID == dragNodeItem.ID)))
                        {
                            e.Effect = DragDropEffects.None;
                        }
                    }
                    else
                    {
                        if (curNodeItem.ItemType == DefinitionHierarchy.NodeType.Property &&
                               dragNodeItem.ItemType == DefinitionHierarchy.NodeType.Property &&
                               curNodeItem.RealId == dragNodeItem.RealId)
                        {
                            e.Effect = DragDropEffects.None;
                        }
                    }
            }
            if (e.Data.GetData(typeof(List<string>)) is List<string>)
            {
                Point p = TreeList.PointToClient(new Point(e.X, e.Y));
                TreeListNode dragNode = TreeList.CalcHitInfo(p).Node;
                HierarchyTreeListItem dragNodeItem = (HierarchyTreeListItem)TreeList.GetDataRecordByNode(dragNode);
                if (dragNodeItem == null)
                {
                    e.Effect = DragDropEffects.None;
                    return;
                }
                if (dragNodeItem.ItemType == DefinitionHierarchy.NodeType.Property)
                {
                    e.Effect = DragDropEffects.Copy;
                }
            }
        }

        /// <summary>
        /// Children loaded on expansion arrive unchecked, so when the expanded node is checked they
        /// are checked to match it.
        /// </summary>
        private void TreeList_AfterExpand(object sender, NodeEventArgs e)
        {
            var node = e.Node;
            if (ShowCheckBoxes && node != null && node.CheckState == CheckState.Checked)
                foreach (TreeListNode childNode in node.Nodes)
                    childNode.CheckState = CheckState.Checked;
        }

        private void editAsParentMenuItem_Click(object sender, EventArgs e)
        {
            DoOnEditButtonPressed(true);
        }

        private void EditPropertyOrDefinition_ItemClick(object sender, ItemClickEventArgs e)
        {
            DoOnEditButtonPressed();
        }

        private void EditAsParent_ItemClick(object sender, ItemClickEventArgs e)
        {
            DoOnEditButtonPressed(true);
        }

        /// <summary>
        /// Adjusts the context menu before it opens. On an attribute, "Edit current attr's parent"
        /// shows and is enabled only for inherited attributes, and the enable/disable items are
        /// hidden. On a definition the reverse holds. A click off any node changes nothing.
        /// </summary>
        private void TreeList_MouseDown(object sender, MouseEventArgs e)
        {
            Point point = new Point(e.X, e.Y);
            HierarchyTreeListItem item = GetListItemByNode(TreeList.CalcHitInfo(point).Node);
            if (item != null)
            {
                if (item.ItemType == DefinitionHierarchy.NodeType.Property)
                {
                    editAsParentMenuItem.Visible = true;
                    editAsParentMenuItem.Enabled = item.IsInherited;
                    EditAsParent.Enabled = item.IsInherited;
                    disableDefinitionMenuItem.Visible = false;
                    enableDefinitionMenuItem.Visible = false;
                }
                else
                {
                    editAsParentMenuItem.Enabled = false;
                    EditAsParent.Enabled = false;
                    editAsParentMenuItem.Visible = false;
                    disableDefinitionMenuItem.Visible = true;
                    enableDefinitionMenuItem.Visible = true;
                }
            }
        }

        private void disableDefinitionMenuItem_Click(object sender, EventArgs e)
        {
            DoOnEnableDisableDefinitionPressed(true);
        }

        private void enableDefinitionMenuItem_Click(object sender, EventArgs e)
        {
            DoOnEnableDisableDefinitionPressed(false);
        }
        #endregion

        #region Methods

        #region Add methods

        /// <summary>
        /// Chooses the parent definition for a new attribute: the focused definition (checked to
        /// exist through the service), the focused attribute's parent, or Guid.Empty when nothing
        /// is focused. A focused item of another type opens no dialog and returns true.
        /// </summary>
        bool AddNewProperty()
        {
            if (CurrentTreeListItem != null)
            {
                switch (CurrentTreeListItem.ItemType)
                {
                    case DefinitionHierarchy.NodeType.Definition:
                        using (var service = ServiceFactory.CreateDefinitionService())
                        {
                            var definition = service.GetById(CurrentTreeListItem.RealId);
                            if (definition == null)
                                return false;
                            if (!DialogAddNewProperty(definition.Id))
                                return false;
                        }
                        break;
                    case DefinitionHierarchy.NodeType.Property:
                        if (!DialogAddNewProperty(CurrentTreeListItem.Parent.RealId))
                            return false;
                        break;
                }
            }
            else
            {
                if (!DialogAddNewProperty(Guid.Empty))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// On OK the new property id is stored through SaveNode, so the reload that follows focuses
        /// it.
        /// </summary>
        private bool DialogAddNewProperty(Guid parentDefinitionId)
        {
            using (var dialog = new EditAttributeDialog())
            {
                dialog.DefinitionId = parentDefinitionId;
                dialog.IsNewProperty = true;
                if (dialog.ShowDialog() != DialogResult.OK)
                    return false;
                SaveNode(dialog.PropertyId);
            }
            return true;
        }

        /// <summary>
        /// The new category becomes a child of the focused definition, of the focused attribute's
        /// definition, or a root when nothing is focused.
        /// </summary>
        bool AddNewDefinition()
        {
            if (CurrentTreeListItem != null)
            {
                switch (CurrentTreeListItem.ItemType)
                {
                    case DefinitionHierarchy.NodeType.Definition:
                        if (!DialogAddNewDefinition(CurrentTreeListItem.RealId))
                            return false;
                        break;
                    case DefinitionHierarchy.NodeType.Property:
                        if (!DialogAddNewDefinition(CurrentTreeListItem.RealParentId))
                            return false;
                        break;
                }
            }
            else
            {
                if (!DialogAddNewDefinition(Guid.Empty))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Saves the definition through the service, reloads cached info for a newly chosen parent
        /// and for the new definition, and stores its id so the reload focuses it.
        /// </summary>
        private bool DialogAddNewDefinition(Guid parentDefinitionId)
        {
            using (var dialog = new EditDefinitionDialog())
            {
                dialog.Initialize(null, parentDefinitionId);
                if (dialog.ShowDialog() != DialogResult.OK)
                    return false;

                using (var service = ServiceFactory.CreateDefinitionService())
                {
                    var definitionId = service.AddDefinition(dialog.Definition, false);
                    if (dialog.IsParentChanged)
                    {
                        if (dialog.Definition.ParentId != null)
                        {
                            DMController.ReloadDefinitionInfoById((Guid) dialog.Definition.ParentId);
                        }
                    }
                    DMController.ReloadDefinitionInfoById(definitionId);
                    SaveNode(definitionId);
                }
            }
            return true;
        }
        #endregion
        /// <summary>
        /// Walks up from the attribute's definition looking for a property of the same name. While
        /// the match is inherited it climbs to the parent, and it returns the first non-inherited
        /// match. Example: P is inherited in C, inherited in B and declared in A; the walk returns
        /// A's P. When a level has no match, or the walk runs past the root, it returns false and
        /// parentAttribute stays the source.
        /// </summary>
        private bool TryFindParentAttribute(HierarchyTreeListItem sourceAttribute, out HierarchyTreeListItem parentAttribute)
        {
            bool res = false;
            parentAttribute = sourceAttribute;
            if (sourceAttribute == null) return res;
            var defNode = sourceAttribute.Parent;
            var childAttributeNode = sourceAttribute;
            while (defNode != null)
            {
                childAttributeNode =
                    defNode.Children.Where(
                        c => c.ItemType == DefinitionHierarchy.NodeType.Property && c.Name == sourceAttribute.Name)
                        .FirstOrDefault();
                if (childAttributeNode == null)
                    return res;

                if (childAttributeNode.IsInherited)
                    defNode = defNode.Parent;
                else
                {
                    parentAttribute = childAttributeNode;
                    return true;
                }
            }
            return res;
        }

        /// <summary>
        /// Definitions are edited, reloaded and broadcast. For attributes with editAsParent, the
        /// declaring ancestor is resolved first, so the dialog opens on that ancestor's definition
        /// with the focused attribute's name. Any other item type throws
        /// ArgumentOutOfRangeException. A property edit reloads only when the dialog did not start
        /// the rules disabled-state update.
        /// </summary>
        void DoOnEditButtonPressed(bool editAsParent = false)
        {
            bool success = true;
            var editNode = CurrentTreeListItem;
            var current = editNode;
            if (editNode != null)
            {
                switch (editNode.ItemType)
                {
                    case DefinitionHierarchy.NodeType.Definition:
                        success = EditDefinition();
                        if (success)
                        {
                            ReloadData();
                            DMController.SendHierarchyChangedEvent();
                        }
                        break;
                    case DefinitionHierarchy.NodeType.Property:
                        if (editAsParent)
                            TryFindParentAttribute(editNode, out current);
                        success = EditProperty(CurrentTreeListItem.Name, current.Parent.RealId, editAsParent);
                        if (success && !rulesDisabledStateUpdateProcessStarted)
                            ReloadData();
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        /// <summary>
        /// Acts only on a focused definition; after a successful change the analyse rules are reset
        /// before the reload and the hierarchy-changed broadcast.
        /// </summary>
        void DoOnEnableDisableDefinitionPressed(bool isDisabled)
        {
            bool success = true;
            var editNode = CurrentTreeListItem;
            var current = editNode;
            if (editNode != null && editNode.ItemType == DefinitionHierarchy.NodeType.Definition)
            {

                success = ChangeDefinitionDisabledState(isDisabled);
                if (success)
                {
                    DMController.ResetAnalyzeRules();
                    ReloadData();
                    DMController.SendHierarchyChangedEvent();
                }
                    
            }
        }

        /// <summary>
        /// Loads the focused definition. The dialog gets a new Definition built from its id, name,
        /// description and parent, and on OK the dialog's result is saved. Cached info is reloaded
        /// for a changed parent and for the definition. The analyse rules and the definition list
        /// are reset only when the dialog reports modifications. Returns false when the definition
        /// is missing or the dialog is cancelled.
        /// </summary>
        bool EditDefinition()
        {
            BrivoRia.Storage.MsSqlStorage.Definition editDefinition;
            using (var service = ServiceFactory.CreateDefinitionService())
                editDefinition = service.GetById(CurrentTreeListItem.RealId);

            if (editDefinition == null) return false;

            using (var dialog = new EditDefinitionDialog())
            {
                dialog.Initialize(new BrivoRia.Storage.MsSqlStorage.Definition
                {
                    Id = editDefinition.Id,
                    Name = editDefinition.Name,
                    Description = editDefinition.Description,
                    ParentId = editDefinition.ParentId
                }, editDefinition.ParentId);
                if (dialog.ShowDialog() != DialogResult.OK)
                    return false;
                using (var service = ServiceFactory.CreateDefinitionService())
                {                    
                    service.UpdateDefinition(dialog.Definition);
                    if (dialog.IsParentChanged)
                    {
                        if (dialog.Definition.ParentId != null)
                        {
                            var parentDefinitionId = dialog.Definition.ParentId;
                            DMController.ReloadDefinitionInfoById((Guid) parentDefinitionId);
                        }
                    }
                    DMController.ReloadDefinitionInfoById(dialog.Definition.Id);
                }              
                if (dialog.IsModified)
                {
                    DMController.ResetAnalyzeRules();
                    DMController.ResetDefinitionList();
                }
                editDefinition.Name = dialog.DefinitionName;
                editDefinition.Description = dialog.ItemDescription;               
            }
            return true;
        }

        /// <summary>
        /// Returns false for a definition not present in the DMController.DefinitionsInfo cache.
        /// Otherwise it stores the flag and replaces the cache entry with fresh info before
        /// resetting the property hierarchy.
        /// </summary>
        private bool ChangeDefinitionDisabledState(bool isDisabled)
        {
            if (!DMController.DefinitionsInfo.ContainsKey(CurrentTreeListItem.RealId))
            {
                return false;
            }
            using (var service = ServiceFactory.CreateDefinitionService())
            {
                 service.ChangeDefinitionDisabledState(CurrentTreeListItem.RealId, isDisabled);
                 DMController.DefinitionsInfo[CurrentTreeListItem.RealId] =
                     service.GetDefinitionInfo(CurrentTreeListItem.RealId);
                 DMController.ResetParticularPropDefHierarchy();
            }
            return true;
        }

        /// <summary>
        /// The property is looked up by name rather than by id, and a missing name returns false.
        /// The dialog's RulesDisabledStateUpdateProcessStarted flag is kept so
        /// DoOnEditButtonPressed can decide whether to reload.
        /// </summary>
        public bool EditProperty(string propName, Guid definitionId, bool editAsParent = false)
        {
            using (var service = ServiceFactory.CreateDefinitionService())
            {
                var pName = service.GetPropertyByName(propName);
                var definition = service.GetDefinition(definitionId);
                if (pName == null) return false;

                using (var dialog = new EditAttributeDialog())
                {
                    dialog.DefinitionId = definition.Id;
                    dialog.PropertyId = pName.Id;
                    dialog.PropertyName = pName.Name;
                    dialog.EditAsParent = editAsParent;

                    if (dialog.ShowDialog() != DialogResult.OK)
                    {
                        return false;
                    }
                    rulesDisabledStateUpdateProcessStarted = dialog.RulesDisabledStateUpdateProcessStarted;
                }
            }
            return true;
        }

        /// <summary>
        /// Attributes are first checked with the service: special ones are refused, and ones with
        /// relations need an extra confirmation. Every item then gets the general confirmation.
        /// Example text: "Are you sure you want to delete [Color] Property?", using the enum name
        /// as the type. Other item types throw ArgumentOutOfRangeException.
        /// </summary>
        bool RemoveItem()
        {
            var item = CurrentTreeListItem;
            if (item == null)
                return false;

            if (item.ItemType == DefinitionHierarchy.NodeType.Property)
            {
                using (var definitionService = ServiceFactory.CreateDefinitionService())
                {
                    var pInfo = definitionService.GetPropertyInfo(item.RealParentId, item.RealId);
                    if (pInfo.IsSpecial)
                    {
                        XtraMessageBox.Show(
                            string.Format(
                                "[{0}] is a special attribute. You can't delete it attribute.",
                                pInfo.Name),
                            "Confirmation", MessageBoxButtons.OK,
                            MessageBoxIcon.Asterisk);
                        return false;
                    }
                    if (pInfo.RelationList != null && pInfo.RelationList.Count > 0)
                    {
                        if (XtraMessageBox.Show(
                            string.Format(
                                "The attribute [{0}] has relation with other attributes. Delete this relation?",
                                item.Name),
                            "Confirmation", MessageBoxButtons.YesNo,
                            MessageBoxIcon.Question) == DialogResult.No)
                            return false;
                    }
                }
            }

            if (XtraMessageBox.Show(
                string.Format("Are you sure you want to delete [{0}] {1}?",
                item.Name, item.ItemType.ToString()),
                "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                return false;

            switch (item.ItemType)
            {
                case DefinitionHierarchy.NodeType.Definition:
                    return RemoveDefinition(item.RealId);
                case DefinitionHierarchy.NodeType.Property:
                    return RemoveProperty(item.RealId, CurrentTreeListItem.Parent.RealId);
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Timer callback; state is unused. It does work only when InvokeRequired is true, as on
        /// the timer thread. It then replaces the data source on the UI thread with a flat filtered
        /// hierarchy, which the tree links through the ID and ParentID fields instead of
        /// DefinitionData.
        /// </summary>
        private void BeginFiltering(object state)
        {
            if (InvokeRequired)
                TreeList.Invoke((Action)(() =>
                {
                    var filteredData = DMController.GetFullPropDefHierarchy(FilterText, true);
                    TreeList.KeyFieldName = "ID";
                    TreeList.ParentFieldName = "ParentID";
                    TreeList.DataSource = filteredData;
                }));
        }

        /// <summary>
        /// Records the scroll position on every call, the recursive ones included. The list is
        /// cleared only on the top-level call, where nodes is null. Expanded definitions are
        /// recorded, and recursion goes only into expanded definitions, because collapsed subtrees
        /// have no visible expansion to keep.
        /// </summary>
        public void RememberExpandedNodes(TreeListNodes nodes = null)
        {
            topTreeItem = TreeList.TopVisibleNodeIndex;
            if (nodes == null)
            {
                nodes = TreeList.Nodes;
                expandedNodes.Clear();
            }
            foreach (TreeListNode node in nodes)
            {
                HierarchyTreeListItem item = null; 
                if (node.Expanded)
                {
                    item = (HierarchyTreeListItem)TreeList.GetDataRecordByNode(node);
                    if (item.ItemType == DefinitionHierarchy.NodeType.Definition)
                        expandedNodes.Add(item);
                }
                if (item != null && item.ItemType == DefinitionHierarchy.NodeType.Definition && node.HasChildren)
                    RememberExpandedNodes(node.Nodes);
            }
        }

        /// <summary>
        /// Always returns true once the service call returns, so RemoveHiererchyItem always
        /// proceeds to reset and reload.
        /// </summary>
        bool RemoveProperty(Guid propertyId, Guid definitionId)
        {
            using (var service = ServiceFactory.CreateDefinitionService(true))
                service.DeleteProperty(propertyId, definitionId);
            
            return true;
        }

        /// <summary>
        /// Same pattern as RemoveProperty, for a whole definition.
        /// </summary>
        bool RemoveDefinition(Guid definitionId)
        {
            using (var service = ServiceFactory.CreateDefinitionService(true))
                service.DeleteDefinition(definitionId);
            
            return true;
        }

        /// <summary>
        /// Re-expands the recorded definitions and restores the scroll position. Returns true
        /// whenever any definitions were recorded, even if none could be re-expanded.
        /// </summary>
        public bool RestoreExpandedNodes()
        {
            var esf = new ExpandNodes(expandedNodes, TreeList);
            TreeList.NodesIterator.DoOperation(esf);
            TreeList.TopVisibleNodeIndex = topTreeItem;
            return (expandedNodes != null ? expandedNodes.Count : 0) > 0;
        }

        /// <summary>
        /// Gathers the records of every checked node through TreeListOperationGetCheckNode, in the
        /// iterator's visit order.
        /// </summary>
        private List<HierarchyTreeListItem> GetSelectedItems()
        {
            var lst = new List<HierarchyTreeListItem>();
            var cni = new TreeListOperationGetCheckNode();
            TreeList.NodesIterator.DoOperation(cni);
            foreach (var node in cni.CheckedNodes)
            {
                lst.Add(GetListItemByNode(node));
            }
            return lst;
        }

        /// <summary>
        /// Requires a focused item and at least one checked item. It collects the id and parent id
        /// of each checked item and of every item in their subtrees, definitions included since
        /// isAttribute is false. The file is named PM_, then the project name, the focused item's
        /// name and today's date as yyyy-MM-dd. DMController.ExportToXML writes the chosen file.
        /// </summary>
        private void ExportRulesMenuItem_Click(object sender, System.EventArgs e)
        {
            List<Guid> definitionsToSelect = new List<Guid>();

            if (CurrentTreeListItem == null)
                return;
                                
            if (rulesFilter.Count > 0)
            {
                foreach (var item in rulesFilter)
                {
                    definitionsToSelect.Add(item.RealId);
                    definitionsToSelect.Add(item.RealParentId);
                }
                var checkedChildProps = GetRulesFilter(false).ToList();
                foreach (var def in checkedChildProps)
                {
                    definitionsToSelect.Add(def.RealId);
                    definitionsToSelect.Add(def.RealParentId);
                }
                using (SaveFileDialog sfd = new SaveFileDialog())
                {
                    sfd.Filter = ("xml file (*.xml)| *.xml");
                    sfd.FileName = string.Format("PM_{0}_{1}_{2}", Session.Current.CurrentProject.Name, CurrentTreeListItem.Name, DateTime.Now.ToString("yyyy-MM-dd"));
                    if (sfd.ShowDialog() != DialogResult.OK) return;
                    DMController.ExportToXML(sfd.FileName, Session.Current.CurrentProject.Id, definitionsToSelect);
                }
            }
        }

        /// <summary>
        /// With nothing checked before, every loaded node is checked and that set becomes
        /// rulesFilter, so the first switch to filter mode selects everything. Otherwise the
        /// earlier checks are re-applied.
        /// </summary>
        private void RestoreCheckedNodes()
        {
            if (rulesFilter == null || rulesFilter.Count == 0)
            {
                rulesFilter = new List<HierarchyTreeListItem>();
                SetCheckedNodes(TreeList.Nodes, true);
                rulesFilter = GetSelectedItems();
            }
            else
                RestoreCheckedNodes(TreeList.Nodes);
        }        

        /// <summary>
        /// A leaf node is checked when rulesFilter holds an item with the same RealId and ParentID.
        /// After its children are handled, a parent takes a derived state: all children checked
        /// gives Checked, some gives Indeterminate, none gives Unchecked. Example: one of three
        /// children checked makes the parent Indeterminate.
        /// </summary>
        private void RestoreCheckedNodes(TreeListNodes nodes)
        {
            foreach (TreeListNode node in nodes)
            {
                if (rulesFilter.Any(i => i.RealId == GetListItemByNode(node).RealId && 
                    i.ParentID == GetListItemByNode(node).ParentID) &&
                    node.Nodes.Count == 0)
                    node.CheckState = CheckState.Checked;
                RestoreCheckedNodes(node.Nodes);
                if (node.Nodes.Count > 0)
                    if (node.Nodes.Where(n => n.Checked).Count() == node.Nodes.Count)
                        node.CheckState = CheckState.Checked;
                    else if (node.Nodes.Where(n => n.Checked).Count() > 0)
                        node.CheckState = CheckState.Indeterminate;                    
                    else
                        node.CheckState = CheckState.Unchecked;
            }
        }
        
        /// <summary>
        /// Recursively sets every loaded node below the given collection to one state.
        /// </summary>
        private void SetCheckedNodes(TreeListNodes nodes, bool check)
        {
            foreach (TreeListNode node in nodes)
            {
                if (check)
                    node.CheckState = CheckState.Checked;
                else
                    node.CheckState = CheckState.Unchecked;
                SetCheckedNodes(node.Nodes, check);
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// Ignored when never activated. Clearing isActivated lets Activated run a full reload for
        /// the new project, and the call is marshalled because the event may arrive off the UI
        /// thread.
        /// </summary>
        private void OnSessionChanged(object sender, Guid projectId)
        {
            if (!isActivated) return;
            isActivated = false;
            if (InvokeRequired)
                Invoke((MethodInvoker)(Activated));
            else
                Activated();
        }
        #endregion

        #region Virtual tree definition data
        /// <summary>
        /// Virtual data source whose nodes are the HierarchyTreeListItem objects themselves; it
        /// reaches back into the owning control for the shared service and the filter text.
        /// </summary>
        private class DefinitionData : DevExpress.XtraTreeList.TreeList.IVirtualTreeListData
        {
            private readonly UserControl userControl;

            public DefinitionData(UserControl userControl)
            {
                this.userControl = userControl;
            }
            #region IVirtualTreeListData Members

            public void VirtualTreeGetCellValue(VirtualTreeGetCellValueInfo info)
            {
                var treeItem = (HierarchyTreeListItem)info.Node;
                // The tree has a single Name column, so every cell request answers with the item's
                // name.
                info.CellData = treeItem.Name;
            }

            /// <summary>
            /// The root request, whose node is not a hierarchy item, gets the top-level items. A
            /// definition gets its children by ID, stored in parentNode.Children, which
            /// GetRulesFilter and HasChildDefinitions(item) read later. Attributes get no children.
            /// All requests use the current filter text and the service shared through the control.
            /// </summary>
            public void VirtualTreeGetChildNodes(VirtualTreeGetChildNodesInfo info)
            {
                if (((DefinitionHierarchyTreeControl)userControl).virtualTreeDefinitionService == null)
                    ((DefinitionHierarchyTreeControl)userControl).virtualTreeDefinitionService = ServiceFactory.CreateDefinitionService(false);

                if (info.Node is HierarchyTreeListItem)
                {
                    var parentNode = (HierarchyTreeListItem)info.Node;
                    if (parentNode.ItemType == DefinitionHierarchy.NodeType.Definition)
                    {

                        using (new WaitCursor())
                        {
                            List<HierarchyTreeListItem> childItems = ((DefinitionHierarchyTreeControl)userControl).virtualTreeDefinitionService.GetPropDefHierarchy(
                                ((DefinitionHierarchyTreeControl)userControl).FilterText, parentNode.ID);

                            parentNode.Children = childItems;

                            // Assigns the children through Invoke on the control's thread.
                            userControl.Invoke((MethodInvoker)(() => info.Children = childItems));
                        }
                    }
                }
                else
                    info.Children = ((DefinitionHierarchyTreeControl)userControl).virtualTreeDefinitionService.GetPropDefHierarchy(
                        ((DefinitionHierarchyTreeControl)userControl).FilterText, null);

            }

            /// <summary>
            /// Left empty because the Name column has AllowEdit off, so the tree never writes
            /// values back.
            /// </summary>
            public void VirtualTreeSetCellValue(VirtualTreeSetCellValueInfo info)
            {
            }

            #endregion
        }
        #endregion

        #region Controls methodss
        /// <summary>
        /// Only switches itself off, so the timer marks a two-second window after the last check
        /// change.
        /// </summary>
        private void UpdateCheckedDefinitionTimer_Tick(object sender, EventArgs e)
        {
            UpdateCheckedDefinitionTimer.Enabled = false;
        }

        /// <summary>
        /// Parented to TreeList so it overlays the tree; it is hidden until Activated shows it.
        /// </summary>
        private void InitProgressPanel()
        {
            progressPanel = new ProgressPanel();
            progressPanel.Parent = this.TreeList;
            progressPanel.AutoWidth = true;

            progressPanel.ContentAlignment = ContentAlignment.MiddleCenter;
            progressPanel.Location = new Point(TreeList.Width / 2 - progressPanel.Width / 2, TreeList.Height / 2 - progressPanel.Height / 2);
            progressPanel.Visible = false;
        }

        /// <summary>
        /// The check-style button's Down state toggles the check boxes. Turning them on restores
        /// the earlier checks before AfterCheckNode is attached. Turning them off detaches it, so
        /// rulesFilter keeps its last contents for the next time.
        /// </summary>
        private void FilterButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            ShowCheckBoxes = FilterButton.Down;
            if (ShowCheckBoxes)
            {
                RestoreCheckedNodes();
                TreeList.AfterCheckNode += TreeList_AfterCheckNode;
            }
            else
            {
                TreeList.AfterCheckNode -= TreeList_AfterCheckNode;
            }
            ExportRulesMenuItem.Visible = ShowCheckBoxes;
        }

        /// <summary>
        /// Recomputes rulesFilter from all checked nodes, then starts or restarts the two-second
        /// timer, so rapid checks keep pushing its tick back.
        /// </summary>
        private void TreeList_AfterCheckNode(object sender, NodeEventArgs e)
        {
            rulesFilter = GetSelectedItems();
            if (UpdateCheckedDefinitionTimer.Enabled)
            {
                UpdateCheckedDefinitionTimer.Stop();
                UpdateCheckedDefinitionTimer.Start();
            }
            else
                UpdateCheckedDefinitionTimer.Enabled = true;
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Container for designer-created components; Dispose releases it together with them.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraBars.BarManager BarManager;
        private DevExpress.XtraBars.Bar ToolBar;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarSubItem MenuNew;
        private DevExpress.XtraBars.BarButtonItem MenuNewDefinition;
        private DevExpress.XtraBars.BarButtonItem MenuNewProperty;
        private System.Windows.Forms.ContextMenuStrip ContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem MenuUseForHierarchyView;
        private DevExpress.Utils.ToolTipController toolTipController;
        private DevExpress.XtraBars.BarButtonItem ExpandAllButtonItem;
        private DevExpress.XtraBars.BarButtonItem CollapseItemButton;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit FilterTextEdit;
        /// <summary>
        /// Lays out the tree with a Name column, multi-select, single-node dragging, Images as its
        /// select image list and the context menu; InitializeComponent wires its mouse, drag and
        /// expand handlers.
        /// </summary>
        private DevExpress.XtraTreeList.TreeList TreeList;
        private DevExpress.XtraTreeList.Columns.TreeListColumn NameListColumn;
        private System.Windows.Forms.ToolStripMenuItem setDefinitionAsPrefferedToolStripMenuItem;
        private DevExpress.XtraBars.BarSubItem DeleteButton;
        private DevExpress.XtraBars.BarButtonItem DeleteAllDefinitionsButton;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraBars.BarSubItem barSubItem2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator;
        private System.Windows.Forms.ToolStripMenuItem addMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteMenuItem;
        private System.Windows.Forms.ToolStripMenuItem definitionNewMenuItem;
        private System.Windows.Forms.ToolStripMenuItem propertyNewMenuItem;
        private DevExpress.XtraBars.BarButtonItem DeleteSelectedNode;
        private DevExpress.XtraBars.BarButtonItem RefreshButtonItem;
        /// <summary>
        /// Two-second Windows Forms timer driven by TreeList_AfterCheckNode; it runs on the UI
        /// thread, unlike filterDelay.
        /// </summary>
        private System.Windows.Forms.Timer UpdateCheckedDefinitionTimer;
        private DevExpress.XtraBars.BarButtonItem ExportPartProjectButton;
        private DevExpress.XtraBars.BarButtonItem FilterButton;
        private DevExpress.XtraBars.BarCheckItem barCheckItem1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparatorExport;
        private System.Windows.Forms.ToolStripMenuItem ExportRulesMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editAsParentMenuItem;
        private DevExpress.XtraBars.BarSubItem barSubItem3;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.BarSubItem MenuEdit;
        private DevExpress.XtraBars.BarButtonItem EditPropertyOrDefinition;
        private DevExpress.XtraBars.BarButtonItem EditAsParent;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem disableDefinitionMenuItem;
        private System.Windows.Forms.ToolStripMenuItem enableDefinitionMenuItem;
        /// <summary>
        /// Image list indexed by HierarchyTreeList_GetSelectImage, so reordering its images changes
        /// which icon each item state shows.
        /// </summary>
        private System.Windows.Forms.ImageList Images;

        /// <summary>
        /// Disposes the designer components before the base control disposes itself and its child
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-generated setup. The toolbar's Export button is wired to the same handler as
        /// the "Export rules" menu item, and "Expand all" is built but hidden. The filter box
        /// drives FilterTextEdit_EditValueChanged, and a format condition greys rows whose bound
        /// value equals true.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DefinitionHierarchyTreeControl));
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem5 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem6 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem4 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem7 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem5 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip8 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem8 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip9 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem9 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem6 = new DevExpress.Utils.ToolTipItem();
            DevExpress.XtraTreeList.StyleFormatConditions.StyleFormatCondition styleFormatCondition1 = new DevExpress.XtraTreeList.StyleFormatConditions.StyleFormatCondition();
            DevExpress.Utils.SuperToolTip superToolTip10 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem10 = new DevExpress.Utils.ToolTipTitleItem();
            this.barCheckItem1 = new DevExpress.XtraBars.BarCheckItem();
            this.toolStripSeparatorExport = new System.Windows.Forms.ToolStripSeparator();
            this.ExportRulesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.MenuUseForHierarchyView = new System.Windows.Forms.ToolStripMenuItem();
            this.setDefinitionAsPrefferedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.addMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.definitionNewMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.propertyNewMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editAsParentMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.disableDefinitionMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.enableDefinitionMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.BarManager = new DevExpress.XtraBars.BarManager(this.components);
            this.ToolBar = new DevExpress.XtraBars.Bar();
            this.MenuNew = new DevExpress.XtraBars.BarSubItem();
            this.MenuNewDefinition = new DevExpress.XtraBars.BarButtonItem();
            this.MenuNewProperty = new DevExpress.XtraBars.BarButtonItem();
            this.MenuEdit = new DevExpress.XtraBars.BarSubItem();
            this.EditPropertyOrDefinition = new DevExpress.XtraBars.BarButtonItem();
            this.EditAsParent = new DevExpress.XtraBars.BarButtonItem();
            this.DeleteButton = new DevExpress.XtraBars.BarSubItem();
            this.DeleteSelectedNode = new DevExpress.XtraBars.BarButtonItem();
            this.DeleteAllDefinitionsButton = new DevExpress.XtraBars.BarButtonItem();
            this.RefreshButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.ExpandAllButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.CollapseItemButton = new DevExpress.XtraBars.BarButtonItem();
            this.FilterButton = new DevExpress.XtraBars.BarButtonItem();
            this.ExportPartProjectButton = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.barSubItem3 = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.toolTipController = new DevExpress.Utils.ToolTipController(this.components);
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.FilterTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.TreeList = new DevExpress.XtraTreeList.TreeList();
            this.NameListColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.Images = new System.Windows.Forms.ImageList(this.components);
            this.barSubItem2 = new DevExpress.XtraBars.BarSubItem();
            this.UpdateCheckedDefinitionTimer = new System.Windows.Forms.Timer(this.components);
            this.ContextMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BarManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FilterTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TreeList)).BeginInit();
            this.SuspendLayout();
            // 
            // barCheckItem1
            // 
            this.barCheckItem1.Caption = "barCheckItem1";
            this.barCheckItem1.Id = 17;
            this.barCheckItem1.Name = "barCheckItem1";
            // 
            // toolStripSeparatorExport
            // 
            this.toolStripSeparatorExport.Name = "toolStripSeparatorExport";
            this.toolStripSeparatorExport.Size = new System.Drawing.Size(201, 6);
            // 
            // ExportRulesMenuItem
            // 
            this.ExportRulesMenuItem.Name = "ExportRulesMenuItem";
            this.ExportRulesMenuItem.Size = new System.Drawing.Size(204, 22);
            this.ExportRulesMenuItem.Text = "Export rules";
            this.ExportRulesMenuItem.Click += new System.EventHandler(this.ExportRulesMenuItem_Click);
            // 
            // ContextMenuStrip
            // 
            this.ContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuUseForHierarchyView,
            this.setDefinitionAsPrefferedToolStripMenuItem,
            this.toolStripSeparator,
            this.addMenuItem,
            this.editMenuItem,
            this.editAsParentMenuItem,
            this.deleteMenuItem,
            this.toolStripSeparator1,
            this.disableDefinitionMenuItem,
            this.enableDefinitionMenuItem,
            this.toolStripSeparatorExport,
            this.ExportRulesMenuItem});
            this.ContextMenuStrip.Name = "ContextMenuStrip";
            this.ContextMenuStrip.Size = new System.Drawing.Size(205, 220);
            this.ContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.ContextMenuStrip_Opening);
            // 
            // MenuUseForHierarchyView
            // 
            this.MenuUseForHierarchyView.Image = global::BrivoRia.Properties.Resources.navigate_right;
            this.MenuUseForHierarchyView.Name = "MenuUseForHierarchyView";
            this.MenuUseForHierarchyView.Size = new System.Drawing.Size(204, 22);
            this.MenuUseForHierarchyView.Text = "Use for matching";
            this.MenuUseForHierarchyView.Click += new System.EventHandler(this.MenuUseForHierarchyView_Click);
            // 
            // setDefinitionAsPrefferedToolStripMenuItem
            // 
            this.setDefinitionAsPrefferedToolStripMenuItem.Name = "setDefinitionAsPrefferedToolStripMenuItem";
            this.setDefinitionAsPrefferedToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
            this.setDefinitionAsPrefferedToolStripMenuItem.Text = "Set category as Preferred";
            this.setDefinitionAsPrefferedToolStripMenuItem.Click += new System.EventHandler(this.setDefinitionAsPrefferedToolStripMenuItem_Click);
            // 
            // toolStripSeparator
            // 
            this.toolStripSeparator.Name = "toolStripSeparator";
            this.toolStripSeparator.Size = new System.Drawing.Size(201, 6);
            // 
            // addMenuItem
            // 
            this.addMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.definitionNewMenuItem,
            this.propertyNewMenuItem});
            this.addMenuItem.Image = global::BrivoRia.Properties.Resources.add2;
            this.addMenuItem.Name = "addMenuItem";
            this.addMenuItem.Size = new System.Drawing.Size(204, 22);
            this.addMenuItem.Text = "New";
            // 
            // definitionNewMenuItem
            // 
            this.definitionNewMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("definitionNewMenuItem.Image")));
            this.definitionNewMenuItem.Name = "definitionNewMenuItem";
            this.definitionNewMenuItem.Size = new System.Drawing.Size(122, 22);
            this.definitionNewMenuItem.Text = "Category";
            this.definitionNewMenuItem.Click += new System.EventHandler(this.definitionNewMenuItem_Click);
            // 
            // propertyNewMenuItem
            // 
            this.propertyNewMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("propertyNewMenuItem.Image")));
            this.propertyNewMenuItem.Name = "propertyNewMenuItem";
            this.propertyNewMenuItem.Size = new System.Drawing.Size(122, 22);
            this.propertyNewMenuItem.Text = "Attribute";
            this.propertyNewMenuItem.Click += new System.EventHandler(this.propertyNewMenuItem_Click);
            // 
            // editMenuItem
            // 
            this.editMenuItem.Image = global::BrivoRia.Properties.Resources.edit1;
            this.editMenuItem.Name = "editMenuItem";
            this.editMenuItem.Size = new System.Drawing.Size(204, 22);
            this.editMenuItem.Text = "Edit";
            this.editMenuItem.Click += new System.EventHandler(this.editMenuItem_Click);
            // 
            // editAsParentMenuItem
            // 
            this.editAsParentMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("editAsParentMenuItem.Image")));
            this.editAsParentMenuItem.Name = "editAsParentMenuItem";
            this.editAsParentMenuItem.Size = new System.Drawing.Size(204, 22);
            this.editAsParentMenuItem.Text = "Edit current attr's parent";
            this.editAsParentMenuItem.Click += new System.EventHandler(this.editAsParentMenuItem_Click);
            // 
            // deleteMenuItem
            // 
            this.deleteMenuItem.Image = global::BrivoRia.Properties.Resources.delete2;
            this.deleteMenuItem.Name = "deleteMenuItem";
            this.deleteMenuItem.Size = new System.Drawing.Size(204, 22);
            this.deleteMenuItem.Text = "Delete";
            this.deleteMenuItem.Click += new System.EventHandler(this.deleteMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(201, 6);
            // 
            // disableDefinitionMenuItem
            // 
            this.disableDefinitionMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("disableDefinitionMenuItem.Image")));
            this.disableDefinitionMenuItem.Name = "disableDefinitionMenuItem";
            this.disableDefinitionMenuItem.Size = new System.Drawing.Size(204, 22);
            this.disableDefinitionMenuItem.Text = "Disable Definition";
            this.disableDefinitionMenuItem.Click += new System.EventHandler(this.disableDefinitionMenuItem_Click);
            // 
            // enableDefinitionMenuItem
            // 
            this.enableDefinitionMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("enableDefinitionMenuItem.Image")));
            this.enableDefinitionMenuItem.Name = "enableDefinitionMenuItem";
            this.enableDefinitionMenuItem.Size = new System.Drawing.Size(204, 22);
            this.enableDefinitionMenuItem.Text = "Enable Definition";
            this.enableDefinitionMenuItem.Click += new System.EventHandler(this.enableDefinitionMenuItem_Click);
            // 
            // BarManager
            // 
            this.BarManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.ToolBar});
            this.BarManager.DockControls.Add(this.barDockControlTop);
            this.BarManager.DockControls.Add(this.barDockControlBottom);
            this.BarManager.DockControls.Add(this.barDockControlLeft);
            this.BarManager.DockControls.Add(this.barDockControlRight);
            this.BarManager.Form = this;
            this.BarManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.MenuEdit,
            this.MenuNew,
            this.MenuNewDefinition,
            this.MenuNewProperty,
            this.CollapseItemButton,
            this.ExpandAllButtonItem,
            this.barSubItem1,
            this.DeleteButton,
            this.DeleteAllDefinitionsButton,
            this.DeleteSelectedNode,
            this.barCheckItem1,
            this.FilterButton,
            this.ExportPartProjectButton,
            this.RefreshButtonItem,
            this.barSubItem3,
            this.barButtonItem1,
            this.EditPropertyOrDefinition,
            this.EditAsParent});
            this.BarManager.MaxItemId = 22;
            this.BarManager.MdiMenuMergeStyle = DevExpress.XtraBars.BarMdiMenuMergeStyle.Never;
            // 
            // ToolBar
            // 
            this.ToolBar.BarName = "Tools";
            this.ToolBar.DockCol = 0;
            this.ToolBar.DockRow = 0;
            this.ToolBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.ToolBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.MenuNew, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.MenuEdit, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(this.DeleteButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.RefreshButtonItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.ExpandAllButtonItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.CollapseItemButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.FilterButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.ExportPartProjectButton)});
            this.ToolBar.OptionsBar.AllowQuickCustomization = false;
            this.ToolBar.OptionsBar.DisableClose = true;
            this.ToolBar.OptionsBar.DisableCustomization = true;
            this.ToolBar.OptionsBar.DrawDragBorder = false;
            this.ToolBar.OptionsBar.MultiLine = true;
            this.ToolBar.OptionsBar.UseWholeRow = true;
            this.ToolBar.Text = "Tools";
            // 
            // MenuNew
            // 
            this.MenuNew.Caption = "New";
            this.MenuNew.Glyph = global::BrivoRia.Properties.Resources.add2;
            this.MenuNew.Id = 4;
            this.MenuNew.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.MenuNewDefinition),
            new DevExpress.XtraBars.LinkPersistInfo(this.MenuNewProperty)});
            this.MenuNew.Name = "MenuNew";
            toolTipTitleItem1.Text = "Create new attribute or category";
            superToolTip1.Items.Add(toolTipTitleItem1);
            this.MenuNew.SuperTip = superToolTip1;
            // 
            // MenuNewDefinition
            // 
            this.MenuNewDefinition.Caption = "Category";
            this.MenuNewDefinition.Glyph = ((System.Drawing.Image)(resources.GetObject("MenuNewDefinition.Glyph")));
            this.MenuNewDefinition.Id = 5;
            this.MenuNewDefinition.Name = "MenuNewDefinition";
            this.MenuNewDefinition.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MenuNewDefinition_ItemClick);
            // 
            // MenuNewProperty
            // 
            this.MenuNewProperty.Caption = "Attribute";
            this.MenuNewProperty.Glyph = ((System.Drawing.Image)(resources.GetObject("MenuNewProperty.Glyph")));
            this.MenuNewProperty.Id = 6;
            this.MenuNewProperty.Name = "MenuNewProperty";
            this.MenuNewProperty.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MenuNewProperty_ItemClick);
            // 
            // MenuEdit
            // 
            this.MenuEdit.Caption = "Edit";
            this.MenuEdit.Glyph = global::BrivoRia.Properties.Resources.edit1;
            this.MenuEdit.Id = 1;
            this.MenuEdit.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.EditPropertyOrDefinition),
            new DevExpress.XtraBars.LinkPersistInfo(this.EditAsParent)});
            this.MenuEdit.Name = "MenuEdit";
            toolTipTitleItem2.Text = "Edit selected attribute or category";
            superToolTip2.Items.Add(toolTipTitleItem2);
            this.MenuEdit.SuperTip = superToolTip2;
            this.MenuEdit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MenuEdit_ItemClick);
            // 
            // EditPropertyOrDefinition
            // 
            this.EditPropertyOrDefinition.Caption = "Edit";
            this.EditPropertyOrDefinition.Id = 20;
            this.EditPropertyOrDefinition.Name = "EditPropertyOrDefinition";
            this.EditPropertyOrDefinition.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.EditPropertyOrDefinition_ItemClick);
            // 
            // EditAsParent
            // 
            this.EditAsParent.Caption = "Edit current attr's parent";
            this.EditAsParent.Id = 21;
            this.EditAsParent.Name = "EditAsParent";
            this.EditAsParent.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.EditAsParent_ItemClick);
            // 
            // DeleteButton
            // 
            this.DeleteButton.Caption = "Delete";
            this.DeleteButton.Glyph = global::BrivoRia.Properties.Resources.delete2;
            this.DeleteButton.Id = 14;
            this.DeleteButton.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.DeleteSelectedNode, DevExpress.XtraBars.BarItemPaintStyle.Standard),
            new DevExpress.XtraBars.LinkPersistInfo(this.DeleteAllDefinitionsButton)});
            this.DeleteButton.Name = "DeleteButton";
            this.DeleteButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            toolTipTitleItem3.Text = "Delete category";
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = "Delete selected category.";
            superToolTip3.Items.Add(toolTipTitleItem3);
            superToolTip3.Items.Add(toolTipItem1);
            this.DeleteButton.SuperTip = superToolTip3;
            // 
            // DeleteSelectedNode
            // 
            this.DeleteSelectedNode.Caption = "Delete selected Node";
            this.DeleteSelectedNode.Id = 16;
            this.DeleteSelectedNode.Name = "DeleteSelectedNode";
            toolTipTitleItem4.Text = "Delete selected node";
            toolTipItem2.LeftIndent = 6;
            toolTipItem2.Text = "Delete Attribute or Category which is selected.";
            superToolTip4.Items.Add(toolTipTitleItem4);
            superToolTip4.Items.Add(toolTipItem2);
            this.DeleteSelectedNode.SuperTip = superToolTip4;
            this.DeleteSelectedNode.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MenuDelete_ItemClick);
            // 
            // DeleteAllDefinitionsButton
            // 
            this.DeleteAllDefinitionsButton.Caption = "Delete all Categories";
            this.DeleteAllDefinitionsButton.Id = 15;
            this.DeleteAllDefinitionsButton.Name = "DeleteAllDefinitionsButton";
            this.DeleteAllDefinitionsButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.DeleteAllDefinitionsButton_ItemClick);
            // 
            // RefreshButtonItem
            // 
            this.RefreshButtonItem.Caption = "Refresh";
            this.RefreshButtonItem.Glyph = global::BrivoRia.Properties.Resources.refresh1;
            this.RefreshButtonItem.Id = 18;
            this.RefreshButtonItem.Name = "RefreshButtonItem";
            toolTipTitleItem5.Text = "Refresh Category Tree";
            toolTipItem3.LeftIndent = 6;
            toolTipItem3.Text = "Reload Category Tree from Database";
            superToolTip5.Items.Add(toolTipTitleItem5);
            superToolTip5.Items.Add(toolTipItem3);
            this.RefreshButtonItem.SuperTip = superToolTip5;
            this.RefreshButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.RefreshButtonItem_ItemClick);
            // 
            // ExpandAllButtonItem
            // 
            this.ExpandAllButtonItem.Caption = "Expand all";
            this.ExpandAllButtonItem.Id = 8;
            this.ExpandAllButtonItem.Name = "ExpandAllButtonItem";
            toolTipTitleItem6.Text = "Expand all";
            toolTipItem4.LeftIndent = 6;
            toolTipItem4.Text = "Expand all categories";
            superToolTip6.Items.Add(toolTipTitleItem6);
            superToolTip6.Items.Add(toolTipItem4);
            this.ExpandAllButtonItem.SuperTip = superToolTip6;
            this.ExpandAllButtonItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.ExpandAllButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ExpandAllButtonItem_ItemClick);
            // 
            // CollapseItemButton
            // 
            this.CollapseItemButton.Caption = "Collapse all";
            this.CollapseItemButton.Id = 7;
            this.CollapseItemButton.Name = "CollapseItemButton";
            toolTipTitleItem7.Text = "Collapse all";
            toolTipItem5.LeftIndent = 6;
            toolTipItem5.Text = "Collapse all categories";
            superToolTip7.Items.Add(toolTipTitleItem7);
            superToolTip7.Items.Add(toolTipItem5);
            this.CollapseItemButton.SuperTip = superToolTip7;
            this.CollapseItemButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.CollapseItemButton_ItemClick);
            // 
            // FilterButton
            // 
            this.FilterButton.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.FilterButton.Caption = "Filter";
            this.FilterButton.Glyph = global::BrivoRia.Properties.Resources.router_16;
            this.FilterButton.Id = 18;
            this.FilterButton.Name = "FilterButton";
            this.FilterButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            toolTipTitleItem8.Text = "Enable matching filter";
            superToolTip8.Items.Add(toolTipTitleItem8);
            this.FilterButton.SuperTip = superToolTip8;
            this.FilterButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.FilterButton_ItemClick);
            // 
            // ExportPartProjectButton
            // 
            this.ExportPartProjectButton.Caption = "Export";
            this.ExportPartProjectButton.Glyph = global::BrivoRia.Properties.Resources.export_161;
            this.ExportPartProjectButton.Id = 19;
            this.ExportPartProjectButton.Name = "ExportPartProjectButton";
            this.ExportPartProjectButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            toolTipTitleItem9.Text = "Export part of project";
            toolTipItem6.LeftIndent = 6;
            toolTipItem6.Text = "Export the project with selected items";
            superToolTip9.Items.Add(toolTipTitleItem9);
            superToolTip9.Items.Add(toolTipItem6);
            this.ExportPartProjectButton.SuperTip = superToolTip9;
            this.ExportPartProjectButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ExportRulesMenuItem_Click);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(383, 69);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 614);
            this.barDockControlBottom.Size = new System.Drawing.Size(383, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 69);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 545);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(383, 69);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 545);
            // 
            // barSubItem1
            // 
            this.barSubItem1.Caption = "barSubItem1";
            this.barSubItem1.Id = 13;
            this.barSubItem1.Name = "barSubItem1";
            // 
            // barSubItem3
            // 
            this.barSubItem3.Caption = "Edit";
            this.barSubItem3.Id = 18;
            this.barSubItem3.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem1)});
            this.barSubItem3.Name = "barSubItem3";
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.Caption = "Edit current attr's parent";
            this.barButtonItem1.Id = 19;
            this.barButtonItem1.Name = "barButtonItem1";
            // 
            // toolTipController
            // 
            this.toolTipController.InitialDelay = 250;
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.labelControl1);
            this.panelControl1.Controls.Add(this.FilterTextEdit);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl1.Location = new System.Drawing.Point(0, 69);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(383, 31);
            this.panelControl1.TabIndex = 16;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(8, 8);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(24, 13);
            this.labelControl1.TabIndex = 13;
            this.labelControl1.Text = "Filter";
            // 
            // FilterTextEdit
            // 
            this.FilterTextEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.FilterTextEdit.Location = new System.Drawing.Point(38, 5);
            this.FilterTextEdit.MenuManager = this.BarManager;
            this.FilterTextEdit.Name = "FilterTextEdit";
            this.FilterTextEdit.Size = new System.Drawing.Size(338, 20);
            this.FilterTextEdit.TabIndex = 12;
            this.FilterTextEdit.EditValueChanged += new System.EventHandler(this.FilterTextEdit_EditValueChanged);
            // 
            // TreeList
            // 
            this.TreeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.NameListColumn});
            this.TreeList.ContextMenuStrip = this.ContextMenuStrip;
            this.TreeList.Dock = System.Windows.Forms.DockStyle.Fill;
            styleFormatCondition1.Appearance.ForeColor = System.Drawing.Color.Gray;
            styleFormatCondition1.Appearance.Options.UseForeColor = true;
            styleFormatCondition1.ApplyToRow = true;
            styleFormatCondition1.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
            styleFormatCondition1.Value1 = true;
            this.TreeList.FormatConditions.AddRange(new DevExpress.XtraTreeList.StyleFormatConditions.StyleFormatCondition[] {
            styleFormatCondition1});
            this.TreeList.Location = new System.Drawing.Point(0, 100);
            this.TreeList.Name = "TreeList";
            this.TreeList.OptionsDragAndDrop.DragNodesMode = DevExpress.XtraTreeList.DragNodesMode.Single;
            this.TreeList.OptionsSelection.MultiSelect = true;
            this.TreeList.SelectImageList = this.Images;
            this.TreeList.Size = new System.Drawing.Size(383, 514);
            this.TreeList.TabIndex = 21;
            this.TreeList.GetSelectImage += new DevExpress.XtraTreeList.GetSelectImageEventHandler(this.HierarchyTreeList_GetSelectImage);
            this.TreeList.BeforeDragNode += new DevExpress.XtraTreeList.BeforeDragNodeEventHandler(this.TreeList_BeforeDragNode);
            this.TreeList.AfterExpand += new DevExpress.XtraTreeList.NodeEventHandler(this.TreeList_AfterExpand);
            this.TreeList.DragDrop += new System.Windows.Forms.DragEventHandler(this.TreeList_DragDrop);
            this.TreeList.DragOver += new System.Windows.Forms.DragEventHandler(this.TreeList_DragOver);
            this.TreeList.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.TreeList_MouseDoubleClick);
            this.TreeList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TreeList_MouseDown);
            this.TreeList.MouseLeave += new System.EventHandler(this.TreeList_MouseLeave);
            this.TreeList.MouseMove += new System.Windows.Forms.MouseEventHandler(this.TreeList_MouseMove);
            // 
            // NameListColumn
            // 
            this.NameListColumn.Caption = "Name";
            this.NameListColumn.FieldName = "Name";
            this.NameListColumn.MinWidth = 49;
            this.NameListColumn.Name = "NameListColumn";
            this.NameListColumn.OptionsColumn.AllowEdit = false;
            this.NameListColumn.OptionsColumn.AllowMove = false;
            this.NameListColumn.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.NameListColumn.OptionsColumn.AllowSort = false;
            this.NameListColumn.OptionsColumn.ShowInCustomizationForm = false;
            this.NameListColumn.Visible = true;
            this.NameListColumn.VisibleIndex = 0;
            this.NameListColumn.Width = 92;
            // 
            // Images
            // 
            this.Images.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("Images.ImageStream")));
            this.Images.TransparentColor = System.Drawing.Color.Transparent;
            this.Images.Images.SetKeyName(0, "circle-blue-16-ns.png");
            this.Images.Images.SetKeyName(1, "circle-glass-16-ns.png");
            this.Images.Images.SetKeyName(2, "circle-grey-16-ns.png");
            this.Images.Images.SetKeyName(3, "square-green-16-ns.png");
            this.Images.Images.SetKeyName(4, "square-glass-16-ns.png");
            this.Images.Images.SetKeyName(5, "square-green--16-ns.png");
            this.Images.Images.SetKeyName(6, "square-glass--16-ñ-ns.png");
            this.Images.Images.SetKeyName(7, "square-black-16-ns.png");
            this.Images.Images.SetKeyName(8, "square-glass--red-16-ns.png");
            this.Images.Images.SetKeyName(9, "square-green-red-16-ns.png");
            this.Images.Images.SetKeyName(10, "square-grey-red-16-ns.png");
            this.Images.Images.SetKeyName(11, "square-glass-16-ñ-ns.png");
            this.Images.Images.SetKeyName(12, "square-black--16-ns.png");
            this.Images.Images.SetKeyName(13, "square-green--16-R-ns.png");
            this.Images.Images.SetKeyName(14, "square-yellow-16-ns.png");
            this.Images.Images.SetKeyName(15, "square-grey-16-ns.png");
            // 
            // barSubItem2
            // 
            this.barSubItem2.Caption = "New";
            this.barSubItem2.Glyph = ((System.Drawing.Image)(resources.GetObject("barSubItem2.Glyph")));
            this.barSubItem2.Id = 4;
            this.barSubItem2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.MenuNewDefinition),
            new DevExpress.XtraBars.LinkPersistInfo(this.MenuNewProperty)});
            this.barSubItem2.Name = "barSubItem2";
            toolTipTitleItem10.Text = "Create new attribute or category";
            superToolTip10.Items.Add(toolTipTitleItem10);
            superToolTip10.Items.Add(toolTipItem6);
            this.barSubItem2.SuperTip = superToolTip10;
            // 
            // UpdateCheckedDefinitionTimer
            // 
            this.UpdateCheckedDefinitionTimer.Interval = 2000;
            this.UpdateCheckedDefinitionTimer.Tick += new System.EventHandler(this.UpdateCheckedDefinitionTimer_Tick);
            // 
            // DefinitionHierarchyTreeControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.TreeList);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.MinimumSize = new System.Drawing.Size(150, 300);
            this.Name = "DefinitionHierarchyTreeControl";
            this.Size = new System.Drawing.Size(383, 614);
            this.ContextMenuStrip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.BarManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FilterTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TreeList)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

    }

    
}
