/*
 * Shows the output columns of the current format as a lazily loaded tree: columns, then the
 * attributes assigned to them, then the regexps or vocabulary words under each attribute.
 * OutputColumnData answers the tree's requests for children and cell values through one cached
 * output column service, and AssignDataSource replaces that data object whenever the view has to
 * reload. Toolbar commands, the Delete key, double click and drag and drop each call the service,
 * then BindData rebuilds the tree and ColumnsChanged tells listeners. CurrentFormatId and
 * DefinitionsIds should be set before binding, because every service call reads them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BrivoRia.BusinessLayer.Services;
using BrivoRia.Core;
using BrivoRia.Core.DefinitionHierarchy;
using BrivoRia.Core.Entities;
using BrivoRia.Core.Extensions;
using BrivoRia.Core.Utils;
using BrivoRia.ErrorHandler;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Nodes.Operations;
using DevExpress.XtraWaitForm;
using log4net;
using ProductMatch.Common.UI.Contracts;
using ProductMatch.Common.UI.Controls;
using BrivoRia.Storage.Entities;
using BrivoRia.Core.Entities.Data;
using BrivoRia.Output.Helpers;

namespace BrivoRia.Output
{
    using BusinessLayer.Entities;

    /// <summary>
    /// User control that edits output columns. Commands are registered through Initialize, and
    /// their enabled or visible state comes from RefreshCommandState for the current selection.
    /// </summary>
    public class OutputColumnsControl : BaseUserControl
    {
        /// <summary>
        /// Used to log, at Fatal level, exceptions caught during drag and drop.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(typeof(OutputColumnsControl));
        #region fields

        /// <summary>
        /// Format whose columns are shown. It is passed to the service on nearly every call.
        /// </summary>
        private Guid currentFormatID;
        /// <summary>
        /// Index of the top visible row, saved by RememberExpandedNodes and put back by
        /// RestoreExpandedNodes so that a rebind keeps the scroll position.
        /// </summary>
        private int topTreeItem;

        /// <summary>
        /// Ids of the selected definitions. When the list is empty, Add Column and Auto Assign do
        /// nothing.
        /// </summary>
        private List<Guid> definitionsIds = new List<Guid>();

        #endregion

        #region ProgressPanel

        /// <summary>
        /// Centered busy indicator placed over the tree; see SetProgressPanelVisibility.
        /// </summary>
        private ProgressPanel progressPanel;

        #endregion

        #region TreeListState

        /// <summary>
        /// Data records of expanded nodes, refilled on each top-level RememberExpandedNodes call
        /// and read by RestoreExpandedNodes.
        /// </summary>
        private readonly List<IHierarchyNode> expandedNodes = new List<IHierarchyNode>();

        #endregion

        #region  Templates and others

        /// <summary>
        /// Hint for column nodes. This static instance is shared by every control and shown by
        /// ShowToolTipForBaseNode.
        /// </summary>
        private static DevExpress.Utils.ToolTipControllerShowEventArgs ColumnToolTipArgs = new DevExpress.Utils.ToolTipControllerShowEventArgs
        {
            SuperTip =
            {
                Items =
                    {
                        new DevExpress.Utils.ToolTipTitleItem {Text = "Column"},
                        new DevExpress.Utils.ToolTipItem { Text = "Column uses to specify a view of output data.\r\nBy default, each Column is mapped to one Attribute."}
                    }
            }
        };

        /// <summary>
        /// Hint for attribute (PropertyNode) rows.
        /// </summary>
        private static DevExpress.Utils.ToolTipControllerShowEventArgs AttributeToolTipArgs = new DevExpress.Utils.ToolTipControllerShowEventArgs
        {
            SuperTip =
            {
                Items =
                    {
                        new DevExpress.Utils.ToolTipTitleItem { Text = "Attribute" },
                        new DevExpress.Utils.ToolTipItem { Text = "Specifies which mached value should be shown in parent column." }
                    }
            }
        };

        /// <summary>
        /// Hint for vocabulary word rows. Regexp rows use the hint carried by the node itself.
        /// </summary>
        private static DevExpress.Utils.ToolTipControllerShowEventArgs WordToolTipArgs = new DevExpress.Utils.ToolTipControllerShowEventArgs
        {
            SuperTip =
            {
                Items =
                    {
                        new DevExpress.Utils.ToolTipTitleItem { Text = "Vocabulary word" },
                        new DevExpress.Utils.ToolTipItem { Text = "Uses for exact matching" }
                    }
            }
        };

        #endregion

        /// <summary>
        /// Raised by DoColumnsChanged after an add, remove, reset or move changes the columns. A
        /// rename or output edit does not raise it.
        /// </summary>
        public event EventHandler ColumnsChanged;

        /// <summary>
        /// The setter replaces the list contents in place and keeps the same list instance. For
        /// example, going from [A] to [A, B] differs in count, so the list is refilled and the tree
        /// sorts ascending by SortOrder again; going from [A, B] to [B, A] leaves everything
        /// unchanged.
        /// </summary>
        public List<Guid> DefinitionsIds
        {
            get { return definitionsIds; }
            set
            {
                if (definitionsIds.Count != value.Count || value.Except(definitionsIds).Any())
                {
                    definitionsIds.Clear();
                    definitionsIds.AddRange(value);
                    SortOrderColumn.SortOrder = SortOrder.Ascending;
                }
            }
        }

        /// <summary>
        /// Only stores the value. It does not rebind; callers call BindData afterwards.
        /// </summary>
        public Guid CurrentFormatId
        {
            get => currentFormatID;
            set
            {
                if (currentFormatID != value)
                {
                    currentFormatID = value;
                }
            }
        }

        /// <summary>
        /// Data record under the last mouse press, or null when the press was not on a node.
        /// CanSetFinalOutput and the conversion menu read it.
        /// </summary>
        private IHierarchyNode NodeUnderMouse { get; set; }
        /// <summary>
        /// Id of the last node a hint was handled for, so MouseMove works once per node rather than
        /// on every mouse move.
        /// </summary>
        private int _prevNodeId = -1;

        #region Data fields
        private Dictionary<Guid, List<Column2Output>> ColumnsGroupedByRules { get; set; }

        private Dictionary<string, Column2Output> ColumnsGroupedByColumnRule { get; set; }

        private Dictionary<Guid, List<Column2Output>> ColumnsGroupedByColumn { get; set; }
        #endregion


        /// <summary>
        /// Creates the designer layout first. Everything after it relies on TreeList existing.
        /// </summary>
        public OutputColumnsControl()
        {
            InitializeComponent();

            ColumnsGroupedByColumnRule = new Dictionary<string, Column2Output>();
            ColumnsGroupedByRules = new Dictionary<Guid, List<Column2Output>>();
            ColumnsGroupedByColumn = new Dictionary<Guid, List<Column2Output>>();

            InitProgressPanel();

            // Dynamic loading makes the tree ask OutputColumnData for a node's children only when
            // that node is expanded.
            TreeList.EnableDynamicLoading = true;

            // Hidden column that makes the tree request the ImageIndex field, which
            // VirtualTreeGetCellValue supplies.
            var imageIndexColumn = new TreeListColumn { Visible = false, FieldName = "ImageIndex" };
            TreeList.Columns.Add(imageIndexColumn);

            // Created last because it wraps the finished TreeList. AssignDataSource uses it to
            // save and reload expansion around a rebind.
            _treeListViewState = new TreeListViewState(TreeList);
        }

        /// <summary>
        /// True only if the node under the last mouse press is a regexp or vocabulary word whose
        /// root is not the unassigned column. It looks at the mouse node, not the selection.
        /// </summary>
        private bool CanSetFinalOutput
        {
            get
            {
                if (NodeUnderMouse != null && (NodeUnderMouse is RegexpNode || NodeUnderMouse is VocabularyWordNode))
                {
                    IHierarchyNode rootForMouseNode = NodeUnderMouse.GetRootNode();

                    if (!(rootForMouseNode is UnassignedColumnNode))
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Data record of the first selected tree node, or null when nothing is selected. It is
        /// read again on every access, so it follows selection changes.
        /// </summary>
        private IHierarchyNode SelectedNode
        {
            get
            {
                IHierarchyNode selectedNode = null;

                if (TreeList.Selection.Count > 0)
                {
                    var node = TreeList.Selection[0];
                    selectedNode = (IHierarchyNode)TreeList.GetDataRecordByNode(node);
                }

                return selectedNode;
            }
        }

        /// <summary>
        /// Rebuilds the tree. A call from a worker thread is marshalled to the UI thread with a
        /// blocking Invoke.
        /// </summary>
        public void BindData()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(AssignDataSource));
            }
            else
            {
                AssignDataSource();
            }
        }

        private TreeListViewState _treeListViewState;

        private IOutputColumnService virtualTreeOutputColumnService;

        /// <summary>
        /// Clears the cached service so that the next child request opens a fresh one. Then it
        /// saves the view state, assigns a new virtual data object, which makes the tree ask again
        /// for root children, reloads the state and hides the progress panel.
        /// </summary>
        private void AssignDataSource()
        {
            virtualTreeOutputColumnService = null;
            _treeListViewState.SaveState();
            TreeList.DataSource = new OutputColumnData(this);
            _treeListViewState.LoadState();
            SetProgressPanelVisibility(false);
        }

        /// <summary>
        /// A null list clears the tree. Otherwise the tree is bound to the flat list, collapsed,
        /// and then remembered expansion and focus are put back. The focus and expansion must be
        /// captured before DataSource changes, while the old nodes still exist.
        /// </summary>
        private void BindDataSourceToTreeList(List<IHierarchyNode> nodesList)
        {
            if (nodesList == null)
            {
                TreeList.DataSource = null;
            }
            else
            {
                var focusedNode = (IHierarchyNode)TreeList.GetDataRecordByNode(TreeList.FocusedNode);
                RememberExpandedNodes();
                TreeList.DataSource = nodesList;
                TreeList.CollapseAll();
                RestoreExpandedNodes(focusedNode);
            }

            SetProgressPanelVisibility(false);
        }

        /// <summary>
        /// Flattens the column hierarchy and fills each node's OutputNames from the regexp
        /// service's variables. For example, with Output "{w}x{h}" and variables whose VariableName
        /// values are w, h and d and whose Names are Width, Height and Depth, OutputNames becomes
        /// "Width, Height". The match is a plain substring test.
        /// </summary>
        private List<IHierarchyNode> GetHierarchyNodeList(SortedDictionary<string, ColumnNode> columns)
        {
            var nodesList = new List<IHierarchyNode>();
            ConvertHierarchyToPlainList(columns.Values.Select(c => (IHierarchyNode)c).ToList(), nodesList);

            //Getting variables
            using (var regexpService = ServiceFactory.CreateRegexpService())
            {
                var variables = regexpService.GetVariablesForAllParentIds();

                Dictionary<IHierarchyNode, string> variableNames = new Dictionary<IHierarchyNode, string>();
                foreach (var node in nodesList)
                {
                    // Nodes already handled are skipped, and nodes with a null Output keep their
                    // current OutputNames. If the node's DbId has no variables, OutputNames is set
                    // to an empty string.
                    if (!variableNames.ContainsKey(node) && node.Output != null)
                    {
                        string nodeVariables = variables.ContainsKey(node.DbId) ?
                            string.Join(", ", variables[node.DbId].Where(n => node.Output.Contains(n.VariableName)).Select(v => v.Name)) : string.Empty;

                        variableNames.Add(node, nodeVariables);
                        node.OutputNames = nodeVariables;
                    }
                }
            }

            return nodesList;
        }

        /// <summary>
        /// Does the same flattening and OutputNames fill as GetHierarchyNodeList, then binds the
        /// list directly. Like BindDataSourceToTreeList, it keeps focus and expansion across the
        /// rebind.
        /// </summary>
        private void MapHierarchyToTreeList(SortedDictionary<string, ColumnNode> columns)
        {
            var nodesList = new List<IHierarchyNode>();
            ConvertHierarchyToPlainList(columns.Values.Select(c => (IHierarchyNode)c).ToList(), nodesList);

            //Getting variables
            using (var regexpService = ServiceFactory.CreateRegexpService())
            {
                var variables = regexpService.GetVariablesForAllParentIds();

                Dictionary<IHierarchyNode, string> variableNames = new Dictionary<IHierarchyNode, string>();
                foreach (var node in nodesList)
                {
                    if (!variableNames.ContainsKey(node) && node.Output != null)
                    {
                        string nodeVariables = variables.ContainsKey(node.DbId) ?
                            string.Join(", ", variables[node.DbId].Where(n => node.Output.Contains(n.VariableName)).Select(v => v.Name)) : string.Empty;

                        variableNames.Add(node, nodeVariables);
                        node.OutputNames = nodeVariables;
                    }
                }
            }

            var focusedNode = (IHierarchyNode)TreeList.GetDataRecordByNode(TreeList.FocusedNode);
            RememberExpandedNodes();
            TreeList.DataSource = nodesList;
            TreeList.CollapseAll();
            RestoreExpandedNodes(focusedNode);
        }

        /// <summary>
        /// Post-order flattening: children are appended before their parent. For example, column C
        /// with attributes P1 and P2 gives [P1, P2, C], and anything under P1 comes before P1.
        /// </summary>
        private void ConvertHierarchyToPlainList(List<IHierarchyNode> columns, List<IHierarchyNode> nodesList)
        {
            foreach (var column in columns)
            {
                if (column.ChildNodes.Count > 0)
                {
                    ConvertHierarchyToPlainList(column.ChildNodes.Values.ToList(), nodesList);
                }

                nodesList.Add(column);
            }
        }


        /// <summary>
        /// Registers the seven toolbar buttons with the host view by name. RefreshCommandState
        /// later answers for these same names.
        /// </summary>
        public override void Initialize(IMasterView masterView)
        {
            masterView.RegisterUICommand(new UICommand(AddColumnButton.Name, AddColumnButton, this));
            masterView.RegisterUICommand(new UICommand(ResetColumnsButton.Name, ResetColumnsButton, this));
            masterView.RegisterUICommand(new UICommand(AutoAssignButton.Name, AutoAssignButton, this));

            masterView.RegisterUICommand(new UICommand(DeleteColumnButton.Name, DeleteColumnButton, this));
            masterView.RegisterUICommand(new UICommand(RemoveAttributeButton.Name, RemoveAttributeButton, this));
            masterView.RegisterUICommand(new UICommand(RenameColumnButton.Name, RenameColumnButton, this));
            masterView.RegisterUICommand(new UICommand(SetFinalOutputButton.Name, SetFinalOutputButton, this));
        }


        /// <summary>
        /// Add, Remove all and Auto Assign are always enabled. Every other command starts disabled
        /// and is enabled only for a matching selected node: rename or delete for a column, remove
        /// attribute for an attribute, set output for a regexp or word.
        /// </summary>
        public override void RefreshCommandState(string commandName, out CommandFlag flag)
        {
            if (commandName == AddColumnButton.Name ||
                commandName == ResetColumnsButton.Name ||
                commandName == AutoAssignButton.Name)
            {
                flag = CommandFlag.None;
                return;
            }

            flag = CommandFlag.Disabled;

            if (TreeList.Selection.Count > 0)
            {
                if (SelectedNode != null)
                {
                    IHierarchyNode node = SelectedNode;
                    if (node is ColumnNode)
                    {
                        if (commandName == DeleteColumnButton.Name ||
                            commandName == RenameColumnButton.Name)
                        {
                            flag = CommandFlag.None;
                        }
                    }
                    else if (node is PropertyNode)
                    {
                        if (commandName == RemoveAttributeButton.Name)
                        {
                            flag = CommandFlag.None;
                        }
                    }
                    else if (node is RegexpNode || node is VocabularyWordNode)
                    {
                        if (commandName == SetFinalOutputButton.Name)
                        {
                            flag = CommandFlag.None;
                        }
                    }

                    // Checked after the type checks, so it overrides them. For example, a column
                    // whose DbId is Guid.Empty first gets None for DeleteColumn, and then its
                    // Delete button is hidden.
                    if (commandName == DeleteColumnButton.Name && node.DbId == Guid.Empty)
                    {
                        flag = CommandFlag.Unvisible;
                    }
                }
            }
        }

        public override void ReloadData()
        {
        }

        public override void Activated()
        {
        }

        public override void Closing()
        {
        }

        #region Event Handlers
        /// <summary>
        /// A drop is allowed only for users with write rights, when the dragged row is not a
        /// column, and when the target row is a column other than the root the dragged row already
        /// belongs to. Dropping onto an attribute or rule row is rejected.
        /// </summary>
        private bool IsAllowDrop(DragEventArgs e)
        {
            if (!DMController.UserHasRightsToWrite)
                return false;

            var isAllowDrop = false;

            TreeListNode sourceNode = e.Data.GetData(typeof(TreeListNode)) as TreeListNode;

            if (sourceNode != null)
            {
                var sourceDataRecord = (IHierarchyNode)TreeList.GetDataRecordByNode(sourceNode);

                if(!(sourceDataRecord is ColumnNode))
                {
                    Point p = TreeList.PointToClient(new Point(e.X, e.Y));
                    TreeListNode node = TreeList.CalcHitInfo(p).Node;
                    var targetDataRecord = (IHierarchyNode)TreeList.GetDataRecordByNode(node);

                    if (targetDataRecord is ColumnNode && sourceDataRecord.GetRootNode() != targetDataRecord)
                    {
                        isAllowDrop = true;
                    }
                }
            }

            return isAllowDrop;
        }

        private void TreeList_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                // The dragged node and the row under the cursor are read again here, because
                // DragOver's result is not stored.
                TreeListNode srcNode = e.Data.GetData(typeof(TreeListNode)) as TreeListNode;
                Point p = TreeList.PointToClient(new Point(e.X, e.Y));
                TreeListNode dstNode = TreeList.CalcHitInfo(p).Node;

                if (srcNode == null || dstNode == null)
                {
                    return;
                }

                var sourceDataRecord = (IHierarchyNode)TreeList.GetDataRecordByNode(srcNode);
                var targetDataRecord = (IHierarchyNode)TreeList.GetDataRecordByNode(dstNode);

                // True when the effect includes Copy, which DragOver sets while Ctrl is held. The
                // value is passed to the service as is.
                bool moveAction = e.Effect.HasFlag(DragDropEffects.Copy);

                // Clearing the effect keeps the tree from moving its own node. The service
                // performs the change and the tree is rebuilt below.
                e.Effect = DragDropEffects.None;

                NodeType nodeType = NodeType.None;

                var sourceHierarchy = sourceDataRecord.GetRootNode().DbId;
                var targetHierarchy = targetDataRecord.GetRootNode().DbId;

                // Attribute the move refers to: the parent of a regexp or word, the attribute
                // itself, or Guid.Empty for a column.
                var parentPropertyId = Guid.Empty;

                if (sourceDataRecord is RegexpNode)
                {
                    nodeType = NodeType.Regexp;
                    parentPropertyId = sourceDataRecord.Parent.DbId;
                }
                else if (sourceDataRecord is VocabularyWordNode)
                {
                    nodeType = NodeType.VocabularyWord;
                    parentPropertyId = sourceDataRecord.Parent.DbId;
                }
                else if (sourceDataRecord is PropertyNode)
                {
                    nodeType = NodeType.Attribute;
                    parentPropertyId = sourceDataRecord.DbId;
                }
                else if (sourceDataRecord is ColumnNode)
                {
                    nodeType = NodeType.Column;
                }

                using (var outputColumnService = ServiceFactory.CreateOutputColumnService(false))
                {
                    outputColumnService.MoveItemToAnotherColumn(nodeType, sourceHierarchy, targetHierarchy, sourceDataRecord.RuleId, parentPropertyId, moveAction, sourceDataRecord.DbId);
                }
                
                BindData();
                DoColumnsChanged();
            }
            catch (Exception ex)
            {
                // Any failure in the move is logged and shown in the error form. Choosing Abort
                // there closes the whole application.
                log.Fatal(ex);
                using (var errorForm = new ErrorHandlerForm())
                {
                    errorForm.SetException(ex);
                    if (errorForm.ShowDialog(this) == DialogResult.Abort)
                    {
                        Application.Exit();
                    }
                }
            }
        }

        private void TreeList_DragOver(object sender, DragEventArgs e)
        {
            if (IsAllowDrop(e))
            {
                // Ctrl selects Copy and otherwise Move. DragDrop reads this flag back.
                e.Effect = e.IsKeyPressed(System.Windows.DragDropKeyStates.ControlKey) ? DragDropEffects.Copy : DragDropEffects.Move;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        private void TreeList_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {
            // Rows without an ItemType value keep default colors. Focused rows get dark blue text,
            // and the background follows the item type.
            var type = e.Node.GetValue("ItemType");
            if (type == null)
                return;

            if (e.Node.Focused) e.Appearance.ForeColor = Color.DarkBlue;

            switch ((TreeItemType)type)
            {
                case TreeItemType.Column:
                    e.Appearance.BackColor = Color.LightYellow;
                    break;
                case TreeItemType.Property:
                    e.Appearance.BackColor = Color.LightGreen;
                    break;
                case TreeItemType.Trigger:
                    e.Appearance.BackColor = Color.LightBlue;
                    break;
                case TreeItemType.VocabWord:
                case TreeItemType.TriggerPart:
                    e.Appearance.BackColor = Color.LightSkyBlue;
                    break;
                default:
                    // An ItemType value with no case here throws while the cell is drawn.
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Delete key handler. It acts only on a selected column and rebinds even if the user
        /// declines the confirmation in RemoveColumn.
        /// </summary>
        private void RemoveFocusedColumnToTrash()
        {
            if (TreeList.Selection.Count > 0)
            {
                var selectedNode = (IHierarchyNode)TreeList.GetDataRecordByNode(TreeList.Selection[0]);
                if (selectedNode is ColumnNode)
                {
                    RemoveColumn(selectedNode);
                    BindData();
                }
            }
        }

        /// <summary>
        /// Dispatches on node type. A column is removed from the current format after confirmation.
        /// An attribute is detached from its parent column only if that parent is a column. Other
        /// node types are ignored. Each confirmed removal rebinds and raises ColumnsChanged.
        /// </summary>
        private void RemoveColumn(IHierarchyNode node)
        {
            if (node is ColumnNode)
            {
                var dialogResult = XtraMessageBox.Show($"Column [{node.Name}] will be removed. Do you want to proceed?",
                    caption: "Warning",
                    buttons: MessageBoxButtons.YesNo,
                    icon: MessageBoxIcon.Warning);

                if (dialogResult == DialogResult.Yes)
                {
                    using (var outputColumnService = ServiceFactory.CreateOutputColumnService())
                    {
                        outputColumnService.RemoveColumn(node.DbId, currentFormatID);
                    }
                    BindData();
                    DoColumnsChanged();
                }
            }
            else if (node is PropertyNode)
            {
                if (node.Parent is ColumnNode)
                {
                    var dialogResult = XtraMessageBox.Show($"Attribute [{node.Name}] will be removed from the column. Do you want to proceed?",
                        caption: "Warning",
                        buttons: MessageBoxButtons.YesNo,
                        icon: MessageBoxIcon.Warning);

                    if (dialogResult == DialogResult.Yes)
                    {
                        using (var outputColumnService = ServiceFactory.CreateOutputColumnService())
                        {
                            outputColumnService.RemoveProperty(node.Parent.DbId, node.DbId, currentFormatID);
                        }
                        BindData();
                        DoColumnsChanged();
                    }
                }
            }
        }

        private void TreeList_CustomNodeCellEdit(object sender, GetCustomNodeCellEditEventArgs e)
        {
            var currentNode = (IHierarchyNode)TreeList.GetDataRecordByNode(e.Node);

            // Only button editors are swapped. The row named "Unassigned" gets a plain item, so
            // that row shows no button.
            if (!(e.RepositoryItem is RepositoryItemButtonEdit)) return;

            if (currentNode.Name == "Unassigned")
            {
                // default item 
                e.RepositoryItem = new RepositoryItem();
            }
        }

        private void TreeList_MouseMove(object sender, MouseEventArgs e)
        {
            var node = TreeList.CalcHitInfo(e.Location).Node;
            if (node == null)
            {
                ToolTipController.HideHint();
                return;
            }

            // The same node id is handled once. The saved id is not reset when the cursor leaves
            // all nodes, so returning to that same node after empty space does not show its hint
            // again.
            if (node.Id == _prevNodeId)
                return; //too often call for one node 
            _prevNodeId = node.Id;

            var uiNode = (IHierarchyNode)TreeList.GetDataRecordByNode(node);

            if (uiNode is BaseNode)
            {
                var baseNode = (BaseNode)uiNode;

                if (ShowToolTipForBaseNode(baseNode))
                    return;
            }

            ToolTipController.HideHint();
        }

        /// <summary>
        /// Type checks run in order and a later match overwrites an earlier one. Regexp rows supply
        /// their own hint. Returns whether a hint was shown, so the caller hides the hint
        /// otherwise.
        /// </summary>
        private bool ShowToolTipForBaseNode(BaseNode node)
        {
            DevExpress.Utils.ToolTipControllerShowEventArgs args = null;

            if (node as ColumnNode != null) // first node
            {
                args = ColumnToolTipArgs;
            }

            if (node as PropertyNode != null) // attribute node
            {
                args = AttributeToolTipArgs;
            }

            if (node as VocabularyWordNode != null) // keyword node
            {
                args = WordToolTipArgs;
            }

            var regexpNode = node as RegexpNode;
            if(regexpNode != null)
            {
                args = regexpNode.ToolTipArgs;
            }

            if (args != null)
            {
                ToolTipController.ShowHint(args);
            }

            return (args != null);
        }

        /// <summary>
        /// Needs a selection and a regexp or word under the last mouse press. Double click and the
        /// toolbar button both call it.
        /// </summary>
        private void SetFinalOutput()
        {
            if (TreeList.Selection.Count == 0 || !CanSetFinalOutput)
            {
                return;
            }

            var node = (IHierarchyNode)TreeList.GetDataRecordByNode(TreeList.Selection[0]);

            if (node is VocabularyWordNode || node is RegexpNode)
            {
                using (var outputFormatProvider = new SetOutputDialog())
                using (var columnService = ServiceFactory.CreateOutputColumnService())
                {
                    outputFormatProvider.Node = node;
                    // The current expression is kept so the service is called only when the dialog
                    // changes the expression or the conversion. An unchanged OK, or Cancel, does
                    // nothing.
                    var oldOutputFormatExpression = node is RegexpNode ? ((RegexpNode) node).Output : ((VocabularyWordNode) node).Output;
                    outputFormatProvider.Conversion = node.Conversion;

                    if (outputFormatProvider.ShowDialog(this) != DialogResult.OK)
                        return;

                    if (outputFormatProvider.Conversion != node.Conversion || outputFormatProvider.OutputFormatExpression != oldOutputFormatExpression)
                    {
                        // node.Parent.Parent is the column, because rules sit under an attribute
                        // that sits under a column. This call takes the format from
                        // DMController.CurrentFormat rather than from currentFormatID.
                        columnService.SetOutputFormatForRegexpOrWord(node.Parent.Parent.DbId, node.RuleId, DMController.CurrentFormat.Id, outputFormatProvider.OutputFormatExpression, outputFormatProvider.Conversion);
                        BindData();
                    }
                }
            }
        }
        #endregion

        #region Controls event handlers

        private void TreeList_MouseDown(object sender, MouseEventArgs e)
        {
            var treeListHitInfo = TreeList.CalcHitInfo(e.Location);
            // Stores null when the press is on empty space.
            NodeUnderMouse = (IHierarchyNode)TreeList.GetDataRecordByNode(treeListHitInfo.Node);
        }

        private void TreeList_DoubleClick(object sender, EventArgs e)
        {
            SetFinalOutput();
        }

        private void TreeList_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Delete:
                    RemoveFocusedColumnToTrash();
                    break;
            }
        }

        /// <summary>
        /// Edits the unit conversion of the column under the last mouse press, matched by name
        /// across all selected definitions. The dialog is prefilled from the first non-null
        /// existing conversion. Clearing From sends null, which removes the conversion. Otherwise
        /// the From and To pair is formatted through UnitConversion.
        /// </summary>
        private void ToolStripMenuSetConversion_Click(object sender, EventArgs e)
        {
            using (var editConversionDialog = new EditConversionDialog())
            using (var columnService = ServiceFactory.CreateOutputColumnService())
            {
                var conversions = columnService.GetConversionsForColumn(NodeUnderMouse.Name, definitionsIds, currentFormatID).Where(c => c != null).ToList();

                if (conversions.Any())
                {
                    var uc = new Converter.UnitConversion(conversions.First());
                    editConversionDialog.From = uc.From.ToString();
                    editConversionDialog.To = uc.To.ToString();
                }

                if (editConversionDialog.ShowDialog() != DialogResult.OK)
                    return;

                columnService.UpdateConversion(NodeUnderMouse.Name, definitionsIds, currentFormatID,
                    string.IsNullOrWhiteSpace(editConversionDialog.From)
                        ? null
                        : new Converter.UnitConversion(editConversionDialog.From, editConversionDialog.To).ToString());
                BindData();
            }
        }

        #region Toolbar buttons
        /// <summary>
        /// Needs at least one selected definition. The new column is added to the current format
        /// under the name typed in the dialog.
        /// </summary>
        private void AddColumnButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (definitionsIds.Count == 0)
                return;

            using (var editColumnDialog = new EditColumnDialog())
            {
                if (editColumnDialog.ShowDialog() == DialogResult.OK)
                {
                    using (var outputColumnService = ServiceFactory.CreateOutputColumnService())
                    {
                        outputColumnService.AddOutputColumn(editColumnDialog.ColumnName, CurrentFormatId);
                    }
                    BindData();
                    DoColumnsChanged();
                }
            }
        }

        /// <summary>
        /// Asks for confirmation before the service clears every column of the current format.
        /// </summary>
        private void ResetColumnsButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            var dialogResult = XtraMessageBox.Show(this, "Do you really want to remove all columns? All changes will be lost and there is no way to undo the operation.",
                caption: "Remove all columns", buttons: MessageBoxButtons.YesNo, icon: MessageBoxIcon.Warning);

            if (dialogResult == DialogResult.Yes)
            {
                using (var outputColumnService = ServiceFactory.CreateOutputColumnService())
                {
                    outputColumnService.ResetColumns(CurrentFormatId);
                }
                BindData();
                DoColumnsChanged();
            }
        }

        /// <summary>
        /// Runs without confirmation. Which columns count as empty is decided by the service.
        /// </summary>
        private void RemoveEmptyColumnButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            using (var outputColumnService = ServiceFactory.CreateOutputColumnService())
            {
                outputColumnService.RemoveEmptyColumns(CurrentFormatId);
            }
            BindData();
            DoColumnsChanged();
        }

        /// <summary>
        /// Needs at least one selected definition. The work is done by DMController, and this
        /// control does not rebind here.
        /// </summary>
        private void AutoAssignButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (definitionsIds.Count > 0)
            {
                DMController.AutoAssign();
            }
        }

        private void ExpandAllbutton_ItemClick(object sender, ItemClickEventArgs e)
        {
            TreeList.ExpandAll();
        }

        private void CollapseAllButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            TreeList.CollapseAll();
        }
        #endregion

        /// <summary>
        /// Raises ColumnsChanged with empty arguments. Nothing happens when there are no
        /// subscribers.
        /// </summary>
        private void DoColumnsChanged()
        {
            if (ColumnsChanged != null)
            {
                ColumnsChanged(this, new EventArgs());
            }
        }

        private void SetFinalOutputButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            SetFinalOutput();
        }

        /// <summary>
        /// The service receives the new name and then the old name. The tree is rebound only when
        /// the name actually changed. SelectedNode still holds the old name then, because the
        /// in-memory node is not renamed.
        /// </summary>
        private void RenameColumnButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            using (var editColumnDialog = new EditColumnDialog())
            {
                editColumnDialog.ColumnName = SelectedNode.Name;
                editColumnDialog.IsNewColumn = false;

                if (editColumnDialog.ShowDialog() == DialogResult.OK)
                {
                    using (var outputColumnService = ServiceFactory.CreateOutputColumnService())
                    {
                        outputColumnService.RenameColumn(editColumnDialog.ColumnName, SelectedNode.Name, CurrentFormatId);
                    }
                    if (SelectedNode.Name != editColumnDialog.ColumnName)
                        BindData();
                }
            }
        }

        /// <summary>
        /// Both this button and Remove Attribute call RemoveColumn, which picks the action from the
        /// selected node's type.
        /// </summary>
        private void DeleteColumnButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            RemoveColumn(SelectedNode);
        }

        private void RemoveAttributeButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            RemoveColumn(SelectedNode);
        }
        #endregion

        #region Memorize TreeList State

        /// <summary>
        /// Called with no argument from the top level, which clears the saved list. It then
        /// recurses only into expanded nodes that have children, so children of collapsed nodes are
        /// never recorded. The top row index is stored on every call, with the same value each
        /// time.
        /// </summary>
        private void RememberExpandedNodes(TreeListNodes nodes = null)
        {
            topTreeItem = TreeList.TopVisibleNodeIndex;
            if (nodes == null)
            {
                nodes = TreeList.Nodes;
                expandedNodes.Clear();
            }

            foreach (TreeListNode node in nodes)
            {
                IHierarchyNode nodeData = null;
                if (node.Expanded)
                {
                    nodeData = (IHierarchyNode)TreeList.GetDataRecordByNode(node);
                    expandedNodes.Add(nodeData);
                }

                if (nodeData != null && node.HasChildren)
                {
                    RememberExpandedNodes(node.Nodes);
                }
            }
        }

        /// <summary>
        /// Walks all tree nodes with the focused record and the saved expanded records, then
        /// scrolls back to the saved top row. It must run after the new DataSource is bound.
        /// </summary>
        private void RestoreExpandedNodes(IHierarchyNode focusedNode)
        {
            var findNodesOperation = new TreeListOperationFindNodeById(focusedNode, expandedNodes, TreeList);
            TreeList.NodesIterator.DoOperation(findNodesOperation);
            TreeList.TopVisibleNodeIndex = topTreeItem;
        }
        #endregion

        /// <summary>
        /// The panel is a child of the tree and is centered on it, hidden until it is needed.
        /// </summary>
        private void InitProgressPanel()
        {
            progressPanel = new ProgressPanel { Parent = TreeList };
            progressPanel.Location = new Point((TreeList.Width / 2) - (progressPanel.Width / 2), (TreeList.Height / 2) - (progressPanel.Height / 2));
            progressPanel.Visible = false;
        }

        /// <summary>
        /// Recenters on every call because the tree may have been resized. For example, a 200x50
        /// panel on a 1180x432 tree goes to (490, 191). The whole control is disabled while the
        /// panel is showing.
        /// </summary>
        public void SetProgressPanelVisibility(bool visible)
        {
            progressPanel.Location = new Point((TreeList.Width / 2) - (progressPanel.Width / 2), (TreeList.Height / 2) - (progressPanel.Height / 2));
            progressPanel.Visible = visible;
            Enabled = !visible;
        }

        #region TreeList implementation

        /// <summary>
        /// Virtual data source for the tree. The tree asks for each node's children and cell values
        /// through this object instead of binding to a list.
        /// </summary>
        private class OutputColumnData : TreeList.IVirtualTreeListData
        {
            private readonly UserControl userControl;

            public OutputColumnData(UserControl userControl)
            {
                this.userControl = userControl;
            }

            /// <summary>
            /// Maps the column's FieldName to the matching node property. Fields with no case here,
            /// such as SortOrder or ItemType, leave CellData unset.
            /// </summary>
            public void VirtualTreeGetCellValue(VirtualTreeGetCellValueInfo info)
            {
                var hierarchyNode = (IHierarchyNode)info.Node;
                var fieldName = info.Column.FieldName;
                switch (fieldName)
                {
                    case nameof(hierarchyNode.DbId):
                        info.CellData = hierarchyNode.DbId;
                        break;

                    case nameof(hierarchyNode.UiId):
                        info.CellData = hierarchyNode.UiId;
                        break;

                    case nameof(hierarchyNode.Name):
                        info.CellData = hierarchyNode.Name;
                        break;

                    case nameof(hierarchyNode.Definitions):
                        info.CellData = hierarchyNode.Definitions;
                        break;

                    case nameof(hierarchyNode.Conversion):
                        info.CellData = hierarchyNode.Conversion;
                        break;

                    case nameof(hierarchyNode.Output):
                        info.CellData = hierarchyNode.Output;
                        break;

                    case nameof(hierarchyNode.OutputNames):
                        info.CellData = hierarchyNode.OutputNames;
                        break;


                    case nameof(hierarchyNode.ImageIndex):
                        info.CellData = hierarchyNode.ImageIndex;
                        break;
                }
            }

            /// <summary>
            /// Creates the shared service on first use. It is reused for every later expansion
            /// until AssignDataSource clears it.
            /// </summary>
            public void VirtualTreeGetChildNodes(VirtualTreeGetChildNodesInfo info)
            {
                if ((userControl as OutputColumnsControl).virtualTreeOutputColumnService == null)
                {
                    (userControl as OutputColumnsControl).virtualTreeOutputColumnService = ServiceFactory.CreateOutputColumnService(false);
                }

                if (info.Node is ColumnNode)
                {
                    // A static flag that stays on while child nodes are created, and goes off
                    // again after them.
                    BaseNode.SuppressAutomaticLevelCalculation = true;
                    var node = (ColumnNode)info.Node;
                    List<IHierarchyNode> childItems = (userControl as OutputColumnsControl).virtualTreeOutputColumnService.GetPropertiesForColumn((userControl as OutputColumnsControl).CurrentFormatId, node.DbId, node);
                    // Child nodes are also stored on the column, keyed and sorted by name. Two
                    // attributes with the same name make ToDictionary throw.
                    var nodes = new SortedDictionary<string, IHierarchyNode>(childItems.ToDictionary(i => i.Name, i => i));
                    node.ChildNodes = nodes;
                    // Children are handed to the tree on the UI thread through a blocking Invoke.
                    userControl.Invoke(new MethodInvoker(() =>
                    {
                        info.Children = childItems;
                    }));
                    BaseNode.SuppressAutomaticLevelCalculation = false;
                }
                else if (info.Node is PropertyNode)
                {
                    BaseNode.SuppressAutomaticLevelCalculation = true;
                    var node = (PropertyNode)info.Node;
                    var parentNode = node.Parent as ColumnNode;
                    using (new WaitCursor())
                    {
                        // Rules are fetched using the parent column's id. The property node is
                        // passed in as well.
                        List<IHierarchyNode> childItems = (userControl as OutputColumnsControl).virtualTreeOutputColumnService.GetRulesForProperty((userControl as OutputColumnsControl).CurrentFormatId, parentNode.DbId, node);
                        userControl.Invoke(new MethodInvoker(() =>
                        {
                            info.Children = childItems;
                        }));
                    }
                    
                    BaseNode.SuppressAutomaticLevelCalculation = false;
                }
                else if (!(info.Node is VocabularyWordNode) && !(info.Node is RegexpNode))
                {
                    // The root request, which matches no node type, receives all columns of the
                    // current format. Regexp and word nodes are leaves, so no children are set for
                    // them.
                    using (new WaitCursor())
                    {
                        List<IHierarchyNode> childItems = (userControl as OutputColumnsControl).virtualTreeOutputColumnService
                            .GetOutputColumnsForFormat((userControl as OutputColumnsControl).CurrentFormatId).Values
                            .OfType<IHierarchyNode>().ToList();

                        info.Children = childItems;
                    }
                }
            }

            /// <summary>
            /// Empty, so edits made in tree cells are not written to the nodes.
            /// </summary>
            public void VirtualTreeSetCellValue(VirtualTreeSetCellValueInfo info)
            {
            }
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Designer-created components. ImageList, ToolTipController and barManager are owned by
        /// this container and disposed with it.
        /// </summary>
        private IContainer components;
        private TreeList TreeList;
        private TreeListColumn NameColumn;
        private TreeListColumn DefinitionsColumn;
        private TreeListColumn ControlColumn;
        /// <summary>
        /// Hidden column that only drives the ascending sort by SortOrder. DefinitionsIds resets
        /// its sort when the definitions change.
        /// </summary>
        private TreeListColumn SortOrderColumn;
        private ImageList ImageList;
        private DevExpress.Utils.ToolTipController ToolTipController;
        private TreeListColumn ConversionColumn;
        private RepositoryItemButtonEdit ControlsButtonEdit;
        private RepositoryItemButtonEdit ReposityryButtons;
        private BarManager barManager;
        private BarButtonItem AddColumnButton;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarButtonItem ResetColumnsButton;
        private BarButtonItem AutoAssignButton;
        private BarButtonItem ExpandAllbutton;
        private BarButtonItem CollapseAllButton;
        private Bar bar1;
        private BarButtonItem RenameColumnButton;
        private BarButtonItem DeleteColumnButton;
        private BarButtonItem RemoveAttributeButton;
        private BarButtonItem SetFinalOutputButton;
        private TreeListColumn OutputColumn;
        private BarButtonItem RemoveEmptyColumnButton;
        private TreeListColumn OutputNamesColumn;
        private TreeListColumn dbIdColumnHidden;

        /// <summary>
        /// Disposes designer components, then the base control. The cached virtual tree service is
        /// not part of components.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. It builds the tree columns, the toolbar with its buttons and hints, and
        /// hooks up every tree and button event handler used above. The hidden ImageIndex column is
        /// added later by the constructor. Button Ids run up to 11, below MaxItemId 12.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            var resources = new ComponentResourceManager(typeof(OutputColumnsControl));
            var trashButtonAppearance = new DevExpress.Utils.SerializableAppearanceObject();
            var trashButtonSuperTip = new DevExpress.Utils.SuperToolTip();
            var trashButtonTitle = new DevExpress.Utils.ToolTipTitleItem();
            var controlsButtonAppearance = new DevExpress.Utils.SerializableAppearanceObject();
            var addColumnSuperTip = new DevExpress.Utils.SuperToolTip();
            var addColumnTitle = new DevExpress.Utils.ToolTipTitleItem();
            var addColumnItem = new DevExpress.Utils.ToolTipItem();
            var resetColumnsSuperTip = new DevExpress.Utils.SuperToolTip();
            var resetColumnsTitle = new DevExpress.Utils.ToolTipTitleItem();
            var resetColumnsItem = new DevExpress.Utils.ToolTipItem();
            var removeEmptySuperTip = new DevExpress.Utils.SuperToolTip();
            var removeEmptyTitle = new DevExpress.Utils.ToolTipTitleItem();
            var removeEmptyItem = new DevExpress.Utils.ToolTipItem();
            var autoAssignSuperTip = new DevExpress.Utils.SuperToolTip();
            var autoAssignTitle = new DevExpress.Utils.ToolTipTitleItem();
            var autoAssignItem = new DevExpress.Utils.ToolTipItem();
            var expandAllSuperTip = new DevExpress.Utils.SuperToolTip();
            var expandAllTitle = new DevExpress.Utils.ToolTipTitleItem();
            var expandAllItem = new DevExpress.Utils.ToolTipItem();
            var collapseAllSuperTip = new DevExpress.Utils.SuperToolTip();
            var collapseAllTitle = new DevExpress.Utils.ToolTipTitleItem();
            var collapseAllItem = new DevExpress.Utils.ToolTipItem();
            var renameColumnSuperTip = new DevExpress.Utils.SuperToolTip();
            var renameColumnTitle = new DevExpress.Utils.ToolTipTitleItem();
            var renameColumnItem = new DevExpress.Utils.ToolTipItem();
            var deleteColumnSuperTip = new DevExpress.Utils.SuperToolTip();
            var deleteColumnTitle = new DevExpress.Utils.ToolTipTitleItem();
            var deleteColumnItem = new DevExpress.Utils.ToolTipItem();
            var setFinalOutputSuperTip = new DevExpress.Utils.SuperToolTip();
            var setFinalOutputTitle = new DevExpress.Utils.ToolTipTitleItem();
            var setFinalOutputItem = new DevExpress.Utils.ToolTipItem();
            ReposityryButtons = new RepositoryItemButtonEdit();
            TreeList = new TreeList();
            NameColumn = new TreeListColumn();
            DefinitionsColumn = new TreeListColumn();
            ControlColumn = new TreeListColumn();
            SortOrderColumn = new TreeListColumn();
            ConversionColumn = new TreeListColumn();
            OutputColumn = new TreeListColumn();
            OutputNamesColumn = new TreeListColumn();
            dbIdColumnHidden = new TreeListColumn();
            ControlsButtonEdit = new RepositoryItemButtonEdit();
            ImageList = new ImageList(components);
            ToolTipController = new DevExpress.Utils.ToolTipController(components);
            barManager = new BarManager(components);
            bar1 = new Bar();
            AddColumnButton = new BarButtonItem();
            ResetColumnsButton = new BarButtonItem();
            RemoveEmptyColumnButton = new BarButtonItem();
            AutoAssignButton = new BarButtonItem();
            ExpandAllbutton = new BarButtonItem();
            CollapseAllButton = new BarButtonItem();
            RenameColumnButton = new BarButtonItem();
            DeleteColumnButton = new BarButtonItem();
            RemoveAttributeButton = new BarButtonItem();
            SetFinalOutputButton = new BarButtonItem();
            barDockControlTop = new BarDockControl();
            barDockControlBottom = new BarDockControl();
            barDockControlLeft = new BarDockControl();
            barDockControlRight = new BarDockControl();
            ((ISupportInitialize)ReposityryButtons).BeginInit();
            ((ISupportInitialize)TreeList).BeginInit();
            ((ISupportInitialize)ControlsButtonEdit).BeginInit();
            ((ISupportInitialize)barManager).BeginInit();
            SuspendLayout();
            // 
            // ReposityryButtons
            // 
            ReposityryButtons.AutoHeight = false;
            trashButtonTitle.Appearance.Options.UseImage = true;
            trashButtonTitle.Text = "Move to trash";
            trashButtonSuperTip.Items.Add(trashButtonTitle);
            ReposityryButtons.Buttons.AddRange(new EditorButton[]
            {
                new EditorButton(ButtonPredefines.Glyph, "", -1, true, true, false, ImageLocation.MiddleCenter,
                    (Image)resources.GetObject("ReposityryButtons.Buttons"), new DevExpress.Utils.KeyShortcut(Keys.None),
                    trashButtonAppearance, "", "MoveToRecycle", trashButtonSuperTip, true)
            });
            ReposityryButtons.Name = "ReposityryButtons";
            // 
            // TreeList
            // 
            TreeList.Columns.AddRange(new TreeListColumn[]
            {
                NameColumn, DefinitionsColumn, ControlColumn, SortOrderColumn, ConversionColumn, OutputColumn, OutputNamesColumn, dbIdColumnHidden
            });
            TreeList.Cursor = Cursors.Default;
            TreeList.CustomizationFormBounds = new Rectangle(915, 412, 210, 172);
            TreeList.Dock = DockStyle.Fill;
            TreeList.KeyFieldName = "UiId";
            TreeList.Location = new Point(0, 31);
            TreeList.Name = "TreeList";
            TreeList.OptionsDragAndDrop.DragNodesMode = DragNodesMode.Single;
            TreeList.ParentFieldName = "UiParentNodeId";
            TreeList.RepositoryItems.AddRange(new RepositoryItem[] { ControlsButtonEdit });
            TreeList.SelectImageList = ImageList;
            TreeList.Size = new Size(1180, 432);
            TreeList.TabIndex = 0;
            TreeList.ToolTipController = ToolTipController;
            TreeList.CustomNodeCellEdit += TreeList_CustomNodeCellEdit;
            TreeList.CustomDrawNodeCell += TreeList_CustomDrawNodeCell;
            TreeList.DragDrop += TreeList_DragDrop;
            TreeList.DragOver += TreeList_DragOver;
            TreeList.DoubleClick += TreeList_DoubleClick;
            TreeList.KeyDown += TreeList_KeyDown;
            TreeList.MouseDown += TreeList_MouseDown;
            TreeList.MouseMove += TreeList_MouseMove;
            // 
            // NameColumn
            // 
            NameColumn.Caption = "Name";
            NameColumn.FieldName = "Name";
            NameColumn.MinWidth = 35;
            NameColumn.Name = "NameColumn";
            NameColumn.OptionsColumn.AllowFocus = false;
            NameColumn.Visible = true;
            NameColumn.VisibleIndex = 0;
            // 
            // DefinitionsColumn
            // 
            DefinitionsColumn.Caption = "Categories";
            DefinitionsColumn.FieldName = "Definitions";
            DefinitionsColumn.Name = "DefinitionsColumn";
            DefinitionsColumn.OptionsColumn.AllowFocus = false;
            DefinitionsColumn.Visible = true;
            DefinitionsColumn.VisibleIndex = 1;
            // 
            // ControlColumn
            // 
            ControlColumn.Caption = "...";
            ControlColumn.FieldName = "...";
            ControlColumn.Fixed = FixedStyle.Right;
            ControlColumn.Name = "ControlColumn";
            ControlColumn.OptionsColumn.AllowMove = false;
            ControlColumn.OptionsColumn.AllowMoveToCustomizationForm = false;
            ControlColumn.OptionsColumn.AllowSize = false;
            ControlColumn.OptionsColumn.AllowSort = false;
            ControlColumn.OptionsColumn.FixedWidth = true;
            ControlColumn.OptionsColumn.ShowInCustomizationForm = false;
            ControlColumn.Visible = true;
            ControlColumn.VisibleIndex = 5;
            ControlColumn.Width = 30;
            // 
            // SortOrderColumn
            // 
            SortOrderColumn.Caption = "SortOrder";
            SortOrderColumn.FieldName = "SortOrder";
            SortOrderColumn.Name = "SortOrderColumn";
            SortOrderColumn.OptionsColumn.AllowFocus = false;
            SortOrderColumn.OptionsColumn.ShowInCustomizationForm = false;
            SortOrderColumn.SortOrder = SortOrder.Ascending;
            // 
            // ConversionColumn
            // 
            ConversionColumn.Caption = "Conversion";
            ConversionColumn.FieldName = "Conversion";
            ConversionColumn.Name = "ConversionColumn";
            ConversionColumn.OptionsColumn.AllowFocus = false;
            ConversionColumn.Visible = true;
            ConversionColumn.VisibleIndex = 2;
            // 
            // OutputColumn
            // 
            OutputColumn.Caption = "Output Changed";
            OutputColumn.FieldName = "Output";
            OutputColumn.Name = "OutputColumn";
            OutputColumn.OptionsColumn.AllowFocus = false;
            OutputColumn.Visible = true;
            OutputColumn.VisibleIndex = 3;
            // 
            // OutputNamesColumn
            // 
            OutputNamesColumn.Caption = "Output Names";
            OutputNamesColumn.FieldName = "OutputNames";
            OutputNamesColumn.Name = "OutputNamesColumn";
            OutputNamesColumn.Visible = true;
            OutputNamesColumn.VisibleIndex = 4;
            // 
            // dbIdColumnHidden
            // 
            dbIdColumnHidden.Caption = "DbId";
            dbIdColumnHidden.FieldName = "UiId";
            dbIdColumnHidden.Name = "dbIdColumnHidden";
            // 
            // ControlsButtonEdit
            // 
            ControlsButtonEdit.AutoHeight = false;
            ControlsButtonEdit.Buttons.AddRange(new EditorButton[]
            {
                new EditorButton(ButtonPredefines.Glyph, "", -1, true, true, false, ImageLocation.MiddleCenter,
                    (Image)resources.GetObject("ControlsButtonEdit.Buttons"), new DevExpress.Utils.KeyShortcut(Keys.None),
                    controlsButtonAppearance, "", null, null, true)
            });
            ControlsButtonEdit.Name = "ControlsButtonEdit";
            // 
            // ImageList
            // 
            ImageList.ImageStream = (ImageListStreamer)resources.GetObject("ImageList.ImageStream");
            ImageList.TransparentColor = Color.Transparent;
            ImageList.Images.SetKeyName(0, "misc.png");
            ImageList.Images.SetKeyName(1, "button_green_alt_16.png");
            ImageList.Images.SetKeyName(2, "button_blue_alt_16.png");
            ImageList.Images.SetKeyName(3, "trash-empty_16.png");
            // 
            // barManager
            // 
            barManager.Bars.AddRange(new Bar[] { bar1 });
            barManager.DockControls.Add(barDockControlTop);
            barManager.DockControls.Add(barDockControlBottom);
            barManager.DockControls.Add(barDockControlLeft);
            barManager.DockControls.Add(barDockControlRight);
            barManager.Form = this;
            barManager.Images = ImageList;
            barManager.Items.AddRange(new BarItem[]
            {
                AddColumnButton, ResetColumnsButton, AutoAssignButton, CollapseAllButton, ExpandAllbutton,
                RenameColumnButton, DeleteColumnButton, RemoveAttributeButton, SetFinalOutputButton, RemoveEmptyColumnButton
            });
            barManager.MaxItemId = 12;
            // 
            // bar1
            // 
            bar1.BarName = "Custom 2";
            bar1.DockCol = 0;
            bar1.DockRow = 0;
            bar1.DockStyle = BarDockStyle.Top;
            bar1.LinksPersistInfo.AddRange(new LinkPersistInfo[]
            {
                new LinkPersistInfo(AddColumnButton),
                new LinkPersistInfo(ResetColumnsButton),
                new LinkPersistInfo(RemoveEmptyColumnButton),
                new LinkPersistInfo(AutoAssignButton),
                new LinkPersistInfo(ExpandAllbutton, true),
                new LinkPersistInfo(CollapseAllButton),
                new LinkPersistInfo(RenameColumnButton, true),
                new LinkPersistInfo(DeleteColumnButton),
                new LinkPersistInfo(RemoveAttributeButton, true),
                new LinkPersistInfo(SetFinalOutputButton, true)
            });
            bar1.OptionsBar.AllowQuickCustomization = false;
            bar1.OptionsBar.DisableClose = true;
            bar1.OptionsBar.DisableCustomization = true;
            bar1.OptionsBar.DrawDragBorder = false;
            bar1.OptionsBar.UseWholeRow = true;
            bar1.Text = "Custom 2";
            // 
            // AddColumnButton
            // 
            AddColumnButton.Caption = "Add Column";
            AddColumnButton.Glyph = global::BrivoRia.Properties.Resources.add2;
            AddColumnButton.Id = 1;
            AddColumnButton.Name = "AddColumnButton";
            AddColumnButton.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            addColumnTitle.Text = "Add column";
            addColumnItem.LeftIndent = 6;
            addColumnItem.Text = "Add new column";
            addColumnSuperTip.Items.Add(addColumnTitle);
            addColumnSuperTip.Items.Add(addColumnItem);
            AddColumnButton.SuperTip = addColumnSuperTip;
            AddColumnButton.ItemClick += AddColumnButton_ItemClick;
            // 
            // ResetColumnsButton
            // 
            ResetColumnsButton.Caption = "Remove all Columns";
            ResetColumnsButton.Glyph = global::BrivoRia.Properties.Resources.delete2;
            ResetColumnsButton.Id = 2;
            ResetColumnsButton.Name = "ResetColumnsButton";
            ResetColumnsButton.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            resetColumnsTitle.Text = "Remove all columns";
            resetColumnsItem.LeftIndent = 6;
            resetColumnsItem.Text = "Removes all columns and makes all properties unassigned. Attention: undoing the action is impossible!";
            resetColumnsSuperTip.Items.Add(resetColumnsTitle);
            resetColumnsSuperTip.Items.Add(resetColumnsItem);
            ResetColumnsButton.SuperTip = resetColumnsSuperTip;
            ResetColumnsButton.ItemClick += ResetColumnsButton_ItemClick;
            // 
            // RemoveEmptyColumnButton
            // 
            RemoveEmptyColumnButton.Caption = "Remove Empty";
            RemoveEmptyColumnButton.Glyph = global::BrivoRia.Properties.Resources.delete2;
            RemoveEmptyColumnButton.Id = 11;
            RemoveEmptyColumnButton.Name = "RemoveEmptyColumnButton";
            RemoveEmptyColumnButton.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            removeEmptyTitle.Text = "Remove empty column";
            removeEmptyItem.LeftIndent = 6;
            removeEmptyItem.Text = "Remove all empty column for current format";
            removeEmptySuperTip.Items.Add(removeEmptyTitle);
            removeEmptySuperTip.Items.Add(removeEmptyItem);
            RemoveEmptyColumnButton.SuperTip = removeEmptySuperTip;
            RemoveEmptyColumnButton.ItemClick += RemoveEmptyColumnButton_ItemClick;
            // 
            // AutoAssignButton
            // 
            AutoAssignButton.Caption = "Refresh Attributes";
            AutoAssignButton.Glyph = global::BrivoRia.Properties.Resources.configure;
            AutoAssignButton.Id = 3;
            AutoAssignButton.Name = "AutoAssignButton";
            AutoAssignButton.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            autoAssignTitle.Text = "Auto Assign";
            autoAssignItem.LeftIndent = 6;
            autoAssignItem.Text = "All non-assigned properties will be assigned to the column with the same name. If these columns do not exist they will create";
            autoAssignSuperTip.Items.Add(autoAssignTitle);
            autoAssignSuperTip.Items.Add(autoAssignItem);
            AutoAssignButton.SuperTip = autoAssignSuperTip;
            AutoAssignButton.ItemClick += AutoAssignButton_ItemClick;
            // 
            // ExpandAllbutton
            // 
            ExpandAllbutton.Caption = "Expand All";
            ExpandAllbutton.Id = 5;
            ExpandAllbutton.Name = "ExpandAllbutton";
            expandAllTitle.Text = "Expand All";
            expandAllItem.LeftIndent = 6;
            expandAllItem.Text = "Expand all nodes";
            expandAllSuperTip.Items.Add(expandAllTitle);
            expandAllSuperTip.Items.Add(expandAllItem);
            ExpandAllbutton.SuperTip = expandAllSuperTip;
            ExpandAllbutton.ItemClick += ExpandAllbutton_ItemClick;
            // 
            // CollapseAllButton
            // 
            CollapseAllButton.Caption = "Collapse All";
            CollapseAllButton.Id = 4;
            CollapseAllButton.Name = "CollapseAllButton";
            collapseAllTitle.Text = "Collapse All";
            collapseAllItem.LeftIndent = 6;
            collapseAllItem.Text = "Collapse all nodes";
            collapseAllSuperTip.Items.Add(collapseAllTitle);
            collapseAllSuperTip.Items.Add(collapseAllItem);
            CollapseAllButton.SuperTip = collapseAllSuperTip;
            CollapseAllButton.ItemClick += CollapseAllButton_ItemClick;
            // 
            // RenameColumnButton
            // 
            RenameColumnButton.Caption = "Rename Column";
            RenameColumnButton.Glyph = global::BrivoRia.Properties.Resources.edit1;
            RenameColumnButton.Id = 7;
            RenameColumnButton.Name = "RenameColumnButton";
            RenameColumnButton.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            renameColumnTitle.Text = "Rename column";
            renameColumnItem.LeftIndent = 6;
            renameColumnItem.Text = "Rename selected column.";
            renameColumnSuperTip.Items.Add(renameColumnTitle);
            renameColumnSuperTip.Items.Add(renameColumnItem);
            RenameColumnButton.SuperTip = renameColumnSuperTip;
            RenameColumnButton.ItemClick += RenameColumnButton_ItemClick;
            // 
            // DeleteColumnButton
            // 
            DeleteColumnButton.Caption = "Remove Column";
            DeleteColumnButton.Glyph = global::BrivoRia.Properties.Resources.delete2;
            DeleteColumnButton.Id = 8;
            DeleteColumnButton.Name = "DeleteColumnButton";
            DeleteColumnButton.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            deleteColumnTitle.Text = "Remove column";
            deleteColumnItem.LeftIndent = 6;
            deleteColumnItem.Text = "Remove selected column.";
            deleteColumnSuperTip.Items.Add(deleteColumnTitle);
            deleteColumnSuperTip.Items.Add(deleteColumnItem);
            DeleteColumnButton.SuperTip = deleteColumnSuperTip;
            DeleteColumnButton.ItemClick += DeleteColumnButton_ItemClick;
            // 
            // RemoveAttributeButton
            // 
            RemoveAttributeButton.Caption = "Remove Attribute";
            RemoveAttributeButton.Glyph = global::BrivoRia.Properties.Resources.delete2;
            RemoveAttributeButton.Id = 9;
            RemoveAttributeButton.Name = "RemoveAttributeButton";
            RemoveAttributeButton.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            RemoveAttributeButton.ItemClick += RemoveAttributeButton_ItemClick;
            // 
            // SetFinalOutputButton
            // 
            SetFinalOutputButton.Caption = "Set Final Output";
            SetFinalOutputButton.Glyph = global::BrivoRia.Properties.Resources.exportButton_16;
            SetFinalOutputButton.Id = 10;
            SetFinalOutputButton.Name = "SetFinalOutputButton";
            SetFinalOutputButton.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            setFinalOutputTitle.Text = "Set Final Output";
            setFinalOutputItem.LeftIndent = 6;
            setFinalOutputItem.Text = "Here you can specify which part of matched word should be formed in Output. By default it shows an original word.";
            setFinalOutputSuperTip.Items.Add(setFinalOutputTitle);
            setFinalOutputSuperTip.Items.Add(setFinalOutputItem);
            SetFinalOutputButton.SuperTip = setFinalOutputSuperTip;
            SetFinalOutputButton.ItemClick += SetFinalOutputButton_ItemClick;
            // 
            // barDockControlTop
            // 
            barDockControlTop.CausesValidation = false;
            barDockControlTop.Dock = DockStyle.Top;
            barDockControlTop.Location = new Point(0, 0);
            barDockControlTop.Size = new Size(1180, 31);
            // 
            // barDockControlBottom
            // 
            barDockControlBottom.CausesValidation = false;
            barDockControlBottom.Dock = DockStyle.Bottom;
            barDockControlBottom.Location = new Point(0, 463);
            barDockControlBottom.Size = new Size(1180, 0);
            // 
            // barDockControlLeft
            // 
            barDockControlLeft.CausesValidation = false;
            barDockControlLeft.Dock = DockStyle.Left;
            barDockControlLeft.Location = new Point(0, 31);
            barDockControlLeft.Size = new Size(0, 432);
            // 
            // barDockControlRight
            // 
            barDockControlRight.CausesValidation = false;
            barDockControlRight.Dock = DockStyle.Right;
            barDockControlRight.Location = new Point(1180, 31);
            barDockControlRight.Size = new Size(0, 432);
            // 
            // OutputColumnsControl
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(TreeList);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            Name = "OutputColumnsControl";
            Size = new Size(1180, 463);
            ((ISupportInitialize)ReposityryButtons).EndInit();
            ((ISupportInitialize)TreeList).EndInit();
            ((ISupportInitialize)ControlsButtonEdit).EndInit();
            ((ISupportInitialize)barManager).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
