// Stands in for DevExpress.XtraGrid.Views.Base.ColumnView: the rows of the grid's data source in the
// order of the view's sort and filter, shown in the visible columns of a WinForms DataGridView (in
// virtual mode), with the focused and selected rows, cell values, editing and the view's events.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Base
{
    public abstract class ColumnView : BaseView
    {
        private const string SelectorColumnTag = "\u0001selector";

        private readonly GridColumnCollection _columns;
        private readonly GridColumnSortInfoCollection _sortInfo;
        private readonly StyleFormatConditionCollection _formatConditions = new StyleFormatConditionCollection();
        private readonly ViewFilter _activeFilter;
        private readonly ColumnViewOptionsBehavior _optionsBehavior = new ColumnViewOptionsBehavior();
        private readonly ColumnViewOptionsFilter _optionsFilter = new ColumnViewOptionsFilter();
        private readonly ColumnViewOptionsLayout _optionsLayout = new ColumnViewOptionsLayout();
        private readonly Dictionary<GridColumn, Dictionary<int, object>> _unboundValues = new Dictionary<GridColumn, Dictionary<int, object>>();
        private readonly SortedSet<int> _selected = new SortedSet<int>();
        private IList _list;
        private IBindingList _bindingList;
        private PropertyDescriptorCollection _properties = PropertyDescriptorCollection.Empty;
        private int[] _rows = new int[0];
        private int _focusedRowHandle = GridControl.InvalidRowHandle;
        private object _focusedRowObject;
        private GridColumn _focusedColumn;
        private string _activeFilterString = string.Empty;
        private bool _activeFilterEnabled = true;
        private DataGridView _grid;
        private bool _gridReady;
        private int _syncing;
        private bool _layoutPending;
        private bool _autoPopulatePending;
        private readonly Dictionary<string, PropertyDescriptor> _propertyCache = new Dictionary<string, PropertyDescriptor>();
        private PropertyDescriptorCollection _propertyCacheSource;
        private string _builtLayoutKey;
        private Control _editingControl;

        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event FocusedColumnChangedEventHandler FocusedColumnChanged;
        public event CellValueChangedEventHandler CellValueChanged;
        public event CellValueChangedEventHandler CellValueChanging;
        public event CustomColumnDataEventHandler CustomUnboundColumnData;
        public event CustomColumnDisplayTextEventHandler CustomColumnDisplayText;
        public event CustomColumnSortEventHandler CustomColumnSort;
        public event RowFilterEventHandler CustomRowFilter;
        public event EventHandler ColumnFilterChanged;
        public event EventHandler StartSorting;
        public event EventHandler EndSorting;
        public event SelectionChangedEventHandler SelectionChanged;
        public event CancelEventHandler ShowingEditor;
        public event EventHandler ShownEditor;
        public event EventHandler HiddenEditor;
        public event BaseContainerValidateEditorEventHandler ValidatingEditor;
        public event ValidateRowEventHandler ValidateRow;
        public event RowObjectEventHandler RowUpdated;
        public event InitNewRowEventHandler InitNewRow;
        public event ColumnEventHandler ColumnWidthChanged;
        public event ColumnEventHandler ColumnPositionChanged;
        public event DragObjectStartEventHandler DragObjectStart;
        public event DragObjectOverEventHandler DragObjectOver;
        public event DragObjectDropEventHandler DragObjectDrop;
        public event EventHandler ColumnChanged;

        protected ColumnView()
        {
            _columns = new GridColumnCollection(this);
            _sortInfo = new GridColumnSortInfoCollection(this);
            _activeFilter = new ViewFilter(this);
            _optionsBehavior.Changed += delegate { OnOptionsChanged(); };
        }

        public GridColumnCollection Columns { get { return _columns; } }

        public GridColumnSortInfoCollection SortInfo { get { return _sortInfo; } }

        public StyleFormatConditionCollection FormatConditions { get { return _formatConditions; } }

        public ColumnViewOptionsBehavior OptionsBehavior { get { return _optionsBehavior; } }

        public ColumnViewOptionsFilter OptionsFilter { get { return _optionsFilter; } }

        public ColumnViewOptionsLayout OptionsLayout { get { return _optionsLayout; } }

        public ViewFilter ActiveFilter { get { return _activeFilter; } }

        public string ActiveFilterString
        {
            get { return _activeFilterString; }
            set
            {
                value = value ?? string.Empty;
                if (_activeFilterString == value) return;
                _activeFilterString = value;
                OnFilterChanged();
            }
        }

        public CriteriaOperator ActiveFilterCriteria
        {
            get { return CriteriaOperator.Parse(_activeFilterString); }
            set { ActiveFilterString = CriteriaOperator.ToString(value); }
        }

        public bool ActiveFilterEnabled
        {
            get { return _activeFilterEnabled; }
            set
            {
                if (_activeFilterEnabled == value) return;
                _activeFilterEnabled = value;
                OnFilterChanged();
            }
        }

        public void ClearColumnsFilter()
        {
            ActiveFilterString = string.Empty;
        }

        internal void OnFilterChanged()
        {
            OnActiveFilterChanged(_activeFilter, EventArgs.Empty);
        }

        /// <summary>Called when the view's filter changes: filters the rows again and raises the filter events.</summary>
        protected virtual void OnActiveFilterChanged(object sender, EventArgs e)
        {
            _activeFilter.RaiseChanged();
            RefreshRows(false);
            if (ColumnFilterChanged != null) ColumnFilterChanged(this, EventArgs.Empty);
        }

        public override object DataSource { get { return _list; } }

        public override int RowCount { get { return _rows.Length; } }

        public int DataRowCount { get { return _rows.Length; } }

        public virtual int SelectedRowsCount { get { return GetSelectedRows().Length; } }

        public bool IsEditing { get { return _grid != null && _grid.IsCurrentCellInEditMode; } }

        /// <summary>
        /// In this stub ActiveEditor always gives null, even while a cell is being edited;
        /// DevExpress gives the in-place editor then. Code that needs the value being typed has to
        /// read EditingValue here.
        /// </summary>
        public DevExpress.XtraEditors.BaseEdit ActiveEditor { get { return null; } }

        public object EditingValue
        {
            get { return _grid != null && _grid.IsCurrentCellInEditMode ? _grid.CurrentCell.EditedFormattedValue : FocusedValue; }
            set { if (_focusedColumn != null) SetRowCellValue(_focusedRowHandle, _focusedColumn, value); }
        }

        public object FocusedValue
        {
            get { return _focusedColumn == null ? null : GetRowCellValue(_focusedRowHandle, _focusedColumn); }
        }

        public bool Editable
        {
            get { return _optionsBehavior.Editable && !_optionsBehavior.ReadOnly; }
        }

        // ----- rows -----

        public virtual int FocusedRowHandle
        {
            get { return _focusedRowHandle; }
            set { SetFocusedRowHandle(value, true); }
        }

        public GridColumn FocusedColumn
        {
            get { return _focusedColumn; }
            set
            {
                if (_focusedColumn == value) return;
                GridColumn previous = _focusedColumn;
                _focusedColumn = value;
                SyncCurrentCell();
                if (FocusedColumnChanged != null) FocusedColumnChanged(this, new FocusedColumnChangedEventArgs(previous, value));
            }
        }

        public int TopRowIndex
        {
            get { return _grid != null && _grid.RowCount > 0 ? Math.Max(0, _grid.FirstDisplayedScrollingRowIndex) : 0; }
            set
            {
                if (_grid == null || value < 0 || value >= _grid.RowCount) return;
                try
                {
                    _grid.FirstDisplayedScrollingRowIndex = value;
                }
                catch (InvalidOperationException)
                {
                }
            }
        }

        public bool IsValidRowHandle(int rowHandle)
        {
            return rowHandle >= 0 && rowHandle < _rows.Length;
        }

        public bool IsDataRow(int rowHandle)
        {
            return IsValidRowHandle(rowHandle);
        }

        /// <summary>
        /// This stub makes no group rows, so this is always false and every valid handle runs from
        /// 0 to RowCount - 1. In a DevExpress GridView, grouping adds group rows with negative
        /// handles, and this returns true for them.
        /// </summary>
        public bool IsGroupRow(int rowHandle)
        {
            return false;
        }

        public bool IsNewItemRow(int rowHandle)
        {
            return rowHandle == GridControl.NewItemRowHandle;
        }

        public bool IsFilterRow(int rowHandle)
        {
            return rowHandle == GridControl.AutoFilterRowHandle;
        }

        public bool IsFirstRow { get { return _focusedRowHandle == 0; } }

        public bool IsLastRow { get { return _focusedRowHandle == _rows.Length - 1; } }

        /// <summary>The index in the data source of the row at a handle, or -1.</summary>
        public int GetDataSourceRowIndex(int rowHandle)
        {
            return IsValidRowHandle(rowHandle) ? _rows[rowHandle] : -1;
        }

        /// <summary>The handle of the row at a data source index, or the invalid handle when it is filtered out.</summary>
        public int GetRowHandle(int dataSourceIndex)
        {
            int index = Array.IndexOf(_rows, dataSourceIndex);
            return index < 0 ? GridControl.InvalidRowHandle : index;
        }

        public int GetVisibleIndex(int rowHandle)
        {
            return IsValidRowHandle(rowHandle) ? rowHandle : -1;
        }

        public int GetVisibleRowHandle(int rowVisibleIndex)
        {
            return IsValidRowHandle(rowVisibleIndex) ? rowVisibleIndex : GridControl.InvalidRowHandle;
        }

        public int GetNextVisibleRow(int rowVisibleIndex)
        {
            int next = rowVisibleIndex + 1;
            return next < _rows.Length ? next : GridControl.InvalidRowHandle;
        }

        public int GetPrevVisibleRow(int rowVisibleIndex)
        {
            int previous = rowVisibleIndex - 1;
            return previous >= 0 && previous < _rows.Length ? previous : GridControl.InvalidRowHandle;
        }

        public object GetRow(int rowHandle)
        {
            int index = GetDataSourceRowIndex(rowHandle);
            return index < 0 || _list == null || index >= _list.Count ? null : _list[index];
        }

        public DataRow GetDataRow(int rowHandle)
        {
            DataRowView view = GetRow(rowHandle) as DataRowView;
            return view == null ? null : view.Row;
        }

        public object GetFocusedRow()
        {
            return GetRow(_focusedRowHandle);
        }

        public DataRow GetFocusedDataRow()
        {
            return GetDataRow(_focusedRowHandle);
        }

        public object GetRowCellValue(int rowHandle, GridColumn column)
        {
            int index = GetDataSourceRowIndex(rowHandle);
            if (index < 0 || column == null) return null;
            return GetListSourceRowCellValue(index, column);
        }

        public object GetRowCellValue(int rowHandle, string fieldName)
        {
            int index = GetDataSourceRowIndex(rowHandle);
            if (index < 0) return null;
            GridColumn column = _columns.ColumnByFieldName(fieldName);
            return column != null ? GetListSourceRowCellValue(index, column) : GetFieldValue(index, fieldName);
        }

        public object GetFocusedRowCellValue(GridColumn column)
        {
            return GetRowCellValue(_focusedRowHandle, column);
        }

        public object GetFocusedRowCellValue(string fieldName)
        {
            return GetRowCellValue(_focusedRowHandle, fieldName);
        }

        public string GetRowCellDisplayText(int rowHandle, GridColumn column)
        {
            int index = GetDataSourceRowIndex(rowHandle);
            if (index < 0 || column == null) return string.Empty;
            return GetDisplayText(index, column, GetListSourceRowCellValue(index, column), rowHandle);
        }

        public string GetRowCellDisplayText(int rowHandle, string fieldName)
        {
            return GetRowCellDisplayText(rowHandle, _columns.ColumnByFieldName(fieldName));
        }

        public string GetFocusedRowCellDisplayText(GridColumn column)
        {
            return GetRowCellDisplayText(_focusedRowHandle, column);
        }

        public string GetFocusedRowCellDisplayText(string fieldName)
        {
            return GetRowCellDisplayText(_focusedRowHandle, fieldName);
        }

        public string GetFocusedDisplayText()
        {
            return GetRowCellDisplayText(_focusedRowHandle, _focusedColumn);
        }

        public object GetListSourceRowCellValue(int listSourceRowIndex, GridColumn column)
        {
            if (_list == null || listSourceRowIndex < 0 || listSourceRowIndex >= _list.Count) return null;
            PropertyDescriptor property = column.UnboundType == UnboundColumnType.Bound ? FindProperty(column.FieldName) : null;
            if (property != null) return GetPropertyValue(property, column.FieldName, _list[listSourceRowIndex]);
            object value = GetUnboundValue(column, listSourceRowIndex);
            if (CustomUnboundColumnData != null)
            {
                CustomColumnDataEventArgs e = new CustomColumnDataEventArgs(column, listSourceRowIndex, _list[listSourceRowIndex], value, true);
                CustomUnboundColumnData(this, e);
                value = e.Value;
            }
            return value;
        }

        public object GetListSourceRowCellValue(int listSourceRowIndex, string fieldName)
        {
            GridColumn column = _columns.ColumnByFieldName(fieldName);
            return column != null ? GetListSourceRowCellValue(listSourceRowIndex, column) : GetFieldValue(listSourceRowIndex, fieldName);
        }

        public void SetRowCellValue(int rowHandle, GridColumn column, object value)
        {
            int index = GetDataSourceRowIndex(rowHandle);
            if (index < 0 || column == null) return;
            SetListSourceValue(index, column, value);
            RefreshRow(rowHandle);
            OnRowsRefreshed();
            if (CellValueChanged != null) CellValueChanged(this, new CellValueChangedEventArgs(rowHandle, column, value));
        }

        public void SetRowCellValue(int rowHandle, string fieldName, object value)
        {
            GridColumn column = _columns.ColumnByFieldName(fieldName);
            if (column != null)
            {
                SetRowCellValue(rowHandle, column, value);
                return;
            }
            int index = GetDataSourceRowIndex(rowHandle);
            PropertyDescriptor property = FindProperty(fieldName);
            if (index >= 0 && property != null)
            {
                SetPropertyValue(property, _list[index], value);
                RefreshRow(rowHandle);
            }
        }

        public void SetFocusedRowCellValue(GridColumn column, object value)
        {
            SetRowCellValue(_focusedRowHandle, column, value);
        }

        public void SetFocusedRowCellValue(string fieldName, object value)
        {
            SetRowCellValue(_focusedRowHandle, fieldName, value);
        }

        public void SetFocusedValue(object value)
        {
            if (_focusedColumn != null) SetRowCellValue(_focusedRowHandle, _focusedColumn, value);
        }

        /// <summary>The handle of the first row at or after startRowHandle whose cell holds the value.</summary>
        public int LocateByValue(int startRowHandle, GridColumn column, object value)
        {
            if (column == null) return GridControl.InvalidRowHandle;
            for (int handle = Math.Max(0, startRowHandle); handle < _rows.Length; handle++)
            {
                if (ValuesEqual(GetRowCellValue(handle, column), value)) return handle;
            }
            return GridControl.InvalidRowHandle;
        }

        public int LocateByValue(string fieldName, object value)
        {
            for (int handle = 0; handle < _rows.Length; handle++)
            {
                if (ValuesEqual(GetRowCellValue(handle, fieldName), value)) return handle;
            }
            return GridControl.InvalidRowHandle;
        }

        public int LocateByDisplayText(int startRowHandle, GridColumn column, string text)
        {
            if (column == null) return GridControl.InvalidRowHandle;
            for (int handle = Math.Max(0, startRowHandle); handle < _rows.Length; handle++)
            {
                if (GetRowCellDisplayText(handle, column) == text) return handle;
            }
            return GridControl.InvalidRowHandle;
        }

        public void MoveFirst() { FocusedRowHandle = 0; }

        public void MoveLast() { FocusedRowHandle = _rows.Length - 1; }

        public void MoveNext() { if (_focusedRowHandle + 1 < _rows.Length) FocusedRowHandle = _focusedRowHandle + 1; }

        public void MovePrev() { if (_focusedRowHandle > 0) FocusedRowHandle = _focusedRowHandle - 1; }

        public void MoveBy(int delta) { FocusedRowHandle = Math.Max(0, Math.Min(_rows.Length - 1, _focusedRowHandle + delta)); }

        /// <summary>Removes the row at a handle from the data source.</summary>
        public virtual void DeleteRow(int rowHandle)
        {
            int index = GetDataSourceRowIndex(rowHandle);
            if (index < 0 || _list == null) return;
            DataRowView rowView = _list[index] as DataRowView;
            if (rowView != null) rowView.Delete();
            else _list.RemoveAt(index);
            if (_bindingList == null) RefreshRows(false);
        }

        public void DeleteSelectedRows()
        {
            int[] handles = GetSelectedRows();
            List<object> rows = handles.Select(GetRow).Where(r => r != null).ToList();
            foreach (object row in rows)
            {
                int index = _list.IndexOf(row);
                if (index < 0) continue;
                DataRowView rowView = row as DataRowView;
                if (rowView != null) rowView.Delete();
                else _list.RemoveAt(index);
            }
            if (_bindingList == null) RefreshRows(false);
        }

        /// <summary>Adds a new row to the data source (through IBindingList.AddNew) and focuses it.</summary>
        public virtual void AddNewRow()
        {
            if (_bindingList == null || !_bindingList.AllowNew) return;
            object row = _bindingList.AddNew();
            IEditableObject editable = row as IEditableObject;
            // In this stub the new object is committed at once through EndEdit, focus moves to its
            // ordinary data handle, and InitNewRow gets that handle. DevExpress keeps the row in
            // the new item row and focuses GridControl.NewItemRowHandle until the row is posted. A
            // list that is not an IBindingList, or refuses new items, makes this a silent no-op.
            if (editable != null) editable.EndEdit();
            RefreshRows(false);
            int handle = GetRowHandle(_list.IndexOf(row));
            if (handle != GridControl.InvalidRowHandle)
            {
                FocusedRowHandle = handle;
                if (InitNewRow != null) InitNewRow(this, new InitNewRowEventArgs(handle));
            }
        }

        public void RefreshRow(int rowHandle)
        {
            if (_grid != null && rowHandle >= 0 && rowHandle < _grid.RowCount) _grid.InvalidateRow(rowHandle);
        }

        public override void RefreshData()
        {
            RefreshRows(false);
        }

        // ----- selection -----

        public int[] GetSelectedRows()
        {
            if (!IsMultiSelect)
                return IsValidRowHandle(_focusedRowHandle) ? new[] { _focusedRowHandle } : new int[0];
            return _selected.Where(IsValidRowHandle).ToArray();
        }

        public bool IsRowSelected(int rowHandle)
        {
            return IsMultiSelect ? _selected.Contains(rowHandle) : rowHandle == _focusedRowHandle && IsValidRowHandle(rowHandle);
        }

        public void SelectRow(int rowHandle)
        {
            if (!IsValidRowHandle(rowHandle) || !IsMultiSelect) return;
            if (_selected.Add(rowHandle))
            {
                SyncSelection();
                OnSelectionChanged(CollectionChangeAction.Add, rowHandle);
            }
        }

        public void UnselectRow(int rowHandle)
        {
            if (_selected.Remove(rowHandle))
            {
                SyncSelection();
                OnSelectionChanged(CollectionChangeAction.Remove, rowHandle);
            }
        }

        public void SelectRange(int startRowHandle, int endRowHandle)
        {
            if (!IsMultiSelect) return;
            for (int handle = Math.Min(startRowHandle, endRowHandle); handle <= Math.Max(startRowHandle, endRowHandle); handle++)
            {
                if (IsValidRowHandle(handle)) _selected.Add(handle);
            }
            SyncSelection();
            OnSelectionChanged(CollectionChangeAction.Refresh, GridControl.InvalidRowHandle);
        }

        public void SelectAll()
        {
            SelectRange(0, _rows.Length - 1);
        }

        public void ClearSelection()
        {
            if (_selected.Count == 0) return;
            _selected.Clear();
            SyncSelection();
            OnSelectionChanged(CollectionChangeAction.Refresh, GridControl.InvalidRowHandle);
        }

        internal virtual bool IsMultiSelect { get { return false; } }

        internal virtual bool IsCheckBoxSelect { get { return false; } }

        internal virtual bool IsCellSelect { get { return false; } }

        private void OnSelectionChanged(CollectionChangeAction action, int rowHandle)
        {
            if (SelectionChanged != null) SelectionChanged(this, new SelectionChangedEventArgs(action, rowHandle));
        }

        // ----- columns -----

        /// <summary>Creates a visible column for each field of the data source.</summary>
        public void PopulateColumns()
        {
            PopulateColumns(_properties);
        }

        public void PopulateColumns(object dataSource)
        {
            object list = dataSource == null ? null : ListBindingHelper.GetList(dataSource);
            PopulateColumns(list == null ? PropertyDescriptorCollection.Empty : ListBindingHelper.GetListItemProperties(list));
        }

        private void PopulateColumns(PropertyDescriptorCollection properties)
        {
            BeginUpdate();
            try
            {
                _columns.Clear();
                int visibleIndex = 0;
                foreach (PropertyDescriptor property in properties)
                {
                    if (!property.IsBrowsable) continue;
                    if (typeof(IList).IsAssignableFrom(property.PropertyType) && property.PropertyType != typeof(byte[])) continue;
                    GridColumn column = _columns.AddField(property.Name);
                    column.Caption = MakeCaption(property.DisplayName);
                    column.VisibleIndex = visibleIndex++;
                }
            }
            finally
            {
                EndUpdate();
            }
        }

        internal static string MakeCaption(string name)
        {
            if (string.IsNullOrEmpty(name)) return string.Empty;
            StringBuilder caption = new StringBuilder();
            for (int i = 0; i < name.Length; i++)
            {
                char c = name[i];
                if (c == '_')
                {
                    caption.Append(' ');
                    continue;
                }
                if (i > 0 && char.IsUpper(c) && (char.IsLower(name[i - 1]) || (i + 1 < name.Length && char.IsLower(name[i + 1]) && char.IsUpper(name[i - 1]))))
                    caption.Append(' ');
                caption.Append(c);
            }
            return caption.ToString().Replace("  ", " ").Trim();
        }

        public void ClearSorting()
        {
            BeginUpdate();
            foreach (GridColumn column in _columns) column.SetSortOrder(ColumnSortOrder.None, -1);
            EndUpdate();
        }

        public GridColumn GetVisibleColumn(int visibleIndex)
        {
            List<GridColumn> visible = VisibleColumnsInOrder();
            return visibleIndex >= 0 && visibleIndex < visible.Count ? visible[visibleIndex] : null;
        }

        public GridColumnReadOnlyCollection SortedColumns
        {
            get { return new GridColumnReadOnlyCollection(SortInfo.Select(i => i.Column)); }
        }

        public GridColumnReadOnlyCollection VisibleColumns
        {
            get { return new GridColumnReadOnlyCollection(VisibleColumnsInOrder()); }
        }

        internal List<GridColumn> VisibleColumnsInOrder()
        {
            return _columns.Cast<GridColumn>().Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ThenBy(c => c.AbsoluteIndex).ToList();
        }

        protected virtual void OnColumnAdded(GridColumn column)
        {
        }

        internal void RaiseColumnAdded(GridColumn column)
        {
            OnColumnAdded(column);
        }

        internal void RaiseColumnChanged(GridColumn column)
        {
            OnColumnChanged(column);
        }

        protected virtual void OnColumnChanged(GridColumn column)
        {
            if (ColumnChanged != null) ColumnChanged(column, EventArgs.Empty);
            ScheduleLayout();
        }

        internal void OnColumnSortChanged()
        {
            if (!IsLockUpdate) RefreshRows(false);
            else _layoutPending = true;
        }

        internal void OnColumnsChanged()
        {
            _properties = _list == null ? PropertyDescriptorCollection.Empty : ListBindingHelper.GetListItemProperties(_list);
            ScheduleLayout();
        }

        private void OnOptionsChanged()
        {
            ScheduleLayout();
        }

        private void ScheduleLayout()
        {
            if (IsLockUpdate) _layoutPending = true;
            else LayoutChanged();
        }

        public override void LayoutChanged()
        {
            if (IsLockUpdate)
            {
                _layoutPending = true;
                return;
            }
            _layoutPending = false;
            BuildGridColumns();
            RefreshRows(false);
            base.LayoutChanged();
        }

        public override void EndUpdate()
        {
            base.EndUpdate();
        }

        // ----- data source -----

        internal override void SetGridControl(GridControl gridControl)
        {
            base.SetGridControl(gridControl);
        }

        internal override void AttachToGrid()
        {
            _grid = GridControl.Grid;
            _grid.VirtualMode = true;
            _grid.CellValueNeeded += Grid_CellValueNeeded;
            _grid.CellValuePushed += Grid_CellValuePushed;
            _grid.CurrentCellChanged += Grid_CurrentCellChanged;
            _grid.SelectionChanged += Grid_SelectionChanged;
            _grid.CellBeginEdit += Grid_CellBeginEdit;
            _grid.CellEndEdit += Grid_CellEndEdit;
            _grid.CellValidating += Grid_CellValidating;
            _grid.CurrentCellDirtyStateChanged += Grid_CurrentCellDirtyStateChanged;
            _grid.EditingControlShowing += Grid_EditingControlShowing;
            _grid.ColumnHeaderMouseClick += Grid_ColumnHeaderMouseClick;
            _grid.ColumnWidthChanged += Grid_ColumnWidthChanged;
            _grid.ColumnDisplayIndexChanged += Grid_ColumnDisplayIndexChanged;
            _grid.CellFormatting += Grid_CellFormatting;
            _grid.CellPainting += Grid_CellPainting;
            _grid.CellMouseClick += Grid_CellMouseClick;
            _grid.CellContentClick += Grid_CellContentClick;
            _grid.DataError += Grid_DataError;
            _grid.HandleCreated += Grid_HandleCreated;
            _grid.VisibleChanged += Grid_HandleCreated;
            OnGridAttached(_grid);
            OnDataSourceChanged(true);
        }

        internal override void DetachFromGrid()
        {
            if (_grid == null) return;
            _grid.CellValueNeeded -= Grid_CellValueNeeded;
            _grid.CellValuePushed -= Grid_CellValuePushed;
            _grid.CurrentCellChanged -= Grid_CurrentCellChanged;
            _grid.SelectionChanged -= Grid_SelectionChanged;
            _grid.CellBeginEdit -= Grid_CellBeginEdit;
            _grid.CellEndEdit -= Grid_CellEndEdit;
            _grid.CellValidating -= Grid_CellValidating;
            _grid.CurrentCellDirtyStateChanged -= Grid_CurrentCellDirtyStateChanged;
            _grid.EditingControlShowing -= Grid_EditingControlShowing;
            _grid.ColumnHeaderMouseClick -= Grid_ColumnHeaderMouseClick;
            _grid.ColumnWidthChanged -= Grid_ColumnWidthChanged;
            _grid.ColumnDisplayIndexChanged -= Grid_ColumnDisplayIndexChanged;
            _grid.CellFormatting -= Grid_CellFormatting;
            _grid.CellPainting -= Grid_CellPainting;
            _grid.CellMouseClick -= Grid_CellMouseClick;
            _grid.CellContentClick -= Grid_CellContentClick;
            _grid.DataError -= Grid_DataError;
            _grid.HandleCreated -= Grid_HandleCreated;
            _grid.VisibleChanged -= Grid_HandleCreated;
            OnGridDetached(_grid);
            _syncing++;
            try
            {
                _grid.Rows.Clear();
                _grid.Columns.Clear();
            }
            finally
            {
                _syncing--;
            }
            _grid = null;
            _gridReady = false;
            _builtLayoutKey = null;
            SetList(null);
        }

        internal virtual void OnGridAttached(DataGridView grid)
        {
        }

        internal virtual void OnGridDetached(DataGridView grid)
        {
        }

        internal DataGridView Grid { get { return _grid; } }

        internal override void OnDataSourceChanged(bool newSource)
        {
            // Only the grid's main view takes the data source in this stub. DevExpress also fills
            // the detail views it opens for master rows.
            if (!IsMainView) return;
            IList list = GridControl.GetDataList();
            bool changed = list != _list;
            SetList(list);
            if (changed) _autoPopulatePending = true;
            BuildGridColumns();
            RefreshRows(newSource || changed);
            base.OnDataSourceChanged(newSource);
        }

        private void SetList(IList list)
        {
            if (_bindingList != null) _bindingList.ListChanged -= List_ListChanged;
            _list = list;
            _bindingList = list as IBindingList;
            if (_bindingList != null) _bindingList.ListChanged += List_ListChanged;
            _properties = list == null ? PropertyDescriptorCollection.Empty : ListBindingHelper.GetListItemProperties(list);
            _unboundValues.Clear();
        }

        private void List_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (_grid != null && _grid.InvokeRequired)
            {
                _grid.BeginInvoke(new ListChangedEventHandler(List_ListChanged), sender, e);
                return;
            }
            switch (e.ListChangedType)
            {
                case ListChangedType.ItemChanged:
                    if (_grid != null) _grid.Invalidate();
                    break;
                case ListChangedType.PropertyDescriptorAdded:
                case ListChangedType.PropertyDescriptorDeleted:
                case ListChangedType.PropertyDescriptorChanged:
                    _properties = ListBindingHelper.GetListItemProperties(_list);
                    RefreshRows(false);
                    break;
                default:
                    RefreshRows(false);
                    break;
            }
        }

        /// <summary>Builds the handle-to-row map from the data source, filter and sort, and shows it.</summary>
        internal void RefreshRows(bool newSource)
        {
            if (IsLockUpdate)
            {
                _layoutPending = true;
                return;
            }
            int count = _list == null ? 0 : _list.Count;
            List<int> rows = new List<int>(count);
            CriteriaOperator criteria = _activeFilterEnabled ? SafeParse(_activeFilterString) : null;
            for (int i = 0; i < count; i++)
            {
                if (RowFits(i, criteria)) rows.Add(i);
            }
            // Columns with a GroupIndex only lead the sort order here, ahead of the sorted
            // columns, and no group rows or group summaries are made. A DevExpress GridView shows
            // the rows under group rows instead.
            List<GridColumn> sortColumns = _columns.Cast<GridColumn>().Where(c => c.GroupIndex >= 0).OrderBy(c => c.GroupIndex)
                .Concat(_columns.Cast<GridColumn>().Where(c => c.GroupIndex < 0 && c.SortOrder != ColumnSortOrder.None).OrderBy(c => c.SortIndex))
                .ToList();
            if (sortColumns.Count > 0 && rows.Count > 1)
            {
                int[] sorted = rows.ToArray();
                int[] keys = Enumerable.Range(0, sorted.Length).ToArray();
                List<object[]> values = sortColumns.Select(column => sorted.Select(row => SortValue(column, row)).ToArray()).ToList();
                Comparison<int> comparison = delegate(int a, int b)
                {
                    for (int i = 0; i < sortColumns.Count; i++)
                    {
                        GridColumn column = sortColumns[i];
                        int result = CompareRows(column, sorted[a], sorted[b], values[i][a], values[i][b]);
                        if (result != 0) return column.SortOrder == ColumnSortOrder.Descending ? -result : result;
                    }
                    return a.CompareTo(b);
                };
                Array.Sort(keys, comparison);
                rows = keys.Select(k => sorted[k]).ToList();
            }

            object focusedRow = _focusedRowObject;
            int previousHandle = _focusedRowHandle;
            _rows = rows.ToArray();
            _selected.RemoveWhere(h => h >= _rows.Length);
            if (newSource) _selected.Clear();
            UpdateGridRows();

            int handle;
            if (_rows.Length == 0) handle = GridControl.InvalidRowHandle;
            else if (newSource) handle = 0;
            else
            {
                handle = focusedRow == null || _list == null ? -1 : GetRowHandle(_list.IndexOf(focusedRow));
                if (handle < 0) handle = previousHandle < 0 ? 0 : Math.Min(previousHandle, _rows.Length - 1);
            }
            _focusedRowHandle = handle;
            _focusedRowObject = GetRow(handle);
            if (newSource && IsMultiSelect && !IsCheckBoxSelect && IsValidRowHandle(handle)) _selected.Add(handle);
            SyncCurrentCell();
            SyncSelection();
            OnRowsRefreshed();
            if (handle != previousHandle || !ReferenceEquals(_focusedRowObject, focusedRow))
            {
                if (FocusedRowChanged != null) FocusedRowChanged(this, new FocusedRowChangedEventArgs(previousHandle, handle));
            }
        }

        /// <summary>Called after the rows were read, filtered and sorted again.</summary>
        internal virtual void OnRowsRefreshed()
        {
        }

        private static CriteriaOperator SafeParse(string filter)
        {
            try
            {
                return CriteriaOperator.Parse(filter);
            }
            catch (Exception)
            {
                return null;
            }
        }

        private bool RowFits(int listIndex, CriteriaOperator criteria)
        {
            if (CustomRowFilter != null)
            {
                RowFilterEventArgs e = new RowFilterEventArgs(listIndex, true);
                CustomRowFilter(this, e);
                if (e.Handled) return e.Visible;
            }
            if (ReferenceEquals(criteria, null)) return true;
            try
            {
                return criteria.Fit(name => GetListSourceRowCellValue(listIndex, name));
            }
            catch (Exception)
            {
                return true;
            }
        }

        /// <summary>The value a row is sorted by in a column: its cell value, or its display text.</summary>
        private object SortValue(GridColumn column, int listIndex)
        {
            object value = GetListSourceRowCellValue(listIndex, column);
            if (column.SortMode == ColumnSortMode.DisplayText && !(column.SortMode == ColumnSortMode.Custom && CustomColumnSort != null))
                return GetDisplayText(listIndex, column, value, -1);
            return value;
        }

        private int CompareRows(GridColumn column, int listIndex1, int listIndex2, object value1, object value2)
        {
            if (column.SortMode == ColumnSortMode.Custom && CustomColumnSort != null)
            {
                CustomColumnSortEventArgs e = new CustomColumnSortEventArgs(column, value1, value2, listIndex1, listIndex2,
                    _list[listIndex1], _list[listIndex2], column.SortOrder);
                CustomColumnSort(this, e);
                if (e.Handled) return column.SortOrder == ColumnSortOrder.Descending ? -e.Result : e.Result;
            }
            return CompareValues(value1, value2);
        }

        internal static int CompareValues(object value1, object value2)
        {
            bool null1 = value1 == null || value1 is DBNull;
            bool null2 = value2 == null || value2 is DBNull;
            if (null1 || null2) return null1 == null2 ? 0 : null1 ? -1 : 1;
            if (value1.GetType() == value2.GetType() && value1 is IComparable) return ((IComparable)value1).CompareTo(value2);
            if (IsNumber(value1) && IsNumber(value2))
                return Convert.ToDouble(value1, CultureInfo.InvariantCulture).CompareTo(Convert.ToDouble(value2, CultureInfo.InvariantCulture));
            return string.Compare(Convert.ToString(value1, CultureInfo.CurrentCulture), Convert.ToString(value2, CultureInfo.CurrentCulture), StringComparison.CurrentCulture);
        }

        private static bool IsNumber(object value)
        {
            return value is int || value is long || value is short || value is byte || value is double || value is float || value is decimal
                || value is uint || value is ulong || value is ushort || value is sbyte;
        }

        internal static bool ValuesEqual(object value1, object value2)
        {
            if (value1 is DBNull) value1 = null;
            if (value2 is DBNull) value2 = null;
            if (value1 == null || value2 == null) return value1 == value2;
            if (value1.Equals(value2)) return true;
            if (IsNumber(value1) && IsNumber(value2)) return CompareValues(value1, value2) == 0;
            return false;
        }

        internal PropertyDescriptor FindProperty(string fieldName)
        {
            if (string.IsNullOrEmpty(fieldName)) return null;
            PropertyDescriptor property;
            if (!ReferenceEquals(_propertyCacheSource, _properties))
            {
                _propertyCache.Clear();
                _propertyCacheSource = _properties;
            }
            if (_propertyCache.TryGetValue(fieldName, out property)) return property;
            property = _properties.Find(fieldName, false) ?? _properties.Find(fieldName, true);
            if (property == null && fieldName.IndexOf('.') > 0)
                property = _properties.Find(fieldName.Substring(0, fieldName.IndexOf('.')), true);
            _propertyCache[fieldName] = property;
            return property;
        }

        private object GetFieldValue(int listIndex, string fieldName)
        {
            PropertyDescriptor property = FindProperty(fieldName);
            if (property == null || _list == null || listIndex < 0 || listIndex >= _list.Count) return null;
            return GetPropertyValue(property, fieldName, _list[listIndex]);
        }

        private static object GetPropertyValue(PropertyDescriptor property, string fieldName, object row)
        {
            if (row == null) return null;
            object value;
            try
            {
                value = property.GetValue(row);
            }
            catch (Exception)
            {
                return null;
            }
            if (fieldName.IndexOf('.') > 0 && fieldName != property.Name)
            {
                foreach (string part in fieldName.Substring(fieldName.IndexOf('.') + 1).Split('.'))
                {
                    if (value == null) return null;
                    PropertyDescriptor nested = TypeDescriptor.GetProperties(value).Find(part, true);
                    if (nested == null) return null;
                    value = nested.GetValue(value);
                }
            }
            return value;
        }

        private object GetUnboundValue(GridColumn column, int listIndex)
        {
            Dictionary<int, object> values;
            object value;
            return _unboundValues.TryGetValue(column, out values) && values.TryGetValue(listIndex, out value) ? value : null;
        }

        private void SetListSourceValue(int listIndex, GridColumn column, object value)
        {
            PropertyDescriptor property = column.UnboundType == UnboundColumnType.Bound ? FindProperty(column.FieldName) : null;
            if (property != null)
            {
                SetPropertyValue(property, _list[listIndex], value);
                return;
            }
            Dictionary<int, object> values;
            if (!_unboundValues.TryGetValue(column, out values)) _unboundValues[column] = values = new Dictionary<int, object>();
            values[listIndex] = value;
            if (CustomUnboundColumnData != null)
                CustomUnboundColumnData(this, new CustomColumnDataEventArgs(column, listIndex, _list[listIndex], value, false));
        }

        private static void SetPropertyValue(PropertyDescriptor property, object row, object value)
        {
            object converted = ConvertTo(value, property.PropertyType);
            if (converted == null && row is DataRowView) converted = DBNull.Value;
            property.SetValue(row, converted);
            IEditableObject editable = row as IEditableObject;
            if (editable != null && row is DataRowView) editable.EndEdit();
        }

        internal static object ConvertTo(object value, Type type)
        {
            if (value == null || value is DBNull) return null;
            Type target = Nullable.GetUnderlyingType(type) ?? type;
            if (target.IsInstanceOfType(value)) return value;
            string text = value as string;
            if (text != null && text.Length == 0 && (target.IsValueType || target != typeof(string))) return null;
            try
            {
                if (target.IsEnum) return text != null ? Enum.Parse(target, text) : Enum.ToObject(target, value);
                if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(target)) return Convert.ChangeType(value, target, CultureInfo.CurrentCulture);
                TypeConverter converter = TypeDescriptor.GetConverter(target);
                if (converter.CanConvertFrom(value.GetType())) return converter.ConvertFrom(null, CultureInfo.CurrentCulture, value);
            }
            catch (Exception)
            {
            }
            return value;
        }

        internal string GetDisplayText(int listIndex, GridColumn column, object value, int rowHandle)
        {
            RepositoryItem edit = GetCellEdit(rowHandle, column);
            string text;
            if (edit != null && !(value == null || value is DBNull) && !column.DisplayFormat.IsEmpty)
                text = column.DisplayFormat.GetDisplayText(value);
            else if (edit != null)
                text = edit.GetDisplayText(value);
            else if (!column.DisplayFormat.IsEmpty)
                text = column.DisplayFormat.GetDisplayText(value);
            else
                text = value == null || value is DBNull ? string.Empty : Convert.ToString(value, CultureInfo.CurrentCulture);
            if (CustomColumnDisplayText != null)
            {
                CustomColumnDisplayTextEventArgs e = new CustomColumnDisplayTextEventArgs(column, value, text, listIndex, rowHandle);
                CustomColumnDisplayText(this, e);
                text = e.DisplayText;
            }
            return text ?? string.Empty;
        }

        /// <summary>The editor a cell uses: the column's, unless the view hands another one for the cell.</summary>
        internal virtual RepositoryItem GetCellEdit(int rowHandle, GridColumn column)
        {
            return column.ColumnEdit;
        }

        // ----- focus -----

        private void SetFocusedRowHandle(int handle, bool syncGrid)
        {
            if (handle != GridControl.InvalidRowHandle)
            {
                // Negative handles other than the invalid one, such as the new item or auto filter
                // row handles, are ignored here because this stub has no such rows. DevExpress can
                // focus those rows when they are shown.
                if (_rows.Length == 0) handle = GridControl.InvalidRowHandle;
                else if (handle < 0) return;
                else if (handle >= _rows.Length) handle = _rows.Length - 1;
            }
            if (handle == _focusedRowHandle) return;
            int previous = _focusedRowHandle;
            _focusedRowHandle = handle;
            _focusedRowObject = GetRow(handle);
            if (IsMultiSelect && !IsCheckBoxSelect && syncGrid && IsValidRowHandle(handle))
            {
                _selected.Clear();
                _selected.Add(handle);
            }
            if (syncGrid)
            {
                SyncCurrentCell();
                SyncSelection();
            }
            if (FocusedRowChanged != null) FocusedRowChanged(this, new FocusedRowChangedEventArgs(previous, handle));
        }

        // ----- the DataGridView -----

        private void BuildGridColumns()
        {
            if (_grid == null || IsLockUpdate) return;
            if (_autoPopulatePending && _list != null)
            {
                _autoPopulatePending = false;
                if (_columns.Count == 0 && _optionsBehavior.AutoPopulateColumns && _properties.Count > 0)
                {
                    PopulateColumns();
                    return;
                }
            }
            List<GridColumn> visible = VisibleColumnsInOrder();
            string layoutKey = (IsCheckBoxSelect ? "s;" : ";") + string.Join(";", visible.Select(c =>
                System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(c).ToString(CultureInfo.InvariantCulture) + ":" + GridColumnKind(c)));
            _syncing++;
            try
            {
                bool rebuild = layoutKey != _builtLayoutKey || _grid.ColumnCount != visible.Count + (IsCheckBoxSelect ? 1 : 0);
                if (rebuild)
                {
                    _grid.Rows.Clear();
                    _grid.Columns.Clear();
                    if (IsCheckBoxSelect)
                    {
                        DataGridViewCheckBoxColumn selector = new DataGridViewCheckBoxColumn();
                        selector.Tag = SelectorColumnTag;
                        selector.Width = 24;
                        selector.HeaderText = string.Empty;
                        selector.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                        selector.Frozen = true;
                        selector.SortMode = DataGridViewColumnSortMode.NotSortable;
                        _grid.Columns.Add(selector);
                    }
                }
                int offset = IsCheckBoxSelect ? 1 : 0;
                for (int i = 0; i < visible.Count; i++)
                {
                    GridColumn column = visible[i];
                    DataGridViewColumn gridColumn = rebuild ? CreateGridColumn(column) : _grid.Columns[i + offset];
                    gridColumn.Tag = column;
                    gridColumn.Name = string.IsNullOrEmpty(column.Name) ? column.FieldName : column.Name;
                    gridColumn.HeaderText = column.GetCaption();
                    if (column.MinWidth > 2) gridColumn.MinimumWidth = column.MinWidth;
                    gridColumn.Width = Math.Max(column.Width, Math.Max(column.MinWidth, 5));
                    gridColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
                    gridColumn.ReadOnly = !IsColumnEditable(column);
                    gridColumn.Resizable = column.OptionsColumn.AllowSize && !column.OptionsColumn.FixedWidth ? DataGridViewTriState.True : DataGridViewTriState.False;
                    if (column.Fixed == FixedStyle.Left) gridColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    gridColumn.Frozen = column.Fixed == FixedStyle.Left;
                    gridColumn.ToolTipText = column.ToolTip;
                    gridColumn.HeaderCell.SortGlyphDirection = column.SortOrder == ColumnSortOrder.None ? SortOrder.None
                        : column.SortOrder == ColumnSortOrder.Ascending ? SortOrder.Ascending : SortOrder.Descending;
                    ApplyHeaderAppearance(column, gridColumn);
                    if (rebuild) _grid.Columns.Add(gridColumn);
                }
                _builtLayoutKey = layoutKey;
                ApplyViewOptions(_grid);
            }
            finally
            {
                _syncing--;
            }
            OnGridColumnsBuilt();
        }

        private string GridColumnKind(GridColumn column)
        {
            RepositoryItem edit = column.ColumnEdit;
            if (edit is RepositoryItemCheckEdit || (edit == null && IsBooleanColumn(column))) return "c";
            return edit is RepositoryItemHyperLinkEdit ? "l" : IsImageColumn(column) ? "i" : "t";
        }

        internal virtual void OnGridColumnsBuilt()
        {
        }

        internal virtual void ApplyViewOptions(DataGridView grid)
        {
            grid.ReadOnly = !Editable;
            grid.MultiSelect = IsMultiSelect;
            grid.SelectionMode = IsCellSelect ? DataGridViewSelectionMode.CellSelect : DataGridViewSelectionMode.FullRowSelect;
            grid.AllowUserToOrderColumns = true;
        }

        internal virtual void ApplyHeaderAppearance(GridColumn column, DataGridViewColumn gridColumn)
        {
            AppearanceObject header = column.AppearanceHeader;
            if (!header.BackColor.IsEmpty) gridColumn.HeaderCell.Style.BackColor = header.BackColor;
            if (!header.ForeColor.IsEmpty) gridColumn.HeaderCell.Style.ForeColor = header.ForeColor;
            if (header.Options.UseFont) gridColumn.HeaderCell.Style.Font = header.Font;
        }

        private DataGridViewColumn CreateGridColumn(GridColumn column)
        {
            RepositoryItem edit = column.ColumnEdit;
            if (edit is RepositoryItemCheckEdit || (edit == null && IsBooleanColumn(column)))
            {
                DataGridViewCheckBoxColumn check = new DataGridViewCheckBoxColumn();
                check.ThreeState = false;
                return check;
            }
            if (edit is RepositoryItemHyperLinkEdit) return new DataGridViewLinkColumn();
            if (IsImageColumn(column))
            {
                DataGridViewImageColumn image = new DataGridViewImageColumn();
                image.ImageLayout = DataGridViewImageCellLayout.Zoom;
                image.DefaultCellStyle.NullValue = null;
                return image;
            }
            return new DataGridViewTextBoxColumn();
        }

        private bool IsImageColumn(GridColumn column)
        {
            if (column.ColumnEdit is RepositoryItemPictureEdit) return true;
            PropertyDescriptor property = FindProperty(column.FieldName);
            return property != null && typeof(Image).IsAssignableFrom(property.PropertyType);
        }

        private static Image ToImage(object value)
        {
            Image image = value as Image;
            if (image != null) return image;
            byte[] bytes = value as byte[];
            if (bytes == null || bytes.Length == 0) return null;
            try
            {
                return Image.FromStream(new MemoryStream(bytes));
            }
            catch (Exception)
            {
                return null;
            }
        }

        private bool IsBooleanColumn(GridColumn column)
        {
            PropertyDescriptor property = FindProperty(column.FieldName);
            Type type = property == null ? (column.UnboundType == UnboundColumnType.Boolean ? typeof(bool) : null) : property.PropertyType;
            return type == typeof(bool) || type == typeof(bool?);
        }

        internal bool IsColumnEditable(GridColumn column)
        {
            if (!Editable || !column.OptionsColumn.AllowEdit || column.OptionsColumn.ReadOnly) return false;
            PropertyDescriptor property = FindProperty(column.FieldName);
            return property == null ? column.UnboundType != UnboundColumnType.Bound : !property.IsReadOnly;
        }

        private void UpdateGridRows()
        {
            if (_grid == null) return;
            _syncing++;
            try
            {
                if (_grid.IsCurrentCellInEditMode) _grid.CancelEdit();
                int count = _grid.ColumnCount == 0 ? 0 : _rows.Length;
                if (_grid.RowCount != count)
                {
                    if (count < _grid.RowCount && _grid.RowCount > 0)
                    {
                        _grid.CurrentCell = null;
                        // Removing many rows one by one is slow on Mono's DataGridView; emptying it first is not.
                        if (_grid.RowCount - count > 200) _grid.Rows.Clear();
                    }
                    _grid.RowCount = count;
                }
                _grid.Invalidate();
            }
            catch (InvalidOperationException)
            {
            }
            finally
            {
                _syncing--;
            }
        }

        private GridColumn ColumnOf(int gridColumnIndex)
        {
            if (_grid == null || gridColumnIndex < 0 || gridColumnIndex >= _grid.ColumnCount) return null;
            return _grid.Columns[gridColumnIndex].Tag as GridColumn;
        }

        private int GridColumnIndexOf(GridColumn column)
        {
            if (_grid == null) return -1;
            for (int i = 0; i < _grid.ColumnCount; i++)
            {
                if (_grid.Columns[i].Tag == column) return i;
            }
            return -1;
        }

        internal GridColumn GridColumnAt(int gridColumnIndex)
        {
            return ColumnOf(gridColumnIndex);
        }

        internal int GridColumnIndex(GridColumn column)
        {
            return GridColumnIndexOf(column);
        }

        private void SyncCurrentCell()
        {
            if (_grid == null || !_gridReady) return;
            _syncing++;
            try
            {
                if (!IsValidRowHandle(_focusedRowHandle) || _focusedRowHandle >= _grid.RowCount)
                {
                    if (_grid.RowCount == 0) _grid.CurrentCell = null;
                    return;
                }
                int columnIndex = GridColumnIndexOf(_focusedColumn);
                if (columnIndex < 0)
                {
                    for (int i = 0; i < _grid.ColumnCount; i++)
                    {
                        if (_grid.Columns[i].Visible && _grid.Columns[i].Tag is GridColumn)
                        {
                            columnIndex = i;
                            break;
                        }
                    }
                }
                if (columnIndex < 0) return;
                DataGridViewCell cell = _grid[columnIndex, _focusedRowHandle];
                if (_grid.CurrentCell != cell) _grid.CurrentCell = cell;
            }
            catch (InvalidOperationException)
            {
            }
            finally
            {
                _syncing--;
            }
        }

        private void SyncSelection()
        {
            if (_grid == null || !_gridReady) return;
            _syncing++;
            try
            {
                if (IsMultiSelect)
                {
                    foreach (DataGridViewRow row in _grid.SelectedRows.Cast<DataGridViewRow>().ToList())
                    {
                        if (!_selected.Contains(row.Index)) row.Selected = false;
                    }
                    foreach (int handle in _selected)
                    {
                        if (handle < _grid.RowCount && !_grid.Rows[handle].Selected) _grid.Rows[handle].Selected = true;
                    }
                    if (IsCheckBoxSelect) _grid.Invalidate();
                }
                else if (IsValidRowHandle(_focusedRowHandle) && _focusedRowHandle < _grid.RowCount && !IsCellSelect)
                {
                    _grid.Rows[_focusedRowHandle].Selected = true;
                }
            }
            catch (InvalidOperationException)
            {
            }
            finally
            {
                _syncing--;
            }
        }

        private void Grid_HandleCreated(object sender, EventArgs e)
        {
            if (_grid == null || !_grid.IsHandleCreated) return;
            _grid.BeginInvoke(new MethodInvoker(delegate
            {
                if (_grid == null) return;
                _gridReady = true;
                SyncCurrentCell();
                SyncSelection();
            }));
        }

        internal override void OnGridHandleCreated()
        {
            Grid_HandleCreated(this, EventArgs.Empty);
        }

        private void Grid_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex < 0 || e.RowIndex >= _rows.Length) return;
            DataGridViewColumn gridColumn = _grid.Columns[e.ColumnIndex];
            if (SelectorColumnTag.Equals(gridColumn.Tag))
            {
                e.Value = _selected.Contains(e.RowIndex);
                return;
            }
            GridColumn column = gridColumn.Tag as GridColumn;
            if (column == null) return;
            int listIndex = _rows[e.RowIndex];
            object value = GetListSourceRowCellValue(listIndex, column);
            if (gridColumn is DataGridViewCheckBoxColumn)
            {
                RepositoryItemCheckEdit check = GetCellEdit(e.RowIndex, column) as RepositoryItemCheckEdit;
                e.Value = IsChecked(check, value);
            }
            else if (gridColumn is DataGridViewImageColumn)
            {
                e.Value = ToImage(value);
            }
            else
            {
                e.Value = GetDisplayText(listIndex, column, value, e.RowIndex);
            }
        }

        private void Grid_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex < 0 || e.RowIndex >= _rows.Length) return;
            DataGridViewColumn gridColumn = _grid.Columns[e.ColumnIndex];
            if (SelectorColumnTag.Equals(gridColumn.Tag))
            {
                if (e.Value is bool && (bool)e.Value) SelectRow(e.RowIndex);
                else UnselectRow(e.RowIndex);
                return;
            }
            GridColumn column = gridColumn.Tag as GridColumn;
            if (column == null) return;
            object value = e.Value;
            if (gridColumn is DataGridViewCheckBoxColumn)
            {
                RepositoryItemCheckEdit check = GetCellEdit(e.RowIndex, column) as RepositoryItemCheckEdit;
                bool isChecked = value is bool && (bool)value;
                value = CheckValue(check, isChecked);
            }
            SetRowCellValue(e.RowIndex, column, value);
            // Here RowUpdated is raised after every pushed cell value, when that value is already
            // in the data source. DevExpress raises it once for the whole row, when the row is
            // saved on leaving it or through UpdateCurrentRow.
            if (RowUpdated != null) RowUpdated(this, new RowObjectEventArgs(e.RowIndex, GetRow(e.RowIndex)));
        }

        private static bool IsChecked(RepositoryItemCheckEdit check, object value)
        {
            if (check != null) return check.GetStateByValue(value) == CheckState.Checked;
            return value is bool && (bool)value;
        }

        private static object CheckValue(RepositoryItemCheckEdit check, bool isChecked)
        {
            if (check == null) return isChecked;
            object value = isChecked ? check.ValueChecked : check.ValueUnchecked;
            return value ?? isChecked;
        }

        /// <summary>Raises the check item's change events with an editor holding the new value as their sender.</summary>
        private void RaiseCheckEditEvents(RepositoryItemCheckEdit check, object value)
        {
            if (check == null) return;
            DevExpress.XtraEditors.CheckEdit editor = new DevExpress.XtraEditors.CheckEdit();
            editor.Properties.ValueChecked = check.ValueChecked;
            editor.Properties.ValueUnchecked = check.ValueUnchecked;
            editor.Properties.ValueGrayed = check.ValueGrayed;
            editor.EditValue = value;
            DevExpress.XtraEditors.BaseEdit owner = check.OwnerEdit;
            check.SetOwnerEdit(editor);
            try
            {
                check.RaiseEditValueChanged(EventArgs.Empty);
                check.RaiseCheckedChanged(EventArgs.Empty);
                check.RaiseCheckStateChanged(EventArgs.Empty);
            }
            finally
            {
                check.SetOwnerEdit(owner);
                editor.Dispose();
            }
        }

        private void Grid_CurrentCellChanged(object sender, EventArgs e)
        {
            if (_syncing > 0 || !_gridReady || _grid.CurrentCell == null) return;
            GridColumn column = ColumnOf(_grid.CurrentCell.ColumnIndex);
            if (column != null && column != _focusedColumn)
            {
                GridColumn previous = _focusedColumn;
                _focusedColumn = column;
                if (FocusedColumnChanged != null) FocusedColumnChanged(this, new FocusedColumnChangedEventArgs(previous, column));
            }
            SetFocusedRowHandle(_grid.CurrentCell.RowIndex, false);
        }

        private void Grid_SelectionChanged(object sender, EventArgs e)
        {
            if (_syncing > 0 || !_gridReady || !IsMultiSelect || IsCheckBoxSelect) return;
            _selected.Clear();
            if (IsCellSelect)
            {
                foreach (DataGridViewCell cell in _grid.SelectedCells) _selected.Add(cell.RowIndex);
            }
            else
            {
                foreach (DataGridViewRow row in _grid.SelectedRows) _selected.Add(row.Index);
            }
            OnSelectionChanged(CollectionChangeAction.Refresh, GridControl.InvalidRowHandle);
        }

        private void Grid_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            GridColumn column = ColumnOf(e.ColumnIndex);
            if (column == null) return;
            if (ShowingEditor != null)
            {
                CancelEventArgs args = new CancelEventArgs();
                ShowingEditor(this, args);
                e.Cancel = args.Cancel;
            }
        }

        private void Grid_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (_editingControl != null) _editingControl.TextChanged -= EditingControl_TextChanged;
            _editingControl = e.Control;
            if (_editingControl != null) _editingControl.TextChanged += EditingControl_TextChanged;
            if (ShownEditor != null) ShownEditor(this, EventArgs.Empty);
        }

        private void EditingControl_TextChanged(object sender, EventArgs e)
        {
            if (_grid == null || _grid.CurrentCell == null || !_grid.IsCurrentCellInEditMode) return;
            GridColumn column = ColumnOf(_grid.CurrentCell.ColumnIndex);
            // CellValueChanging gets the editing control's Text here, a string even in a numeric
            // column. DevExpress gives the editor's edit value.
            if (column != null && CellValueChanging != null)
                CellValueChanging(this, new CellValueChangedEventArgs(_grid.CurrentCell.RowIndex, column, ((Control)sender).Text));
        }

        private void Grid_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (ValidatingEditor == null || !_grid.IsCurrentCellInEditMode) return;
            GridColumn column = ColumnOf(e.ColumnIndex);
            if (column == null) return;
            // ValidatingEditor gets the cell's formatted value here, which is text in a text
            // column. A Value that the handler changes is not read back. DevExpress passes the
            // editor's edit value and posts a changed e.Value.
            BaseContainerValidateEditorEventArgs args = new BaseContainerValidateEditorEventArgs(e.FormattedValue);
            ValidatingEditor(this, args);
            if (!args.Valid)
            {
                e.Cancel = true;
                _grid.Rows[e.RowIndex].ErrorText = args.ErrorText;
            }
            else
            {
                _grid.Rows[e.RowIndex].ErrorText = string.Empty;
            }
        }

        private void Grid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (_editingControl != null)
            {
                _editingControl.TextChanged -= EditingControl_TextChanged;
                _editingControl = null;
            }
            if (HiddenEditor != null) HiddenEditor(this, EventArgs.Empty);
            // Here ValidateRow is raised each time a cell edit ends, and the handler's Valid flag
            // is never read, so an invalid row stays as posted and focus can leave it. DevExpress
            // raises it when a modified row loses focus and keeps the focus there while the row is
            // invalid.
            if (ValidateRow != null && e.RowIndex >= 0)
            {
                ValidateRowEventArgs args = new ValidateRowEventArgs(e.RowIndex, GetRow(e.RowIndex));
                ValidateRow(this, args);
            }
        }

        private void Grid_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            if (_grid.IsCurrentCellDirty) CommitCheckCell();
        }

        /// <summary>Posts a toggled check box cell at once, raising the changing and check item events first.</summary>
        private void CommitCheckCell()
        {
            DataGridViewCheckBoxCell cell = _grid.CurrentCell as DataGridViewCheckBoxCell;
            if (cell == null || !_grid.IsCurrentCellInEditMode && !_grid.IsCurrentCellDirty) return;
            bool newState = cell.EditedFormattedValue is bool && (bool)cell.EditedFormattedValue;
            int rowHandle = cell.RowIndex;
            GridColumn column = ColumnOf(cell.ColumnIndex);
            if (column == null)
            {
                if (SelectorColumnTag.Equals(_grid.Columns[cell.ColumnIndex].Tag) && _selected.Contains(rowHandle) != newState) _grid.EndEdit();
                return;
            }
            RepositoryItemCheckEdit item = GetCellEdit(rowHandle, column) as RepositoryItemCheckEdit;
            if (IsChecked(item, GetRowCellValue(rowHandle, column)) == newState) return;
            object value = CheckValue(item, newState);
            if (CellValueChanging != null) CellValueChanging(this, new CellValueChangedEventArgs(rowHandle, column, value));
            RaiseCheckEditEvents(item, value);
            _grid.EndEdit();
        }

        private void Grid_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
            GridColumn column = ColumnOf(e.ColumnIndex);
            if (column != null && OnColumnHeaderClick(e, column)) return;
            if (column == null || !AllowSort || column.OptionsColumn.AllowSort == DefaultBoolean.False) return;
            if (StartSorting != null) StartSorting(this, EventArgs.Empty);
            ColumnSortOrder order = column.SortOrder == ColumnSortOrder.Ascending ? ColumnSortOrder.Descending : ColumnSortOrder.Ascending;
            BeginUpdate();
            try
            {
                // Only Shift is handled here: without it, other ungrouped columns lose their sort;
                // with it, this column is added to them. DevExpress also removes a column's sort
                // on Ctrl+click, which this stub does not do.
                if ((Control.ModifierKeys & Keys.Shift) == 0)
                {
                    foreach (GridColumn other in _columns)
                    {
                        if (other != column && other.GroupIndex < 0) other.SetSortOrder(ColumnSortOrder.None, -1);
                    }
                }
                column.SetSortOrder(order, column.SortIndex >= 0 ? column.SortIndex : _columns.Cast<GridColumn>().Count(c => c.SortOrder != ColumnSortOrder.None));
            }
            finally
            {
                EndUpdate();
            }
            if (EndSorting != null) EndSorting(this, EventArgs.Empty);
        }

        internal virtual bool AllowSort { get { return true; } }

        /// <summary>A click on a column header; true when the view handled it (the column is not sorted then).</summary>
        internal virtual bool OnColumnHeaderClick(DataGridViewCellMouseEventArgs e, GridColumn column)
        {
            return false;
        }

        /// <summary>The view's own filter with the column's equality/blank conditions replaced by the given one.</summary>
        internal void SetColumnFilter(GridColumn column, CriteriaOperator filter)
        {
            List<CriteriaOperator> parts = new List<CriteriaOperator>();
            CriteriaOperator current = SafeParse(_activeFilterString);
            GroupOperator group = current as GroupOperator;
            if (group != null && group.OperatorType == GroupOperatorType.And) parts.AddRange(group.Operands);
            else if (!ReferenceEquals(current, null)) parts.Add(current);
            parts.RemoveAll(part => IsColumnFilter(part, column.FieldName));
            if (!ReferenceEquals(filter, null)) parts.Add(filter);
            ActiveFilterCriteria = parts.Count == 0 ? null : parts.Count == 1 ? parts[0] : new GroupOperator(GroupOperatorType.And, parts);
        }

        private static bool IsColumnFilter(CriteriaOperator part, string fieldName)
        {
            BinaryOperator binary = part as BinaryOperator;
            if (binary != null) part = binary.OperatorType == BinaryOperatorType.Equal ? binary.LeftOperand : null;
            UnaryOperator unary = part as UnaryOperator;
            if (unary != null) part = unary.OperatorType == UnaryOperatorType.IsNull ? unary.Operand : null;
            FunctionOperator function = part as FunctionOperator;
            if (function != null) part = function.OperatorType == FunctionOperatorType.IsNullOrEmpty && function.Operands.Count == 1 ? function.Operands[0] : null;
            OperandProperty property = part as OperandProperty;
            return property != null && property.PropertyName == fieldName;
        }

        private void Grid_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            if (_syncing > 0) return;
            GridColumn column = e.Column.Tag as GridColumn;
            if (column == null) return;
            column.SetWidth(e.Column.Width);
            if (ColumnWidthChanged != null) ColumnWidthChanged(this, new ColumnEventArgs(column));
        }

        private void Grid_ColumnDisplayIndexChanged(object sender, DataGridViewColumnEventArgs e)
        {
            if (_syncing > 0) return;
            _syncing++;
            try
            {
                int visibleIndex = 0;
                foreach (DataGridViewColumn gridColumn in _grid.Columns.Cast<DataGridViewColumn>().OrderBy(c => c.DisplayIndex))
                {
                    GridColumn column = gridColumn.Tag as GridColumn;
                    if (column != null) column.SetVisibleIndex(visibleIndex++);
                }
            }
            finally
            {
                _syncing--;
            }
            GridColumn moved = e.Column.Tag as GridColumn;
            if (moved != null && ColumnPositionChanged != null) ColumnPositionChanged(this, new ColumnEventArgs(moved));
        }

        private void Grid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0 || e.RowIndex >= _rows.Length) return;
            GridColumn column = ColumnOf(e.ColumnIndex);
            if (column == null) return;
            AppearanceObject appearance = GetCellAppearance(e.RowIndex, column);
            if (appearance == null) return;
            if (!appearance.BackColor.IsEmpty) e.CellStyle.BackColor = appearance.BackColor;
            if (!appearance.ForeColor.IsEmpty) e.CellStyle.ForeColor = appearance.ForeColor;
            if (appearance.Options.UseFont) e.CellStyle.Font = appearance.Font;
            if (appearance.TextOptions.HAlignment == HorzAlignment.Far) e.CellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            else if (appearance.TextOptions.HAlignment == HorzAlignment.Center) e.CellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
        }

        /// <summary>The appearance of a cell from the view's rows, format conditions, column and style events.</summary>
        internal virtual AppearanceObject GetCellAppearance(int rowHandle, GridColumn column)
        {
            AppearanceObject appearance = new AppearanceObject();
            CopyAppearance(column.AppearanceCell, appearance);
            foreach (StyleFormatCondition condition in _formatConditions)
            {
                if (!condition.Enabled) continue;
                GridColumn target = condition.Column;
                if (target == null && !condition.ApplyToRow) continue;
                if (!condition.ApplyToRow && target != column) continue;
                object value = target == null ? null : GetRowCellValue(rowHandle, target);
                if (condition.Fits(value, GetDataSourceRowIndex(rowHandle), this)) CopyAppearance(condition.Appearance, appearance);
            }
            return appearance;
        }

        internal static void CopyAppearance(AppearanceObject source, AppearanceObject target)
        {
            if (source == null) return;
            if (!source.BackColor.IsEmpty) target.BackColor = source.BackColor;
            if (!source.BackColor2.IsEmpty) target.BackColor2 = source.BackColor2;
            if (!source.ForeColor.IsEmpty) target.ForeColor = source.ForeColor;
            if (source.Options.UseFont) target.Font = source.Font;
            if (source.TextOptions.HAlignment != HorzAlignment.Default) target.TextOptions.HAlignment = source.TextOptions.HAlignment;
        }

        internal virtual void Grid_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
        }

        private void Grid_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex < 0) return;
            GridColumn column = ColumnOf(e.ColumnIndex);
            OnRowCellClick(e, column);
        }

        internal virtual void OnRowCellClick(DataGridViewCellMouseEventArgs e, GridColumn column)
        {
        }

        private void Grid_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0) return;
            if (_grid.CurrentCell is DataGridViewCheckBoxCell && _grid.CurrentCell.ColumnIndex == e.ColumnIndex && _grid.CurrentCell.RowIndex == e.RowIndex)
            {
                CommitCheckCell();
                return;
            }
            GridColumn column = ColumnOf(e.ColumnIndex);
            if (column == null) return;
            RepositoryItemHyperLinkEdit link = GetCellEdit(e.RowIndex, column) as RepositoryItemHyperLinkEdit;
            if (link == null || !IsColumnEditable(column)) return;
            DevExpress.XtraEditors.Controls.OpenLinkEventArgs args = new DevExpress.XtraEditors.Controls.OpenLinkEventArgs(GetRowCellValue(e.RowIndex, column));
            link.RaiseOpenLink(args);
            string target = args.EditValue as string;
            if (args.Handled || string.IsNullOrEmpty(target)) return;
            try
            {
                System.Diagnostics.Process.Start(target);
            }
            catch (Exception)
            {
            }
        }

        private void Grid_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            e.ThrowException = false;
        }

        // ----- editor -----

        public void ShowEditor()
        {
            if (_grid != null && _grid.CurrentCell != null && !_grid.CurrentCell.ReadOnly) _grid.BeginEdit(true);
        }

        public void HideEditor()
        {
            if (_grid != null && _grid.IsCurrentCellInEditMode) _grid.CancelEdit();
        }

        public void CloseEditor()
        {
            if (_grid != null && _grid.IsCurrentCellInEditMode) _grid.EndEdit();
        }

        public bool PostEditor()
        {
            if (_grid != null && _grid.IsCurrentCellInEditMode) return _grid.EndEdit();
            return true;
        }

        public bool UpdateCurrentRow()
        {
            // UpdateCurrentRow only posts the active cell editor here. DevExpress also validates
            // the focused row and saves it to the data source.
            return PostEditor();
        }

        public void CancelUpdateCurrentRow()
        {
            // CancelUpdateCurrentRow only drops the cell that is being edited here. Values already
            // pushed to the data source stay, whereas DevExpress cancels all the changes made to
            // the current row.
            HideEditor();
        }

        // ----- drag and drop of columns -----

        internal bool RaiseDragObjectStart(object dragObject)
        {
            if (DragObjectStart == null) return true;
            DragObjectStartEventArgs e = new DragObjectStartEventArgs(dragObject);
            DragObjectStart(this, e);
            return e.Allow;
        }

        // ----- export -----

        /// <summary>Writes the visible columns and rows to a text file, one row a line.</summary>
        internal void ExportToText(string filePath, string separator)
        {
            List<GridColumn> columns = VisibleColumnsInOrder();
            using (StreamWriter writer = new StreamWriter(filePath, false, Encoding.UTF8))
            {
                writer.WriteLine(string.Join(separator, columns.Select(c => Escape(c.GetCaption(), separator))));
                for (int handle = 0; handle < _rows.Length; handle++)
                {
                    int row = handle;
                    writer.WriteLine(string.Join(separator, columns.Select(c => Escape(GetRowCellDisplayText(row, c), separator))));
                }
            }
        }

        private static string Escape(string text, string separator)
        {
            if (text.Contains(separator) || text.Contains("\"") || text.Contains("\n"))
                return "\"" + text.Replace("\"", "\"\"") + "\"";
            return text;
        }

        public void ExportToCsv(string filePath)
        {
            ExportToText(filePath, ",");
        }

        public void ExportToText(string filePath)
        {
            ExportToText(filePath, "\t");
        }

        // ----- layout -----

        /// <summary>Writes the columns' order, width, visibility and sort under a registry key.</summary>
        public void SaveLayoutToRegistry(string path)
        {
            // Only five numbers per column are kept here: visible index, width, sort order, sort
            // index and group index, as one semicolon-separated string under the column's name.
            // DevExpress stores the whole view layout in its own format.
            using (Microsoft.Win32.RegistryKey key = OpenLayoutKey(path, true))
            {
                if (key == null) return;
                foreach (GridColumn column in _columns)
                {
                    key.SetValue(LayoutName(column), string.Join(";", column.VisibleIndex, column.Width, (int)column.SortOrder, column.SortIndex, column.GroupIndex));
                }
            }
        }

        public void SaveLayoutToRegistry(string path, OptionsLayoutBase options)
        {
            // The options argument is ignored in this stub. DevExpress uses it to choose which
            // parts of the layout to store.
            SaveLayoutToRegistry(path);
        }

        public void RestoreLayoutFromRegistry(string path, OptionsLayoutBase options)
        {
            // The options argument is ignored here as well. DevExpress uses it to choose which
            // saved parts to restore.
            RestoreLayoutFromRegistry(path);
        }

        public void RestoreLayoutFromRegistry(string path)
        {
            using (Microsoft.Win32.RegistryKey key = OpenLayoutKey(path, false))
            {
                if (key == null) return;
                BeginUpdate();
                try
                {
                    foreach (GridColumn column in _columns)
                    {
                        string text = key.GetValue(LayoutName(column)) as string;
                        if (text == null) continue;
                        string[] parts = text.Split(';');
                        int visibleIndex, width, sortOrder, sortIndex, groupIndex;
                        if (parts.Length < 5 || !int.TryParse(parts[0], out visibleIndex) || !int.TryParse(parts[1], out width)
                            || !int.TryParse(parts[2], out sortOrder) || !int.TryParse(parts[3], out sortIndex) || !int.TryParse(parts[4], out groupIndex))
                            continue;
                        column.VisibleIndex = visibleIndex;
                        column.Width = width;
                        column.SetSortOrder((ColumnSortOrder)sortOrder, sortIndex);
                        column.GroupIndex = groupIndex;
                    }
                }
                finally
                {
                    EndUpdate();
                }
            }
        }

        private static string LayoutName(GridColumn column)
        {
            return string.IsNullOrEmpty(column.Name) ? column.FieldName ?? column.AbsoluteIndex.ToString(CultureInfo.InvariantCulture) : column.Name;
        }

        private static Microsoft.Win32.RegistryKey OpenLayoutKey(string path, bool write)
        {
            if (string.IsNullOrEmpty(path)) return null;
            string subKey = path;
            if (subKey.StartsWith("HKEY_CURRENT_USER\\", StringComparison.OrdinalIgnoreCase)) subKey = subKey.Substring(18);
            try
            {
                return write ? Microsoft.Win32.Registry.CurrentUser.CreateSubKey(subKey) : Microsoft.Win32.Registry.CurrentUser.OpenSubKey(subKey);
            }
            catch (Exception)
            {
                return null;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) DetachFromGrid();
            base.Dispose(disposing);
        }
    }

    /// <summary>The filter of a view, in the criteria language.</summary>
    public class ViewFilter
    {
        private readonly ColumnView _view;

        public event EventHandler Changed;

        internal ViewFilter(ColumnView view)
        {
            _view = view;
        }

        public string Expression { get { return _view.ActiveFilterString; } }

        public CriteriaOperator Criteria { get { return _view.ActiveFilterCriteria; } }

        /// <summary>
        /// Here Count is 1 for any non-empty filter string and 0 otherwise. A DevExpress ViewFilter
        /// holds one entry for each filtered column.
        /// </summary>
        public int Count { get { return string.IsNullOrEmpty(_view.ActiveFilterString) ? 0 : 1; } }

        public bool IsEmpty { get { return Count == 0; } }

        public void Clear()
        {
            _view.ActiveFilterString = string.Empty;
        }

        internal void RaiseChanged()
        {
            if (Changed != null) Changed(this, EventArgs.Empty);
        }
    }

    public class ColumnViewOptionsBehavior
    {
        private bool _editable = true;
        private bool _readOnly;

        internal event EventHandler Changed;

        public ColumnViewOptionsBehavior()
        {
            AutoPopulateColumns = true;
            AllowIncrementalSearch = false;
            FocusLeaveOnTab = false;
        }

        public bool Editable { get { return _editable; } set { _editable = value; OnChanged(); } }
        public bool ReadOnly { get { return _readOnly; } set { _readOnly = value; OnChanged(); } }
        /// <summary>
        /// Of these options, ColumnView reads only Editable, ReadOnly and AutoPopulateColumns. The
        /// others are stored but change nothing in this class, while DevExpress acts on them, for
        /// example AllowAddRows, AllowDeleteRows and EditorShowMode.
        /// </summary>
        public bool AutoPopulateColumns { get; set; }
        public bool AllowIncrementalSearch { get; set; }
        public bool FocusLeaveOnTab { get; set; }
        public DevExpress.Utils.DefaultBoolean AllowAddRows { get; set; }
        public DevExpress.Utils.DefaultBoolean AllowDeleteRows { get; set; }
        public bool AutoSelectAllInEditor { get; set; }
        public bool ImmediateUpdateRowPosition { get; set; }
        public bool CopyToClipboardWithColumnHeaders { get; set; }
        public bool AutoExpandAllGroups { get; set; }
        public bool AllowFixedGroups { get; set; }
        public bool AllowPartialRedrawOnScrolling { get; set; }
        public bool AllowValidationErrors { get; set; }
        public bool KeepFocusedRowOnUpdate { get; set; }
        public bool SmartVertScrollBar { get; set; }
        public EditorShowMode EditorShowMode { get; set; }
        public CacheRowValuesMode CacheValuesOnRowUpdating { get; set; }

        private void OnChanged()
        {
            if (Changed != null) Changed(this, EventArgs.Empty);
        }
    }

    public enum EditorShowMode { Default, MouseDown, MouseUp, Click, MouseDownFocused }

    public enum CacheRowValuesMode { CacheAll, Disabled }

    public class ColumnViewOptionsFilter
    {
        /// <summary>
        /// ColumnView never reads these filter options in this stub. In DevExpress they govern the
        /// filter editor and the column filter popups.
        /// </summary>
        public ColumnViewOptionsFilter()
        {
            AllowFilterEditor = true;
            AllowMRUFilterList = true;
            AllowColumnMRUFilterList = true;
        }

        public bool AllowFilterEditor { get; set; }
        public bool AllowMRUFilterList { get; set; }
        public bool AllowColumnMRUFilterList { get; set; }
        public bool UseNewCustomFilterDialog { get; set; }
        public bool ShowAllTableValuesInFilterPopup { get; set; }
        public bool AllowFilterIncrementalSearch { get; set; }
        public int MRUFilterListCount { get; set; }
        public int MRUFilterListPopupCount { get; set; }
        public int MRUColumnFilterListCount { get; set; }
        public DevExpress.Utils.DefaultBoolean ColumnFilterPopupMode { get; set; }
        public bool FilterEditorUseMenuForOperandsAndOperators { get; set; }
        public bool AllowAutoFilterConditionChange { get; set; }
        public DevExpress.Utils.DefaultBoolean ShowCustomFunctions { get; set; }
    }

    public class ColumnViewOptionsLayout
    {
        private readonly OptionsColumnLayout _columns = new OptionsColumnLayout();

        public OptionsColumnLayout Columns { get { return _columns; } }
        public bool StoreAllOptions { get; set; }
        public bool StoreAppearance { get; set; }
        public bool StoreDataSettings { get; set; }
        public bool StoreVisualOptions { get; set; }
        public string LayoutVersion { get; set; }
    }

    public class OptionsColumnLayout
    {
        public OptionsColumnLayout()
        {
            AddNewColumns = true;
            RemoveOldColumns = true;
            StoreLayout = true;
        }

        public bool AddNewColumns { get; set; }
        public bool RemoveOldColumns { get; set; }
        public bool StoreLayout { get; set; }
        public bool StoreAppearance { get; set; }
        public bool StoreAllOptions { get; set; }
    }
}
