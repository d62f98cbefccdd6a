// Stands in for the DevExpress lookup editors (LookUpEdit, GridLookUpEdit, CheckedComboBoxEdit) and
// their repository items: a ComboBox or a drop-down list over the rows of a data source.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>Reads rows and field values from the data sources editors are bound to.</summary>
    internal static class DataSourceHelper
    {
        public static IList GetRows(object dataSource, string dataMember)
        {
            if (dataSource == null) return new object[0];
            IList list = ListBindingHelper.GetList(dataSource, dataMember ?? string.Empty) as IList;
            if (list != null) return list;
            IEnumerable enumerable = ListBindingHelper.GetList(dataSource, dataMember ?? string.Empty) as IEnumerable ?? dataSource as IEnumerable;
            if (enumerable != null && !(enumerable is string)) return enumerable.Cast<object>().ToList();
            return new[] { dataSource };
        }

        /// <summary>The value of a field (or a dotted path of fields) of a row; the row itself for an empty name.</summary>
        public static object GetValue(object row, string member)
        {
            object value;
            TryGetValue(row, member, out value);
            return value;
        }

        /// <summary>False when the row has no field of that name.</summary>
        public static bool TryGetValue(object row, string member, out object value)
        {
            value = row;
            if (row == null || string.IsNullOrEmpty(member)) return row != null;
            object current = row;
            foreach (string part in member.Split('.'))
            {
                if (current == null)
                {
                    value = null;
                    return true;
                }
                DataRowView rowView = current as DataRowView;
                if (rowView != null && rowView.Row.Table.Columns.Contains(part))
                {
                    current = rowView[part];
                    if (current is DBNull) current = null;
                    continue;
                }
                DataRow dataRow = current as DataRow;
                if (dataRow != null && dataRow.Table.Columns.Contains(part))
                {
                    current = dataRow[part];
                    if (current is DBNull) current = null;
                    continue;
                }
                PropertyDescriptor property = TypeDescriptor.GetProperties(current).Find(part, true);
                if (property == null)
                {
                    // A dotted name may be one column of a table.
                    value = null;
                    if (rowView != null && rowView.Row.Table.Columns.Contains(member)) value = rowView[member];
                    else if (dataRow != null && dataRow.Table.Columns.Contains(member)) value = dataRow[member];
                    else return false;
                    if (value is DBNull) value = null;
                    return true;
                }
                current = property.GetValue(current);
            }
            value = current is DBNull ? null : current;
            return true;
        }

        public static IEnumerable<string> GetFieldNames(object dataSource, string dataMember)
        {
            if (dataSource == null) return new string[0];
            PropertyDescriptorCollection properties = ListBindingHelper.GetListItemProperties(dataSource, dataMember ?? string.Empty, null);
            return properties.Cast<PropertyDescriptor>().Select(p => p.Name);
        }

        public static bool KeysEqual(object left, object right)
        {
            if (left == null || left is DBNull) return right == null || right is DBNull;
            if (right == null || right is DBNull) return false;
            if (Equals(left, right)) return true;
            if (left.GetType() != right.GetType() && left is IConvertible && right is IConvertible)
                return string.Equals(Convert.ToString(left, CultureInfo.InvariantCulture), Convert.ToString(right, CultureInfo.InvariantCulture));
            return false;
        }
    }

    public class LookUpEditBase : PopupBaseEdit
    {
        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemLookUpEditBase();
        }

        public new RepositoryItemLookUpEditBase Properties { get { return (RepositoryItemLookUpEditBase)base.Properties; } }

        public object GetSelectedDataRow()
        {
            return Properties.GetRowByKeyValue(EditValue);
        }

        public virtual int ItemIndex
        {
            get { return Properties.GetIndexByKeyValue(EditValue); }
            set
            {
                IList rows = Properties.GetRows();
                EditValue = value >= 0 && value < rows.Count ? Properties.GetKeyValue(rows[value]) : null;
            }
        }

        protected override string FormatEditText(object value)
        {
            return Properties.GetDisplayText(value);
        }

        /// <summary>A text names the row whose display text it is; the editor takes that row's value.</summary>
        protected override void SetEditorText(string text)
        {
            object key = Properties.GetKeyValueByDisplayText(text);
            if (key != null) EditValue = key;
            else if (InnerControl != null && InnerControl.Text != text && !(InnerControl is ComboBox)) InnerControl.Text = text;
        }

        protected override bool IsTextReadOnly()
        {
            return true;
        }

        protected override void OnInnerTextChanged()
        {
        }
    }

    public class LookUpEdit : LookUpEditBase
    {
        private ComboBox _comboBox;
        private bool _rebuilding;

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemLookUpEdit();
        }

        protected override Control CreateInnerControl()
        {
            _comboBox = new ComboBox();
            // A DropDownList combo box takes no typed text, so the editor only selects existing
            // rows; DevExpress's LookUpEdit by default also lets the user type to search the list.
            _comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            _comboBox.DrawItem += OnDrawItem;
            _comboBox.SelectedIndexChanged += delegate
            {
                if (IsUpdatingInner || _rebuilding) return;
                LookUpItem item = _comboBox.SelectedItem as LookUpItem;
                OnInnerEditValueChanged(item == null ? null : item.Key);
            };
            _comboBox.DropDown += delegate { Properties.RaisePopup(EventArgs.Empty); };
            _comboBox.DropDownClosed += delegate
            {
                Properties.RaiseCloseUp(new CloseUpEventArgs(EditValue));
                Properties.RaiseClosed(new ClosedEventArgs(PopupCloseMode.Normal));
            };
            return _comboBox;
        }

        public new RepositoryItemLookUpEdit Properties { get { return (RepositoryItemLookUpEdit)base.Properties; } }

        public event GetNotInListValueEventHandler GetNotInListValue { add { Properties.GetNotInListValue += value; } remove { Properties.GetNotInListValue -= value; } }

        public override bool IsPopupOpen { get { return _comboBox.DroppedDown; } }

        public override void ShowPopup()
        {
            if (!Properties.ReadOnly) _comboBox.DroppedDown = true;
        }

        public override void ClosePopup()
        {
            _comboBox.DroppedDown = false;
        }

        protected override bool ShowsButton(EditorButton button)
        {
            return button.Visible && button.Kind != ButtonPredefines.Combo && button.Kind != ButtonPredefines.DropDown;
        }

        protected override string GetEditorText()
        {
            return Properties.GetDisplayText(EditValue);
        }

        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            if (_comboBox == null) return;
            _comboBox.Enabled = !Properties.ReadOnly;
            _comboBox.MaxDropDownItems = Math.Max(1, Properties.DropDownRows);
            _rebuilding = true;
            try
            {
                _comboBox.BeginUpdate();
                _comboBox.Items.Clear();
                IList rows = Properties.GetRows();
                for (int i = 0; i < rows.Count; i++)
                    _comboBox.Items.Add(new LookUpItem(Properties.GetKeyValue(rows[i]), Properties.GetRowDisplayText(rows[i]), i));
                // With columns, the drop-down lists each row's visible columns side by side.
                int columnsWidth = 0;
                foreach (LookUpColumnInfo column in Properties.Columns) if (column.Visible) columnsWidth += ColumnWidth(column);
                _comboBox.DrawMode = columnsWidth > 0 ? DrawMode.OwnerDrawFixed : DrawMode.Normal;
                if (columnsWidth > 0) _comboBox.DropDownWidth = Math.Max(Width, Math.Max(Properties.PopupWidth, columnsWidth + 4));
                _comboBox.EndUpdate();
            }
            finally
            {
                _rebuilding = false;
            }
        }

        protected override void UpdateInnerControl()
        {
            if (_comboBox == null) return;
            int index = -1;
            for (int i = 0; i < _comboBox.Items.Count; i++)
            {
                if (DataSourceHelper.KeysEqual(((LookUpItem)_comboBox.Items[i]).Key, EditValue))
                {
                    index = i;
                    break;
                }
            }
            _comboBox.SelectedIndex = index;
        }

        private int ColumnWidth(LookUpColumnInfo column)
        {
            int measured = TextRenderer.MeasureText(column.Caption ?? column.FieldName ?? string.Empty, Font).Width + 12;
            return Math.Max(column.Width, measured);
        }

        private void OnDrawItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index < 0 || e.Index >= _comboBox.Items.Count) return;
            LookUpItem item = (LookUpItem)_comboBox.Items[e.Index];
            bool inList = (e.State & DrawItemState.ComboBoxEdit) == 0;
            if (!inList)
            {
                TextRenderer.DrawText(e.Graphics, item.Text, e.Font, e.Bounds, e.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
                return;
            }
            IList rows = Properties.GetRows();
            object row = item.RowIndex < rows.Count ? rows[item.RowIndex] : null;
            int left = e.Bounds.Left + 2;
            foreach (LookUpColumnInfo column in Properties.Columns)
            {
                if (!column.Visible) continue;
                int width = ColumnWidth(column);
                object value = Properties.GetColumnValue(row, item.RowIndex, column.FieldName);
                string text = value == null ? string.Empty
                    : column.FormatType != FormatType.None && !string.IsNullOrEmpty(column.FormatString)
                        ? new FormatInfo { FormatType = column.FormatType, FormatString = column.FormatString }.GetDisplayText(value)
                        : Convert.ToString(value, CultureInfo.CurrentCulture);
                TextRenderer.DrawText(e.Graphics, text, e.Font, new Rectangle(left, e.Bounds.Top, width - 4, e.Bounds.Height), e.ForeColor,
                    TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis
                    | (column.Alignment == HorzAlignment.Far ? TextFormatFlags.Right : column.Alignment == HorzAlignment.Center ? TextFormatFlags.HorizontalCenter : TextFormatFlags.Left));
                left += width;
            }
            e.DrawFocusRectangle();
        }

        private class LookUpItem
        {
            public LookUpItem(object key, string text, int rowIndex)
            {
                Key = key;
                Text = text;
                RowIndex = rowIndex;
            }

            public object Key { get; private set; }
            public string Text { get; private set; }
            public int RowIndex { get; private set; }

            public override string ToString()
            {
                return Text;
            }
        }
    }

    public class GridLookUpEditBase : LookUpEditBase
    {
        private DevExpress.XtraGrid.GridControl _popupGrid;
        private object _chosenKey;
        private bool _chosen;

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemGridLookUpEdit();
        }

        public new RepositoryItemGridLookUpEdit Properties { get { return (RepositoryItemGridLookUpEdit)base.Properties; } }

        protected override Control CreatePopupControl()
        {
            DevExpress.XtraGrid.Views.Grid.GridView view = Properties.View;
            _chosen = false;
            _popupGrid = new DevExpress.XtraGrid.GridControl();
            _popupGrid.MainView = view;
            _popupGrid.DataSource = Properties.DataSource;
            _popupGrid.Height = Math.Max(120, Properties.PopupFormSize.Height);
            view.RowClick -= OnPopupRowClick;
            view.RowClick += OnPopupRowClick;
            for (int handle = 0; handle < view.DataRowCount; handle++)
            {
                if (DataSourceHelper.KeysEqual(Properties.GetKeyValue(view.GetRow(handle)), EditValue))
                {
                    view.FocusedRowHandle = handle;
                    break;
                }
            }
            return _popupGrid;
        }

        private void OnPopupRowClick(object sender, DevExpress.XtraGrid.Views.Grid.RowClickEventArgs e)
        {
            object row = Properties.View.GetRow(e.RowHandle);
            if (row == null) return;
            _chosenKey = Properties.GetKeyValue(row);
            _chosen = true;
            ClosePopup();
        }

        protected override object GetPopupEditValue()
        {
            return _chosen ? _chosenKey : EditValue;
        }

        protected override void OnPopupClosed(PopupCloseMode mode)
        {
            Properties.View.RowClick -= OnPopupRowClick;
            base.OnPopupClosed(_chosen ? mode : PopupCloseMode.Cancel);
            if (_popupGrid != null)
            {
                _popupGrid.MainView = null;
                _popupGrid = null;
            }
        }
    }

    public class GridLookUpEdit : GridLookUpEditBase
    {
    }

    public enum CheckedComboBoxEditValueType { String, List, CSV }

    /// <summary>A drop-down of checked items; its value lists the checked values.</summary>
    public class CheckedComboBoxEdit : PopupBaseEdit
    {
        private CheckedListBox _popupList;

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemCheckedComboBoxEdit();
        }

        public new RepositoryItemCheckedComboBoxEdit Properties { get { return (RepositoryItemCheckedComboBoxEdit)base.Properties; } }

        protected override bool IsTextReadOnly()
        {
            return true;
        }

        protected override void OnInnerTextChanged()
        {
        }

        protected override string FormatEditText(object value)
        {
            return Properties.GetDisplayText(value);
        }

        protected override void UpdateInnerControl()
        {
            Properties.SynchronizeItems(EditValue);
            base.UpdateInnerControl();
        }

        public void CheckAll()
        {
            foreach (CheckedListBoxItem item in Properties.Items) item.CheckState = CheckState.Checked;
            RefreshEditValue();
        }

        public void SetEditValue(object value)
        {
            EditValue = value;
        }

        public void RefreshEditValue()
        {
            OnInnerEditValueChanged(Properties.GetCheckedItems());
        }

        protected override Control CreatePopupControl()
        {
            Properties.SynchronizeItems(EditValue);
            _popupList = new CheckedListBox();
            _popupList.CheckOnClick = true;
            foreach (CheckedListBoxItem item in Properties.GetAllItems())
                _popupList.Items.Add(item, item.CheckState);
            _popupList.Height = Math.Min(300, Math.Max(60, (_popupList.ItemHeight + 2) * Math.Max(1, _popupList.Items.Count) + 6));
            return _popupList;
        }

        protected override object GetPopupEditValue()
        {
            if (_popupList == null) return EditValue;
            for (int i = 0; i < _popupList.Items.Count; i++)
                ((CheckedListBoxItem)_popupList.Items[i]).CheckState = _popupList.GetItemCheckState(i);
            return Properties.GetCheckedItems();
        }

        protected override void OnPopupClosed(PopupCloseMode mode)
        {
            base.OnPopupClosed(mode);
            _popupList = null;
        }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public enum GridLookUpViewType { Default, GridView, CardView, LayoutView }

    public class RepositoryItemLookUpEditBase : RepositoryItemPopupBase
    {
        private static readonly object ProcessNewValueKey = new object();
        private object _dataSource;
        private string _displayMember = string.Empty;
        private string _valueMember = string.Empty;
        private IList _rows;

        public override string EditorTypeName { get { return "LookUpEditBase"; } }

        public object DataSource
        {
            get { return _dataSource; }
            set
            {
                IBindingList oldList = _dataSource as IBindingList;
                if (oldList != null) oldList.ListChanged -= OnListChanged;
                _dataSource = value;
                _rows = null;
                IBindingList newList = ListBindingHelper.GetList(value) as IBindingList;
                if (newList != null) newList.ListChanged += OnListChanged;
                OnPropertiesChanged();
            }
        }

        public string DisplayMember { get { return _displayMember; } set { _displayMember = value ?? string.Empty; OnPropertiesChanged(); } }
        public string ValueMember { get { return _valueMember; } set { _valueMember = value ?? string.Empty; OnPropertiesChanged(); } }
        /// <summary>
        /// Nothing in this stub reads these three settings, so they have no effect here; in
        /// DevExpress they govern best-fit column widths, the way typed text searches the list, and
        /// whether an edit value of the wrong type throws.
        /// </summary>
        public bool ThrowExceptionOnInvalidLookUpEditValueType { get; set; }
        public BestFitMode BestFitMode { get; set; }
        public SearchMode SearchMode { get; set; }
        public int PopupWidth { get; set; }

        /// <summary>
        /// Handlers are only stored and nothing here raises this event, whereas DevExpress raises
        /// ProcessNewValue when the user enters a value that is not in the list.
        /// </summary>
        public event EventHandler ProcessNewValue { add { Events.AddHandler(ProcessNewValueKey, value); } remove { Events.RemoveHandler(ProcessNewValueKey, value); } }

        private void OnListChanged(object sender, ListChangedEventArgs e)
        {
            _rows = null;
            OnPropertiesChanged();
        }

        internal IList GetRows()
        {
            return _rows ?? (_rows = DataSourceHelper.GetRows(_dataSource, null));
        }

        protected internal override void OnPropertiesChanged()
        {
            if (!(_dataSource is IBindingList)) _rows = null;
            base.OnPropertiesChanged();
        }

        internal object GetKeyValue(object row)
        {
            return DataSourceHelper.GetValue(row, _valueMember);
        }

        internal object GetKeyValueOf(object row)
        {
            return GetKeyValue(row);
        }

        internal string GetRowDisplayText(object row)
        {
            object value = DataSourceHelper.GetValue(row, _displayMember);
            return value == null ? string.Empty : Convert.ToString(value, CultureInfo.CurrentCulture);
        }

        internal object GetRowByKeyValue(object keyValue)
        {
            if (keyValue == null || keyValue is DBNull) return null;
            foreach (object row in GetRows())
                if (DataSourceHelper.KeysEqual(GetKeyValue(row), keyValue)) return row;
            return null;
        }

        internal int GetIndexByKeyValue(object keyValue)
        {
            IList rows = GetRows();
            for (int i = 0; i < rows.Count; i++)
                if (DataSourceHelper.KeysEqual(GetKeyValue(rows[i]), keyValue)) return i;
            return -1;
        }

        public object GetDataSourceRowByKeyValue(object keyValue)
        {
            return GetRowByKeyValue(keyValue);
        }

        public object GetDisplayValueByKeyValue(object keyValue)
        {
            object row = GetRowByKeyValue(keyValue);
            return row == null ? null : DataSourceHelper.GetValue(row, _displayMember);
        }

        public object GetKeyValueByDisplayText(string displayText)
        {
            foreach (object row in GetRows())
                if (GetRowDisplayText(row) == displayText) return GetKeyValue(row);
            return null;
        }

        public object GetDataSourceValue(string fieldName, int rowIndex)
        {
            IList rows = GetRows();
            return rowIndex >= 0 && rowIndex < rows.Count ? DataSourceHelper.GetValue(rows[rowIndex], fieldName) : null;
        }

        public int GetDataSourceRowIndex(string fieldName, object value)
        {
            IList rows = GetRows();
            for (int i = 0; i < rows.Count; i++)
                if (DataSourceHelper.KeysEqual(DataSourceHelper.GetValue(rows[i], fieldName), value)) return i;
            return -1;
        }

        public void ForceInitialize()
        {
            _rows = null;
        }

        protected override string FormatValue(FormatInfo format, object editValue)
        {
            object row = GetRowByKeyValue(editValue);
            if (row == null) return NullText;
            return GetRowDisplayText(row);
        }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            RepositoryItemLookUpEditBase source = item as RepositoryItemLookUpEditBase;
            if (source == null) return;
            DataSource = source._dataSource;
            _displayMember = source._displayMember;
            _valueMember = source._valueMember;
        }
    }

    public class RepositoryItemLookUpEdit : RepositoryItemLookUpEditBase
    {
        private static readonly object GetNotInListValueKey = new object();
        private readonly LookUpColumnInfoCollection _columns = new LookUpColumnInfoCollection();

        public event GetNotInListValueEventHandler GetNotInListValue { add { Events.AddHandler(GetNotInListValueKey, value); } remove { Events.RemoveHandler(GetNotInListValueKey, value); } }

        /// <summary>A column's value for a row; a field the rows lack is asked of GetNotInListValue.</summary>
        internal object GetColumnValue(object row, int rowIndex, string fieldName)
        {
            object value;
            if (row == null) return null;
            if (DataSourceHelper.TryGetValue(row, fieldName, out value)) return value;
            GetNotInListValueEventArgs e = new GetNotInListValueEventArgs(fieldName, rowIndex);
            RaiseEvent(GetNotInListValueKey, e);
            return e.Value;
        }

        public RepositoryItemLookUpEdit()
        {
            NullText = "[EditValue is null]";
            DropDownRows = 7;
            ShowHeader = true;
            ShowFooter = true;
        }

        public override string EditorTypeName { get { return "LookUpEdit"; } }
        public LookUpColumnInfoCollection Columns { get { return _columns; } }
        public int DropDownRows { get; set; }
        /// <summary>
        /// No code in this stub reads ShowHeader, ShowFooter or the line, search, sort and
        /// highlight settings below. The drop-down has no header row or footer, and draws the rows
        /// in the order the data source gives them. DevExpress shows column captions and a footer
        /// by default and applies these settings to the popup.
        /// </summary>
        public bool ShowHeader { get; set; }
        public bool ShowFooter { get; set; }
        public bool ShowLines { get; set; }
        public int AutoSearchColumnIndex { get; set; }
        public int SortColumnIndex { get; set; }
        public bool CaseSensitiveSearch { get; set; }
        public bool HighlightedItemStyle { get; set; }

        public void PopulateColumns()
        {
            _columns.Clear();
            foreach (string name in DataSourceHelper.GetFieldNames(DataSource, null))
                _columns.Add(new LookUpColumnInfo(name));
        }

        protected override BaseEdit CreateEditorInstance()
        {
            return new LookUpEdit();
        }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            RepositoryItemLookUpEdit source = item as RepositoryItemLookUpEdit;
            if (source == null) return;
            _columns.Clear();
            foreach (LookUpColumnInfo column in source._columns) _columns.Add(column);
            DropDownRows = source.DropDownRows;
        }
    }

    public class RepositoryItemGridLookUpEdit : RepositoryItemLookUpEditBase
    {
        private DevExpress.XtraGrid.Views.Grid.GridView _view;

        public RepositoryItemGridLookUpEdit()
        {
            NullText = "[EditValue is null]";
        }

        public override string EditorTypeName { get { return "GridLookUpEdit"; } }
        /// <summary>
        /// The popup is always a GridView whatever PopupViewType holds, while DevExpress builds a
        /// card or layout view when one of those is chosen.
        /// </summary>
        public GridLookUpViewType PopupViewType { get; set; }
        public GridLookUpViewType ViewType { get { return PopupViewType; } set { PopupViewType = value; } }
        /// <summary>
        /// PopupFormWidth, ShowFooter and AutoComplete are stored but unused here; the popup takes
        /// only its height from PopupFormSize.
        /// </summary>
        public int PopupFormWidth { get; set; }
        public bool ShowFooter { get; set; }
        public bool AutoComplete { get; set; }

        public DevExpress.XtraGrid.Views.Grid.GridView View
        {
            get { return _view ?? (_view = new DevExpress.XtraGrid.Views.Grid.GridView()); }
            set { _view = value; }
        }

        public void PopulateViewColumns()
        {
            View.PopulateColumns(DataSource);
        }

        protected override BaseEdit CreateEditorInstance()
        {
            return new GridLookUpEdit();
        }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            RepositoryItemGridLookUpEdit source = item as RepositoryItemGridLookUpEdit;
            if (source != null) _view = source._view;
        }
    }

    public class RepositoryItemCheckedComboBoxEdit : RepositoryItemPopupBase
    {
        private readonly CheckedListBoxItemCollection _items = new CheckedListBoxItemCollection();
        private object _dataSource;
        private string _displayMember = string.Empty;
        private string _valueMember = string.Empty;

        public RepositoryItemCheckedComboBoxEdit()
        {
            SeparatorChar = ',';
            _items.CollectionChanged += delegate { OnPropertiesChanged(); };
        }

        public override string EditorTypeName { get { return "CheckedComboBoxEdit"; } }
        public CheckedListBoxItemCollection Items { get { return _items; } }
        public char SeparatorChar { get; set; }
        /// <summary>
        /// Nothing here reads SelectAllItemVisible, SelectAllItemCaption,
        /// SynchronizeEditValueWithCheckedItems, DropDownRows, ShowButtons or AllowMultiSelect. The
        /// popup is a bare checked list sized from its item count, without the select-all item and
        /// the OK and Cancel buttons that DevExpress shows by default.
        /// </summary>
        public bool SelectAllItemVisible { get; set; }
        public string SelectAllItemCaption { get; set; }
        public bool SynchronizeEditValueWithCheckedItems { get; set; }
        public CheckedComboBoxEditValueType EditValueType { get; set; }
        public int DropDownRows { get; set; }
        public bool ShowButtons { get; set; }
        public bool AllowMultiSelect { get; set; }

        public object DataSource { get { return _dataSource; } set { _dataSource = value; OnPropertiesChanged(); } }
        public string DisplayMember { get { return _displayMember; } set { _displayMember = value ?? string.Empty; OnPropertiesChanged(); } }
        public string ValueMember { get { return _valueMember; } set { _valueMember = value ?? string.Empty; OnPropertiesChanged(); } }

        /// <summary>The items from Items, or from the data source when one is bound.</summary>
        internal List<CheckedListBoxItem> GetAllItems()
        {
            if (_dataSource == null) return _items.Cast<CheckedListBoxItem>().ToList();
            List<CheckedListBoxItem> list = new List<CheckedListBoxItem>();
            foreach (object row in DataSourceHelper.GetRows(_dataSource, null))
            {
                object value = DataSourceHelper.GetValue(row, _valueMember);
                object display = DataSourceHelper.GetValue(row, _displayMember);
                CheckedListBoxItem existing = _items.Cast<CheckedListBoxItem>().FirstOrDefault(i => DataSourceHelper.KeysEqual(i.Value, value));
                CheckedListBoxItem item = existing ?? new CheckedListBoxItem(value, display == null ? null : display.ToString());
                list.Add(item);
                if (existing == null) _items.AddSilently(item);
            }
            return list;
        }

        /// <summary>The checked values joined by the separator (or a list when EditValueType is List).</summary>
        public object GetCheckedItems()
        {
            List<object> values = GetAllItems().Where(i => i.CheckState == CheckState.Checked).Select(i => i.Value).ToList();
            if (EditValueType == CheckedComboBoxEditValueType.List) return values;
            return string.Join(SeparatorChar + " ", values.Select(v => Convert.ToString(v, CultureInfo.CurrentCulture)).ToArray());
        }

        internal void SynchronizeItems(object editValue)
        {
            List<string> values = SplitValue(editValue);
            foreach (CheckedListBoxItem item in GetAllItems())
                item.CheckState = values.Contains(Convert.ToString(item.Value, CultureInfo.CurrentCulture)) ? CheckState.Checked : CheckState.Unchecked;
        }

        private List<string> SplitValue(object editValue)
        {
            if (editValue == null || editValue is DBNull) return new List<string>();
            IEnumerable list = editValue as IEnumerable;
            if (list != null && !(editValue is string))
                return list.Cast<object>().Select(v => Convert.ToString(v, CultureInfo.CurrentCulture)).ToList();
            return editValue.ToString().Split(SeparatorChar).Select(s => s.Trim()).Where(s => s.Length > 0).ToList();
        }

        protected override string FormatValue(FormatInfo format, object editValue)
        {
            List<string> values = SplitValue(editValue);
            List<string> texts = new List<string>();
            foreach (CheckedListBoxItem item in GetAllItems())
                if (values.Contains(Convert.ToString(item.Value, CultureInfo.CurrentCulture))) texts.Add(item.ToString());
            return string.Join(SeparatorChar + " ", texts.ToArray());
        }

        protected override BaseEdit CreateEditorInstance()
        {
            return new CheckedComboBoxEdit();
        }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            RepositoryItemCheckedComboBoxEdit source = item as RepositoryItemCheckedComboBoxEdit;
            if (source == null) return;
            _items.Clear();
            // The editor's items are the item's own, so a check made in the drop-down shows in both.
            foreach (CheckedListBoxItem listItem in source._items) _items.Add(listItem);
            _dataSource = source._dataSource;
            _displayMember = source._displayMember;
            _valueMember = source._valueMember;
            SeparatorChar = source.SeparatorChar;
            EditValueType = source.EditValueType;
        }
    }
}
