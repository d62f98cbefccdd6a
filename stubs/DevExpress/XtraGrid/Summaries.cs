// Stands in for DevExpress.XtraGrid format conditions and summaries: a condition paints the cells or
// rows whose value fits it; a summary counts, adds up or picks the values of a column over the rows.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid
{
    public enum ColumnSortMode { Default, Value, DisplayText, Custom }

    public enum ColumnFilterMode { Value, DisplayText }

    public enum FormatConditionEnum { None, Equal, NotEqual, Between, NotBetween, Less, Greater, GreaterOrEqual, LessOrEqual, Expression }

    /// <summary>A condition on a column's value and the appearance of the cells (or rows) that fit it.</summary>
    public class StyleFormatCondition
    {
        private readonly AppearanceObject _appearance = new AppearanceObject();

        public StyleFormatCondition()
        {
            Enabled = true;
        }

        public StyleFormatCondition(FormatConditionEnum condition, GridColumn column, object tag, object value1)
            : this(condition, column, tag, value1, null, false)
        {
        }

        public StyleFormatCondition(FormatConditionEnum condition, GridColumn column, object tag, object value1, object value2, bool applyToRow)
            : this()
        {
            Condition = condition;
            Column = column;
            Tag = tag;
            Value1 = value1;
            Value2 = value2;
            ApplyToRow = applyToRow;
        }

        public AppearanceObject Appearance { get { return _appearance; } }
        public FormatConditionEnum Condition { get; set; }
        public GridColumn Column { get; set; }
        public object Value1 { get; set; }
        public object Value2 { get; set; }
        public bool ApplyToRow { get; set; }
        public bool Enabled { get; set; }
        public string Expression { get; set; }
        public object Tag { get; set; }

        internal bool Fits(object value, int listSourceRowIndex, ColumnView view)
        {
            if (Condition == FormatConditionEnum.Expression)
            {
                DevExpress.Data.Filtering.CriteriaOperator criteria = DevExpress.Data.Filtering.CriteriaOperator.Parse(Expression);
                return !ReferenceEquals(criteria, null) && criteria.Fit(name => view.GetListSourceRowCellValue(listSourceRowIndex, name));
            }
            return ConditionHelper.Fits(Condition, value, Value1, Value2);
        }
    }

    internal static class ConditionHelper
    {
        internal static bool Fits(FormatConditionEnum condition, object value, object value1, object value2)
        {
            switch (condition)
            {
                case FormatConditionEnum.Equal: return ColumnView.ValuesEqual(value, Convert(value1, value));
                case FormatConditionEnum.NotEqual: return !ColumnView.ValuesEqual(value, Convert(value1, value));
                case FormatConditionEnum.Greater: return ColumnView.CompareValues(value, Convert(value1, value)) > 0;
                case FormatConditionEnum.GreaterOrEqual: return ColumnView.CompareValues(value, Convert(value1, value)) >= 0;
                case FormatConditionEnum.Less: return ColumnView.CompareValues(value, Convert(value1, value)) < 0;
                case FormatConditionEnum.LessOrEqual: return ColumnView.CompareValues(value, Convert(value1, value)) <= 0;
                case FormatConditionEnum.Between:
                    return ColumnView.CompareValues(value, Convert(value1, value)) >= 0 && ColumnView.CompareValues(value, Convert(value2, value)) <= 0;
                case FormatConditionEnum.NotBetween:
                    return ColumnView.CompareValues(value, Convert(value1, value)) < 0 || ColumnView.CompareValues(value, Convert(value2, value)) > 0;
                default: return false;
            }
        }

        private static object Convert(object conditionValue, object value)
        {
            if (conditionValue == null || value == null || value is DBNull) return conditionValue;
            return ColumnView.ConvertTo(conditionValue, value.GetType()) ?? conditionValue;
        }
    }

    public class StyleFormatConditionCollection : CollectionBase
    {
        public StyleFormatCondition this[int index] { get { return (StyleFormatCondition)List[index]; } }

        public int Add(StyleFormatCondition condition)
        {
            return List.Add(condition);
        }

        public void AddRange(StyleFormatCondition[] conditions)
        {
            foreach (StyleFormatCondition condition in conditions) Add(condition);
        }

        public void Remove(StyleFormatCondition condition)
        {
            List.Remove(condition);
        }
    }

    /// <summary>A summary of a field over a view's rows.</summary>
    public class GridSummaryItem
    {
        private object _summaryValue;

        public GridSummaryItem()
        {
            SummaryType = SummaryItemType.None;
            DisplayFormat = string.Empty;
        }

        public GridSummaryItem(SummaryItemType summaryType, string fieldName, string displayFormat) : this()
        {
            SummaryType = summaryType;
            FieldName = fieldName;
            DisplayFormat = displayFormat ?? string.Empty;
        }

        public SummaryItemType SummaryType { get; set; }
        public string FieldName { get; set; }
        public string DisplayFormat { get; set; }
        public object Tag { get; set; }
        public FormatInfo Format { get; set; }

        public object SummaryValue { get { return _summaryValue; } }

        internal void SetSummaryValue(object value)
        {
            _summaryValue = value;
        }

        public virtual void Assign(GridSummaryItem source)
        {
            if (source == null) return;
            SummaryType = source.SummaryType;
            FieldName = source.FieldName;
            DisplayFormat = source.DisplayFormat;
            Tag = source.Tag;
            Format = source.Format;
        }

        public void SetSummary(SummaryItemType summaryType, string displayFormat)
        {
            SummaryType = summaryType;
            DisplayFormat = displayFormat ?? string.Empty;
        }

        /// <summary>The summary value in the display format, e.g. "Count=12".</summary>
        public string GetDisplayText()
        {
            return GetDisplayText(_summaryValue);
        }

        public string GetDisplayText(object value)
        {
            if (SummaryType == SummaryItemType.None) return string.Empty;
            string format = string.IsNullOrEmpty(DisplayFormat) ? DefaultFormat() : DisplayFormat;
            try
            {
                return string.Format(CultureInfo.CurrentCulture, format, value);
            }
            catch (FormatException)
            {
                return System.Convert.ToString(value, CultureInfo.CurrentCulture);
            }
        }

        private string DefaultFormat()
        {
            switch (SummaryType)
            {
                case SummaryItemType.Count: return "{0}";
                case SummaryItemType.Sum: return "SUM={0}";
                case SummaryItemType.Min: return "MIN={0}";
                case SummaryItemType.Max: return "MAX={0}";
                case SummaryItemType.Average: return "AVG={0}";
                default: return "{0}";
            }
        }

        /// <summary>Works the summary out over the values of the field.</summary>
        internal object Calculate(IList<object> values)
        {
            List<object> present = values.Where(v => v != null && !(v is DBNull)).ToList();
            switch (SummaryType)
            {
                case SummaryItemType.Count: return values.Count;
                case SummaryItemType.Sum: return present.Count == 0 ? (object)0m : present.Sum(v => ToDecimal(v));
                case SummaryItemType.Average: return present.Count == 0 ? (object)null : present.Average(v => ToDecimal(v));
                case SummaryItemType.Min: return present.Count == 0 ? null : present.Aggregate((a, b) => ColumnView.CompareValues(a, b) <= 0 ? a : b);
                case SummaryItemType.Max: return present.Count == 0 ? null : present.Aggregate((a, b) => ColumnView.CompareValues(a, b) >= 0 ? a : b);
                default: return null;
            }
        }

        private static decimal ToDecimal(object value)
        {
            try
            {
                return System.Convert.ToDecimal(value, CultureInfo.CurrentCulture);
            }
            catch (Exception)
            {
                return 0m;
            }
        }
    }

    public class GridColumnSummaryItem : GridSummaryItem
    {
        public GridColumnSummaryItem()
        {
        }

        public GridColumnSummaryItem(SummaryItemType summaryType) : base(summaryType, null, null)
        {
        }

        public GridColumnSummaryItem(SummaryItemType summaryType, string fieldName, string displayFormat)
            : base(summaryType, fieldName, displayFormat)
        {
        }

        public GridColumnSummaryItem(SummaryItemType summaryType, string fieldName, string displayFormat, object tag)
            : base(summaryType, fieldName, displayFormat)
        {
            Tag = tag;
        }

        public GridColumn Column { get; internal set; }
    }

    public class GridGroupSummaryItem : GridSummaryItem
    {
        public GridGroupSummaryItem()
        {
        }

        public GridGroupSummaryItem(SummaryItemType summaryType, string fieldName, GridColumn showInGroupColumnFooter)
            : base(summaryType, fieldName, null)
        {
            ShowInGroupColumnFooter = showInGroupColumnFooter;
        }

        public GridGroupSummaryItem(SummaryItemType summaryType, string fieldName, GridColumn showInGroupColumnFooter, string displayFormat)
            : base(summaryType, fieldName, displayFormat)
        {
            ShowInGroupColumnFooter = showInGroupColumnFooter;
        }

        public GridColumn ShowInGroupColumnFooter { get; set; }
    }

    public class GridColumnSummaryItemCollection : CollectionBase
    {
        private readonly GridColumn _column;

        public GridColumnSummaryItemCollection(GridColumn column)
        {
            _column = column;
        }

        public GridColumnSummaryItem this[int index] { get { return (GridColumnSummaryItem)List[index]; } }

        public int Add(GridColumnSummaryItem item)
        {
            item.Column = _column;
            if (string.IsNullOrEmpty(item.FieldName) && _column != null) item.FieldName = _column.FieldName;
            return List.Add(item);
        }

        public GridColumnSummaryItem Add(SummaryItemType summaryType)
        {
            GridColumnSummaryItem item = new GridColumnSummaryItem(summaryType);
            Add(item);
            return item;
        }

        public GridColumnSummaryItem Add(SummaryItemType summaryType, string fieldName, string displayFormat)
        {
            GridColumnSummaryItem item = new GridColumnSummaryItem(summaryType, fieldName, displayFormat);
            Add(item);
            return item;
        }

        public void AddRange(GridSummaryItem[] items)
        {
            foreach (GridSummaryItem item in items)
            {
                GridColumnSummaryItem columnItem = item as GridColumnSummaryItem ?? new GridColumnSummaryItem(item.SummaryType, item.FieldName, item.DisplayFormat);
                Add(columnItem);
            }
        }
    }

    public class GridGroupSummaryItemCollection : CollectionBase
    {
        public GridSummaryItem this[int index] { get { return (GridSummaryItem)List[index]; } }

        public int Add(GridSummaryItem item)
        {
            return List.Add(item);
        }

        public GridGroupSummaryItem Add(SummaryItemType summaryType, string fieldName, GridColumn showInGroupColumnFooter, string displayFormat)
        {
            GridGroupSummaryItem item = new GridGroupSummaryItem(summaryType, fieldName, showInGroupColumnFooter, displayFormat);
            Add(item);
            return item;
        }

        public void AddRange(GridSummaryItem[] items)
        {
            foreach (GridSummaryItem item in items) Add(item);
        }
    }
}
