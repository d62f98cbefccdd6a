// Stands in for DevExpress.XtraEditors.FilterControl: edits a filter over the columns of its source as
// rows of "column, operator, value", joined by And or Or, read and written as a criteria string.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data.Filtering;
using DevExpress.XtraEditors.Filtering;

namespace DevExpress.XtraEditors.Filtering
{
    /// <summary>
    /// Conditions are edited as a flat list of rows under a single And/Or choice, and any criteria
    /// the rows cannot show, such as nested groups, falls back to one editable text box, whereas
    /// the DevExpress FilterControl shows nested groups as a tree.
    /// </summary>
    public class FilterColumn
    {
        public FilterColumn(string fieldName, string caption, Type columnType)
        {
            FieldName = fieldName;
            ColumnCaption = caption;
            ColumnType = columnType ?? typeof(string);
        }

        public string FieldName { get; private set; }
        public string ColumnCaption { get; private set; }
        public Type ColumnType { get; private set; }

        public override string ToString()
        {
            return ColumnCaption;
        }
    }

    public class FilterColumnCollection : List<FilterColumn>
    {
        public FilterColumn this[string fieldName]
        {
            get { return this.FirstOrDefault(c => c.FieldName == fieldName); }
        }
    }
}

namespace DevExpress.XtraEditors
{
    public class FilterControl : Control
    {
        private static readonly string[] OperatorNames =
        {
            "Equals", "Does not equal", "Is greater than", "Is greater than or equal to", "Is less than",
            "Is less than or equal to", "Contains", "Begins with", "Ends with", "Is like", "Is blank", "Is not blank"
        };

        private readonly FilterColumnCollection _columns = new FilterColumnCollection();
        private readonly ComboBox _joinBox = new ComboBox();
        private readonly FlowLayoutPanel _rows = new FlowLayoutPanel();
        private readonly Button _addButton = new Button();
        private object _sourceControl;
        private CriteriaOperator _unparsedCriteria;

        public event EventHandler FilterChanged;

        public FilterControl()
        {
            Panel top = new Panel { Dock = DockStyle.Top, Height = 28 };
            Label label = new Label { Text = "Match", AutoSize = true, Location = new Point(4, 7) };
            _joinBox.DropDownStyle = ComboBoxStyle.DropDownList;
            _joinBox.Items.AddRange(new object[] { "all conditions (And)", "any condition (Or)" });
            _joinBox.SelectedIndex = 0;
            _joinBox.Location = new Point(50, 3);
            _joinBox.Width = 160;
            _joinBox.SelectedIndexChanged += delegate { OnFilterChanged(); };
            _addButton.Text = "Add condition";
            _addButton.Location = new Point(220, 2);
            _addButton.AutoSize = true;
            _addButton.Click += delegate { AddRow(null, 0, null); OnFilterChanged(); };
            top.Controls.Add(label);
            top.Controls.Add(_joinBox);
            top.Controls.Add(_addButton);
            _rows.Dock = DockStyle.Fill;
            _rows.FlowDirection = FlowDirection.TopDown;
            _rows.WrapContents = false;
            _rows.AutoScroll = true;
            Controls.Add(_rows);
            Controls.Add(top);
        }

        protected override Size DefaultSize { get { return new Size(400, 200); } }

        public FilterColumnCollection FilterColumns { get { return _columns; } }
        /// <summary>
        /// ShowOperandTypeIcon and ShowGroupCommandsIcon are only stored here and change nothing on
        /// screen, unlike DevExpress, where they show or hide those icons.
        /// </summary>
        public bool ShowOperandTypeIcon { get; set; }
        public bool ShowGroupCommandsIcon { get; set; }

        /// <summary>The source whose columns the conditions name: a DataTable, DataView or list.</summary>
        public object SourceControl
        {
            get { return _sourceControl; }
            set
            {
                string filter = FilterString;
                _sourceControl = value;
                _columns.Clear();
                DataTable table = value as DataTable ?? (value is DataView ? ((DataView)value).Table : null);
                if (table != null)
                {
                    foreach (DataColumn column in table.Columns)
                        _columns.Add(new FilterColumn(column.ColumnName, string.IsNullOrEmpty(column.Caption) ? column.ColumnName : column.Caption, column.DataType));
                }
                else if (value != null)
                {
                    foreach (PropertyDescriptor property in ListBindingHelper.GetListItemProperties(value))
                        _columns.Add(new FilterColumn(property.Name, property.DisplayName, property.PropertyType));
                }
                FilterString = filter;
            }
        }

        public CriteriaOperator FilterCriteria
        {
            get
            {
                if (!ReferenceEquals(_unparsedCriteria, null)) return _unparsedCriteria;
                List<CriteriaOperator> conditions = new List<CriteriaOperator>();
                foreach (Control row in _rows.Controls)
                {
                    CriteriaOperator condition = BuildCondition(row);
                    if (!ReferenceEquals(condition, null)) conditions.Add(condition);
                }
                return GroupOperator.Combine(_joinBox.SelectedIndex == 1 ? GroupOperatorType.Or : GroupOperatorType.And, conditions.ToArray());
            }
            set { LoadCriteria(value); }
        }

        public string FilterString
        {
            get { return CriteriaOperator.ToString(FilterCriteria); }
            set { LoadCriteria(CriteriaOperator.Parse(value)); }
        }

        private void LoadCriteria(CriteriaOperator criteria)
        {
            _unparsedCriteria = null;
            foreach (Control row in _rows.Controls.Cast<Control>().ToList()) row.Dispose();
            _rows.Controls.Clear();
            if (ReferenceEquals(criteria, null)) return;
            GroupOperator group = criteria as GroupOperator;
            IEnumerable<CriteriaOperator> parts = group != null ? group.Operands : new List<CriteriaOperator> { criteria };
            if (group != null) _joinBox.SelectedIndex = group.OperatorType == GroupOperatorType.Or ? 1 : 0;
            List<Tuple<string, int, object>> rows = new List<Tuple<string, int, object>>();
            foreach (CriteriaOperator part in parts)
            {
                Tuple<string, int, object> row = ReadCondition(part);
                if (row == null)
                {
                    // A criteria the rows cannot show is kept as it is.
                    _unparsedCriteria = criteria;
                    AddRawRow(criteria);
                    return;
                }
                rows.Add(row);
            }
            foreach (Tuple<string, int, object> row in rows) AddRow(row.Item1, row.Item2, row.Item3);
        }

        private static Tuple<string, int, object> ReadCondition(CriteriaOperator criteria)
        {
            BinaryOperator binary = criteria as BinaryOperator;
            if (binary != null && binary.LeftOperand is OperandProperty && binary.RightOperand is OperandValue)
            {
                int op;
                switch (binary.OperatorType)
                {
                    case BinaryOperatorType.Equal: op = 0; break;
                    case BinaryOperatorType.NotEqual: op = 1; break;
                    case BinaryOperatorType.Greater: op = 2; break;
                    case BinaryOperatorType.GreaterOrEqual: op = 3; break;
                    case BinaryOperatorType.Less: op = 4; break;
                    case BinaryOperatorType.LessOrEqual: op = 5; break;
                    case BinaryOperatorType.Like: op = 9; break;
                    default: return null;
                }
                return Tuple.Create(((OperandProperty)binary.LeftOperand).PropertyName, op, ((OperandValue)binary.RightOperand).Value);
            }
            FunctionOperator function = criteria as FunctionOperator;
            if (function != null && function.Operands.Count == 2 && function.Operands[0] is OperandProperty && function.Operands[1] is OperandValue)
            {
                int op = function.OperatorType == FunctionOperatorType.Contains ? 6 : function.OperatorType == FunctionOperatorType.StartsWith ? 7
                    : function.OperatorType == FunctionOperatorType.EndsWith ? 8 : -1;
                if (op < 0) return null;
                return Tuple.Create(((OperandProperty)function.Operands[0]).PropertyName, op, ((OperandValue)function.Operands[1]).Value);
            }
            UnaryOperator unary = criteria as UnaryOperator;
            if (unary != null && unary.OperatorType == UnaryOperatorType.IsNull && unary.Operand is OperandProperty)
                return Tuple.Create(((OperandProperty)unary.Operand).PropertyName, 10, (object)null);
            if (unary != null && unary.OperatorType == UnaryOperatorType.Not)
            {
                UnaryOperator inner = unary.Operand as UnaryOperator;
                if (inner != null && inner.OperatorType == UnaryOperatorType.IsNull && inner.Operand is OperandProperty)
                    return Tuple.Create(((OperandProperty)inner.Operand).PropertyName, 11, (object)null);
            }
            return null;
        }

        private void AddRawRow(CriteriaOperator criteria)
        {
            TextBox text = new TextBox { Width = Math.Max(200, ClientSize.Width - 30), Text = criteria.ToString() };
            text.TextChanged += delegate
            {
                try
                {
                    _unparsedCriteria = CriteriaOperator.Parse(text.Text);
                    text.BackColor = SystemColors.Window;
                    OnFilterChanged();
                }
                catch (FormatException)
                {
                    text.BackColor = Color.MistyRose;
                }
            };
            _rows.Controls.Add(text);
        }

        private void AddRow(string fieldName, int op, object value)
        {
            FlowLayoutPanel row = new FlowLayoutPanel { AutoSize = true, WrapContents = false, Margin = new Padding(2) };
            ComboBox column = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 130 };
            foreach (FilterColumn filterColumn in _columns) column.Items.Add(filterColumn);
            FilterColumn selected = _columns[fieldName ?? string.Empty];
            if (selected != null) column.SelectedItem = selected;
            else if (column.Items.Count > 0) column.SelectedIndex = 0;
            ComboBox operation = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 150 };
            operation.Items.AddRange(OperatorNames);
            operation.SelectedIndex = op;
            TextBox text = new TextBox { Width = 120, Text = value == null ? string.Empty : Convert.ToString(value, CultureInfo.CurrentCulture) };
            text.Enabled = op < 10;
            Button remove = new Button { Text = "\u00D7", Width = 24 };
            remove.Click += delegate { _rows.Controls.Remove(row); row.Dispose(); OnFilterChanged(); };
            column.SelectedIndexChanged += delegate { OnFilterChanged(); };
            operation.SelectedIndexChanged += delegate { text.Enabled = operation.SelectedIndex < 10; OnFilterChanged(); };
            text.TextChanged += delegate { OnFilterChanged(); };
            row.Controls.Add(column);
            row.Controls.Add(operation);
            row.Controls.Add(text);
            row.Controls.Add(remove);
            row.Tag = new Control[] { column, operation, text };
            _rows.Controls.Add(row);
        }

        private static CriteriaOperator BuildCondition(Control row)
        {
            Control[] parts = row.Tag as Control[];
            if (parts == null) return null;
            FilterColumn column = ((ComboBox)parts[0]).SelectedItem as FilterColumn;
            if (column == null) return null;
            int op = ((ComboBox)parts[1]).SelectedIndex;
            OperandProperty property = new OperandProperty(column.FieldName);
            if (op == 10) return new UnaryOperator(UnaryOperatorType.IsNull, property);
            if (op == 11) return new UnaryOperator(UnaryOperatorType.Not, new UnaryOperator(UnaryOperatorType.IsNull, property));
            string text = parts[2].Text;
            object value = op >= 6 && op <= 9 ? text : ConvertValue(text, column.ColumnType);
            OperandValue operand = new OperandValue(value);
            switch (op)
            {
                case 1: return new BinaryOperator(property, operand, BinaryOperatorType.NotEqual);
                case 2: return new BinaryOperator(property, operand, BinaryOperatorType.Greater);
                case 3: return new BinaryOperator(property, operand, BinaryOperatorType.GreaterOrEqual);
                case 4: return new BinaryOperator(property, operand, BinaryOperatorType.Less);
                case 5: return new BinaryOperator(property, operand, BinaryOperatorType.LessOrEqual);
                case 6: return new FunctionOperator(FunctionOperatorType.Contains, property, operand);
                case 7: return new FunctionOperator(FunctionOperatorType.StartsWith, property, operand);
                case 8: return new FunctionOperator(FunctionOperatorType.EndsWith, property, operand);
                case 9: return new BinaryOperator(property, operand, BinaryOperatorType.Like);
                default: return new BinaryOperator(property, operand, BinaryOperatorType.Equal);
            }
        }

        private static object ConvertValue(string text, Type type)
        {
            Type target = Nullable.GetUnderlyingType(type) ?? type;
            if (target == typeof(string) || string.IsNullOrEmpty(text)) return text;
            try
            {
                return Convert.ChangeType(text, target, CultureInfo.CurrentCulture);
            }
            catch (FormatException)
            {
                return text;
            }
            catch (InvalidCastException)
            {
                return text;
            }
        }

        private void OnFilterChanged()
        {
            if (FilterChanged != null) FilterChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// In this stub this only raises FilterChanged, whereas the DevExpress FilterControl
        /// applies the criteria to its SourceControl.
        /// </summary>
        public void ApplyFilter()
        {
            OnFilterChanged();
        }
    }
}
