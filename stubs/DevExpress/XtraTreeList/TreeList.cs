// Stands in for DevExpress.XtraTreeList.TreeList: a WinForms control that shows its nodes on a TreeView.
// Nodes come from AppendNode (unbound), from a DataSource bound by KeyFieldName/ParentFieldName, or from
// a TreeList.IVirtualTreeListData that hands children on demand; checks, expansion, focus, selection and
// the tree's events work on them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Nodes.Operations;

namespace DevExpress.XtraTreeList
{
    public class TreeList : Control, ISupportInitialize
    {
        private const string DummyNodeKey = "\u0001loading";

        private readonly TreeView _view;
        private readonly TreeListColumnCollection _columns;
        private readonly TreeListNodes _nodes;
        private readonly TreeListMultiSelection _selection;
        private readonly TreeListNodesIterator _nodesIterator;
        private readonly TreeListOptionsView _optionsView = new TreeListOptionsView();
        private readonly TreeListOptionsBehavior _optionsBehavior = new TreeListOptionsBehavior();
        private readonly TreeListOptionsSelection _optionsSelection = new TreeListOptionsSelection();
        private readonly TreeListOptionsMenu _optionsMenu = new TreeListOptionsMenu();
        private readonly TreeListOptionsDragAndDrop _optionsDragAndDrop = new TreeListOptionsDragAndDrop();
        private readonly TreeListAppearanceCollection _appearance = new TreeListAppearanceCollection();
        private readonly DevExpress.XtraTreeList.StyleFormatConditions.StyleFormatConditionCollection _formatConditions =
            new DevExpress.XtraTreeList.StyleFormatConditions.StyleFormatConditionCollection();
        private readonly RepositoryItemCollection _repositoryItems = new RepositoryItemCollection();
        private object _dataSource;
        private string _dataMember = string.Empty;
        private IList _list;
        private IBindingList _bindingList;
        private PropertyDescriptorCollection _properties = PropertyDescriptorCollection.Empty;
        private string _keyFieldName = "ID";
        private string _parentFieldName = "ParentID";
        private TreeListNode _focusedNode;
        private TreeListColumn _focusedColumn;
        private object _imageList;
        private ToolTipController _toolTipController;
        private int _nextId;
        private int _lockCount;
        private int _syncing;
        private bool _rebuildPending;
        private bool _virtualLoadPending;

        public event FocusedNodeChangedEventHandler FocusedNodeChanged;
        public event BeforeFocusNodeEventHandler BeforeFocusNode;
        public event NodeEventHandler AfterFocusNode;
        public event CheckNodeEventHandler BeforeCheckNode;
        public event NodeEventHandler AfterCheckNode;
        public event BeforeExpandEventHandler BeforeExpand;
        public event NodeEventHandler AfterExpand;
        public event BeforeCollapseEventHandler BeforeCollapse;
        public event NodeEventHandler AfterCollapse;
        public event NodeChangedEventHandler NodeChanged;
        public event CellValueChangedEventHandler CellValueChanged;
        public event CellValueChangedEventHandler CellValueChanging;
        public event GetSelectImageEventHandler GetSelectImage;
        public event GetStateImageEventHandler GetStateImage;
        public event GetCustomNodeCellStyleEventHandler NodeCellStyle;
        public event GetCustomNodeCellEditEventHandler CustomNodeCellEdit;
        public event CustomDrawNodeCellEventHandler CustomDrawNodeCell;
        public event CustomDrawNodeCheckBoxEventHandler CustomDrawNodeCheckBox;
        public event BeforeDragNodeEventHandler BeforeDragNode;
        public event EventHandler SelectionChanged;
        public event CancelEventHandler ShowingEditor;

        public TreeList()
        {
            _columns = new TreeListColumnCollection(this);
            _nodes = new TreeListNodes(this);
            _selection = new TreeListMultiSelection(this);
            _nodesIterator = new TreeListNodesIterator(this);
            _optionsView.Changed += delegate { ApplyOptions(); };
            _optionsBehavior.Changed += delegate { ApplyOptions(); };

            _view = new TreeView();
            _view.Dock = DockStyle.Fill;
            _view.HideSelection = false;
            _view.FullRowSelect = true;
            _view.ShowLines = true;
            _view.BorderStyle = BorderStyle.None;
            Controls.Add(_view);
            _view.BeforeExpand += View_BeforeExpand;
            _view.AfterExpand += View_AfterExpand;
            _view.BeforeCollapse += View_BeforeCollapse;
            _view.AfterCollapse += View_AfterCollapse;
            _view.BeforeCheck += View_BeforeCheck;
            _view.AfterCheck += View_AfterCheck;
            _view.BeforeSelect += View_BeforeSelect;
            _view.AfterSelect += View_AfterSelect;
            _view.NodeMouseClick += View_NodeMouseClick;
            _view.ItemDrag += View_ItemDrag;
            _view.AfterLabelEdit += View_AfterLabelEdit;
            _view.BeforeLabelEdit += View_BeforeLabelEdit;
            _view.MouseDown += delegate(object sender, MouseEventArgs e) { OnMouseDown(e); };
            _view.MouseUp += delegate(object sender, MouseEventArgs e) { OnMouseUp(e); };
            _view.MouseMove += delegate(object sender, MouseEventArgs e) { OnMouseMove(e); };
            _view.MouseClick += delegate(object sender, MouseEventArgs e) { OnMouseClick(e); };
            _view.MouseDoubleClick += delegate(object sender, MouseEventArgs e) { OnMouseDoubleClick(e); };
            _view.MouseEnter += delegate(object sender, EventArgs e) { OnMouseEnter(e); };
            _view.MouseLeave += delegate(object sender, EventArgs e) { OnMouseLeave(e); };
            _view.MouseWheel += delegate(object sender, MouseEventArgs e) { OnMouseWheel(e); };
            _view.Click += delegate(object sender, EventArgs e) { OnClick(e); };
            _view.DoubleClick += delegate(object sender, EventArgs e) { OnDoubleClick(e); };
            _view.KeyDown += delegate(object sender, KeyEventArgs e) { OnKeyDown(e); };
            _view.KeyUp += delegate(object sender, KeyEventArgs e) { OnKeyUp(e); };
            _view.KeyPress += delegate(object sender, KeyPressEventArgs e) { OnKeyPress(e); };
            _view.GotFocus += delegate(object sender, EventArgs e) { OnGotFocus(e); };
            _view.LostFocus += delegate(object sender, EventArgs e) { OnLostFocus(e); };
            _view.DragEnter += delegate(object sender, DragEventArgs e) { OnDragEnter(e); };
            _view.DragOver += delegate(object sender, DragEventArgs e) { OnDragOver(e); };
            _view.DragDrop += delegate(object sender, DragEventArgs e) { OnDragDrop(e); };
            _view.DragLeave += delegate(object sender, EventArgs e) { OnDragLeave(e); };
            _view.GiveFeedback += delegate(object sender, GiveFeedbackEventArgs e) { OnGiveFeedback(e); };
            _view.QueryContinueDrag += delegate(object sender, QueryContinueDragEventArgs e) { OnQueryContinueDrag(e); };
            Size = new Size(200, 200);
            EnableDynamicLoading = true;
            ApplyOptions();
        }

        /// <summary>The interface of a data source that hands a tree its nodes' children and cell values on demand.</summary>
        public interface IVirtualTreeListData
        {
            void VirtualTreeGetChildNodes(VirtualTreeGetChildNodesInfo info);
            void VirtualTreeGetCellValue(VirtualTreeGetCellValueInfo info);
            void VirtualTreeSetCellValue(VirtualTreeSetCellValueInfo info);
        }

        // ----- properties -----

        public TreeListColumnCollection Columns { get { return _columns; } }

        public TreeListNodes Nodes { get { return _nodes; } }

        public TreeListMultiSelection Selection { get { return _selection; } }

        public TreeListNodesIterator NodesIterator { get { return _nodesIterator; } }

        public TreeListOptionsView OptionsView { get { return _optionsView; } }

        public TreeListOptionsBehavior OptionsBehavior { get { return _optionsBehavior; } }

        public TreeListOptionsSelection OptionsSelection { get { return _optionsSelection; } }

        public TreeListOptionsMenu OptionsMenu { get { return _optionsMenu; } }

        public TreeListOptionsDragAndDrop OptionsDragAndDrop { get { return _optionsDragAndDrop; } }

        public TreeListAppearanceCollection Appearance { get { return _appearance; } }

        public DevExpress.XtraTreeList.StyleFormatConditions.StyleFormatConditionCollection FormatConditions { get { return _formatConditions; } }

        public RepositoryItemCollection RepositoryItems { get { return _repositoryItems; } }

        public ToolTipController ToolTipController
        {
            get { return _toolTipController; }
            set
            {
                if (_toolTipController == value) return;
                if (_toolTipController != null) _toolTipController.RemoveClientControl(this);
                _toolTipController = value;
                if (_toolTipController != null) _toolTipController.AddClientControl(this);
            }
        }

        public DevExpress.Utils.Menu.IDXMenuManager MenuManager { get; set; }

        public Rectangle CustomizationFormBounds { get; set; }

        public bool EnableDynamicLoading { get; set; }

        /// <summary>
        /// Stored only. DevExpress shows preview text from PreviewFieldName and takes each node's
        /// image index from ImageIndexFieldName; this stub reads neither field.
        /// </summary>
        public string PreviewFieldName { get; set; }

        public string ImageIndexFieldName { get; set; }

        public object RootValue { get; set; }

        public string KeyFieldName
        {
            get { return _keyFieldName; }
            set { _keyFieldName = value ?? string.Empty; RebuildFromDataSource(true); }
        }

        public string ParentFieldName
        {
            get { return _parentFieldName; }
            set { _parentFieldName = value ?? string.Empty; RebuildFromDataSource(true); }
        }

        public string DataMember
        {
            get { return _dataMember; }
            set { _dataMember = value ?? string.Empty; RebuildFromDataSource(true); }
        }

        public object DataSource
        {
            get { return _dataSource; }
            set
            {
                if (ReferenceEquals(_dataSource, value)) return;
                _dataSource = value;
                RebuildFromDataSource(false);
            }
        }

        /// <summary>The images shown beside the nodes (an ImageList or an ImageCollection).</summary>
        public object SelectImageList
        {
            get { return _imageList; }
            set
            {
                _imageList = value;
                _view.ImageList = ToImageList(value);
                if (_view.ImageList != null) _view.ImageIndex = _view.SelectedImageIndex = -1;
                RebuildView();
            }
        }

        /// <summary>
        /// Stored only. This stub never draws state images or raises GetStateImage, so
        /// StateImageIndex has no effect, while DevExpress shows each node's state image from this
        /// list.
        /// </summary>
        public object StateImageList { get; set; }

        public TreeListNode FocusedNode
        {
            get { return _focusedNode; }
            set { SetFocusedNode(value, true); }
        }

        public TreeListColumn FocusedColumn
        {
            get { return _focusedColumn ?? VisibleColumnsInOrder().FirstOrDefault(); }
            set { _focusedColumn = value; }
        }

        public int TopVisibleNodeIndex
        {
            get
            {
                TreeNode top = _view.TopNode;
                TreeListNode node = top == null ? null : top.Tag as TreeListNode;
                return node == null ? 0 : GetVisibleIndexByNode(node);
            }
            set
            {
                TreeListNode node = GetNodeByVisibleIndex(value);
                if (node == null) return;
                TreeNode viewNode = EnsureViewNode(node);
                if (viewNode != null) _view.TopNode = viewNode;
            }
        }

        public int VisibleNodesCount { get { return VisibleNodes().Count(); } }

        public int AllNodesCount { get { return GetNodeList().Count; } }

        public bool IsUnboundMode { get { return _dataSource == null; } }

        public bool IsVirtualMode { get { return _dataSource is IVirtualTreeListData; } }

        // ----- nodes -----

        /// <summary>Adds an unbound node under a parent (null for a root); nodeData holds the column values in column order.</summary>
        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode)
        {
            return AppendNode(nodeData, parentNode, null);
        }

        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode, object tag)
        {
            TreeListNodes owner = parentNode == null ? _nodes : parentNode.Nodes;
            TreeListNode node = CreateNode(owner, null);
            node.Tag = tag;
            SetNodeData(node, nodeData);
            owner.AddCore(node);
            OnNodeAdded(node);
            return node;
        }

        public TreeListNode AppendNode(object nodeData, int parentNodeId)
        {
            return AppendNode(nodeData, FindNodeByID(parentNodeId));
        }

        private void SetNodeData(TreeListNode node, object nodeData)
        {
            object[] values = nodeData as object[];
            DataRow row = nodeData as DataRow;
            if (values != null)
            {
                for (int i = 0; i < values.Length && i < _columns.Count; i++) node.Values[_columns[i]] = values[i];
            }
            else if (row != null)
            {
                foreach (TreeListColumn column in _columns)
                {
                    if (row.Table.Columns.Contains(column.FieldName)) node.Values[column] = row[column.FieldName];
                }
            }
            else if (nodeData != null && _columns.Count > 0)
            {
                node.Values[_columns[0]] = nodeData;
            }
        }

        private TreeListNode CreateNode(TreeListNodes owner, object record)
        {
            TreeListNode node = new TreeListNode(_nextId++, owner);
            node.Record = record;
            return node;
        }

        public void DeleteNode(TreeListNode node)
        {
            if (node == null || node.Owner == null) return;
            TreeListNodes owner = node.Owner;
            bool focusLost = _focusedNode != null && (_focusedNode == node || _focusedNode.HasAsParent(node));
            _selection.RemoveWhere(n => n == node || n.HasAsParent(node));
            owner.RemoveCore(node);
            if (node.ViewNode != null)
            {
                _syncing++;
                try
                {
                    node.ViewNode.Remove();
                }
                finally
                {
                    _syncing--;
                }
                node.ViewNode = null;
            }
            RaiseNodeChanged(node, NodeChangeTypeEnum.Remove);
            if (focusLost) SetFocusedNode(owner.ParentNode ?? _nodes.FirstNode, true);
        }

        public void DeleteSelectedNodes()
        {
            foreach (TreeListNode node in _selection.ToList()) DeleteNode(node);
        }

        public void ClearNodes()
        {
            _syncing++;
            try
            {
                _nodes.ClearCore();
                _selection.SetCore(null);
                _view.Nodes.Clear();
            }
            finally
            {
                _syncing--;
            }
            SetFocusedNode(null, false);
        }

        public void MoveNode(TreeListNode sourceNode, TreeListNode destinationNode)
        {
            MoveNode(sourceNode, destinationNode, false);
        }

        public void MoveNode(TreeListNode sourceNode, TreeListNode destinationNode, bool modifySource)
        {
            if (sourceNode == null || sourceNode == destinationNode || (destinationNode != null && destinationNode.HasAsParent(sourceNode))) return;
            sourceNode.Owner.RemoveCore(sourceNode);
            TreeListNodes owner = destinationNode == null ? _nodes : destinationNode.Nodes;
            sourceNode.Owner = owner;
            owner.AddCore(sourceNode);
            if (modifySource && sourceNode.Record != null)
            {
                object parentKey = destinationNode == null ? RootValue : GetRecordValue(destinationNode.Record, _keyFieldName);
                SetRecordValue(sourceNode.Record, _parentFieldName, parentKey);
            }
            RebuildView();
        }

        public TreeListNode FindNodeByID(int nodeId)
        {
            return GetNodeList().FirstOrDefault(n => n.Id == nodeId);
        }

        public TreeListNode FindNodeByKeyID(object keyId)
        {
            return FindNodeByFieldValue(_keyFieldName, keyId);
        }

        public TreeListNode FindNodeByFieldValue(string fieldName, object cellValue)
        {
            return GetNodeList().FirstOrDefault(n => Equals(NormalizeKey(GetNodeValue(n, fieldName)), NormalizeKey(cellValue)));
        }

        /// <summary>The record a node shows: a list item of the data source (DataRowView for tables), or null.</summary>
        public object GetDataRecordByNode(TreeListNode node)
        {
            return node == null ? null : node.Record;
        }

        public TreeListNode GetNodeByVisibleIndex(int visibleIndex)
        {
            return visibleIndex < 0 ? null : VisibleNodes().Skip(visibleIndex).FirstOrDefault();
        }

        public int GetVisibleIndexByNode(TreeListNode node)
        {
            int index = 0;
            foreach (TreeListNode visible in VisibleNodes())
            {
                if (visible == node) return index;
                index++;
            }
            return -1;
        }

        public int GetNodeIndex(TreeListNode node)
        {
            return node == null || node.Owner == null ? -1 : node.Owner.IndexOf(node);
        }

        public void SetNodeIndex(TreeListNode node, int index)
        {
            if (node == null || node.Owner == null) return;
            TreeListNodes owner = node.Owner;
            owner.RemoveCore(node);
            owner.InsertCore(index, node);
            RebuildView();
        }

        /// <summary>Every node of the tree, depth first.</summary>
        public List<TreeListNode> GetNodeList()
        {
            List<TreeListNode> result = new List<TreeListNode>();
            Collect(_nodes, result, n => true);
            return result;
        }

        public TreeListNodes GetAllCheckedNodes()
        {
            List<TreeListNode> result = new List<TreeListNode>();
            Collect(_nodes, result, n => n.CheckState == CheckState.Checked);
            return new TreeListNodes(result);
        }

        private static void Collect(TreeListNodes nodes, List<TreeListNode> result, Func<TreeListNode, bool> predicate)
        {
            foreach (TreeListNode node in nodes)
            {
                if (predicate(node)) result.Add(node);
                Collect(node.Nodes, result, predicate);
            }
        }

        private IEnumerable<TreeListNode> VisibleNodes()
        {
            return VisibleNodes(_nodes);
        }

        private static IEnumerable<TreeListNode> VisibleNodes(TreeListNodes nodes)
        {
            foreach (TreeListNode node in nodes)
            {
                if (!node.Visible) continue;
                yield return node;
                if (node.Expanded)
                {
                    foreach (TreeListNode child in VisibleNodes(node.Nodes)) yield return child;
                }
            }
        }

        // ----- values -----

        internal object GetNodeValue(TreeListNode node, object column)
        {
            TreeListColumn treeListColumn = ToColumn(column);
            string fieldName = treeListColumn != null ? treeListColumn.FieldName : column as string;
            if (IsVirtualMode && node.Record != null && treeListColumn != null)
            {
                VirtualTreeGetCellValueInfo info = new VirtualTreeGetCellValueInfo(node.Record, treeListColumn);
                ((IVirtualTreeListData)_dataSource).VirtualTreeGetCellValue(info);
                return info.CellData;
            }
            if (node.Record != null && !string.IsNullOrEmpty(fieldName)) return GetRecordValue(node.Record, fieldName);
            object value;
            if (treeListColumn != null && node.Values.TryGetValue(treeListColumn, out value)) return value;
            return null;
        }

        internal void SetNodeValue(TreeListNode node, object column, object value)
        {
            TreeListColumn treeListColumn = ToColumn(column);
            string fieldName = treeListColumn != null ? treeListColumn.FieldName : column as string;
            object oldValue = GetNodeValue(node, column);
            if (IsVirtualMode && node.Record != null && treeListColumn != null)
            {
                VirtualTreeSetCellValueInfo info = new VirtualTreeSetCellValueInfo(oldValue, value, node.Record, treeListColumn);
                ((IVirtualTreeListData)_dataSource).VirtualTreeSetCellValue(info);
                if (info.Cancel) return;
            }
            else if (node.Record != null && !string.IsNullOrEmpty(fieldName))
            {
                SetRecordValue(node.Record, fieldName, value);
            }
            else if (treeListColumn != null)
            {
                node.Values[treeListColumn] = value;
            }
            UpdateViewNode(node);
            if (CellValueChanged != null && treeListColumn != null)
                CellValueChanged(this, new CellValueChangedEventArgs(treeListColumn, node, value));
        }

        internal string GetNodeDisplayText(TreeListNode node, object column)
        {
            TreeListColumn treeListColumn = ToColumn(column);
            object value = GetNodeValue(node, column);
            if (value == null || value is DBNull) return string.Empty;
            if (treeListColumn != null && !treeListColumn.Format.IsEmpty) return treeListColumn.Format.GetDisplayText(value);
            if (treeListColumn != null && treeListColumn.ColumnEdit != null) return treeListColumn.ColumnEdit.GetDisplayText(value);
            return Convert.ToString(value, CultureInfo.CurrentCulture);
        }

        /// <summary>The text a node shows: its visible columns' texts, side by side.</summary>
        internal string GetNodeText(TreeListNode node)
        {
            List<string> texts = new List<string>();
            foreach (TreeListColumn column in VisibleColumnsInOrder())
            {
                if (column.ColumnEdit is RepositoryItemCheckEdit) continue;
                string text = GetNodeDisplayText(node, column);
                if (!string.IsNullOrEmpty(text)) texts.Add(text);
            }
            return string.Join("   ", texts);
        }

        private TreeListColumn ToColumn(object column)
        {
            TreeListColumn treeListColumn = column as TreeListColumn;
            if (treeListColumn != null) return treeListColumn;
            if (column is int) return (int)column >= 0 && (int)column < _columns.Count ? _columns[(int)column] : null;
            string fieldName = column as string;
            return fieldName == null ? null : _columns.ColumnByFieldName(fieldName);
        }

        internal List<TreeListColumn> VisibleColumnsInOrder()
        {
            return _columns.Cast<TreeListColumn>().Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ThenBy(c => c.AbsoluteIndex).ToList();
        }

        private object GetRecordValue(object record, string fieldName)
        {
            if (record == null || string.IsNullOrEmpty(fieldName)) return null;
            PropertyDescriptor property = FindProperty(record, fieldName);
            if (property == null) return null;
            try
            {
                return property.GetValue(record);
            }
            catch (Exception)
            {
                return null;
            }
        }

        private void SetRecordValue(object record, string fieldName, object value)
        {
            PropertyDescriptor property = FindProperty(record, fieldName);
            if (property == null || property.IsReadOnly) return;
            Type type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
            object converted = value;
            if (value != null && !(value is DBNull) && !type.IsInstanceOfType(value))
            {
                try
                {
                    converted = type.IsEnum ? Enum.ToObject(type, value) : Convert.ChangeType(value, type, CultureInfo.CurrentCulture);
                }
                catch (Exception)
                {
                    converted = value;
                }
            }
            if (converted == null && record is DataRowView) converted = DBNull.Value;
            property.SetValue(record, converted);
            DataRowView rowView = record as DataRowView;
            if (rowView != null) rowView.EndEdit();
        }

        private PropertyDescriptor FindProperty(object record, string fieldName)
        {
            PropertyDescriptor property = _properties.Count > 0 ? _properties.Find(fieldName, true) : null;
            if (property != null && property.ComponentType.IsInstanceOfType(record)) return property;
            if (record is DataRowView || record is ICustomTypeDescriptor) return TypeDescriptor.GetProperties(record).Find(fieldName, true);
            return TypeDescriptor.GetProperties(record.GetType()).Find(fieldName, true);
        }

        private static object NormalizeKey(object key)
        {
            if (key == null || key is DBNull) return null;
            if (key is int || key is long || key is short || key is byte || key is uint || key is ushort || key is ulong || key is sbyte)
                return Convert.ToInt64(key, CultureInfo.InvariantCulture);
            return key;
        }

        // ----- data binding -----

        /// <summary>Builds the nodes again from the data source, keeping the focused record focused.</summary>
        public void RefreshDataSource()
        {
            RebuildFromDataSource(true);
        }

        private void RebuildFromDataSource(bool keepFocus)
        {
            if (_lockCount > 0)
            {
                _rebuildPending = true;
                return;
            }
            if (_dataSource == null)
            {
                if (_list != null)
                {
                    SetList(null);
                    ClearNodes();
                }
                return;
            }
            object focusedRecord = keepFocus && _focusedNode != null ? _focusedNode.Record : null;
            object focusedKey = focusedRecord == null ? null : NormalizeKey(GetRecordValue(focusedRecord, _keyFieldName));
            HashSet<object> expandedKeys = new HashSet<object>();
            HashSet<object> checkedKeys = new HashSet<object>();
            if (keepFocus)
            {
                foreach (TreeListNode node in GetNodeList())
                {
                    object key = node.Record == null ? null : (IsVirtualMode ? node.Record : NormalizeKey(GetRecordValue(node.Record, _keyFieldName)));
                    if (key == null) continue;
                    if (node.Expanded) expandedKeys.Add(key);
                    if (node.Checked) checkedKeys.Add(key);
                }
            }

            _syncing++;
            try
            {
                _nodes.ClearCore();
                _selection.SetCore(null);
                _view.Nodes.Clear();
            }
            finally
            {
                _syncing--;
            }
            TreeListNode previous = _focusedNode;
            _focusedNode = null;

            if (IsVirtualMode)
            {
                SetList(null);
                try
                {
                    LoadVirtualChildren(null);
                }
                catch (InvalidOperationException) when (!IsHandleCreated)
                {
                    // The data source marshals to a control that has no window yet: load once this tree has one.
                    _nodes.ClearCore();
                    _virtualLoadPending = true;
                    if (previous != null) RaiseFocusedNodeChanged(previous, null);
                    return;
                }
            }
            else
            {
                IList list = GetDataList();
                SetList(list);
                if (_columns.Count == 0 && _properties.Count > 0) PopulateColumns();
                BuildBoundNodes(list);
            }

            foreach (TreeListNode node in GetNodeList())
            {
                object key = node.Record == null ? null : (IsVirtualMode ? node.Record : NormalizeKey(GetRecordValue(node.Record, _keyFieldName)));
                if (key == null) continue;
                if (checkedKeys.Contains(key)) node.SetCheckStateCore(CheckState.Checked);
                if (expandedKeys.Contains(key)) node.SetExpandedCore(true);
            }
            RebuildView();

            TreeListNode focus = null;
            if (focusedRecord != null)
            {
                focus = GetNodeList().FirstOrDefault(n => ReferenceEquals(n.Record, focusedRecord))
                    ?? (focusedKey == null ? null : GetNodeList().FirstOrDefault(n => Equals(NormalizeKey(GetRecordValue(n.Record, _keyFieldName)), focusedKey)));
            }
            if (focus == null) focus = _nodes.FirstNode;
            _focusedNode = null;
            if (focus != null) SetFocusedNode(focus, true);
            else if (previous != null) RaiseFocusedNodeChanged(previous, null);
        }

        private IList GetDataList()
        {
            object list = ListBindingHelper.GetList(_dataSource, _dataMember);
            IList result = list as IList;
            if (result != null) return result;
            IEnumerable enumerable = list as IEnumerable;
            if (enumerable == null) return null;
            ArrayList items = new ArrayList();
            foreach (object item in enumerable) items.Add(item);
            return items;
        }

        private void SetList(IList list)
        {
            if (_bindingList != null) _bindingList.ListChanged -= List_ListChanged;
            _list = list;
            _bindingList = list as IBindingList;
            if (_bindingList != null) _bindingList.ListChanged += List_ListChanged;
            _properties = list == null ? PropertyDescriptorCollection.Empty : ListBindingHelper.GetListItemProperties(list);
        }

        private void List_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new ListChangedEventHandler(List_ListChanged), sender, e);
                return;
            }
            if (e.ListChangedType == ListChangedType.ItemChanged)
            {
                TreeListNode node = GetNodeList().FirstOrDefault(n => ReferenceEquals(n.Record, _list[e.NewIndex]));
                if (node != null)
                {
                    UpdateViewNode(node);
                    return;
                }
            }
            RebuildFromDataSource(true);
        }

        /// <summary>Makes the nodes of a flat list: a record whose parent key names no other record is a root.</summary>
        private void BuildBoundNodes(IList list)
        {
            if (list == null) return;
            bool hierarchical = _properties.Find(_keyFieldName, true) != null && _properties.Find(_parentFieldName, true) != null;
            List<TreeListNode> all = new List<TreeListNode>(list.Count);
            Dictionary<object, TreeListNode> byKey = new Dictionary<object, TreeListNode>();
            foreach (object record in list)
            {
                TreeListNode node = CreateNode(_nodes, record);
                all.Add(node);
                if (!hierarchical) continue;
                object key = NormalizeKey(GetRecordValue(record, _keyFieldName));
                if (key != null && !byKey.ContainsKey(key)) byKey[key] = node;
            }
            foreach (TreeListNode node in all)
            {
                TreeListNode parent = null;
                if (hierarchical)
                {
                    object parentKey = NormalizeKey(GetRecordValue(node.Record, _parentFieldName));
                    if (parentKey != null && byKey.TryGetValue(parentKey, out parent) && (parent == node || IsDescendantRecord(parent, node, byKey)))
                        parent = null;
                }
                TreeListNodes owner = parent == null ? _nodes : parent.Nodes;
                node.Owner = owner;
                owner.AddCore(node);
            }
        }

        private bool IsDescendantRecord(TreeListNode candidateParent, TreeListNode node, Dictionary<object, TreeListNode> byKey)
        {
            HashSet<TreeListNode> seen = new HashSet<TreeListNode>();
            TreeListNode current = candidateParent;
            while (current != null && seen.Add(current))
            {
                object parentKey = NormalizeKey(GetRecordValue(current.Record, _parentFieldName));
                TreeListNode next;
                if (parentKey == null || !byKey.TryGetValue(parentKey, out next)) return false;
                if (next == node) return true;
                current = next;
            }
            return current != null;
        }

        /// <summary>Asks the virtual data source for the children of a node (null for the roots).</summary>
        private void LoadVirtualChildren(TreeListNode parent)
        {
            IVirtualTreeListData data = _dataSource as IVirtualTreeListData;
            if (data == null) return;
            if (parent != null) parent.ChildrenLoaded = true;
            VirtualTreeGetChildNodesInfo info = new VirtualTreeGetChildNodesInfo(parent == null ? _dataSource : parent.Record);
            data.VirtualTreeGetChildNodes(info);
            if (info.Children == null) return;
            TreeListNodes owner = parent == null ? _nodes : parent.Nodes;
            foreach (object child in info.Children)
            {
                TreeListNode node = CreateNode(owner, child);
                owner.AddCore(node);
                if (parent != null && parent.Checked && _optionsBehavior.AllowRecursiveNodeChecking) node.SetCheckStateCore(CheckState.Checked);
                if (!EnableDynamicLoading) LoadVirtualChildren(node);
            }
        }

        internal bool MayHaveUnloadedChildren(TreeListNode node)
        {
            return IsVirtualMode && !node.ChildrenLoaded;
        }

        public void PopulateColumns()
        {
            _columns.Clear();
            int visibleIndex = 0;
            foreach (PropertyDescriptor property in _properties)
            {
                if (!property.IsBrowsable || property.Name == _keyFieldName || property.Name == _parentFieldName) continue;
                TreeListColumn column = _columns.AddField(property.Name);
                column.Caption = property.DisplayName;
                column.VisibleIndex = visibleIndex++;
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (_virtualLoadPending)
            {
                _virtualLoadPending = false;
                BeginInvoke(new MethodInvoker(delegate { RebuildFromDataSource(false); }));
            }
        }

        // ----- check, expand, focus -----

        /// <summary>Sets a node's check state; recursive checking carries it to the children and works out the parents.</summary>
        internal void SetNodeCheckState(TreeListNode node, CheckState state, bool recursive)
        {
            if (node.CheckState == state && !recursive) return;
            List<TreeListNode> changed = new List<TreeListNode>();
            SetCheckCore(node, state, changed);
            if (recursive)
            {
                if (state != CheckState.Indeterminate)
                {
                    foreach (TreeListNode child in Descendants(node)) SetCheckCore(child, state, changed);
                }
                for (TreeListNode parent = node.ParentNode; parent != null; parent = parent.ParentNode)
                {
                    SetCheckCore(parent, StateOfChildren(parent), changed);
                }
            }
            foreach (TreeListNode item in changed) RaiseNodeChanged(item, NodeChangeTypeEnum.CheckedState);
        }

        private void SetCheckCore(TreeListNode node, CheckState state, List<TreeListNode> changed)
        {
            if (node.CheckState == state) return;
            node.SetCheckStateCore(state);
            changed.Add(node);
            if (node.ViewNode != null && node.ViewNode.Checked != (state == CheckState.Checked))
            {
                _syncing++;
                try
                {
                    node.ViewNode.Checked = state == CheckState.Checked;
                }
                finally
                {
                    _syncing--;
                }
            }
            UpdateViewNodeLook(node);
        }

        private static CheckState StateOfChildren(TreeListNode parent)
        {
            if (parent.Nodes.Count == 0) return parent.CheckState;
            bool all = parent.Nodes.All(n => n.CheckState == CheckState.Checked);
            bool none = parent.Nodes.All(n => n.CheckState == CheckState.Unchecked);
            return all ? CheckState.Checked : none ? CheckState.Unchecked : CheckState.Indeterminate;
        }

        private static IEnumerable<TreeListNode> Descendants(TreeListNode node)
        {
            foreach (TreeListNode child in node.Nodes)
            {
                yield return child;
                foreach (TreeListNode descendant in Descendants(child)) yield return descendant;
            }
        }

        public void CheckAll()
        {
            foreach (TreeListNode node in GetNodeList()) SetNodeCheckState(node, CheckState.Checked, false);
        }

        public void UncheckAll()
        {
            foreach (TreeListNode node in GetNodeList()) SetNodeCheckState(node, CheckState.Unchecked, false);
        }

        public void SetNodeCheckState(TreeListNode node, CheckState state)
        {
            SetNodeCheckState(node, state, _optionsBehavior.AllowRecursiveNodeChecking);
        }

        internal void SetNodeExpanded(TreeListNode node, bool expanded)
        {
            if (node.Expanded == expanded) return;
            if (expanded && MayHaveUnloadedChildren(node)) LoadVirtualChildren(node);
            node.SetExpandedCore(expanded);
            TreeNode viewNode = node.ViewNode;
            if (viewNode != null)
            {
                _syncing++;
                try
                {
                    if (expanded)
                    {
                        EnsureViewChildren(node);
                        viewNode.Expand();
                    }
                    else
                    {
                        viewNode.Collapse(true);
                    }
                }
                finally
                {
                    _syncing--;
                }
            }
            RaiseNodeChanged(node, expanded ? NodeChangeTypeEnum.Expanded : NodeChangeTypeEnum.Collapsed);
            if (expanded) { if (AfterExpand != null) AfterExpand(this, new NodeEventArgs(node)); }
            else if (AfterCollapse != null) AfterCollapse(this, new NodeEventArgs(node));
        }

        public void ExpandAll()
        {
            BeginUpdate();
            try
            {
                foreach (TreeListNode node in _nodes) node.ExpandAll();
            }
            finally
            {
                EndUpdate();
            }
        }

        public void CollapseAll()
        {
            BeginUpdate();
            try
            {
                foreach (TreeListNode node in _nodes) node.CollapseAll();
            }
            finally
            {
                EndUpdate();
            }
        }

        public void ExpandToLevel(int level)
        {
            foreach (TreeListNode node in GetNodeList())
            {
                if (node.Level < level) node.Expanded = true;
            }
        }

        public void MakeNodeVisible(TreeListNode node)
        {
            TreeNode viewNode = EnsureViewNode(node);
            if (viewNode != null) viewNode.EnsureVisible();
        }

        public void SetFocusedNode(TreeListNode node)
        {
            SetFocusedNode(node, true);
        }

        private void SetFocusedNode(TreeListNode node, bool syncView)
        {
            if (node == _focusedNode) return;
            if (BeforeFocusNode != null)
            {
                BeforeFocusNodeEventArgs args = new BeforeFocusNodeEventArgs(_focusedNode, node);
                BeforeFocusNode(this, args);
                if (!args.CanFocus) return;
            }
            TreeListNode previous = _focusedNode;
            _focusedNode = node;
            if (!_optionsSelection.MultiSelect || node == null) _selection.SetCore(node);
            else if (!_selection.Contains(node)) _selection.SetCore(node);
            if (syncView)
            {
                _syncing++;
                try
                {
                    _view.SelectedNode = node == null ? null : EnsureViewNode(node);
                }
                finally
                {
                    _syncing--;
                }
            }
            if (previous != null) UpdateViewNodeLook(previous);
            if (node != null) UpdateViewNodeLook(node);
            RaiseFocusedNodeChanged(previous, node);
        }

        private void RaiseFocusedNodeChanged(TreeListNode previous, TreeListNode node)
        {
            if (FocusedNodeChanged != null) FocusedNodeChanged(this, new FocusedNodeChangedEventArgs(previous, node));
            if (AfterFocusNode != null && node != null) AfterFocusNode(this, new NodeEventArgs(node));
        }

        public void SelectNode(TreeListNode node)
        {
            _selection.Add(node);
        }

        public void UnselectNode(TreeListNode node)
        {
            _selection.Remove(node);
        }

        public void SelectAll()
        {
            if (!_optionsSelection.MultiSelect) return;
            foreach (TreeListNode node in VisibleNodes()) _selection.Add(node);
        }

        internal void OnSelectionChanged()
        {
            foreach (TreeListNode node in GetNodeList()) UpdateViewNodeLook(node);
            if (SelectionChanged != null) SelectionChanged(this, EventArgs.Empty);
        }

        internal void RaiseNodeChanged(TreeListNode node, NodeChangeTypeEnum changeType)
        {
            if (NodeChanged != null) NodeChanged(this, new NodeChangedEventArgs(node, changeType));
        }

        private void OnNodeAdded(TreeListNode node)
        {
            if (_lockCount > 0)
            {
                _rebuildPending = true;
            }
            else
            {
                TreeListNode parent = node.ParentNode;
                if (parent == null) AddViewNode(_view.Nodes, node);
                else if (parent.ViewNode != null)
                {
                    if (IsRealized(parent)) AddViewNode(parent.ViewNode.Nodes, node);
                    else if (parent.ViewNode.Nodes.Count == 0) parent.ViewNode.Nodes.Add(DummyNodeKey, string.Empty);
                }
            }
            RaiseNodeChanged(node, NodeChangeTypeEnum.Add);
        }

        // ----- update -----

        public void BeginUpdate()
        {
            _lockCount++;
            if (_lockCount == 1) _view.BeginUpdate();
        }

        public void EndUpdate()
        {
            if (_lockCount == 0) return;
            _lockCount--;
            if (_lockCount > 0) return;
            if (_rebuildPending)
            {
                _rebuildPending = false;
                if (_dataSource != null) RebuildFromDataSource(true);
                else RebuildView();
            }
            _view.EndUpdate();
        }

        public void BeginUnboundLoad()
        {
            BeginUpdate();
        }

        public void EndUnboundLoad()
        {
            EndUpdate();
        }

        public void BeginInit()
        {
            BeginUpdate();
        }

        public void EndInit()
        {
            EndUpdate();
        }

        public void LayoutChanged()
        {
            RebuildView();
        }

        public void RefreshNode(TreeListNode node)
        {
            UpdateViewNode(node);
        }

        public override void Refresh()
        {
            foreach (TreeListNode node in GetNodeList()) UpdateViewNode(node);
            base.Refresh();
        }

        /// <summary>
        /// Empty in this stub, where bound nodes are built as soon as DataSource or a field name is
        /// set. In DevExpress, this call forces the tree to finish initializing and load its data
        /// at once.
        /// </summary>
        public void ForceInitialize()
        {
        }

        /// <summary>
        /// Empty in this stub, since its TreeView has no column widths. DevExpress resizes the
        /// columns to fit their contents.
        /// </summary>
        public void BestFitColumns()
        {
        }

        public void PostEditor()
        {
            if (_view.SelectedNode != null && _view.SelectedNode.IsEditing) _view.SelectedNode.EndEdit(false);
        }

        public void CloseEditor()
        {
            PostEditor();
        }

        public void ShowEditor()
        {
            if (_view.SelectedNode != null && _view.LabelEdit) _view.SelectedNode.BeginEdit();
        }

        internal void OnColumnsChanged()
        {
            if (_lockCount > 0) _rebuildPending = true;
            else foreach (TreeListNode node in GetNodeList()) UpdateViewNode(node);
        }

        private void ApplyOptions()
        {
            _view.CheckBoxes = _optionsView.ShowCheckBoxes;
            _view.ShowRootLines = _optionsView.ShowRoot;
            _view.ShowPlusMinus = _optionsView.ShowButtons;
            _view.LabelEdit = _optionsBehavior.Editable && !_optionsBehavior.ReadOnly && VisibleColumnsInOrder().Any(c => c.OptionsColumn.AllowEdit && !c.OptionsColumn.ReadOnly);
            if (_view.CheckBoxes)
            {
                foreach (TreeListNode node in GetNodeList())
                {
                    if (node.ViewNode != null) node.ViewNode.Checked = node.Checked;
                }
            }
        }

        // ----- the TreeView -----

        /// <summary>Builds the TreeView's nodes again: the roots, and the children of expanded nodes.</summary>
        private void RebuildView()
        {
            if (_lockCount > 0)
            {
                _rebuildPending = true;
                return;
            }
            _syncing++;
            _view.BeginUpdate();
            try
            {
                foreach (TreeListNode node in GetNodeList()) node.ViewNode = null;
                _view.Nodes.Clear();
                foreach (TreeListNode node in _nodes) AddViewNode(_view.Nodes, node);
                if (_focusedNode != null) _view.SelectedNode = EnsureViewNode(_focusedNode);
            }
            finally
            {
                _view.EndUpdate();
                _syncing--;
            }
        }

        private void AddViewNode(TreeNodeCollection target, TreeListNode node)
        {
            TreeNode viewNode = new TreeNode();
            viewNode.Tag = node;
            node.ViewNode = viewNode;
            ApplyViewNode(node);
            _syncing++;
            try
            {
                target.Add(viewNode);
                if (_view.CheckBoxes) viewNode.Checked = node.Checked;
                if (node.Expanded)
                {
                    EnsureViewChildren(node);
                    viewNode.Expand();
                }
                else if (node.HasChildren)
                {
                    viewNode.Nodes.Add(DummyNodeKey, string.Empty);
                }
            }
            finally
            {
                _syncing--;
            }
        }

        private static bool IsRealized(TreeListNode node)
        {
            TreeNode viewNode = node.ViewNode;
            return viewNode != null && !(viewNode.Nodes.Count == 1 && viewNode.Nodes[0].Name == DummyNodeKey);
        }

        /// <summary>Makes the TreeView nodes of a node's children, in place of the placeholder that shows a + sign.</summary>
        private void EnsureViewChildren(TreeListNode node)
        {
            TreeNode viewNode = node.ViewNode;
            if (viewNode == null || IsRealized(node) && viewNode.Nodes.Count > 0) return;
            if (MayHaveUnloadedChildren(node)) LoadVirtualChildren(node);
            _syncing++;
            try
            {
                viewNode.Nodes.Clear();
                foreach (TreeListNode child in node.Nodes) AddViewNode(viewNode.Nodes, child);
            }
            finally
            {
                _syncing--;
            }
        }

        /// <summary>The TreeView node of a node, making those of its parents' children as needed.</summary>
        private TreeNode EnsureViewNode(TreeListNode node)
        {
            if (node == null) return null;
            if (node.ViewNode != null && node.ViewNode.TreeView == _view) return node.ViewNode;
            TreeListNode parent = node.ParentNode;
            if (parent == null) return null;
            if (EnsureViewNode(parent) == null) return null;
            EnsureViewChildren(parent);
            return node.ViewNode;
        }

        private void UpdateViewNode(TreeListNode node)
        {
            if (node.ViewNode == null) return;
            ApplyViewNode(node);
        }

        private void ApplyViewNode(TreeListNode node)
        {
            TreeNode viewNode = node.ViewNode;
            string text = GetNodeText(node);
            if (viewNode.Text != text) viewNode.Text = text;
            if (_view.ImageList != null)
            {
                int imageIndex = node.ImageIndex;
                int selectImageIndex = node.SelectImageIndex >= 0 ? node.SelectImageIndex : imageIndex;
                if (GetSelectImage != null)
                {
                    GetSelectImageEventArgs args = new GetSelectImageEventArgs(node, false, imageIndex);
                    GetSelectImage(this, args);
                    imageIndex = args.NodeImageIndex;
                    GetSelectImageEventArgs focusedArgs = new GetSelectImageEventArgs(node, true, imageIndex);
                    GetSelectImage(this, focusedArgs);
                    selectImageIndex = focusedArgs.NodeImageIndex;
                }
                viewNode.ImageIndex = imageIndex < 0 ? _view.ImageList.Images.Count : imageIndex;
                viewNode.SelectedImageIndex = selectImageIndex < 0 ? _view.ImageList.Images.Count : selectImageIndex;
            }
            UpdateViewNodeLook(node);
        }

        /// <summary>Colours a node from the tree's appearance, its format conditions and the style events.</summary>
        private void UpdateViewNodeLook(TreeListNode node)
        {
            TreeNode viewNode = node.ViewNode;
            if (viewNode == null) return;
            TreeListColumn column = VisibleColumnsInOrder().FirstOrDefault();
            AppearanceObject appearance = new AppearanceObject();
            foreach (DevExpress.XtraTreeList.StyleFormatConditions.StyleFormatCondition condition in _formatConditions)
            {
                if (condition.Column != null && condition.Fits(GetNodeValue(node, condition.Column)))
                    CopyAppearance(condition.Appearance, appearance);
            }
            if (column != null)
            {
                if (NodeCellStyle != null)
                {
                    try
                    {
                        NodeCellStyle(this, new GetCustomNodeCellStyleEventArgs(column, node, appearance));
                    }
                    catch (Exception)
                    {
                    }
                }
                if (CustomDrawNodeCell != null)
                {
                    try
                    {
                        CustomDrawNodeCell(this, new CustomDrawNodeCellEventArgs(column, node, appearance, GetNodeDisplayText(node, column)));
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            bool selected = _optionsSelection.MultiSelect && _selection.Contains(node) && node != _focusedNode;
            viewNode.BackColor = selected ? SystemColors.Highlight : appearance.BackColor;
            viewNode.ForeColor = selected ? SystemColors.HighlightText : appearance.ForeColor;
            Font font = appearance.Options.UseFont ? appearance.Font : null;
            if (viewNode.NodeFont != font) viewNode.NodeFont = font;
        }

        private static void CopyAppearance(AppearanceObject source, AppearanceObject target)
        {
            if (!source.BackColor.IsEmpty) target.BackColor = source.BackColor;
            if (!source.ForeColor.IsEmpty) target.ForeColor = source.ForeColor;
            if (source.Options.UseFont) target.Font = source.Font;
        }

        private static ImageList ToImageList(object images)
        {
            ImageList list = images as ImageList;
            if (list != null) return list;
            ImageCollection collection = images as ImageCollection;
            if (collection == null) return null;
            list = new ImageList();
            list.ColorDepth = ColorDepth.Depth32Bit;
            list.ImageSize = collection.ImageSize;
            foreach (Image image in collection.Images) list.Images.Add(image);
            return list;
        }

        private void View_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            if (_syncing > 0) return;
            TreeListNode node = e.Node.Tag as TreeListNode;
            if (node == null) return;
            if (BeforeExpand != null)
            {
                BeforeExpandEventArgs args = new BeforeExpandEventArgs(node);
                BeforeExpand(this, args);
                if (!args.CanExpand)
                {
                    e.Cancel = true;
                    return;
                }
            }
            EnsureViewChildren(node);
        }

        private void View_AfterExpand(object sender, TreeViewEventArgs e)
        {
            if (_syncing > 0) return;
            TreeListNode node = e.Node.Tag as TreeListNode;
            if (node == null || node.Expanded) return;
            node.SetExpandedCore(true);
            RaiseNodeChanged(node, NodeChangeTypeEnum.Expanded);
            if (AfterExpand != null) AfterExpand(this, new NodeEventArgs(node));
        }

        private void View_BeforeCollapse(object sender, TreeViewCancelEventArgs e)
        {
            if (_syncing > 0) return;
            TreeListNode node = e.Node.Tag as TreeListNode;
            if (node == null || BeforeCollapse == null) return;
            BeforeCollapseEventArgs args = new BeforeCollapseEventArgs(node);
            BeforeCollapse(this, args);
            e.Cancel = !args.CanCollapse;
        }

        private void View_AfterCollapse(object sender, TreeViewEventArgs e)
        {
            if (_syncing > 0) return;
            TreeListNode node = e.Node.Tag as TreeListNode;
            if (node == null || !node.Expanded) return;
            node.SetExpandedCore(false);
            RaiseNodeChanged(node, NodeChangeTypeEnum.Collapsed);
            if (AfterCollapse != null) AfterCollapse(this, new NodeEventArgs(node));
        }

        private CheckState _pendingCheckState;

        private void View_BeforeCheck(object sender, TreeViewCancelEventArgs e)
        {
            if (_syncing > 0) return;
            TreeListNode node = e.Node.Tag as TreeListNode;
            if (node == null) return;
            // A click only toggles between Checked and Unchecked, because
            // AllowIndeterminateCheckState is never read here. DevExpress lets a click move a node
            // through the indeterminate state when that option is on.
            CheckState next = node.CheckState == CheckState.Checked ? CheckState.Unchecked : CheckState.Checked;
            CheckNodeEventArgs args = new CheckNodeEventArgs(node, node.CheckState, next);
            if (BeforeCheckNode != null) BeforeCheckNode(this, args);
            e.Cancel = !args.CanCheck;
            _pendingCheckState = args.State;
        }

        private void View_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (_syncing > 0) return;
            TreeListNode node = e.Node.Tag as TreeListNode;
            if (node == null) return;
            CheckState state = _pendingCheckState;
            SetNodeCheckState(node, state, _optionsBehavior.AllowRecursiveNodeChecking);
            if (node.ViewNode != null && node.ViewNode.Checked != (node.CheckState == CheckState.Checked))
            {
                _syncing++;
                try
                {
                    node.ViewNode.Checked = node.CheckState == CheckState.Checked;
                }
                finally
                {
                    _syncing--;
                }
            }
            if (AfterCheckNode != null) AfterCheckNode(this, new NodeEventArgs(node));
        }

        private void View_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            if (_syncing > 0 || BeforeFocusNode == null) return;
            TreeListNode node = e.Node.Tag as TreeListNode;
            BeforeFocusNodeEventArgs args = new BeforeFocusNodeEventArgs(_focusedNode, node);
            BeforeFocusNode(this, args);
            e.Cancel = !args.CanFocus;
        }

        private void View_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (_syncing > 0) return;
            TreeListNode node = e.Node == null ? null : e.Node.Tag as TreeListNode;
            if (node == _focusedNode) return;
            TreeListNode previous = _focusedNode;
            _focusedNode = node;
            bool keep = _optionsSelection.MultiSelect && (Control.ModifierKeys & (Keys.Control | Keys.Shift)) != 0;
            if (!keep) _selection.SetCore(node);
            else if (node != null && !_selection.Contains(node)) _selection.Add(node);
            if (previous != null) UpdateViewNodeLook(previous);
            if (node != null) UpdateViewNodeLook(node);
            RaiseFocusedNodeChanged(previous, node);
            if (!keep && SelectionChanged != null) SelectionChanged(this, EventArgs.Empty);
        }

        private void View_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            TreeListNode node = e.Node.Tag as TreeListNode;
            if (node == null) return;
            if (e.Button == MouseButtons.Right && !_optionsBehavior.KeepSelectedOnClick)
            {
                SetFocusedNode(node, true);
            }
            else if (e.Button == MouseButtons.Left && _optionsSelection.MultiSelect && (Control.ModifierKeys & Keys.Control) != 0 && node == _focusedNode)
            {
                if (_selection.Contains(node) && _selection.Count > 1) _selection.Remove(node);
                else _selection.Add(node);
            }
        }

        private void View_ItemDrag(object sender, ItemDragEventArgs e)
        {
            TreeListNode node = ((TreeNode)e.Item).Tag as TreeListNode;
            if (node == null || !(_optionsBehavior.DragNodes || _optionsDragAndDrop.DragNodesMode != DragNodesMode.None)) return;
            BeforeDragNodeEventArgs args = new BeforeDragNodeEventArgs(node);
            if (BeforeDragNode != null) BeforeDragNode(this, args);
            if (!args.CanDrag) return;
            _view.DoDragDrop(node, DragDropEffects.Move | DragDropEffects.Copy);
        }

        private void View_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            if (ShowingEditor == null) return;
            CancelEventArgs args = new CancelEventArgs();
            ShowingEditor(this, args);
            e.CancelEdit = args.Cancel;
        }

        private void View_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            TreeListNode node = e.Node.Tag as TreeListNode;
            // The edited label always goes to the first visible editable column. DevExpress edits
            // the cell of the focused column.
            TreeListColumn column = VisibleColumnsInOrder().FirstOrDefault(c => c.OptionsColumn.AllowEdit && !c.OptionsColumn.ReadOnly);
            e.CancelEdit = true;
            if (node == null || column == null || e.Label == null) return;
            if (CellValueChanging != null) CellValueChanging(this, new CellValueChangedEventArgs(column, node, e.Label));
            SetNodeValue(node, column, e.Label);
        }

        // ----- hit testing -----

        /// <summary>What lies under a point of the tree: a node's cell, its check box, its button or nothing.</summary>
        public TreeListHitInfo CalcHitInfo(Point point)
        {
            TreeListHitInfo info = new TreeListHitInfo();
            info.MousePoint = point;
            Point local = new Point(point.X - _view.Left, point.Y - _view.Top);
            TreeViewHitTestInfo hit = _view.HitTest(local);
            TreeListNode node = hit.Node == null ? null : hit.Node.Tag as TreeListNode;
            info.Node = node;
            if (node == null)
            {
                info.HitInfoType = _view.ClientRectangle.Contains(local) ? HitInfoType.Empty : HitInfoType.None;
                return info;
            }
            switch (hit.Location)
            {
                case TreeViewHitTestLocations.Label:
                case TreeViewHitTestLocations.RightOfLabel:
                    info.HitInfoType = HitInfoType.Cell;
                    // Every cell hit reports the first visible column, because all columns share
                    // one label here. DevExpress reports the column under the point.
                    info.Column = VisibleColumnsInOrder().FirstOrDefault();
                    break;
                case TreeViewHitTestLocations.Image:
                    info.HitInfoType = HitInfoType.SelectImage;
                    break;
                case TreeViewHitTestLocations.StateImage:
                    info.HitInfoType = HitInfoType.NodeCheckBox;
                    break;
                case TreeViewHitTestLocations.PlusMinus:
                    info.HitInfoType = HitInfoType.Button;
                    break;
                default:
                    info.HitInfoType = HitInfoType.Row;
                    break;
            }
            return info;
        }

        // ----- forwarding -----

        public override bool AllowDrop
        {
            get { return base.AllowDrop; }
            set { base.AllowDrop = value; _view.AllowDrop = value; }
        }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            if (!_view.Focused) _view.Focus();
        }

        protected override void OnContextMenuStripChanged(EventArgs e)
        {
            base.OnContextMenuStripChanged(e);
            _view.ContextMenuStrip = ContextMenuStrip;
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            _view.Font = Font;
        }

        protected override void OnCursorChanged(EventArgs e)
        {
            base.OnCursorChanged(e);
            _view.Cursor = Cursor;
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            _view.Enabled = Enabled;
        }
    }

    public enum HitInfoType
    {
        None, Empty, Cell, Button, NodeCheckBox, SelectImage, StateImage, Row, RowIndent, RowIndicator, Column,
        ColumnButton, ColumnEdge, ColumnPanel, BehindColumn, FixedLeftDiv, FixedRightDiv, HScrollBar, VScrollBar,
        SummaryFooter, RowFooter, RowPreview, CustomizationForm, Caption, FilterPanel
    }

    public enum NodeChangeTypeEnum
    {
        Add, Remove, Expanded, Collapsed, CheckedState, Tag, HasChildren, ImageIndex, SelectImageIndex, StateImageIndex, User1, User2, User3
    }

    public enum DragNodesMode { None, Single, Multiple }

    public enum DrawFocusRectStyle { None, CellFocus, RowFocus, RowFullFocus }

    public class TreeListOptionsView
    {
        private bool _showCheckBoxes;
        private bool _showRoot = true;
        private bool _showButtons = true;

        internal event EventHandler Changed;

        public TreeListOptionsView()
        {
            ShowColumns = true;
            ShowHorzLines = true;
            ShowVertLines = true;
            ShowIndicator = true;
            AutoWidth = true;
            FocusRectStyle = DrawFocusRectStyle.CellFocus;
        }

        public bool ShowCheckBoxes { get { return _showCheckBoxes; } set { _showCheckBoxes = value; OnChanged(); } }
        public bool ShowRoot { get { return _showRoot; } set { _showRoot = value; OnChanged(); } }
        public bool ShowButtons { get { return _showButtons; } set { _showButtons = value; OnChanged(); } }
        /// <summary>
        /// Of these flags, only ShowCheckBoxes, ShowRoot and ShowButtons change this stub's view,
        /// through Changed and ApplyOptions. None from here down is read, though DevExpress uses
        /// them for column headers, grid lines, the indicator, the footer, previews and row
        /// appearances.
        /// </summary>
        public bool ShowColumns { get; set; }
        public bool ShowHorzLines { get; set; }
        public bool ShowVertLines { get; set; }
        public bool ShowIndicator { get; set; }
        public bool ShowIndentAsRowStyle { get; set; }
        public bool ShowSummaryFooter { get; set; }
        public bool ShowPreview { get; set; }
        public bool AutoWidth { get; set; }
        public bool EnableAppearanceEvenRow { get; set; }
        public bool EnableAppearanceOddRow { get; set; }
        public DrawFocusRectStyle FocusRectStyle { get; set; }

        private void OnChanged()
        {
            if (Changed != null) Changed(this, EventArgs.Empty);
        }
    }

    public class TreeListOptionsBehavior
    {
        private bool _editable = true;
        private bool _readOnly;

        internal event EventHandler Changed;

        public TreeListOptionsBehavior()
        {
            EnableFiltering = false;
            AutoChangeParent = true;
        }

        public bool Editable { get { return _editable; } set { _editable = value; OnChanged(); } }
        public bool ReadOnly { get { return _readOnly; } set { _readOnly = value; OnChanged(); } }
        /// <summary>
        /// From here down, this stub reads only AllowRecursiveNodeChecking, KeepSelectedOnClick and
        /// DragNodes. DevExpress acts on the others, such as filtering, incremental search,
        /// auto-changing parents and auto-populating columns; here PopulateColumns runs whenever a
        /// bound tree has no columns.
        /// </summary>
        public bool AllowRecursiveNodeChecking { get; set; }
        public bool AllowIndeterminateCheckState { get; set; }
        public bool EnableFiltering { get; set; }
        public bool KeepSelectedOnClick { get; set; }
        public bool AutoChangeParent { get; set; }
        public bool DragNodes { get; set; }
        public bool ImmediateEditor { get; set; }
        public bool PopulateServiceColumns { get; set; }
        public bool AllowExpandOnDblClick { get; set; }
        public bool ExpandNodesOnIncrementalSearch { get; set; }
        public bool AllowIncrementalSearch { get; set; }
        public bool AutoPopulateColumns { get; set; }
        public bool CloseEditorOnLostFocus { get; set; }

        private void OnChanged()
        {
            if (Changed != null) Changed(this, EventArgs.Empty);
        }
    }

    public class TreeListOptionsSelection
    {
        public TreeListOptionsSelection()
        {
            EnableAppearanceFocusedCell = true;
            EnableAppearanceFocusedRow = true;
        }

        public bool MultiSelect { get; set; }
        /// <summary>
        /// Only MultiSelect is read in this stub. The focused-cell, focused-row, indicator and
        /// invert-selection flags do not change how it draws or selects.
        /// </summary>
        public bool EnableAppearanceFocusedCell { get; set; }
        public bool EnableAppearanceFocusedRow { get; set; }
        public bool UseIndicatorForSelection { get; set; }
        public bool InvertSelection { get; set; }
    }

    public class TreeListOptionsMenu
    {
        public TreeListOptionsMenu()
        {
            EnableColumnMenu = true;
            EnableFooterMenu = true;
        }

        /// <summary>
        /// Never read in this stub, which has no column or footer menus for these flags to turn on.
        /// </summary>
        public bool EnableColumnMenu { get; set; }
        public bool EnableFooterMenu { get; set; }
        public bool ShowAutoFilterRowItem { get; set; }
    }

    public class TreeListOptionsDragAndDrop
    {
        public DragNodesMode DragNodesMode { get; set; }
        /// <summary>
        /// This stub checks DragNodesMode only for None or not None, and a drag always carries the
        /// one node under the mouse. AcceptOuterNodes and CanCloneNodesOnDrop are never read.
        /// </summary>
        public bool AcceptOuterNodes { get; set; }
        public bool CanCloneNodesOnDrop { get; set; }
    }

    /// <summary>The appearances of a tree's parts.</summary>
    public class TreeListAppearanceCollection
    {
        private readonly AppearanceObject _row = new AppearanceObject();
        private readonly AppearanceObject _focusedRow = new AppearanceObject();
        private readonly AppearanceObject _focusedCell = new AppearanceObject();
        private readonly AppearanceObject _selectedRow = new AppearanceObject();
        private readonly AppearanceObject _headerPanel = new AppearanceObject();
        private readonly AppearanceObject _empty = new AppearanceObject();
        private readonly AppearanceObject _hideSelectionRow = new AppearanceObject();

        /// <summary>
        /// UpdateViewNodeLook starts from a new AppearanceObject, so none of these appearances
        /// change how this stub colours a node. DevExpress paints rows, focus, selection and
        /// headers with them.
        /// </summary>
        public AppearanceObject Row { get { return _row; } }
        public AppearanceObject FocusedRow { get { return _focusedRow; } }
        public AppearanceObject FocusedCell { get { return _focusedCell; } }
        public AppearanceObject SelectedRow { get { return _selectedRow; } }
        public AppearanceObject HeaderPanel { get { return _headerPanel; } }
        public AppearanceObject Empty { get { return _empty; } }
        public AppearanceObject HideSelectionRow { get { return _hideSelectionRow; } }
    }

    // ----- virtual data -----

    public class VirtualTreeGetChildNodesInfo
    {
        public VirtualTreeGetChildNodesInfo(object node)
        {
            Node = node;
        }

        public object Node { get; private set; }
        public IList Children { get; set; }
    }

    public class VirtualTreeGetCellValueInfo
    {
        public VirtualTreeGetCellValueInfo(object node, TreeListColumn column)
        {
            Node = node;
            Column = column;
        }

        public object Node { get; private set; }
        public TreeListColumn Column { get; private set; }
        public object CellData { get; set; }
        /// <summary>
        /// Always false here, because this stub asks the virtual source only for column values.
        /// DevExpress sets it to true when it asks for a node's check box state.
        /// </summary>
        public bool IsCheckBoxCell { get { return false; } }
    }

    public class VirtualTreeSetCellValueInfo
    {
        public VirtualTreeSetCellValueInfo(object oldCellData, object newCellData, object node, TreeListColumn column)
        {
            OldCellData = oldCellData;
            NewCellData = newCellData;
            Node = node;
            Column = column;
        }

        public object OldCellData { get; private set; }
        public object NewCellData { get; private set; }
        public object Node { get; private set; }
        public TreeListColumn Column { get; private set; }
        public bool Cancel { get; set; }
    }
}
