// Stands in for DevExpress.XtraGrid.Columns: a view's columns, bound to a field of the data source by
// FieldName, with their caption, position, width, sort, editor, format and options.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Columns
{
    public enum FixedStyle { None, Left, Right }

    public enum AutoFilterCondition { Default, Like, Equals, Contains, BeginsWith, EndsWith, DoesNotContain, DoesNotEqual, Greater, GreaterOrEqual, Less, LessOrEqual }

    public class GridColumn : Component
    {
        private ColumnView _view;
        private string _caption = string.Empty;
        private string _fieldName = string.Empty;
        private int _visibleIndex = -1;
        private int _width = 75;
        private int _minWidth = 20;
        private ColumnSortOrder _sortOrder = ColumnSortOrder.None;
        private int _sortIndex = -1;
        private int _groupIndex = -1;
        private RepositoryItem _columnEdit;
        private FixedStyle _fixed;
        private readonly OptionsColumn _optionsColumn = new OptionsColumn();
        private readonly OptionsColumnFilter _optionsFilter = new OptionsColumnFilter();
        private readonly FormatInfo _displayFormat = new FormatInfo();
        private readonly AppearanceObject _appearanceCell = new AppearanceObject();
        private readonly AppearanceObject _appearanceHeader = new AppearanceObject();
        private readonly GridColumnSummaryItemCollection _summary;
        private UnboundColumnType _unboundType = UnboundColumnType.Bound;

        public GridColumn()
        {
            _summary = new GridColumnSummaryItemCollection(this);
            _optionsColumn.Changed += delegate { OnChanged(); };
            _appearanceHeader.Changed += delegate { OnChanged(); };
        }

        public ColumnView View { get { return _view; } }

        internal void SetView(ColumnView view)
        {
            _view = view;
        }

        public string Name { get; set; }

        public object Tag { get; set; }

        public string Caption
        {
            get { return _caption; }
            set { _caption = value ?? string.Empty; OnChanged(); }
        }

        public string CustomizationCaption { get; set; }

        public string FieldName
        {
            get { return _fieldName; }
            set
            {
                _fieldName = value ?? string.Empty;
                if (_view != null) _view.OnColumnsChanged();
            }
        }

        public string FieldNameSortGroup { get; set; }

        public string ToolTip { get; set; }

        /// <summary>The caption shown in the header: Caption, or a caption made from FieldName.</summary>
        public string GetCaption()
        {
            return string.IsNullOrEmpty(_caption) ? ColumnView.MakeCaption(_fieldName) : _caption;
        }

        public override string ToString()
        {
            return GetCaption();
        }

        public bool Visible
        {
            get { return _visibleIndex >= 0; }
            set
            {
                if (value == Visible) return;
                if (value)
                {
                    int next = 0;
                    if (_view != null)
                    {
                        foreach (GridColumn column in _view.Columns)
                        {
                            if (column != this && column.Visible) next = Math.Max(next, column.VisibleIndex + 1);
                        }
                    }
                    _visibleIndex = next;
                }
                else
                {
                    _visibleIndex = -1;
                }
                OnChanged();
            }
        }

        public int VisibleIndex
        {
            get { return _visibleIndex; }
            set
            {
                if (value < -1) value = -1;
                if (_visibleIndex == value) return;
                _visibleIndex = value;
                OnChanged();
            }
        }

        internal void SetVisibleIndex(int visibleIndex)
        {
            _visibleIndex = visibleIndex;
        }

        public int AbsoluteIndex
        {
            get { return _view == null ? -1 : _view.Columns.IndexOf(this); }
        }

        public int ColumnHandle { get { return AbsoluteIndex; } }

        public int Width
        {
            get { return _width; }
            set
            {
                if (value < _minWidth) value = _minWidth;
                if (MaxWidth > 0 && value > MaxWidth) value = MaxWidth;
                if (_width == value) return;
                _width = value;
                OnChanged();
            }
        }

        internal void SetWidth(int width)
        {
            _width = width;
        }

        public int MinWidth
        {
            get { return _minWidth; }
            set
            {
                _minWidth = Math.Max(0, value);
                if (_width < _minWidth) _width = _minWidth;
                OnChanged();
            }
        }

        public int MaxWidth { get; set; }

        public int VisibleWidth { get { return Visible ? _width : 0; } }

        public void BestFit()
        {
            if (_view == null) return;
            DevExpress.XtraGrid.Views.Grid.GridView grid = _view as DevExpress.XtraGrid.Views.Grid.GridView;
            if (grid != null) grid.BestFitColumn(this);
        }

        public RepositoryItem ColumnEdit
        {
            get { return _columnEdit; }
            set { _columnEdit = value; OnChanged(); }
        }

        /// <summary>
        /// RealColumnEdit returns only ColumnEdit here, so it gives null when no editor is
        /// assigned, unlike DevExpress, which falls back to the default editor for the column's
        /// value type.
        /// </summary>
        public RepositoryItem RealColumnEdit { get { return _columnEdit; } }

        public Type ColumnType
        {
            get
            {
                PropertyDescriptor property = _view == null ? null : _view.FindProperty(_fieldName);
                if (property != null) return property.PropertyType;
                switch (_unboundType)
                {
                    case UnboundColumnType.Integer: return typeof(int);
                    case UnboundColumnType.Decimal: return typeof(decimal);
                    case UnboundColumnType.DateTime: return typeof(DateTime);
                    case UnboundColumnType.String: return typeof(string);
                    case UnboundColumnType.Boolean: return typeof(bool);
                    default: return typeof(object);
                }
            }
        }

        public bool ReadOnly { get { return _optionsColumn.ReadOnly; } }

        public FixedStyle Fixed
        {
            get { return _fixed; }
            set { _fixed = value; OnChanged(); }
        }

        public OptionsColumn OptionsColumn { get { return _optionsColumn; } }

        public OptionsColumnFilter OptionsFilter { get { return _optionsFilter; } }

        public FormatInfo DisplayFormat { get { return _displayFormat; } }

        public AppearanceObject AppearanceCell { get { return _appearanceCell; } }

        public AppearanceObject AppearanceHeader { get { return _appearanceHeader; } }

        public ColumnSortOrder SortOrder
        {
            get { return _sortOrder; }
            set
            {
                int index = _sortIndex;
                if (value != ColumnSortOrder.None && index < 0 && _view != null)
                    index = _view.Columns.Cast<GridColumn>().Count(c => c != this && c.SortOrder != ColumnSortOrder.None);
                SetSortOrder(value, index);
            }
        }

        public int SortIndex
        {
            get { return _sortIndex; }
            set { SetSortOrder(value < 0 ? ColumnSortOrder.None : (_sortOrder == ColumnSortOrder.None ? ColumnSortOrder.Ascending : _sortOrder), value); }
        }

        internal void SetSortOrder(ColumnSortOrder order, int index)
        {
            if (order == ColumnSortOrder.None) index = -1;
            if (_sortOrder == order && _sortIndex == index) return;
            _sortOrder = order;
            _sortIndex = index;
            if (_view != null)
            {
                _view.OnColumnSortChanged();
                _view.RaiseColumnChanged(this);
            }
        }

        public ColumnSortMode SortMode { get; set; }

        public ColumnFilterMode FilterMode { get; set; }

        public int GroupIndex
        {
            get { return _groupIndex; }
            set
            {
                if (value < -1) value = -1;
                if (_groupIndex == value) return;
                _groupIndex = value;
                if (value >= 0 && _sortOrder == ColumnSortOrder.None) _sortOrder = ColumnSortOrder.Ascending;
                if (_view != null) _view.OnColumnSortChanged();
            }
        }

        public void UnGroup()
        {
            GroupIndex = -1;
        }

        public int GroupInterval { get; set; }

        public UnboundColumnType UnboundType
        {
            get { return _unboundType; }
            set { _unboundType = value; if (_view != null) _view.OnColumnsChanged(); }
        }

        public string UnboundExpression { get; set; }

        public ShowButtonModeEnum ShowButtonMode { get; set; }

        public int ImageIndex { get; set; }

        public System.Drawing.StringAlignment ImageAlignment { get; set; }

        public GridColumnSummaryItemCollection Summary { get { return _summary; } }

        /// <summary>The first summary of the column, created when first asked for.</summary>
        public GridColumnSummaryItem SummaryItem
        {
            get
            {
                if (_summary.Count == 0) _summary.Add(new GridColumnSummaryItem());
                return _summary[0];
            }
        }

        public string SummaryText { get { return _summary.Count == 0 ? string.Empty : _summary[0].GetDisplayText(); } }

        public bool IsFilterRowEditable { get { return true; } }

        /// <summary>
        /// ClearFilter has an empty body in this stub, so the column's filter stays as it was,
        /// unlike DevExpress, where it removes the filter applied to the column.
        /// </summary>
        public void ClearFilter()
        {
        }

        public void Resize(int newWidth)
        {
            Width = newWidth;
        }

        private void OnChanged()
        {
            if (_view != null) _view.RaiseColumnChanged(this);
        }
    }

    public class OptionsColumn
    {
        private bool _allowEdit = true;
        private bool _readOnly;
        private bool _allowSize = true;
        private bool _fixedWidth;

        internal event EventHandler Changed;

        public OptionsColumn()
        {
            AllowFocus = true;
            AllowGroup = DefaultBoolean.Default;
            AllowMove = true;
            AllowShowHide = true;
            AllowSort = DefaultBoolean.Default;
            Printable = DefaultBoolean.Default;
            ShowCaption = true;
            ShowInCustomizationForm = true;
            ShowInExpressionEditor = true;
            AllowIncrementalSearch = true;
            AllowMerge = DefaultBoolean.Default;
            TabStop = true;
        }

        public bool AllowEdit { get { return _allowEdit; } set { _allowEdit = value; OnChanged(); } }
        public bool ReadOnly { get { return _readOnly; } set { _readOnly = value; OnChanged(); } }
        public bool AllowSize { get { return _allowSize; } set { _allowSize = value; OnChanged(); } }
        public bool FixedWidth { get { return _fixedWidth; } set { _fixedWidth = value; OnChanged(); } }
        public bool AllowFocus { get; set; }
        public DefaultBoolean AllowGroup { get; set; }
        public bool AllowMove { get; set; }
        public bool AllowShowHide { get; set; }
        public DefaultBoolean AllowSort { get; set; }
        public DefaultBoolean Printable { get; set; }
        public bool ShowCaption { get; set; }
        public bool ShowInCustomizationForm { get; set; }
        public bool ShowInExpressionEditor { get; set; }
        public bool AllowIncrementalSearch { get; set; }
        public DefaultBoolean AllowMerge { get; set; }
        public bool TabStop { get; set; }
        public bool ImmediateUpdateRowPosition { get; set; }

        private void OnChanged()
        {
            if (Changed != null) Changed(this, EventArgs.Empty);
        }
    }

    public class OptionsColumnFilter
    {
        public OptionsColumnFilter()
        {
            AllowFilter = true;
            AllowAutoFilter = true;
            ShowEmptyDateFilter = true;
        }

        public bool AllowFilter { get; set; }
        public bool AllowAutoFilter { get; set; }
        public AutoFilterCondition AutoFilterCondition { get; set; }
        public bool ImmediateUpdateAutoFilter { get; set; }
        public DefaultBoolean ImmediateUpdatePopupDateFilterOnCheck { get; set; }
        public DefaultBoolean ImmediateUpdatePopupDateFilterOnDateChange { get; set; }
        public bool ShowEmptyDateFilter { get; set; }
        public bool ShowBlanksFilterItems { get; set; }
        public bool AllowFilterModeChanging { get; set; }
        public DefaultBoolean ShowAutoFilterConditionsButton { get; set; }
    }

    /// <summary>The columns of a view; adding or removing one lays the view out again.</summary>
    public class GridColumnCollection : CollectionBase, IEnumerable<GridColumn>
    {
        private readonly ColumnView _view;

        public GridColumnCollection(ColumnView view)
        {
            _view = view;
        }

        public ColumnView View { get { return _view; } }

        public GridColumn this[int index] { get { return (GridColumn)List[index]; } }

        public GridColumn this[string fieldName] { get { return ColumnByFieldName(fieldName); } }

        public GridColumn ColumnByFieldName(string fieldName)
        {
            foreach (GridColumn column in List)
            {
                if (column.FieldName == fieldName) return column;
            }
            foreach (GridColumn column in List)
            {
                if (string.Equals(column.FieldName, fieldName, StringComparison.OrdinalIgnoreCase)) return column;
            }
            return null;
        }

        public GridColumn ColumnByName(string columnName)
        {
            foreach (GridColumn column in List)
            {
                if (column.Name == columnName) return column;
            }
            return null;
        }

        public GridColumn Add()
        {
            GridColumn column = new GridColumn();
            Add(column);
            return column;
        }

        public int Add(GridColumn column)
        {
            if (List.Contains(column)) return List.IndexOf(column);
            return List.Add(column);
        }

        public void AddRange(GridColumn[] columns)
        {
            foreach (GridColumn column in columns) Add(column);
        }

        public GridColumn AddField(string fieldName)
        {
            GridColumn column = new GridColumn();
            column.FieldName = fieldName;
            Add(column);
            return column;
        }

        public GridColumn AddVisible(string fieldName)
        {
            GridColumn column = AddField(fieldName);
            column.Visible = true;
            return column;
        }

        public GridColumn AddVisible(string fieldName, string caption)
        {
            GridColumn column = AddVisible(fieldName);
            column.Caption = caption;
            return column;
        }

        public void Insert(int index, GridColumn column)
        {
            List.Insert(index, column);
        }

        public void Remove(GridColumn column)
        {
            List.Remove(column);
        }

        public bool Contains(GridColumn column)
        {
            return List.Contains(column);
        }

        public int IndexOf(GridColumn column)
        {
            return List.IndexOf(column);
        }

        protected override void OnInsertComplete(int index, object value)
        {
            ((GridColumn)value).SetView(_view);
            if (_view != null)
            {
                _view.RaiseColumnAdded((GridColumn)value);
                _view.OnColumnsChanged();
            }
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            ((GridColumn)value).SetView(null);
            if (_view != null) _view.OnColumnsChanged();
        }

        protected override void OnClear()
        {
            foreach (GridColumn column in List) column.SetView(null);
        }

        protected override void OnClearComplete()
        {
            if (_view != null) _view.OnColumnsChanged();
        }

        IEnumerator<GridColumn> IEnumerable<GridColumn>.GetEnumerator()
        {
            foreach (GridColumn column in List) yield return column;
        }
    }

    public class GridColumnReadOnlyCollection : ReadOnlyCollectionBase, IEnumerable<GridColumn>
    {
        internal GridColumnReadOnlyCollection(IEnumerable<GridColumn> columns)
        {
            foreach (GridColumn column in columns) InnerList.Add(column);
        }

        public GridColumn this[int index] { get { return (GridColumn)InnerList[index]; } }

        IEnumerator<GridColumn> IEnumerable<GridColumn>.GetEnumerator()
        {
            foreach (GridColumn column in InnerList) yield return column;
        }
    }

    /// <summary>A column and the order a view sorts it in.</summary>
    public class GridColumnSortInfo
    {
        public GridColumnSortInfo(GridColumn column, ColumnSortOrder sortOrder)
        {
            Column = column;
            SortOrder = sortOrder;
        }

        public GridColumn Column { get; private set; }
        public ColumnSortOrder SortOrder { get; private set; }
    }

    /// <summary>The sorted columns of a view, in sort order; it reads and sets the columns' SortOrder.</summary>
    public class GridColumnSortInfoCollection : IEnumerable<GridColumnSortInfo>
    {
        private readonly ColumnView _view;

        internal GridColumnSortInfoCollection(ColumnView view)
        {
            _view = view;
        }

        private List<GridColumnSortInfo> Items
        {
            get
            {
                return _view.Columns.Cast<GridColumn>().Where(c => c.SortOrder != ColumnSortOrder.None)
                    .OrderBy(c => c.GroupIndex < 0 ? 1 : 0).ThenBy(c => c.GroupIndex).ThenBy(c => c.SortIndex)
                    .Select(c => new GridColumnSortInfo(c, c.SortOrder)).ToList();
            }
        }

        public int Count { get { return Items.Count; } }

        public GridColumnSortInfo this[int index] { get { return Items[index]; } }

        public GridColumnSortInfo this[GridColumn column] { get { return Items.FirstOrDefault(i => i.Column == column); } }

        public int GroupCount
        {
            get { return _view.Columns.Cast<GridColumn>().Count(c => c.GroupIndex >= 0); }
        }

        public void Add(GridColumnSortInfo info)
        {
            if (info.Column == null) return;
            if (!_view.Columns.Contains(info.Column)) _view.Columns.Add(info.Column);
            info.Column.SetSortOrder(info.SortOrder, Count);
        }

        public void Add(GridColumn column, ColumnSortOrder sortOrder)
        {
            Add(new GridColumnSortInfo(column, sortOrder));
        }

        public void AddRange(GridColumnSortInfo[] infos)
        {
            _view.BeginUpdate();
            try
            {
                foreach (GridColumnSortInfo info in infos) Add(info);
            }
            finally
            {
                _view.EndUpdate();
            }
        }

        public void ClearAndAddRange(GridColumnSortInfo[] infos)
        {
            _view.BeginUpdate();
            try
            {
                Clear();
                foreach (GridColumnSortInfo info in infos) Add(info);
            }
            finally
            {
                _view.EndUpdate();
            }
        }

        public void Clear()
        {
            _view.ClearSorting();
        }

        public void Remove(GridColumn column)
        {
            column.SetSortOrder(ColumnSortOrder.None, -1);
        }

        public IEnumerator<GridColumnSortInfo> GetEnumerator()
        {
            return Items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
