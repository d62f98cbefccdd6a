/*
 * A WinForms user control that shows a hierarchy of items in a DevExpress TreeList with check
 * boxes and lets the user narrow it with filter text and choose definitions. Typing in the filter
 * box restarts a one-shot thread-pool timer; when it fires, the filtered hierarchy is reloaded on
 * the UI thread and the stored check marks are reapplied. Checking a node cascades the state down
 * to its descendants and recomputes its ancestors as checked, unchecked or indeterminate. A
 * Definition item is then written to the definition service for the current format, and the
 * service's selected ids are reloaded into checkedDefIds. Programmatic check changes run inside a
 * counter-based suspension so AfterCheckNode returns early, and each change that touches the
 * checked ids ends by raising ChekedDefinitionChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

using BrivoRia.BusinessLayer.Entities;
using BrivoRia.BusinessLayer.Services;
using BrivoRia.Core;
using BrivoRia.Core.Entities;
using BrivoRia.Hierarchy;

using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Nodes.Operations;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.StyleFormatConditions;
using DefinitionHierarchy = BrivoRia.Core.DefinitionHierarchy;

namespace BrivoRia.Output
{
    /// <summary>
    ///     The definition filter control.
    /// </summary>
    public class DefinitionFilterControl : XtraUserControl
    {
        /// <summary>
        /// Debounce interval. The timer is recreated on each edit, so filtering runs once, about
        /// one second after the last keystroke.
        /// </summary>
        private const int FilterDelayMilliseconds = 1000;

        /// <summary>
        /// Ids the definition service reports as selected for the current format. BindData and the
        /// check handlers replace its contents, and Clear Selection empties it.
        /// RestoreCheckedDefinitions reads it to re-tick nodes after a rebind.
        /// </summary>
        private readonly List<Guid> checkedDefIds = new List<Guid>();

        /// <summary>
        /// One-shot timer that calls BeginFiltering on a thread-pool thread; each filter edit
        /// disposes the previous one.
        /// </summary>
        private System.Threading.Timer filterDelay;

        /// <summary>
        /// Static, so its value is shared by all instances of this control.
        /// </summary>
        private static bool isFiltered;

        /// <summary>
        /// Suspension depth. While it is above zero, TreeList_AfterCheckNode returns at once, so
        /// check states changed by this code are not handled as user clicks.
        /// </summary>
        private int suspendAfterCheckNodeEvent;

        /// <summary>
        /// Set through MakeReadOnly. It cancels check changes in BeforeCheckNode and draws the
        /// check boxes as disabled.
        /// </summary>
        private bool isCheckboxesReadOnly;
        private bool readonlyFilter;

        /// <summary>
        /// Cursor saved in BeforeCheckNode, so AfterCheckNode can put it back after showing the
        /// wait cursor.
        /// </summary>
        private Cursor _prevCursor = Cursors.Default;

        /// <summary>
        /// The xtra user control.
        /// </summary>
        public DefinitionFilterControl()
        {
            this.InitializeComponent();
            // Runs after InitializeComponent, so it replaces the designer's "ColoredName" field
            // with "Name" and sets the key and parent fields the tree uses to build its hierarchy
            // from the flat list.
            this.FitNameTreeListColumn();
        }

        /// <summary>
        /// Occurs when [cheked definition changed].
        /// </summary>
        public event EventHandler ChekedDefinitionChanged;

        /// <summary>
        /// Gets the selected definition ids.
        /// </summary>
        /// <value>
        /// The selected definition ids.
        /// </value>
        public List<Guid> SelectedDefinitionIds
        {
            get
            {
                // Returns the live list, not a copy, so callers see later changes and any change
                // they make affects RestoreCheckedDefinitions.
                return this.checkedDefIds;
            }
        }

        /// <summary>
        /// Gets or sets the readonly filter.
        /// </summary>
        /// <value>
        /// The readonly filter.
        /// </value>
        public bool ReadonlyFilter
        {
            get
            {
                return this.readonlyFilter;
            }

            set
            {
                this.readonlyFilter = value;
                // A read-only filter both disables and hides the filter panel, and hides the
                // toolbar holding Select all, Clear selection and Collapse all.
                this.FilnerPanel.Enabled = !this.readonlyFilter;
                this.FilnerPanel.Visible = !this.readonlyFilter;
                this.bar2.Visible = !this.readonlyFilter;
            }
        }

        #region Public members.

        /// <summary>
        /// Forces refreshing of the filter control.
        /// </summary>
        public void RefreshData()
        {
            // Rebinding creates new nodes, so the focused item's id and the expanded items are
            // captured first.
            var selectedNodeId = GetSelectedNode();
            var expandedNodes = this.GetExpandedNodes();

            BindData();

            // Expansion is restored before selection, so the node to focus is searched in a tree
            // that is already opened out.
            RestoreExpandedNodes(expandedNodes);
            RestoreSelectedNode(selectedNodeId);

            // Rebound nodes carry no check state, so both branches reapply checkedDefIds.
            if (!string.IsNullOrWhiteSpace(this.FilterText))
            {
                this.BeginFiltering(null);
                this.RestoreCheckedDefinitions();
            }
            else
            {
                this.RestoreCheckedDefinitions();
            }

            // Raised unconditionally, because BindData has just reloaded the selected ids from the
            // service.
            this.OnCheckedDefinitionChanged(EventArgs.Empty);
        }

        #endregion

        /// <summary>
        ///     Gets the data source.
        /// </summary>
        private List<HierarchyTreeListItem> DataSource { get; set; }

        /// <summary>
        ///     Enter filtering text.
        /// </summary>
        private string FilterText
        {
            get
            {
                // The "as" cast yields null when the editor holds no string; RefreshData treats
                // null and whitespace alike as "no filter".
                return this.FilterTextEdit.EditValue as string;
            }

            set
            {
                this.FilterTextEdit.EditValue = value;
            }
        }

        /// <summary>
        ///     Gets or sets a value indicating whether is filtered.
        /// </summary>
        private bool IsFiltered
        {
            get
            {
                return DefinitionFilterControl.isFiltered;
            }

            set
            {
                DefinitionFilterControl.isFiltered = value;
                // While filtered, the name column is drawn with the HTML rich-text editor;
                // otherwise it uses the default editor.
                this.ColumnColored.ColumnEdit = DefinitionFilterControl.isFiltered ? this.ColoredRepresentationEdit : null;
            }
        }

        /// <summary>
        ///     Gets a value indicating whether is after check node event suspended.
        /// </summary>
        private bool IsAfterCheckNodeEventSuspended
        {
            get
            {
                // True whenever at least one Suspend call has not yet been matched by a Resume.
                return this.suspendAfterCheckNodeEvent > 0;
            }
        }

        #region Event handlers.

        /// <summary>
        /// The filter text edit_ edit value changing.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void FilterTextEdit_EditValueChanging(object sender, ChangingEventArgs e)
        {
            // Disposing the pending timer cancels its callback if it has not started yet. For
            // example, typing "abc" quickly creates three timers, and only the one made after "c"
            // fires.
            if (this.filterDelay != null)
            {
                this.filterDelay.Dispose();
            }

            // Due time 1000 ms and period Infinite, so it fires once. The callback runs off the UI
            // thread, which is why BeginFiltering marshals with Invoke.
            this.filterDelay = new System.Threading.Timer(this.BeginFiltering, null, DefinitionFilterControl.FilterDelayMilliseconds, Timeout.Infinite);
        }

        private void TreeList_AfterCheckNode(object sender, NodeEventArgs e)
        {
            // Guards against re-entry: SetCheckBoxStates and the bulk buttons change check states
            // on other nodes while this handler or the suspension is active.
            if (this.IsAfterCheckNodeEventSuspended)
            {
                return;
            }

            // Also calls TreeList.BeginUpdate, so the cascade below is repainted once at the end.
            this.SuspendAfterCheckNodeEvent();

            try
            {
                // Pushes the new state down to all descendants and recomputes every ancestor
                // before the persisted node is chosen.
                this.SetCheckBoxStates(e.Node);

                // Climbs to the highest ancestor that is checked along with everything below it.
                // Example: checking the last unchecked child of a parent whose other children are
                // checked makes the parent Checked, so the parent's record is the one stored. When
                // unchecking, the loop stops at the clicked node.
                TreeListNode checkedNode = e.Node;
                while (checkedNode.Checked && checkedNode.ParentNode != null && checkedNode.ParentNode.Checked)
                {
                    checkedNode = checkedNode.ParentNode;
                }

                var def = this.TreeList.GetDataRecordByNode(checkedNode) as HierarchyTreeListItem;

                // Only Definition items are persisted; for any other item type the service is
                // skipped, but listeners are still notified below.
                if (def != null && def.ItemType == DefinitionHierarchy.NodeType.Definition)
                {
                    using (var definitionService = ServiceFactory.CreateDefinitionService(true))
                    {
                        // Passes the node's current Checked value, so unchecking a definition
                        // sends false for the same id.
                        definitionService.AddFormatDefinition(DMController.CurrentFormat.Id, new[] { def.RealId }, false, checkedNode.Checked);
                        var storedDefinitions = definitionService.GetSelectedDefinitions(DMController.Storage.CurrentFormatID);
                        // On a null result, the previous id list is kept unchanged.
                        if (storedDefinitions != null)
                        {
                            this.checkedDefIds.Clear();
                            this.checkedDefIds.AddRange(storedDefinitions);
                        }
                    }
                }

                this.OnCheckedDefinitionChanged(EventArgs.Empty);
            }
            finally
            {
                // In finally, so the suspension count and the TreeList update are released and the
                // cursor is restored even if the service call throws.
                this.ResumeAfterCheckNodeEvent();

                Cursor.Current = this._prevCursor;
            }
        }

        /// <summary>
        /// The tree list_ after expand.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void TreeList_AfterExpand(object sender, NodeEventArgs e)
        {
        }

        /// <summary>
        /// Check node handler.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void TreeList_BeforeCheckNode(object sender, CheckNodeEventArgs e)
        {
            this._prevCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            // CanCheck false cancels the change while the control is read-only, so AfterCheckNode
            // logic never sees it.
            e.CanCheck = !this.isCheckboxesReadOnly;
            // Clicking a partially checked node checks it fully; SetChildsState then cascades
            // Checked to all of its descendants.
            if (e.State == CheckState.Indeterminate)
            {
                e.State = CheckState.Checked;
            }
        }

        /// <summary>
        /// The select all button_ item click.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void SelectAllButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Suspends AfterCheckNode handling and repainting while every node is ticked.
            this.SuspendAfterCheckNodeEvent();

            try
            {
                // Recursive, so every node at every depth ends up Checked.
                this.SelectNodes(TreeList.Nodes);

                // Projects only top-level nodes; of those, only Definition items have their RealId
                // sent to the service as checked.
                var defItems = this.TreeList.Nodes.Select(s => (HierarchyTreeListItem)this.TreeList.GetDataRecordByNode(s));
                if (defItems != null)
                {
                    using (var definitionService = ServiceFactory.CreateDefinitionService(true))
                    {
                        definitionService.AddFormatDefinition(
                            DMController.CurrentFormat.Id,
                            defItems.Where(i => i.ItemType == DefinitionHierarchy.NodeType.Definition).Select(i => i.RealId),
                            false,
                            true);
                        // Reloads the authoritative selection from the service rather than
                        // deriving it from the tree; on null the old list stays.
                        var storedDefinitions = definitionService.GetSelectedDefinitions(DMController.Storage.CurrentFormatID);
                        if (storedDefinitions != null)
                        {
                            this.checkedDefIds.Clear();
                            this.checkedDefIds.AddRange(storedDefinitions);
                        }
                    }
                }

                this.OnCheckedDefinitionChanged(EventArgs.Empty);
            }
            finally
            {
                this.ResumeAfterCheckNodeEvent();
            }
        }

        /// <summary>
        /// The deselect all button_ item click.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void DeselectAllButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.SuspendAfterCheckNodeEvent();

            try
            {
                foreach (TreeListNode node in this.TreeList.Nodes)
                {
                    // Unchecking each root and cascading through SetCheckBoxStates clears every
                    // descendant. Roots have no parent, so SetParentState returns at once.
                    node.CheckState = CheckState.Unchecked;
                    SetCheckBoxStates(node);
                }

                // As in Select all, only top-level Definition items are sent, here with false.
                var defItems = this.TreeList.Nodes.Select(s => (HierarchyTreeListItem)this.TreeList.GetDataRecordByNode(s));
                if (defItems != null)
                {
                    using (var definitionService = ServiceFactory.CreateDefinitionService(true))
                    {
                        definitionService.AddFormatDefinition(
                            DMController.CurrentFormat.Id,
                            defItems.Where(i => i.ItemType == DefinitionHierarchy.NodeType.Definition).Select(i => i.RealId),
                            false,
                            false);
                    }
                }

                // Cleared locally without asking the service again.
                this.checkedDefIds.Clear();
                this.OnCheckedDefinitionChanged(EventArgs.Empty);
            }
            finally
            {
                this.ResumeAfterCheckNodeEvent();
            }
        }

        /// <summary>
        /// The collapse all button_ item click.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void CollapseAllButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.TreeList.CollapseAll();
        }

        /// <summary>
        /// The select nodes.
        /// </summary>
        /// <param name="nodes">
        /// The nodes.
        /// </param>
        private void SelectNodes(TreeListNodes nodes)
        {
            // Depth-first: a node is checked before its children.
            foreach (TreeListNode node in nodes)
            {
                node.Checked = true;

                this.SelectNodes(node.Nodes);
            }
        }

        #endregion

        #region Private members.

        /// <summary>
        /// The get selected node.
        /// </summary>
        /// <returns>
        /// The guid of selected node.
        /// </returns>
        private Guid GetSelectedNode()
        {
            // FocusedNode can be null, and GetListItemByNode also returns null for a childless
            // root. Both cases give Guid.Empty, which RestoreSelectedNode skips.
            var item = this.GetListItemByNode(TreeList.FocusedNode);
            if (item != null)
            {
                return item.RealId;
            }

            return Guid.Empty;
        }

        /// <summary>
        /// The restore selected node.
        /// </summary>
        /// <param name="nodeId">
        /// The node Id.
        /// </param>
        private void RestoreSelectedNode(Guid nodeId)
        {
            // Skips when nothing was focused or the tree is empty; otherwise it runs a
            // FindAndExpandNode operation with the saved id over all nodes.
            if (nodeId != Guid.Empty && TreeList.Nodes.Count > 0)
            {
                var findAndExpandNode = new FindAndExpandNode(nodeId);
                TreeList.NodesIterator.DoOperation(findAndExpandNode);
            }
        }

        /// <summary>
        /// The restore expanded nodes.
        /// </summary>
        /// <param name="expandedNodes">
        /// The expanded nodes.
        /// </param>
        private void RestoreExpandedNodes(List<HierarchyTreeListItem> expandedNodes)
        {
            // The expand operation receives the captured items together with the tree and runs
            // over all nodes.
            if (expandedNodes.Count > 0)
            {
                // Expand all nodes.
                var expandNodes = new ExpandNodes(expandedNodes, this.TreeList);
                TreeList.NodesIterator.DoOperation(expandNodes);
            }
        }

        /// <summary>
        /// The get expanded nodes.
        /// </summary>
        /// <param name="nodes">
        /// The nodes.
        /// </param>
        /// <returns>
        /// The System.Collections.Generic.List`1[T -&gt; BrivoRia.BusinessLayer.Entities.HierarchyTreeListItem].
        /// </returns>
        private List<HierarchyTreeListItem> GetExpandedNodes(TreeListNodes nodes = null)
        {
            // Pre-order list of expanded items. Only expanded nodes are descended into. Example:
            // root A expanded, with child B expanded and child C collapsed, gives [A, B], and C's
            // children are never visited.
            var list = new List<HierarchyTreeListItem>();
            if (nodes == null)
            {
                nodes = this.TreeList.Nodes;
            }

            foreach (TreeListNode node in nodes)
            {
                HierarchyTreeListItem item = null;
                if (node.Expanded)
                {
                    item = (HierarchyTreeListItem)this.TreeList.GetDataRecordByNode(node);
                    list.Add(item);
                }

                if (item != null && node.HasChildren)
                {
                    list.AddRange(this.GetExpandedNodes(node.Nodes));
                }
            }

            return list;
        }

        /// <summary>
        /// The get list item by node.
        /// </summary>
        /// <param name="node">
        /// The node.
        /// </param>
        /// <returns>
        /// The hierarchy tree list item.
        /// </returns>
        private HierarchyTreeListItem GetListItemByNode(TreeListNode node)
        {
            // Returns null for a missing node and for a root with no children.
            if (node == null || ((!node.HasChildren && node.ParentNode == null) && node.FirstNode == null))
            {
                return null;
            }

            return (HierarchyTreeListItem)this.TreeList.GetDataRecordByNode(node);
        }

        /// <summary>
        /// The suspend after check node event.
        /// </summary>
        private void SuspendAfterCheckNodeEvent()
        {
            // Each call must be paired with ResumeAfterCheckNodeEvent, so that the counter and the
            // BeginUpdate nesting both return to their earlier level.
            this.suspendAfterCheckNodeEvent++;
            this.TreeList.BeginUpdate();
        }

        /// <summary>
        /// The resume after check node event.
        /// </summary>
        private void ResumeAfterCheckNodeEvent()
        {
            // An extra Resume does nothing, so the counter never goes below zero and EndUpdate is
            // never called without a matching BeginUpdate.
            if (this.suspendAfterCheckNodeEvent == 0)
            {
                return;
            }

            this.suspendAfterCheckNodeEvent--;
            this.TreeList.EndUpdate();
        }

        /// <summary>
        /// Gets all child attributes.
        /// </summary>
        /// <param name="def">
        /// The def.
        /// </param>
        /// <param name="definitionService">
        /// The definition service.
        /// </param>
        /// <param name="selectedProperty">
        /// The selected property.
        /// </param>
        private void GetAllChildAttributes(HierarchyTreeListItem def, IDefinitionService definitionService, List<HierarchyTreeListItem> selectedProperty, bool isAttribute)
        {
            // Loads one level of children per call and recurses through Definition children only.
            // With isAttribute true it collects Attribute items at all depths; with false it
            // collects the nested Definition items.
            var childsItems = definitionService.GetPropDefHierarchy(null, def.RealId);
            selectedProperty.AddRange(childsItems.Where(p => (p.ItemType == DefinitionHierarchy.NodeType.Attribute && isAttribute) || (p.ItemType == DefinitionHierarchy.NodeType.Definition && !isAttribute)));
            var itemDefinitions = childsItems.Where(i => i.ItemType == DefinitionHierarchy.NodeType.Definition).ToList();
            foreach (var childDefinition in itemDefinitions)
            {
                this.GetAllChildAttributes(childDefinition, definitionService, selectedProperty, isAttribute);
            }
        }

        /// <summary>
        /// The get selected items.
        /// </summary>
        /// <returns>
        /// The System.Collections.Generic.List`1[T -&gt; BrivoRia.BusinessLayer.Entities.HierarchyTreeListItem].
        /// </returns>
        private List<HierarchyTreeListItem> GetSelectedItems()
        {
            var result = new List<HierarchyTreeListItem>();
            // The operation walks every node and gathers the checked ones into CheckedNodes.
            var op = new TreeListOperationGetCheckNode();
            this.TreeList.NodesIterator.DoOperation(op);
            foreach (TreeListNode node in op.CheckedNodes)
            {
                // Adds whatever GetListItemByNode returns, so a checked childless root contributes
                // null.
                result.Add(this.GetListItemByNode(node));
            }

            return result;
        }

        /// <summary>
        /// The on cheked definition changed.
        /// </summary>
        /// <param name="e">
        /// The e.
        /// </param>
        private void OnCheckedDefinitionChanged(EventArgs e)
        {
            if (this.ChekedDefinitionChanged != null)
            {
                // When raised off the UI thread, Invoke runs the handlers on the control's thread
                // and blocks until they finish.
                if (this.InvokeRequired)
                {
                    this.Invoke(this.ChekedDefinitionChanged, this, e);
                    return;
                }

                this.ChekedDefinitionChanged(this, e);
            }
        }

        /// <summary>
        /// The bind data.
        /// </summary>
        private void BindData()
        {
            List<Guid> storedDefinitions = null;
            // The service is created with false here, unlike the check handlers, which pass true.
            using (var defSev = ServiceFactory.CreateDefinitionService(false))
            {
                // Reloads the hierarchy with the current filter text, which may be null, and the
                // stored selection for the current format.
                this.DataSource = DMController.GetFilteredPropDefHierarchy(this.FilterText);
                storedDefinitions = defSev.GetSelectedDefinitions(DMController.Storage.CurrentFormatID);
            }

            this.TreeList.DataSource = DataSource;

            // Forces a reload even when the tree already held this same list reference.
            if (TreeList.DataSource == DataSource)
            {
                this.TreeList.RefreshDataSource();
            }

            // The id list is replaced wholesale; a null result from the service leaves it empty.
            this.checkedDefIds.Clear();

            if (storedDefinitions != null)
            {
                this.checkedDefIds.AddRange(storedDefinitions);
            }
        }

        /// <summary>
        /// The begin filtering.
        /// </summary>
        /// <param name="state">
        /// The state.
        /// </param>
        private void BeginFiltering(object state)
        {
            // Acts only when called off the UI thread, as from the filter timer, and then marshals
            // onto the TreeList's thread.
            if (this.InvokeRequired)
            {
                this.TreeList.Invoke((MethodInvoker)(() =>
                {
                    // Unlike BindData, this does not update DataSource or reload checkedDefIds; it
                    // reapplies the ids already held.
                    this.TreeList.DataSource = DMController.GetFilteredPropDefHierarchy(this.FilterText);
                    this.RestoreCheckedDefinitions();
                    this.OnCheckedDefinitionChanged(EventArgs.Empty);
                }));
            }
        }

        public void RestoreCheckedDefinitions()
        {
            // Batches the check changes into one repaint. The HashSet gives constant-time lookups
            // for each node.
            TreeList.BeginUpdate();
            var checkedNodeIDs = new HashSet<Guid>(this.checkedDefIds);

            this.RestoreCheckedDefinitions(this.TreeList.Nodes, checkedNodeIDs);
            TreeList.EndUpdate();
        }

        public void MakeReadOnly(bool readOnly)
        {
            // Read by BeforeCheckNode to cancel toggles and by CustomDrawNodeCheckBox to draw
            // disabled boxes.
            isCheckboxesReadOnly = readOnly;
        }

        /// <summary>
        /// List overload of the walk below, doing a linear Contains for each node.
        /// </summary>
        private void RestoreCheckedDefinitions(TreeListNodes nodes, List<Guid> chekedNodeIds)
        {
            // Returns early before the first BindData, when DataSource is still null, and when
            // there is nothing to check.
            if (this.DataSource == null || nodes.Count == 0 || chekedNodeIds.Count == 0)
            {
                return;
            }

            foreach (TreeListNode node in nodes)
            {
                // Matches on the item's ID, while the service calls above send RealId.
                if (chekedNodeIds.Contains(((this.TreeList.GetDataRecordByNode(node)) as HierarchyTreeListItem).ID))
                {
                    // Only sets Checked and never unchecks; ancestors are not recomputed here, so
                    // a parent shows its own stored state rather than Indeterminate.
                    node.CheckState = CheckState.Checked;
                }

                this.RestoreCheckedDefinitions(node.Nodes, chekedNodeIds);
            }
        }

        private void RestoreCheckedDefinitions(TreeListNodes nodes, HashSet<Guid> chekedNodeIds)
        {
            // Returns early before the first BindData and when no ids are stored.
            if (this.DataSource == null || nodes.Count == 0 || chekedNodeIds.Count == 0)
            {
                return;
            }

            foreach (TreeListNode node in nodes)
            {
                // Matches on the item's ID, not RealId, against the stored set.
                if (chekedNodeIds.Contains(((this.TreeList.GetDataRecordByNode(node)) as HierarchyTreeListItem).ID))
                {
                    // Only adds check marks and never recomputes parents, so nodes stay checked
                    // unless the tree was rebuilt first.
                    node.CheckState = CheckState.Checked;
                }

                // Recurses into all children, whether or not this node matched.
                this.RestoreCheckedDefinitions(node.Nodes, chekedNodeIds);
            }
        }

        /// <summary>
        /// Sets the check box states.
        /// </summary>
        /// <param name="node">
        /// The node.
        /// </param>
        private void SetCheckBoxStates(TreeListNode node)
        {
            // Children first, then ancestors, so each parent is recomputed from children that
            // already carry their final state.
            SetChildsState(node);
            SetParentState(node.ParentNode);
        }

        /// <summary>
        /// Sets the check box states for parents nodes.
        /// </summary>
        /// <param name="node">
        /// The node.
        /// </param>
        private void SetParentState(TreeListNode node)
        {
            if (node == null)
            {
                return;
            }

            // Tri-state from the direct children. Example: [Checked, Unchecked] gives
            // Indeterminate, [Checked, Checked] gives Checked, and [Unchecked] gives Unchecked.
            bool isChecked = false;
            bool isUnchecked = false;
            foreach (TreeListNode childNode in node.Nodes)
            {
                // An Indeterminate child reports Checked as false, so it counts toward the
                // unchecked side here.
                if (childNode.Checked)
                {
                    isChecked = true;
                }
                else
                {
                    isUnchecked = true;
                }

                // Once both kinds have been seen, the result is Indeterminate, so the rest of the
                // children need not be read.
                if (isChecked && isUnchecked)
                {
                    break;
                }
            }

            if (isChecked && isUnchecked)
            {
                node.CheckState = CheckState.Indeterminate;
            }
            else
            {
                if (isChecked)
                {
                    node.CheckState = CheckState.Checked;
                }
                else
                {
                    node.CheckState = CheckState.Unchecked;
                }
            }

            // Recurses up to the root, each level reading the state just set on the level below.
            this.SetParentState(node.ParentNode);
        }

        /// <summary>
        /// Sets the check box states for child nodes.
        /// </summary>
        /// <param name="node">
        /// The node.
        /// </param>
        private void SetChildsState(TreeListNode node)
        {
            // An Indeterminate state is not pushed down, so the children keep their own mixed
            // states.
            if (node.CheckState == CheckState.Indeterminate)
            {
                return;
            }

            foreach (TreeListNode childNode in node.Nodes)
            {
                // Copies Checked or Unchecked to every descendant, depth first.
                childNode.CheckState = node.CheckState;
                this.SetChildsState(childNode);
            }
        }

        /// <summary>
        /// The fit name tree list column.
        /// </summary>
        private void FitNameTreeListColumn()
        {
            this.ColumnColored.FieldName = "Name";
            this.TreeList.KeyFieldName = "ID";
            this.TreeList.ParentFieldName = "ParentID";
        }

        private void TreeList_CustomDrawNodeCheckBox(object sender, CustomDrawNodeCheckBoxEventArgs e)
        {
            // Drawn disabled while read-only, matching the cancellation done in BeforeCheckNode.
            e.ObjectArgs.State = isCheckboxesReadOnly ? ObjectState.Disabled : ObjectState.Normal;
        }
        #endregion

        #region Component Designer generated code

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.PanelControl FilnerPanel;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit FilterTextEdit;
        private DevExpress.XtraTreeList.TreeList TreeList;
        private DevExpress.XtraTreeList.Columns.TreeListColumn ColumnColored;
        private DevExpress.XtraEditors.Repository.RepositoryItemRichTextEdit ColoredRepresentationEdit;
        private DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraBars.BarButtonItem MenuShowColumns;
        private DevExpress.XtraBars.BarStaticItem barStaticItem1;
        private DevExpress.XtraBars.BarEditItem TextToReplaceTextEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit3;
        private DevExpress.XtraBars.BarStaticItem barStaticItem2;
        private DevExpress.XtraBars.BarEditItem ReplaceForTextEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit4;
        private DevExpress.XtraBars.BarButtonItem ReplaceAllButton;
        private DevExpress.XtraBars.BarButtonItem ReplaceWhiteSpacesButton;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit2;
        private DevExpress.XtraBars.Bar bar2;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarButtonItem SelectAllButton;
        private DevExpress.XtraBars.BarButtonItem CollapseAllButton;
        private DevExpress.XtraBars.BarButtonItem DeselectAllButton;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container and the components registered in it, such as the bar
            // manager.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.XtraTreeList.StyleFormatConditions.StyleFormatCondition styleFormatCondition1 = new DevExpress.XtraTreeList.StyleFormatConditions.StyleFormatCondition();
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem4 = new DevExpress.Utils.ToolTipItem();
            this.FilnerPanel = new DevExpress.XtraEditors.PanelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.FilterTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.TreeList = new DevExpress.XtraTreeList.TreeList();
            this.ColumnColored = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.ColoredRepresentationEdit = new DevExpress.XtraEditors.Repository.RepositoryItemRichTextEdit();
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.SelectAllButton = new DevExpress.XtraBars.BarButtonItem();
            this.DeselectAllButton = new DevExpress.XtraBars.BarButtonItem();
            this.CollapseAllButton = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.MenuShowColumns = new DevExpress.XtraBars.BarButtonItem();
            this.ReplaceWhiteSpacesButton = new DevExpress.XtraBars.BarButtonItem();
            this.barStaticItem1 = new DevExpress.XtraBars.BarStaticItem();
            this.TextToReplaceTextEdit = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemTextEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.barStaticItem2 = new DevExpress.XtraBars.BarStaticItem();
            this.ReplaceForTextEdit = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemTextEdit4 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.ReplaceAllButton = new DevExpress.XtraBars.BarButtonItem();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemTextEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.bar1 = new DevExpress.XtraBars.Bar();
            ((System.ComponentModel.ISupportInitialize)(this.FilnerPanel)).BeginInit();
            this.FilnerPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FilterTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TreeList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ColoredRepresentationEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).BeginInit();
            this.SuspendLayout();
            // 
            // FilnerPanel
            // 
            this.FilnerPanel.Controls.Add(this.labelControl1);
            this.FilnerPanel.Controls.Add(this.FilterTextEdit);
            this.FilnerPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.FilnerPanel.Location = new System.Drawing.Point(0, 29);
            this.FilnerPanel.Name = "FilnerPanel";
            this.FilnerPanel.Size = new System.Drawing.Size(327, 30);
            this.FilnerPanel.TabIndex = 7;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(3, 8);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(28, 13);
            this.labelControl1.TabIndex = 4;
            this.labelControl1.Text = "Filter:";
            // 
            // FilterTextEdit
            // 
            this.FilterTextEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.FilterTextEdit.Location = new System.Drawing.Point(37, 5);
            this.FilterTextEdit.Name = "FilterTextEdit";
            this.FilterTextEdit.Size = new System.Drawing.Size(287, 20);
            this.FilterTextEdit.TabIndex = 3;
            this.FilterTextEdit.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.FilterTextEdit_EditValueChanging);
            // 
            // TreeList
            // 
            this.TreeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.ColumnColored});
            this.TreeList.Dock = System.Windows.Forms.DockStyle.Fill;
            styleFormatCondition1.Appearance.ForeColor = System.Drawing.Color.Gray;
            styleFormatCondition1.Appearance.Options.UseForeColor = true;
            styleFormatCondition1.ApplyToRow = true;
            styleFormatCondition1.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
            styleFormatCondition1.Value1 = "True";
            this.TreeList.FormatConditions.AddRange(new DevExpress.XtraTreeList.StyleFormatConditions.StyleFormatCondition[] {
            styleFormatCondition1});
            this.TreeList.Location = new System.Drawing.Point(0, 59);
            this.TreeList.Name = "TreeList";
            this.TreeList.OptionsMenu.EnableColumnMenu = false;
            this.TreeList.OptionsMenu.EnableFooterMenu = false;
            this.TreeList.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
            this.TreeList.OptionsView.ShowCheckBoxes = true;
            this.TreeList.PreviewFieldName = "Name";
            this.TreeList.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.ColoredRepresentationEdit});
            this.TreeList.Size = new System.Drawing.Size(327, 467);
            this.TreeList.TabIndex = 8;
            this.TreeList.AfterExpand += new DevExpress.XtraTreeList.NodeEventHandler(this.TreeList_AfterExpand);
            this.TreeList.BeforeCheckNode += new DevExpress.XtraTreeList.CheckNodeEventHandler(this.TreeList_BeforeCheckNode);
            this.TreeList.AfterCheckNode += new DevExpress.XtraTreeList.NodeEventHandler(this.TreeList_AfterCheckNode);
            this.TreeList.CustomDrawNodeCheckBox += new DevExpress.XtraTreeList.CustomDrawNodeCheckBoxEventHandler(this.TreeList_CustomDrawNodeCheckBox);
            // 
            // ColumnColored
            // 
            this.ColumnColored.Caption = "Name";
            this.ColumnColored.FieldName = "ColoredName";
            this.ColumnColored.MinWidth = 34;
            this.ColumnColored.Name = "ColumnColored";
            this.ColumnColored.OptionsColumn.AllowFocus = false;
            this.ColumnColored.Visible = true;
            this.ColumnColored.VisibleIndex = 0;
            // 
            // ColoredRepresentationEdit
            // 
            this.ColoredRepresentationEdit.DocumentFormat = DevExpress.XtraRichEdit.DocumentFormat.Html;
            this.ColoredRepresentationEdit.Name = "ColoredRepresentationEdit";
            this.ColoredRepresentationEdit.ShowCaretInReadOnly = false;
            // 
            // barManager
            // 
            this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar2});
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.MenuShowColumns,
            this.ReplaceWhiteSpacesButton,
            this.barStaticItem1,
            this.TextToReplaceTextEdit,
            this.barStaticItem2,
            this.ReplaceForTextEdit,
            this.ReplaceAllButton,
            this.SelectAllButton,
            this.CollapseAllButton,
            this.DeselectAllButton});
            this.barManager.MaxItemId = 20;
            this.barManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEdit1,
            this.repositoryItemTextEdit2,
            this.repositoryItemTextEdit3,
            this.repositoryItemTextEdit4});
            // 
            // bar2
            // 
            this.bar2.BarName = "MainToolbar";
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar2.FloatLocation = new System.Drawing.Point(105, 123);
            this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.None, this.SelectAllButton, "", false, false, true, 0),
            new DevExpress.XtraBars.LinkPersistInfo(this.DeselectAllButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.CollapseAllButton)});
            this.bar2.OptionsBar.AllowQuickCustomization = false;
            this.bar2.OptionsBar.DisableClose = true;
            this.bar2.OptionsBar.DisableCustomization = true;
            this.bar2.OptionsBar.DrawDragBorder = false;
            this.bar2.OptionsBar.UseWholeRow = true;
            this.bar2.Text = "MainToolbar";
            // 
            // SelectAllButton
            // 
            this.SelectAllButton.Caption = "Select all";
            this.SelectAllButton.Id = 16;
            this.SelectAllButton.Name = "SelectAllButton";
            toolTipTitleItem1.Text = "Select all";
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = "Select all category";
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            this.SelectAllButton.SuperTip = superToolTip1;
            this.SelectAllButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.SelectAllButton_ItemClick);
            // 
            // DeselectAllButton
            // 
            this.DeselectAllButton.Caption = "Clear selection";
            this.DeselectAllButton.Id = 19;
            this.DeselectAllButton.Name = "DeselectAllButton";
            toolTipTitleItem2.Text = "Clear selection";
            toolTipItem2.LeftIndent = 6;
            toolTipItem2.Text = "Remove selection from all categories";
            superToolTip2.Items.Add(toolTipTitleItem2);
            superToolTip2.Items.Add(toolTipItem2);
            this.DeselectAllButton.SuperTip = superToolTip2;
            this.DeselectAllButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.DeselectAllButton_ItemClick);
            // 
            // CollapseAllButton
            // 
            this.CollapseAllButton.Caption = "Collapse all";
            this.CollapseAllButton.Id = 18;
            this.CollapseAllButton.Name = "CollapseAllButton";
            toolTipTitleItem3.Text = "Collapse all";
            toolTipItem3.LeftIndent = 6;
            toolTipItem3.Text = "Collapse all categories";
            superToolTip3.Items.Add(toolTipTitleItem3);
            superToolTip3.Items.Add(toolTipItem3);
            this.CollapseAllButton.SuperTip = superToolTip3;
            this.CollapseAllButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.CollapseAllButton_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(327, 29);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 526);
            this.barDockControlBottom.Size = new System.Drawing.Size(327, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 29);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 497);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(327, 29);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 497);
            // 
            // MenuShowColumns
            // 
            this.MenuShowColumns.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.MenuShowColumns.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.MenuShowColumns.Caption = "Show all columns";
            this.MenuShowColumns.Id = 1;
            this.MenuShowColumns.Name = "MenuShowColumns";
            // 
            // ReplaceWhiteSpacesButton
            // 
            this.ReplaceWhiteSpacesButton.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.ReplaceWhiteSpacesButton.Caption = "Remove duplicate spaces";
            this.ReplaceWhiteSpacesButton.Id = 9;
            this.ReplaceWhiteSpacesButton.Name = "ReplaceWhiteSpacesButton";
            // 
            // barStaticItem1
            // 
            this.barStaticItem1.Border = DevExpress.XtraEditors.Controls.BorderStyles.Default;
            this.barStaticItem1.Caption = "Replace:";
            this.barStaticItem1.Id = 11;
            this.barStaticItem1.Name = "barStaticItem1";
            this.barStaticItem1.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // TextToReplaceTextEdit
            // 
            this.TextToReplaceTextEdit.Caption = "barEditItem1";
            this.TextToReplaceTextEdit.Edit = this.repositoryItemTextEdit3;
            this.TextToReplaceTextEdit.Id = 12;
            this.TextToReplaceTextEdit.Name = "TextToReplaceTextEdit";
            // 
            // repositoryItemTextEdit3
            // 
            this.repositoryItemTextEdit3.AutoHeight = false;
            this.repositoryItemTextEdit3.Name = "repositoryItemTextEdit3";
            // 
            // barStaticItem2
            // 
            this.barStaticItem2.Border = DevExpress.XtraEditors.Controls.BorderStyles.Default;
            this.barStaticItem2.Caption = "With:";
            this.barStaticItem2.Id = 13;
            this.barStaticItem2.Name = "barStaticItem2";
            this.barStaticItem2.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // ReplaceForTextEdit
            // 
            this.ReplaceForTextEdit.Caption = "ReplacementTextEdit";
            this.ReplaceForTextEdit.Edit = this.repositoryItemTextEdit4;
            this.ReplaceForTextEdit.Id = 14;
            this.ReplaceForTextEdit.Name = "ReplaceForTextEdit";
            // 
            // repositoryItemTextEdit4
            // 
            this.repositoryItemTextEdit4.AutoHeight = false;
            this.repositoryItemTextEdit4.Name = "repositoryItemTextEdit4";
            // 
            // ReplaceAllButton
            // 
            this.ReplaceAllButton.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.ReplaceAllButton.Caption = "     Go    ";
            this.ReplaceAllButton.Id = 15;
            this.ReplaceAllButton.Name = "ReplaceAllButton";
            toolTipTitleItem4.Text = "Replace the text";
            toolTipItem4.LeftIndent = 6;
            toolTipItem4.Text = "Replace the text entered in field \"Replace\" by new value from field \"With\"";
            superToolTip4.Items.Add(toolTipTitleItem4);
            superToolTip4.Items.Add(toolTipItem4);
            this.ReplaceAllButton.SuperTip = superToolTip4;
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // repositoryItemTextEdit2
            // 
            this.repositoryItemTextEdit2.AutoHeight = false;
            this.repositoryItemTextEdit2.Name = "repositoryItemTextEdit2";
            // 
            // bar1
            // 
            this.bar1.BarName = "Tools";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.MenuShowColumns, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barStaticItem1, true),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.Width, this.TextToReplaceTextEdit, "", false, true, true, 121),
            new DevExpress.XtraBars.LinkPersistInfo(this.barStaticItem2),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.Width, this.ReplaceForTextEdit, "", false, true, true, 109),
            new DevExpress.XtraBars.LinkPersistInfo(this.ReplaceAllButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.ReplaceWhiteSpacesButton, true)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DisableClose = true;
            this.bar1.OptionsBar.DisableCustomization = true;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.UseWholeRow = true;
            this.bar1.Text = "Tools";
            // 
            // DefinitionFilterControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.TreeList);
            this.Controls.Add(this.FilnerPanel);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.LookAndFeel.UseWindowsXPTheme = true;
            this.Name = "DefinitionFilterControl";
            this.Size = new System.Drawing.Size(327, 526);
            ((System.ComponentModel.ISupportInitialize)(this.FilnerPanel)).EndInit();
            this.FilnerPanel.ResumeLayout(false);
            this.FilnerPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FilterTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TreeList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ColoredRepresentationEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        /// <summary>
        /// Supplies the definition hierarchy to a virtual tree list.
        /// </summary>
        private class DefinitionData : DevExpress.XtraTreeList.TreeList.IVirtualTreeListData
        {
            /// <summary>
            /// Kept so the callbacks can read the control's FilterText and marshal work onto its UI
            /// thread.
            /// </summary>
            private readonly UserControl userControl;

            public DefinitionData(UserControl userControl)
            {
                this.userControl = userControl;
            }

            public void VirtualTreeGetCellValue(VirtualTreeGetCellValueInfo info)
            {
                var item = (HierarchyTreeListItem)info.Node;
                // The only cell value supplied is the item's Name, whatever column is asked for.
                info.CellData = item.Name;
            }

            public void VirtualTreeGetChildNodes(VirtualTreeGetChildNodesInfo info)
            {
                // A HierarchyTreeListItem node means a child request; anything else is handled as
                // the request for the top level.
                if (info.Node is HierarchyTreeListItem)
                {
                    var parentItem = (HierarchyTreeListItem)info.Node;
                    var filterControl = (DefinitionFilterControl)this.userControl;
                    using (ServiceFactory.CreateDefinitionService(false))
                    {
                        string filterText = filterControl.FilterText;
                        // Children are fetched by the parent's ID under the current filter text
                        // and cached on the parent.
                        List<HierarchyTreeListItem> childItems = DMController.GetPropDefHierarchy(filterText, parentItem.ID, false);
                        parentItem.Children = childItems;
                        // The result is handed to the tree through Invoke on the control's thread.
                        this.userControl.Invoke((MethodInvoker)(() =>
                        {
                            info.Children = childItems;
                        }));
                    }
                }
                else
                {
                    using (ServiceFactory.CreateDefinitionService(false))
                    {
                        string filterText = ((DefinitionFilterControl)this.userControl).FilterText;
                        // The top level is requested with a null parent, under the same filter
                        // text.
                        info.Children = DMController.GetPropDefHierarchy(filterText, null, false);
                    }
                }
            }

            /// <summary>
            /// Cell edits are not written back to the items.
            /// </summary>
            public void VirtualTreeSetCellValue(VirtualTreeSetCellValueInfo info)
            {
            }
        }
    }
}
