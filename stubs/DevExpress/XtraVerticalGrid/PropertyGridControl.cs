// Stands in for DevExpress.XtraVerticalGrid.PropertyGridControl: a WinForms control that lists the
// properties of its SelectedObject, one row each (caption and value), on a DataGridView. Rows the
// designer defined (PGridEditorRow, grouped by ChildRows) choose and name the properties shown.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.XtraVerticalGrid.Rows;

namespace DevExpress.XtraVerticalGrid
{
    public class PropertyGridControl : Control, ISupportInitialize
    {
        private readonly DataGridView _grid;
        private readonly VGridRows _rows;
        private readonly VGridOptionsBehavior _optionsBehavior = new VGridOptionsBehavior();
        private readonly VGridOptionsView _optionsView = new VGridOptionsView();
        private object _selectedObject;
        private int _lockCount;

        /// <summary>
        /// The event carries plain EventArgs in this stub, while in DevExpress it is a
        /// CellValueChangedEventHandler whose arguments name the row and the new value.
        /// </summary>
        public event EventHandler CellValueChanged;

        public PropertyGridControl()
        {
            _rows = new VGridRows(this);
            _grid = new DataGridView();
            _grid.Dock = DockStyle.Fill;
            _grid.AllowUserToAddRows = false;
            _grid.AllowUserToDeleteRows = false;
            _grid.AllowUserToResizeRows = false;
            _grid.RowHeadersVisible = false;
            _grid.ColumnHeadersVisible = false;
            _grid.BackgroundColor = SystemColors.Window;
            _grid.BorderStyle = BorderStyle.None;
            _grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            _grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            DataGridViewTextBoxColumn caption = new DataGridViewTextBoxColumn();
            caption.ReadOnly = true;
            caption.FillWeight = 40;
            DataGridViewTextBoxColumn value = new DataGridViewTextBoxColumn();
            value.FillWeight = 60;
            _grid.Columns.Add(caption);
            _grid.Columns.Add(value);
            _grid.CellEndEdit += Grid_CellEndEdit;
            _grid.DataError += delegate(object sender, DataGridViewDataErrorEventArgs e) { e.ThrowException = false; };
            Controls.Add(_grid);
            _optionsBehavior.Changed += delegate { Reload(); };
            Size = new Size(200, 200);
        }

        public VGridRows Rows { get { return _rows; } }

        public VGridOptionsBehavior OptionsBehavior { get { return _optionsBehavior; } }

        public VGridOptionsView OptionsView { get { return _optionsView; } }

        /// <summary>The object whose properties the grid lists; null empties it.</summary>
        public object SelectedObject
        {
            get { return _selectedObject; }
            set
            {
                _selectedObject = value;
                Reload();
            }
        }

        public void BeginInit()
        {
            _lockCount++;
        }

        public void EndInit()
        {
            if (_lockCount > 0) _lockCount--;
            if (_lockCount == 0) Reload();
        }

        public void RefreshDataSource()
        {
            Reload();
        }

        internal void OnRowsChanged()
        {
            if (_lockCount == 0) Reload();
        }

        /// <summary>Lists the rows again: the defined rows with their values, or every browsable property.</summary>
        private void Reload()
        {
            if (_lockCount > 0) return;
            _grid.Rows.Clear();
            _grid.ReadOnly = !_optionsBehavior.Editable;
            if (_selectedObject == null) return;
            // With no defined rows, this stub lists the browsable properties as one flat list with
            // no category rows, unlike DevExpress, which groups them under their categories.
            if (_rows.Count == 0)
            {
                foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(_selectedObject))
                {
                    if (property.IsBrowsable) AddRow(property.DisplayName, property.Name, property.IsReadOnly, 0, null);
                }
                return;
            }
            foreach (BaseRow row in _rows) AddRows(row, 0);
        }

        /// <summary>
        /// Visible and Expanded are never read here, so hidden rows are still listed and collapsed
        /// rows still show their children, whereas DevExpress leaves such rows out.
        /// </summary>
        private void AddRows(BaseRow row, int level)
        {
            bool isCategory = string.IsNullOrEmpty(row.Properties.FieldName);
            if (isCategory)
            {
                if (level > 0 || _optionsView.ShowRootCategories) AddCategory(row.Properties.Caption, level);
                foreach (BaseRow child in row.ChildRows) AddRows(child, _optionsView.ShowRootCategories || level > 0 ? level + 1 : level);
                return;
            }
            AddRow(string.IsNullOrEmpty(row.Properties.Caption) ? row.Properties.FieldName : row.Properties.Caption,
                row.Properties.FieldName, row.Properties.ReadOnly, level, row);
            foreach (BaseRow child in row.ChildRows) AddRows(child, level + 1);
        }

        private void AddCategory(string caption, int level)
        {
            int index = _grid.Rows.Add(new string(' ', level * 2) + caption, string.Empty);
            DataGridViewRow gridRow = _grid.Rows[index];
            gridRow.ReadOnly = true;
            gridRow.DefaultCellStyle.Font = new Font(_grid.Font, FontStyle.Bold);
            gridRow.DefaultCellStyle.BackColor = SystemColors.Control;
        }

        private void AddRow(string caption, string fieldName, bool readOnly, int level, BaseRow row)
        {
            PropertyDescriptor property = TypeDescriptor.GetProperties(_selectedObject).Find(fieldName, true);
            object value = property == null ? null : property.GetValue(_selectedObject);
            string text = value == null ? string.Empty : Convert.ToString(value, CultureInfo.CurrentCulture);
            int index = _grid.Rows.Add(new string(' ', level * 2) + caption, text);
            DataGridViewRow gridRow = _grid.Rows[index];
            gridRow.Tag = property;
            gridRow.ReadOnly = readOnly || property == null || property.IsReadOnly;
            if (row != null && row.Height > 0) gridRow.Height = row.Height;
        }

        private void Grid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            PropertyDescriptor property = _grid.Rows[e.RowIndex].Tag as PropertyDescriptor;
            if (property == null || _selectedObject == null) return;
            object text = _grid.Rows[e.RowIndex].Cells[1].Value;
            try
            {
                object value = property.Converter.CanConvertFrom(typeof(string))
                    ? property.Converter.ConvertFrom(null, CultureInfo.CurrentCulture, Convert.ToString(text, CultureInfo.CurrentCulture))
                    : text;
                property.SetValue(_selectedObject, value);
                if (CellValueChanged != null) CellValueChanged(this, EventArgs.Empty);
            }
            catch (Exception)
            {
                object current = property.GetValue(_selectedObject);
                _grid.Rows[e.RowIndex].Cells[1].Value = current == null ? string.Empty : Convert.ToString(current, CultureInfo.CurrentCulture);
            }
        }

        protected override void OnCursorChanged(EventArgs e)
        {
            base.OnCursorChanged(e);
            _grid.Cursor = Cursor;
        }
    }

    public class VGridOptionsBehavior
    {
        private bool _editable = true;

        internal event EventHandler Changed;

        public bool Editable
        {
            get { return _editable; }
            set
            {
                _editable = value;
                if (Changed != null) Changed(this, EventArgs.Empty);
            }
        }
    }

    public class VGridOptionsView
    {
        public VGridOptionsView()
        {
            ShowRootCategories = true;
        }

        public bool ShowRootCategories { get; set; }
    }

    /// <summary>The top rows of a vertical grid.</summary>
    public class VGridRows : IEnumerable<BaseRow>
    {
        private readonly List<BaseRow> _list = new List<BaseRow>();
        private readonly PropertyGridControl _grid;
        private readonly BaseRow _parent;

        internal VGridRows(PropertyGridControl grid)
        {
            _grid = grid;
        }

        internal VGridRows(BaseRow parent)
        {
            _parent = parent;
        }

        public int Count { get { return _list.Count; } }

        public BaseRow this[int index] { get { return _list[index]; } }

        public void Add(BaseRow row)
        {
            _list.Add(row);
            OnChanged();
        }

        public void AddRange(BaseRow[] rows)
        {
            _list.AddRange(rows);
            OnChanged();
        }

        public void Clear()
        {
            _list.Clear();
            OnChanged();
        }

        private void OnChanged()
        {
            // Only the control's top-level collection reaches the grid, so adding to a row's
            // ChildRows after loading does not relist in this stub, unlike DevExpress, which
            // updates the grid.
            if (_grid != null) _grid.OnRowsChanged();
        }

        public IEnumerator<BaseRow> GetEnumerator()
        {
            return _list.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}

namespace DevExpress.XtraVerticalGrid.Rows
{
    /// <summary>A row of a vertical grid: a property (FieldName) with its caption, or a category of child rows.</summary>
    public abstract class BaseRow : Component
    {
        private readonly VGridRows _childRows;
        private readonly RowProperties _properties = new RowProperties();

        protected BaseRow()
        {
            _childRows = new VGridRows(this);
            Visible = true;
            Expanded = true;
        }

        public string Name { get; set; }

        public VGridRows ChildRows { get { return _childRows; } }

        public RowProperties Properties { get { return _properties; } }

        public bool IsChildRowsLoaded { get; set; }

        public int Height { get; set; }

        public bool Visible { get; set; }

        public bool Expanded { get; set; }
    }

    public class EditorRow : BaseRow
    {
    }

    public class PGridEditorRow : EditorRow
    {
    }

    public class RowProperties
    {
        public string Caption { get; set; }
        public string FieldName { get; set; }
        public bool ReadOnly { get; set; }
        /// <summary>
        /// Value is a plain property here that the grid neither fills nor reads, whereas in
        /// DevExpress it gets and sets the row's cell value.
        /// </summary>
        public object Value { get; set; }
    }
}
