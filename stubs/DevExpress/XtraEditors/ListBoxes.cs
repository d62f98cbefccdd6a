// Stands in for DevExpress.XtraEditors ListBoxControl and CheckedListBoxControl, on the WinForms
// ListBox and CheckedListBox.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Controls
{
    /// <summary>
    /// Items live in a collection that raises change events and per-item check events, and
    /// CheckedListBoxControl copies them into a WinForms CheckedListBox, rebuilding it after each
    /// change, while ListBoxControl is a WinForms ListBox with a few DevExpress members added.
    /// </summary>
    public class CheckedListBoxItemCollection : CollectionBase
    {
        private int _lockUpdate;

        public event CollectionChangeEventHandler CollectionChanged;
        internal event EventHandler ItemCheckStateChanged;

        public CheckedListBoxItem this[int index] { get { return (CheckedListBoxItem)List[index]; } }

        public int Add(object value)
        {
            CheckedListBoxItem item = value as CheckedListBoxItem ?? new CheckedListBoxItem(value);
            return List.Add(item);
        }

        public int Add(object value, bool isChecked)
        {
            return List.Add(new CheckedListBoxItem(value, isChecked));
        }

        public int Add(object value, CheckState checkState)
        {
            return List.Add(new CheckedListBoxItem(value, checkState));
        }

        public int Add(object value, string description)
        {
            return List.Add(new CheckedListBoxItem(value, description));
        }

        public int Add(object value, CheckState checkState, bool enabled)
        {
            return List.Add(new CheckedListBoxItem(value, null, checkState, enabled));
        }

        public int Add(object value, string description, CheckState checkState, bool enabled)
        {
            return List.Add(new CheckedListBoxItem(value, description, checkState, enabled));
        }

        public void AddRange(object[] items)
        {
            BeginUpdate();
            foreach (object item in items) Add(item);
            EndUpdate();
        }

        public void AddRange(CheckedListBoxItem[] items)
        {
            BeginUpdate();
            foreach (CheckedListBoxItem item in items) List.Add(item);
            EndUpdate();
        }

        internal void AddSilently(CheckedListBoxItem item)
        {
            _lockUpdate++;
            List.Add(item);
            _lockUpdate--;
        }

        public void Insert(int index, object value)
        {
            List.Insert(index, value as CheckedListBoxItem ?? new CheckedListBoxItem(value));
        }

        public void Remove(object item)
        {
            CheckedListBoxItem listItem = item as CheckedListBoxItem ?? List.Cast<CheckedListBoxItem>().FirstOrDefault(i => Equals(i.Value, item));
            if (listItem != null) List.Remove(listItem);
        }

        public bool Contains(object item)
        {
            return item is CheckedListBoxItem ? List.Contains(item) : List.Cast<CheckedListBoxItem>().Any(i => Equals(i.Value, item));
        }

        public int IndexOf(object item)
        {
            if (item is CheckedListBoxItem) return List.IndexOf(item);
            for (int i = 0; i < List.Count; i++)
                if (Equals(this[i].Value, item)) return i;
            return -1;
        }

        /// <summary>The values of the checked items, in order.</summary>
        public List<object> GetCheckedValues()
        {
            return List.Cast<CheckedListBoxItem>().Where(i => i.CheckState == CheckState.Checked).Select(i => i.Value).ToList();
        }

        public void BeginUpdate()
        {
            _lockUpdate++;
        }

        public void EndUpdate()
        {
            if (_lockUpdate > 0 && --_lockUpdate == 0) OnChanged(CollectionChangeAction.Refresh, null);
        }

        protected override void OnInsertComplete(int index, object value)
        {
            ((CheckedListBoxItem)value).CheckStateChanged += OnItemCheckStateChanged;
            OnChanged(CollectionChangeAction.Add, value);
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            ((CheckedListBoxItem)value).CheckStateChanged -= OnItemCheckStateChanged;
            OnChanged(CollectionChangeAction.Remove, value);
        }

        protected override void OnClear()
        {
            foreach (CheckedListBoxItem item in List) item.CheckStateChanged -= OnItemCheckStateChanged;
        }

        protected override void OnClearComplete()
        {
            OnChanged(CollectionChangeAction.Refresh, null);
        }

        private void OnItemCheckStateChanged(object sender, EventArgs e)
        {
            if (ItemCheckStateChanged != null) ItemCheckStateChanged(sender, e);
        }

        private void OnChanged(CollectionChangeAction action, object element)
        {
            if (_lockUpdate == 0 && CollectionChanged != null) CollectionChanged(this, new CollectionChangeEventArgs(action, element));
        }
    }
}

namespace DevExpress.XtraEditors
{
    public class ListBoxControl : ListBox, ISupportInitialize
    {
        private readonly UserLookAndFeel _lookAndFeel;
        private readonly AppearanceObject _appearance = new AppearanceObject();

        public ListBoxControl()
        {
            _lookAndFeel = new UserLookAndFeel(this);
            _appearance.Changed += delegate { AppearanceApplier.Apply(this, _appearance); };
            IntegralHeight = false;
        }

        public UserLookAndFeel LookAndFeel { get { return _lookAndFeel; } }
        public AppearanceObject Appearance { get { return _appearance; } }
        /// <summary>
        /// HotTrackItems is only stored and changes nothing here, unlike DevExpress, where it
        /// highlights the item under the mouse.
        /// </summary>
        public bool HotTrackItems { get; set; }
        public int ItemCount { get { return Items.Count; } }

        public void SelectAll()
        {
            if (SelectionMode == SelectionMode.One || SelectionMode == SelectionMode.None) return;
            BeginUpdate();
            for (int i = 0; i < Items.Count; i++) SetSelected(i, true);
            EndUpdate();
        }

        public void UnSelectAll()
        {
            ClearSelected();
        }

        public object GetItemValue(int index)
        {
            return index >= 0 && index < Items.Count ? Items[index] : null;
        }

        public string GetItemText(int index)
        {
            return index >= 0 && index < Items.Count ? GetItemText(Items[index]) : string.Empty;
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class CheckedListBoxControl : BaseControl
    {
        private readonly CheckedListBoxItemCollection _items = new CheckedListBoxItemCollection();
        private readonly CheckedListBox _list = new CheckedListBox();
        private readonly UserLookAndFeel _lookAndFeel;
        private readonly AppearanceObject _appearance = new AppearanceObject();
        private int _updating;

        public event DevExpress.XtraEditors.Controls.ItemCheckEventHandler ItemCheck;
        public event ItemCheckingEventHandler ItemChecking;
        public event EventHandler SelectedIndexChanged;
        public event EventHandler SelectedValueChanged;

        public CheckedListBoxControl()
        {
            _lookAndFeel = new UserLookAndFeel(this);
            _appearance.Changed += delegate { AppearanceApplier.Apply(_list, _appearance); };
            _list.Dock = DockStyle.Fill;
            _list.IntegralHeight = false;
            _list.CheckOnClick = true;
            _list.ItemCheck += OnListItemCheck;
            _list.SelectedIndexChanged += delegate { if (SelectedIndexChanged != null) SelectedIndexChanged(this, EventArgs.Empty); };
            _list.SelectedValueChanged += delegate { if (SelectedValueChanged != null) SelectedValueChanged(this, EventArgs.Empty); };
            _list.Click += delegate { OnClick(EventArgs.Empty); };
            _list.DoubleClick += delegate { OnDoubleClick(EventArgs.Empty); };
            _list.KeyDown += delegate(object s, KeyEventArgs e) { OnKeyDown(e); };
            _list.MouseDown += delegate(object s, MouseEventArgs e) { OnMouseDown(e); };
            _list.MouseUp += delegate(object s, MouseEventArgs e) { OnMouseUp(e); };
            _items.CollectionChanged += delegate { RebuildList(); };
            _items.ItemCheckStateChanged += OnItemCheckStateChanged;
            Controls.Add(_list);
        }

        protected override Size DefaultSize { get { return new Size(120, 95); } }

        public CheckedListBoxItemCollection Items { get { return _items; } }
        public UserLookAndFeel LookAndFeel { get { return _lookAndFeel; } }
        public AppearanceObject Appearance { get { return _appearance; } }
        public bool CheckOnClick { get { return _list.CheckOnClick; } set { _list.CheckOnClick = value; } }
        public bool MultiColumn { get { return _list.MultiColumn; } set { _list.MultiColumn = value; } }
        public bool Sorted { get; set; }
        public bool HotTrackItems { get; set; }
        public CheckStyles CheckStyle { get; set; }
        public int ItemCount { get { return _items.Count; } }
        /// <summary>
        /// The setter ignores its value, and the getter gives only None or One, so multiple
        /// selection cannot be turned on, unlike DevExpress, which accepts MultiSimple and
        /// MultiExtended.
        /// </summary>
        public SelectionMode SelectionMode { get { return _list.SelectionMode == SelectionMode.None ? SelectionMode.None : SelectionMode.One; } set { } }

        public int SelectedIndex { get { return _list.SelectedIndex; } set { _list.SelectedIndex = value; } }
        public object SelectedItem { get { return _list.SelectedItem; } set { _list.SelectedItem = value; } }
        public IList SelectedItems { get { return _list.SelectedItems; } }

        public object SelectedValue
        {
            get
            {
                CheckedListBoxItem item = _list.SelectedItem as CheckedListBoxItem;
                return item == null ? null : item.Value;
            }
        }

        public IList CheckedItems
        {
            get { return _items.Cast<CheckedListBoxItem>().Where(i => i.CheckState == CheckState.Checked).ToList(); }
        }

        public IList<int> CheckedIndices
        {
            get
            {
                List<int> indices = new List<int>();
                for (int i = 0; i < _items.Count; i++)
                    if (_items[i].CheckState == CheckState.Checked) indices.Add(i);
                return indices;
            }
        }

        public object DataSource
        {
            get { return _dataSource; }
            set { _dataSource = value; LoadDataSource(); }
        }

        public string DisplayMember { get { return _displayMember; } set { _displayMember = value; LoadDataSource(); } }
        public string ValueMember { get { return _valueMember; } set { _valueMember = value; LoadDataSource(); } }

        private object _dataSource;
        private string _displayMember;
        private string _valueMember;

        private void LoadDataSource()
        {
            if (_dataSource == null) return;
            _items.BeginUpdate();
            _items.Clear();
            foreach (object row in DataSourceHelper.GetRows(_dataSource, null))
            {
                object display = DataSourceHelper.GetValue(row, _displayMember);
                _items.Add(new CheckedListBoxItem(DataSourceHelper.GetValue(row, _valueMember), display == null ? null : display.ToString()));
            }
            _items.EndUpdate();
        }

        private void RebuildList()
        {
            _updating++;
            try
            {
                _list.BeginUpdate();
                _list.Items.Clear();
                IEnumerable<CheckedListBoxItem> items = _items.Cast<CheckedListBoxItem>();
                if (Sorted) items = items.OrderBy(i => i.ToString());
                foreach (CheckedListBoxItem item in items) _list.Items.Add(item, item.CheckState);
                _list.EndUpdate();
            }
            finally
            {
                _updating--;
            }
        }

        private void OnListItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
        {
            if (_updating > 0) return;
            CheckedListBoxItem item = _list.Items[e.Index] as CheckedListBoxItem;
            if (item == null) return;
            if (!item.Enabled)
            {
                e.NewValue = e.CurrentValue;
                return;
            }
            int index = _items.IndexOf(item);
            ItemCheckingEventArgs checking = new ItemCheckingEventArgs(index, e.NewValue, e.CurrentValue);
            if (ItemChecking != null) ItemChecking(this, checking);
            if (checking.Cancel)
            {
                e.NewValue = e.CurrentValue;
                return;
            }
            e.NewValue = checking.NewValue;
            _updating++;
            try
            {
                item.CheckState = checking.NewValue;
            }
            finally
            {
                _updating--;
            }
            RaiseItemCheck(index, checking.NewValue);
        }

        private void OnItemCheckStateChanged(object sender, EventArgs e)
        {
            if (_updating > 0) return;
            CheckedListBoxItem item = (CheckedListBoxItem)sender;
            int listIndex = _list.Items.IndexOf(item);
            _updating++;
            try
            {
                if (listIndex >= 0) _list.SetItemCheckState(listIndex, item.CheckState);
            }
            finally
            {
                _updating--;
            }
            RaiseItemCheck(_items.IndexOf(item), item.CheckState);
        }

        private void RaiseItemCheck(int index, CheckState state)
        {
            if (ItemCheck != null) ItemCheck(this, new DevExpress.XtraEditors.Controls.ItemCheckEventArgs(index, state));
        }

        public bool GetItemChecked(int index)
        {
            return _items[index].CheckState == CheckState.Checked;
        }

        public CheckState GetItemCheckState(int index)
        {
            return _items[index].CheckState;
        }

        public void SetItemChecked(int index, bool value)
        {
            _items[index].CheckState = value ? CheckState.Checked : CheckState.Unchecked;
        }

        public void SetItemCheckState(int index, CheckState value)
        {
            _items[index].CheckState = value;
        }

        public void CheckAll()
        {
            foreach (CheckedListBoxItem item in _items) if (item.Enabled) item.CheckState = CheckState.Checked;
        }

        public void UnCheckAll()
        {
            foreach (CheckedListBoxItem item in _items) if (item.Enabled) item.CheckState = CheckState.Unchecked;
        }

        public object GetItemValue(int index)
        {
            return index >= 0 && index < _items.Count ? _items[index].Value : null;
        }

        public string GetItemText(int index)
        {
            return index >= 0 && index < _items.Count ? _items[index].ToString() : string.Empty;
        }

        public object GetItem(int index)
        {
            return index >= 0 && index < _items.Count ? _items[index] : null;
        }

        /// <summary>
        /// The body is empty, so no item gets selected, whereas DevExpress selects every item when
        /// multiple selection is on.
        /// </summary>
        public void SelectAll()
        {
        }

        public void UnSelectAll()
        {
            _list.ClearSelected();
        }

        public void BeginUpdate()
        {
            _items.BeginUpdate();
        }

        public void EndUpdate()
        {
            _items.EndUpdate();
        }
    }
}
