// Stands in for DevExpress.Data and DevExpress.Data.Filtering: sort/summary enums, selection events
// and the criteria operators of a view's filter (built, printed, parsed and evaluated against a row).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Text;

namespace DevExpress.Data
{
    public enum ColumnSortOrder { None, Ascending, Descending }

    public enum SummaryItemType { Sum, Min, Max, Count, Average, Custom, None }

    public enum UnboundColumnType { Bound, Integer, Decimal, DateTime, String, Boolean, Object }

    public enum CustomSummaryProcess { Start, Calculate, Finalize }

    public class SelectionChangedEventArgs : EventArgs
    {
        public SelectionChangedEventArgs() : this(CollectionChangeAction.Refresh, int.MinValue)
        {
        }

        public SelectionChangedEventArgs(CollectionChangeAction action, int controllerRow)
        {
            Action = action;
            ControllerRow = controllerRow;
        }

        public CollectionChangeAction Action { get; private set; }
        public int ControllerRow { get; private set; }
    }

    public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);

    public class CustomSummaryEventArgs : EventArgs
    {
        public CustomSummaryEventArgs(int rowHandle, object fieldValue, object item, CustomSummaryProcess summaryProcess)
        {
            RowHandle = rowHandle;
            FieldValue = fieldValue;
            Item = item;
            SummaryProcess = summaryProcess;
        }

        public int RowHandle { get; private set; }
        public object FieldValue { get; private set; }
        public object Item { get; private set; }
        public CustomSummaryProcess SummaryProcess { get; private set; }
        public object TotalValue { get; set; }
        public bool TotalValueReady { get; set; }
        /// <summary>
        /// Both values are fixed in this stub (total always true, group always false), while
        /// DevExpress reports which kind of summary is being computed.
        /// </summary>
        public bool IsTotalSummary { get { return true; } }
        public bool IsGroupSummary { get { return false; } }
    }

    public delegate void CustomSummaryEventHandler(object sender, CustomSummaryEventArgs e);

    public class CustomSummaryExistEventArgs : EventArgs
    {
        public CustomSummaryExistEventArgs(object item) : this(int.MinValue, -1, item)
        {
        }

        public CustomSummaryExistEventArgs(int groupRowHandle, int groupLevel, object item)
        {
            GroupRowHandle = groupRowHandle;
            GroupLevel = groupLevel;
            Item = item;
            Exists = true;
        }

        public int GroupRowHandle { get; private set; }
        public int GroupLevel { get; private set; }
        public object Item { get; private set; }
        public bool Exists { get; set; }
        public bool IsGroupSummary { get { return GroupLevel >= 0; } }
        public bool IsTotalSummary { get { return GroupLevel < 0; } }
    }

    public delegate void CustomSummaryExistEventHandler(object sender, CustomSummaryExistEventArgs e);
}

namespace DevExpress.Data.Filtering
{
    public enum BinaryOperatorType { Equal, NotEqual, Greater, Less, LessOrEqual, GreaterOrEqual, Like, BitwiseAnd, BitwiseOr, BitwiseXor, Divide, Modulo, Multiply, Plus, Minus }

    public enum UnaryOperatorType { BitwiseNot, Plus, Minus, Not, IsNull }

    public enum GroupOperatorType { And, Or }

    public enum FunctionOperatorType
    {
        None, Custom, CustomNonDeterministic, Iif, IsNull, IsNullOrEmpty, Trim, Len, Substring, Upper, Lower, Concat,
        Ascii, Char, ToStr, Replace, Reverse, Insert, CharIndex, Remove, Abs, Sqr, Cos, Sin, Atn, Exp, Log, Rnd, Tan,
        Power, Sign, Round, Ceiling, Floor, Max, Min, Acos, Asin, Atn2, BigMul, Cosh, Log10, Sinh, Tanh, PadLeft,
        PadRight, StartsWith, EndsWith, Contains, ToInt, ToLong, ToFloat, ToDouble, ToDecimal,
        LocalDateTimeThisYear, LocalDateTimeThisMonth, LocalDateTimeLastWeek, LocalDateTimeThisWeek,
        LocalDateTimeYesterday, LocalDateTimeToday, LocalDateTimeNow, LocalDateTimeTomorrow,
        LocalDateTimeDayAfterTomorrow, LocalDateTimeNextWeek, LocalDateTimeTwoWeeksAway, LocalDateTimeNextMonth,
        LocalDateTimeNextYear, IsOutlookIntervalBeyondThisYear, IsOutlookIntervalLaterThisYear,
        IsOutlookIntervalLaterThisMonth, IsOutlookIntervalNextWeek, IsOutlookIntervalLaterThisWeek,
        IsOutlookIntervalTomorrow, IsOutlookIntervalToday, IsOutlookIntervalYesterday,
        IsOutlookIntervalEarlierThisWeek, IsOutlookIntervalLastWeek, IsOutlookIntervalEarlierThisMonth,
        IsOutlookIntervalEarlierThisYear, IsOutlookIntervalPriorThisYear, IsThisWeek, IsThisMonth, IsThisYear,
        GetDate, GetYear, GetMonth, GetDay, GetHour, GetMinute, GetSecond, Now, Today, UtcNow
    }

    /// <summary>A filter expression; evaluated against a row through a function that reads a property.</summary>
    [Serializable]
    public abstract class CriteriaOperator
    {
        public static CriteriaOperator Parse(string criteria, params object[] parameters)
        {
            if (string.IsNullOrWhiteSpace(criteria)) return null;
            return new CriteriaParser(criteria, parameters).ParseAll();
        }

        public static string ToString(CriteriaOperator criteria)
        {
            return ReferenceEquals(criteria, null) ? string.Empty : criteria.ToString();
        }

        public static bool ReferenceEqualsNull(CriteriaOperator criteria)
        {
            return ReferenceEquals(criteria, null);
        }

        public static CriteriaOperator And(params CriteriaOperator[] operands)
        {
            return GroupOperator.Combine(GroupOperatorType.And, operands);
        }

        public static CriteriaOperator Or(params CriteriaOperator[] operands)
        {
            return GroupOperator.Combine(GroupOperatorType.Or, operands);
        }

        /// <summary>The value of this expression for a row whose properties the function reads.</summary>
        public abstract object Evaluate(Func<string, object> getProperty);

        /// <summary>True when a row fits this filter.</summary>
        public bool Fit(Func<string, object> getProperty)
        {
            object result = Evaluate(getProperty);
            return result is bool && (bool)result;
        }

        internal static string Quote(object value)
        {
            if (value == null) return "null";
            if (value is string) return "'" + ((string)value).Replace("'", "''") + "'";
            if (value is bool) return (bool)value ? "True" : "False";
            if (value is DateTime) return "#" + ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "#";
            if (value is IFormattable) return ((IFormattable)value).ToString(null, CultureInfo.InvariantCulture);
            return "'" + value.ToString().Replace("'", "''") + "'";
        }

        internal static int Compare(object left, object right)
        {
            if (left == null || left is DBNull) return right == null || right is DBNull ? 0 : -1;
            if (right == null || right is DBNull) return 1;
            if (IsNumber(left) && IsNumber(right))
                return Convert.ToDecimal(left, CultureInfo.InvariantCulture).CompareTo(Convert.ToDecimal(right, CultureInfo.InvariantCulture));
            if (left is DateTime && right is DateTime) return ((DateTime)left).CompareTo((DateTime)right);
            if (IsNumber(left) || IsNumber(right))
            {
                decimal l, r;
                if (decimal.TryParse(Convert.ToString(left, CultureInfo.InvariantCulture), NumberStyles.Any, CultureInfo.InvariantCulture, out l)
                    && decimal.TryParse(Convert.ToString(right, CultureInfo.InvariantCulture), NumberStyles.Any, CultureInfo.InvariantCulture, out r))
                    return l.CompareTo(r);
            }
            if (left is bool || right is bool)
                return Convert.ToString(left, CultureInfo.InvariantCulture).Equals(Convert.ToString(right, CultureInfo.InvariantCulture), StringComparison.OrdinalIgnoreCase) ? 0 : 1;
            return string.Compare(Convert.ToString(left, CultureInfo.CurrentCulture), Convert.ToString(right, CultureInfo.CurrentCulture), StringComparison.CurrentCulture);
        }

        internal static bool IsNumber(object value)
        {
            return value is int || value is long || value is short || value is byte || value is decimal || value is double
                || value is float || value is uint || value is ulong || value is ushort || value is sbyte;
        }
    }

    [Serializable]
    public class OperandProperty : CriteriaOperator
    {
        public OperandProperty()
        {
        }

        public OperandProperty(string propertyName)
        {
            PropertyName = propertyName;
        }

        public string PropertyName { get; set; }

        public override object Evaluate(Func<string, object> getProperty)
        {
            object value = getProperty(PropertyName);
            return value is DBNull ? null : value;
        }

        public override string ToString()
        {
            return "[" + PropertyName + "]";
        }
    }

    [Serializable]
    public class OperandValue : CriteriaOperator
    {
        public OperandValue()
        {
        }

        public OperandValue(object value)
        {
            Value = value;
        }

        public object Value { get; set; }

        public override object Evaluate(Func<string, object> getProperty)
        {
            return Value;
        }

        public override string ToString()
        {
            return Quote(Value);
        }
    }

    [Serializable]
    public class ConstantValue : OperandValue
    {
        public ConstantValue()
        {
        }

        public ConstantValue(object value) : base(value)
        {
        }
    }

    [Serializable]
    public class BinaryOperator : CriteriaOperator
    {
        public BinaryOperator()
        {
        }

        public BinaryOperator(CriteriaOperator leftOperand, CriteriaOperator rightOperand, BinaryOperatorType type)
        {
            LeftOperand = leftOperand;
            RightOperand = rightOperand;
            OperatorType = type;
        }

        public BinaryOperator(string propertyName, object value, BinaryOperatorType type)
            : this(new OperandProperty(propertyName), value as CriteriaOperator ?? new OperandValue(value), type)
        {
        }

        public BinaryOperator(string propertyName, object value) : this(propertyName, value, BinaryOperatorType.Equal)
        {
        }

        public CriteriaOperator LeftOperand { get; set; }
        public CriteriaOperator RightOperand { get; set; }
        public BinaryOperatorType OperatorType { get; set; }

        public override object Evaluate(Func<string, object> getProperty)
        {
            object left = LeftOperand == null ? null : LeftOperand.Evaluate(getProperty);
            object right = RightOperand == null ? null : RightOperand.Evaluate(getProperty);
            switch (OperatorType)
            {
                case BinaryOperatorType.Equal: return Compare(left, right) == 0;
                case BinaryOperatorType.NotEqual: return Compare(left, right) != 0;
                case BinaryOperatorType.Greater: return left != null && right != null && Compare(left, right) > 0;
                case BinaryOperatorType.GreaterOrEqual: return left != null && right != null && Compare(left, right) >= 0;
                case BinaryOperatorType.Less: return left != null && right != null && Compare(left, right) < 0;
                case BinaryOperatorType.LessOrEqual: return left != null && right != null && Compare(left, right) <= 0;
                case BinaryOperatorType.Like: return left != null && right != null && IsLike(Convert.ToString(left, CultureInfo.CurrentCulture), Convert.ToString(right, CultureInfo.CurrentCulture));
                case BinaryOperatorType.Plus:
                    if (left is string || right is string) return Convert.ToString(left) + Convert.ToString(right);
                    return Convert.ToDecimal(left) + Convert.ToDecimal(right);
                case BinaryOperatorType.Minus: return Convert.ToDecimal(left) - Convert.ToDecimal(right);
                case BinaryOperatorType.Multiply: return Convert.ToDecimal(left) * Convert.ToDecimal(right);
                case BinaryOperatorType.Divide: return Convert.ToDecimal(left) / Convert.ToDecimal(right);
                case BinaryOperatorType.Modulo: return Convert.ToDecimal(left) % Convert.ToDecimal(right);
                case BinaryOperatorType.BitwiseAnd: return Convert.ToInt64(left) & Convert.ToInt64(right);
                case BinaryOperatorType.BitwiseOr: return Convert.ToInt64(left) | Convert.ToInt64(right);
                case BinaryOperatorType.BitwiseXor: return Convert.ToInt64(left) ^ Convert.ToInt64(right);
            }
            return null;
        }

        internal static bool IsLike(string value, string pattern)
        {
            StringBuilder regex = new StringBuilder("^");
            foreach (char c in pattern)
            {
                if (c == '%') regex.Append(".*");
                else if (c == '_') regex.Append('.');
                else regex.Append(System.Text.RegularExpressions.Regex.Escape(c.ToString()));
            }
            regex.Append('$');
            return System.Text.RegularExpressions.Regex.IsMatch(value, regex.ToString(),
                System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline);
        }

        public override string ToString()
        {
            string op;
            switch (OperatorType)
            {
                case BinaryOperatorType.Equal: op = "="; break;
                case BinaryOperatorType.NotEqual: op = "<>"; break;
                case BinaryOperatorType.Greater: op = ">"; break;
                case BinaryOperatorType.GreaterOrEqual: op = ">="; break;
                case BinaryOperatorType.Less: op = "<"; break;
                case BinaryOperatorType.LessOrEqual: op = "<="; break;
                case BinaryOperatorType.Like: op = "Like"; break;
                case BinaryOperatorType.Plus: op = "+"; break;
                case BinaryOperatorType.Minus: op = "-"; break;
                case BinaryOperatorType.Multiply: op = "*"; break;
                case BinaryOperatorType.Divide: op = "/"; break;
                case BinaryOperatorType.Modulo: op = "%"; break;
                case BinaryOperatorType.BitwiseAnd: op = "&"; break;
                case BinaryOperatorType.BitwiseOr: op = "|"; break;
                default: op = "^"; break;
            }
            return ToString(LeftOperand) + " " + op + " " + ToString(RightOperand);
        }
    }

    [Serializable]
    public class UnaryOperator : CriteriaOperator
    {
        public UnaryOperator()
        {
        }

        public UnaryOperator(UnaryOperatorType operatorType, CriteriaOperator operand)
        {
            OperatorType = operatorType;
            Operand = operand;
        }

        public UnaryOperator(UnaryOperatorType operatorType, string propertyName)
            : this(operatorType, new OperandProperty(propertyName))
        {
        }

        public CriteriaOperator Operand { get; set; }
        public UnaryOperatorType OperatorType { get; set; }

        public override object Evaluate(Func<string, object> getProperty)
        {
            object value = Operand == null ? null : Operand.Evaluate(getProperty);
            switch (OperatorType)
            {
                case UnaryOperatorType.Not: return !(value is bool && (bool)value);
                case UnaryOperatorType.IsNull: return value == null || value is DBNull;
                case UnaryOperatorType.Minus: return -Convert.ToDecimal(value);
                case UnaryOperatorType.BitwiseNot: return ~Convert.ToInt64(value);
                default: return value;
            }
        }

        public override string ToString()
        {
            switch (OperatorType)
            {
                case UnaryOperatorType.Not: return "Not " + ToString(Operand);
                case UnaryOperatorType.IsNull: return ToString(Operand) + " Is Null";
                case UnaryOperatorType.Minus: return "-" + ToString(Operand);
                case UnaryOperatorType.BitwiseNot: return "~" + ToString(Operand);
                default: return "+" + ToString(Operand);
            }
        }
    }

    [Serializable]
    public class NotOperator : UnaryOperator
    {
        public NotOperator()
        {
            OperatorType = UnaryOperatorType.Not;
        }

        public NotOperator(CriteriaOperator operand) : base(UnaryOperatorType.Not, operand)
        {
        }
    }

    [Serializable]
    public class GroupOperator : CriteriaOperator
    {
        private readonly List<CriteriaOperator> _operands = new List<CriteriaOperator>();

        public GroupOperator()
        {
        }

        public GroupOperator(params CriteriaOperator[] operands) : this(GroupOperatorType.And, operands)
        {
        }

        public GroupOperator(GroupOperatorType type, params CriteriaOperator[] operands)
            : this(type, (IEnumerable<CriteriaOperator>)operands)
        {
        }

        public GroupOperator(GroupOperatorType type, IEnumerable<CriteriaOperator> operands)
        {
            OperatorType = type;
            foreach (CriteriaOperator operand in operands)
                if (!ReferenceEquals(operand, null)) _operands.Add(operand);
        }

        public GroupOperatorType OperatorType { get; set; }
        public List<CriteriaOperator> Operands { get { return _operands; } }

        public static CriteriaOperator Combine(GroupOperatorType type, params CriteriaOperator[] operands)
        {
            List<CriteriaOperator> list = operands.Where(o => !ReferenceEquals(o, null)).ToList();
            if (list.Count == 0) return null;
            if (list.Count == 1) return list[0];
            return new GroupOperator(type, list);
        }

        public static CriteriaOperator Combine(GroupOperatorType type, CriteriaOperator left, CriteriaOperator right)
        {
            return Combine(type, new[] { left, right });
        }

        public override object Evaluate(Func<string, object> getProperty)
        {
            if (OperatorType == GroupOperatorType.And)
                return _operands.All(o => o.Fit(getProperty));
            return _operands.Any(o => o.Fit(getProperty));
        }

        public override string ToString()
        {
            string separator = OperatorType == GroupOperatorType.And ? " And " : " Or ";
            return string.Join(separator, _operands.Select(o => o is GroupOperator ? "(" + o + ")" : o.ToString()).ToArray());
        }
    }

    [Serializable]
    public class InOperator : CriteriaOperator
    {
        private readonly List<CriteriaOperator> _operands = new List<CriteriaOperator>();

        public InOperator()
        {
        }

        public InOperator(CriteriaOperator leftOperand, IEnumerable<CriteriaOperator> operands)
        {
            LeftOperand = leftOperand;
            _operands.AddRange(operands);
        }

        public InOperator(string propertyName, IEnumerable values)
        {
            LeftOperand = new OperandProperty(propertyName);
            foreach (object value in values) _operands.Add(value as CriteriaOperator ?? new OperandValue(value));
        }

        public InOperator(CriteriaOperator leftOperand, params CriteriaOperator[] operands)
            : this(leftOperand, (IEnumerable<CriteriaOperator>)operands)
        {
        }

        public CriteriaOperator LeftOperand { get; set; }
        public List<CriteriaOperator> Operands { get { return _operands; } }

        public override object Evaluate(Func<string, object> getProperty)
        {
            object left = LeftOperand == null ? null : LeftOperand.Evaluate(getProperty);
            return _operands.Any(o => Compare(left, o.Evaluate(getProperty)) == 0);
        }

        public override string ToString()
        {
            return ToString(LeftOperand) + " In (" + string.Join(", ", _operands.Select(o => o.ToString()).ToArray()) + ")";
        }
    }

    [Serializable]
    public class BetweenOperator : CriteriaOperator
    {
        public BetweenOperator()
        {
        }

        public BetweenOperator(CriteriaOperator testExpression, CriteriaOperator beginExpression, CriteriaOperator endExpression)
        {
            TestExpression = testExpression;
            BeginExpression = beginExpression;
            EndExpression = endExpression;
        }

        public BetweenOperator(string propertyName, object beginValue, object endValue)
            : this(new OperandProperty(propertyName), new OperandValue(beginValue), new OperandValue(endValue))
        {
        }

        public CriteriaOperator TestExpression { get; set; }
        public CriteriaOperator BeginExpression { get; set; }
        public CriteriaOperator EndExpression { get; set; }

        public override object Evaluate(Func<string, object> getProperty)
        {
            object value = TestExpression.Evaluate(getProperty);
            return value != null && Compare(value, BeginExpression.Evaluate(getProperty)) >= 0 && Compare(value, EndExpression.Evaluate(getProperty)) <= 0;
        }

        public override string ToString()
        {
            return ToString(TestExpression) + " Between(" + ToString(BeginExpression) + ", " + ToString(EndExpression) + ")";
        }
    }

    [Serializable]
    public class FunctionOperator : CriteriaOperator
    {
        private readonly List<CriteriaOperator> _operands = new List<CriteriaOperator>();

        public FunctionOperator()
        {
        }

        public FunctionOperator(FunctionOperatorType type, IEnumerable<CriteriaOperator> operands)
        {
            OperatorType = type;
            _operands.AddRange(operands);
        }

        public FunctionOperator(FunctionOperatorType type, params CriteriaOperator[] operands)
            : this(type, (IEnumerable<CriteriaOperator>)operands)
        {
        }

        public FunctionOperatorType OperatorType { get; set; }
        public List<CriteriaOperator> Operands { get { return _operands; } }

        public override object Evaluate(Func<string, object> getProperty)
        {
            object[] values = _operands.Select(o => o.Evaluate(getProperty)).ToArray();
            string first = values.Length > 0 ? Convert.ToString(values[0], CultureInfo.CurrentCulture) : null;
            string second = values.Length > 1 ? Convert.ToString(values[1], CultureInfo.CurrentCulture) : null;
            DateTime today = DateTime.Today;
            DateTime? date = values.Length > 0 && values[0] is DateTime ? (DateTime?)((DateTime)values[0]).Date : null;
            DateTime weekStart = today.AddDays(-(int)today.DayOfWeek);
            switch (OperatorType)
            {
                case FunctionOperatorType.Contains: return values[0] != null && second != null && first.IndexOf(second, StringComparison.CurrentCultureIgnoreCase) >= 0;
                case FunctionOperatorType.StartsWith: return values[0] != null && second != null && first.StartsWith(second, StringComparison.CurrentCultureIgnoreCase);
                case FunctionOperatorType.EndsWith: return values[0] != null && second != null && first.EndsWith(second, StringComparison.CurrentCultureIgnoreCase);
                case FunctionOperatorType.IsNull: return values.Length == 1 ? values[0] == null : values[0] ?? values[1];
                case FunctionOperatorType.IsNullOrEmpty: return string.IsNullOrEmpty(first);
                case FunctionOperatorType.Upper: return first == null ? null : first.ToUpper();
                case FunctionOperatorType.Lower: return first == null ? null : first.ToLower();
                case FunctionOperatorType.Trim: return first == null ? null : first.Trim();
                case FunctionOperatorType.Len: return first == null ? (object)null : first.Length;
                case FunctionOperatorType.Concat: return string.Concat(values.Select(v => Convert.ToString(v, CultureInfo.CurrentCulture)).ToArray());
                case FunctionOperatorType.ToStr: return first;
                case FunctionOperatorType.Iif:
                    for (int i = 0; i + 1 < values.Length; i += 2)
                        if (values[i] is bool && (bool)values[i]) return values[i + 1];
                    return values.Length % 2 == 1 ? values[values.Length - 1] : null;
                case FunctionOperatorType.LocalDateTimeToday:
                case FunctionOperatorType.Today: return today;
                case FunctionOperatorType.LocalDateTimeNow:
                case FunctionOperatorType.Now: return DateTime.Now;
                case FunctionOperatorType.UtcNow: return DateTime.UtcNow;
                case FunctionOperatorType.LocalDateTimeYesterday: return today.AddDays(-1);
                case FunctionOperatorType.LocalDateTimeTomorrow: return today.AddDays(1);
                case FunctionOperatorType.LocalDateTimeThisMonth: return new DateTime(today.Year, today.Month, 1);
                case FunctionOperatorType.LocalDateTimeThisYear: return new DateTime(today.Year, 1, 1);
                case FunctionOperatorType.LocalDateTimeThisWeek: return weekStart;
                case FunctionOperatorType.IsOutlookIntervalToday: return date == today;
                case FunctionOperatorType.IsOutlookIntervalYesterday: return date == today.AddDays(-1);
                case FunctionOperatorType.IsOutlookIntervalTomorrow: return date == today.AddDays(1);
                case FunctionOperatorType.IsThisWeek: return date >= weekStart && date < weekStart.AddDays(7);
                case FunctionOperatorType.IsThisMonth: return date.HasValue && date.Value.Year == today.Year && date.Value.Month == today.Month;
                case FunctionOperatorType.IsThisYear: return date.HasValue && date.Value.Year == today.Year;
                case FunctionOperatorType.IsOutlookIntervalLastWeek: return date >= weekStart.AddDays(-7) && date < weekStart;
                case FunctionOperatorType.IsOutlookIntervalNextWeek: return date >= weekStart.AddDays(7) && date < weekStart.AddDays(14);
                case FunctionOperatorType.IsOutlookIntervalEarlierThisWeek: return date >= weekStart && date < today.AddDays(-1);
                case FunctionOperatorType.IsOutlookIntervalLaterThisWeek: return date > today.AddDays(1) && date < weekStart.AddDays(7);
                case FunctionOperatorType.IsOutlookIntervalEarlierThisMonth: return date >= new DateTime(today.Year, today.Month, 1) && date < weekStart.AddDays(-7);
                case FunctionOperatorType.IsOutlookIntervalLaterThisMonth: return date >= weekStart.AddDays(14) && date < new DateTime(today.Year, today.Month, 1).AddMonths(1);
                case FunctionOperatorType.IsOutlookIntervalEarlierThisYear: return date >= new DateTime(today.Year, 1, 1) && date < new DateTime(today.Year, today.Month, 1);
                case FunctionOperatorType.IsOutlookIntervalLaterThisYear: return date >= new DateTime(today.Year, today.Month, 1).AddMonths(1) && date < new DateTime(today.Year + 1, 1, 1);
                case FunctionOperatorType.IsOutlookIntervalBeyondThisYear: return date >= new DateTime(today.Year + 1, 1, 1);
                case FunctionOperatorType.IsOutlookIntervalPriorThisYear: return date < new DateTime(today.Year, 1, 1);
                case FunctionOperatorType.GetYear: return date.HasValue ? (object)date.Value.Year : null;
                case FunctionOperatorType.GetMonth: return date.HasValue ? (object)date.Value.Month : null;
                case FunctionOperatorType.GetDay: return date.HasValue ? (object)date.Value.Day : null;
                case FunctionOperatorType.GetDate: return date;
            }
            // Function types without a case here, such as Substring, Replace or Abs, give null in
            // this stub, while DevExpress evaluates them.
            return null;
        }

        public override string ToString()
        {
            return OperatorType + "(" + string.Join(", ", _operands.Select(o => o.ToString()).ToArray()) + ")";
        }
    }

    /// <summary>Reads the criteria language that ToString writes ([Field] = 'x' And Contains([F], 'y') ...).</summary>
    internal class CriteriaParser
    {
        private readonly string _text;
        private readonly object[] _parameters;
        private int _pos;
        private int _parameterIndex;

        public CriteriaParser(string text, object[] parameters)
        {
            _text = text;
            _parameters = parameters ?? new object[0];
        }

        public CriteriaOperator ParseAll()
        {
            CriteriaOperator result = ParseOr();
            SkipSpaces();
            if (_pos < _text.Length) throw new FormatException("Unexpected text in criteria at " + _pos + ": " + _text);
            return result;
        }

        private CriteriaOperator ParseOr()
        {
            CriteriaOperator left = ParseAnd();
            List<CriteriaOperator> operands = new List<CriteriaOperator> { left };
            while (TryKeyword("Or") || TryToken("||")) operands.Add(ParseAnd());
            return operands.Count == 1 ? left : new GroupOperator(GroupOperatorType.Or, operands);
        }

        private CriteriaOperator ParseAnd()
        {
            CriteriaOperator left = ParseNot();
            List<CriteriaOperator> operands = new List<CriteriaOperator> { left };
            while (TryKeyword("And") || TryToken("&&")) operands.Add(ParseNot());
            return operands.Count == 1 ? left : new GroupOperator(GroupOperatorType.And, operands);
        }

        private CriteriaOperator ParseNot()
        {
            if (TryKeyword("Not") || TryToken("!")) return new UnaryOperator(UnaryOperatorType.Not, ParseNot());
            return ParseComparison();
        }

        private CriteriaOperator ParseComparison()
        {
            CriteriaOperator left = ParseAdditive();
            SkipSpaces();
            if (TryKeyword("Is"))
            {
                bool not = TryKeyword("Not");
                ExpectKeyword("Null");
                CriteriaOperator isNull = new UnaryOperator(UnaryOperatorType.IsNull, left);
                return not ? new UnaryOperator(UnaryOperatorType.Not, isNull) : isNull;
            }
            if (TryKeyword("In"))
            {
                Expect("(");
                List<CriteriaOperator> values = new List<CriteriaOperator>();
                SkipSpaces();
                if (!TryToken(")"))
                {
                    do values.Add(ParseAdditive()); while (TryToken(","));
                    Expect(")");
                }
                return new InOperator(left, values);
            }
            if (TryKeyword("Between"))
            {
                Expect("(");
                CriteriaOperator begin = ParseAdditive();
                Expect(",");
                CriteriaOperator end = ParseAdditive();
                Expect(")");
                return new BetweenOperator(left, begin, end);
            }
            if (TryKeyword("Like")) return new BinaryOperator(left, ParseAdditive(), BinaryOperatorType.Like);
            string[] ops = { "<>", "!=", ">=", "<=", "==", "=", ">", "<" };
            foreach (string op in ops)
            {
                if (!TryToken(op)) continue;
                CriteriaOperator right = ParseAdditive();
                switch (op)
                {
                    case "<>":
                    case "!=": return new BinaryOperator(left, right, BinaryOperatorType.NotEqual);
                    case ">=": return new BinaryOperator(left, right, BinaryOperatorType.GreaterOrEqual);
                    case "<=": return new BinaryOperator(left, right, BinaryOperatorType.LessOrEqual);
                    case ">": return new BinaryOperator(left, right, BinaryOperatorType.Greater);
                    case "<": return new BinaryOperator(left, right, BinaryOperatorType.Less);
                    default: return new BinaryOperator(left, right, BinaryOperatorType.Equal);
                }
            }
            return left;
        }

        private CriteriaOperator ParseAdditive()
        {
            CriteriaOperator left = ParseMultiplicative();
            while (true)
            {
                if (TryToken("+")) left = new BinaryOperator(left, ParseMultiplicative(), BinaryOperatorType.Plus);
                else if (PeekMinus()) left = new BinaryOperator(left, ParseMultiplicative(), BinaryOperatorType.Minus);
                else return left;
            }
        }

        private bool PeekMinus()
        {
            SkipSpaces();
            if (_pos < _text.Length && _text[_pos] == '-') { _pos++; return true; }
            return false;
        }

        private CriteriaOperator ParseMultiplicative()
        {
            CriteriaOperator left = ParseUnary();
            while (true)
            {
                if (TryToken("*")) left = new BinaryOperator(left, ParseUnary(), BinaryOperatorType.Multiply);
                else if (TryToken("/")) left = new BinaryOperator(left, ParseUnary(), BinaryOperatorType.Divide);
                else if (TryToken("%")) left = new BinaryOperator(left, ParseUnary(), BinaryOperatorType.Modulo);
                else return left;
            }
        }

        private CriteriaOperator ParseUnary()
        {
            SkipSpaces();
            if (_pos < _text.Length && _text[_pos] == '-' && !(_pos + 1 < _text.Length && char.IsDigit(_text[_pos + 1])))
            {
                _pos++;
                return new UnaryOperator(UnaryOperatorType.Minus, ParseUnary());
            }
            return ParsePrimary();
        }

        private CriteriaOperator ParsePrimary()
        {
            SkipSpaces();
            if (_pos >= _text.Length) throw new FormatException("Criteria ends too early: " + _text);
            char c = _text[_pos];
            if (c == '(')
            {
                _pos++;
                CriteriaOperator inner = ParseOr();
                Expect(")");
                return inner;
            }
            if (c == '[')
            {
                int end = _text.IndexOf(']', _pos);
                if (end < 0) throw new FormatException("Unclosed [ in criteria: " + _text);
                string name = _text.Substring(_pos + 1, end - _pos - 1);
                _pos = end + 1;
                return new OperandProperty(name);
            }
            if (c == '\'')
            {
                StringBuilder value = new StringBuilder();
                _pos++;
                while (_pos < _text.Length)
                {
                    if (_text[_pos] == '\'')
                    {
                        if (_pos + 1 < _text.Length && _text[_pos + 1] == '\'') { value.Append('\''); _pos += 2; continue; }
                        break;
                    }
                    value.Append(_text[_pos++]);
                }
                _pos++;
                return new OperandValue(value.ToString());
            }
            if (c == '#')
            {
                int end = _text.IndexOf('#', _pos + 1);
                string date = _text.Substring(_pos + 1, end - _pos - 1);
                _pos = end + 1;
                return new OperandValue(DateTime.Parse(date, CultureInfo.InvariantCulture));
            }
            if (c == '?')
            {
                _pos++;
                return new OperandValue(_parameterIndex < _parameters.Length ? _parameters[_parameterIndex++] : null);
            }
            if (char.IsDigit(c) || c == '-' || c == '.')
            {
                int start = _pos++;
                while (_pos < _text.Length && (char.IsDigit(_text[_pos]) || _text[_pos] == '.')) _pos++;
                string number = _text.Substring(start, _pos - start);
                if (_pos < _text.Length && "mMlLfFdD".IndexOf(_text[_pos]) >= 0) _pos++;
                int intValue;
                if (int.TryParse(number, NumberStyles.Integer, CultureInfo.InvariantCulture, out intValue)) return new OperandValue(intValue);
                return new OperandValue(decimal.Parse(number, CultureInfo.InvariantCulture));
            }
            if (char.IsLetter(c) || c == '_')
            {
                int start = _pos;
                while (_pos < _text.Length && (char.IsLetterOrDigit(_text[_pos]) || _text[_pos] == '_' || _text[_pos] == '.')) _pos++;
                string word = _text.Substring(start, _pos - start);
                if (word.Equals("True", StringComparison.OrdinalIgnoreCase)) return new OperandValue(true);
                if (word.Equals("False", StringComparison.OrdinalIgnoreCase)) return new OperandValue(false);
                if (word.Equals("Null", StringComparison.OrdinalIgnoreCase)) return new OperandValue(null);
                SkipSpaces();
                FunctionOperatorType type;
                if (_pos < _text.Length && _text[_pos] == '(' && Enum.TryParse(word, true, out type))
                {
                    _pos++;
                    List<CriteriaOperator> args = new List<CriteriaOperator>();
                    SkipSpaces();
                    if (!TryToken(")"))
                    {
                        do args.Add(ParseOr()); while (TryToken(","));
                        Expect(")");
                    }
                    return new FunctionOperator(type, args);
                }
                return new OperandProperty(word);
            }
            throw new FormatException("Unexpected character '" + c + "' in criteria: " + _text);
        }

        private void SkipSpaces()
        {
            while (_pos < _text.Length && char.IsWhiteSpace(_text[_pos])) _pos++;
        }

        private bool TryToken(string token)
        {
            SkipSpaces();
            if (string.CompareOrdinal(_text, _pos, token, 0, token.Length) != 0) return false;
            _pos += token.Length;
            return true;
        }

        private bool TryKeyword(string keyword)
        {
            SkipSpaces();
            if (_pos + keyword.Length > _text.Length) return false;
            if (string.Compare(_text, _pos, keyword, 0, keyword.Length, StringComparison.OrdinalIgnoreCase) != 0) return false;
            int after = _pos + keyword.Length;
            if (after < _text.Length && (char.IsLetterOrDigit(_text[after]) || _text[after] == '_')) return false;
            _pos = after;
            return true;
        }

        private void Expect(string token)
        {
            if (!TryToken(token)) throw new FormatException("'" + token + "' expected in criteria: " + _text);
        }

        private void ExpectKeyword(string keyword)
        {
            if (!TryKeyword(keyword)) throw new FormatException("'" + keyword + "' expected in criteria: " + _text);
        }
    }
}

namespace DevExpress.Data.Filtering.Helpers
{
    /// <summary>Tests rows against a criteria, reading their fields through property descriptors.</summary>
    public class ExpressionEvaluator
    {
        private readonly PropertyDescriptorCollection _properties;
        private readonly CriteriaOperator _criteria;

        public ExpressionEvaluator(PropertyDescriptorCollection properties, CriteriaOperator criteria)
        {
            _properties = properties;
            _criteria = criteria;
        }

        public ExpressionEvaluator(PropertyDescriptorCollection properties, string criteria)
            : this(properties, CriteriaOperator.Parse(criteria))
        {
        }

        public bool Fit(object row)
        {
            if (ReferenceEquals(_criteria, null)) return true;
            return _criteria.Fit(name => GetValue(row, name));
        }

        public object Evaluate(object row)
        {
            return ReferenceEquals(_criteria, null) ? null : _criteria.Evaluate(name => GetValue(row, name));
        }

        private object GetValue(object row, string name)
        {
            if (row == null) return null;
            PropertyDescriptor property = _properties == null ? null : _properties.Find(name, true);
            if (property == null) property = TypeDescriptor.GetProperties(row).Find(name, true);
            return property == null ? null : property.GetValue(row);
        }
    }
}

namespace DevExpress.Data.Filtering
{
    /// <summary>Writes a criteria as the filter expression of a DataView (RowFilter) or DataTable.Select.</summary>
    public static class CriteriaToWhereClauseHelper
    {
        public static string GetDataSetWhere(CriteriaOperator criteria)
        {
            return ReferenceEquals(criteria, null) ? string.Empty : Where(criteria);
        }

        private static string Where(CriteriaOperator criteria)
        {
            if (ReferenceEquals(criteria, null)) return "NULL";
            OperandProperty property = criteria as OperandProperty;
            if (property != null) return "[" + property.PropertyName.Replace("\\", "\\\\").Replace("]", "\\]") + "]";
            OperandValue operand = criteria as OperandValue;
            if (operand != null) return Value(operand.Value);
            GroupOperator group = criteria as GroupOperator;
            if (group != null)
            {
                if (group.Operands.Count == 0) return "TRUE";
                string separator = group.OperatorType == GroupOperatorType.And ? " AND " : " OR ";
                return "(" + string.Join(separator, group.Operands.Select(Where).ToArray()) + ")";
            }
            BinaryOperator binary = criteria as BinaryOperator;
            if (binary != null) return "(" + Where(binary.LeftOperand) + " " + Operator(binary.OperatorType) + " " + Where(binary.RightOperand) + ")";
            UnaryOperator unary = criteria as UnaryOperator;
            if (unary != null)
            {
                switch (unary.OperatorType)
                {
                    case UnaryOperatorType.Not: return "(NOT " + Where(unary.Operand) + ")";
                    case UnaryOperatorType.IsNull: return "(" + Where(unary.Operand) + " IS NULL)";
                    case UnaryOperatorType.Minus: return "(-" + Where(unary.Operand) + ")";
                    case UnaryOperatorType.Plus: return Where(unary.Operand);
                }
                throw new NotSupportedException("The DataSet filter has no operator " + unary.OperatorType);
            }
            InOperator inOperator = criteria as InOperator;
            if (inOperator != null)
            {
                if (inOperator.Operands.Count == 0) return "FALSE";
                return "(" + Where(inOperator.LeftOperand) + " IN (" + string.Join(", ", inOperator.Operands.Select(Where).ToArray()) + "))";
            }
            BetweenOperator between = criteria as BetweenOperator;
            if (between != null)
            {
                string test = Where(between.TestExpression);
                return "(" + test + " >= " + Where(between.BeginExpression) + " AND " + test + " <= " + Where(between.EndExpression) + ")";
            }
            FunctionOperator function = criteria as FunctionOperator;
            if (function != null) return Function(function);
            throw new NotSupportedException("The DataSet filter cannot express " + criteria.GetType().Name);
        }

        private static string Function(FunctionOperator function)
        {
            List<CriteriaOperator> operands = function.Operands;
            switch (function.OperatorType)
            {
                case FunctionOperatorType.Contains: return Like(operands, "%", "%");
                case FunctionOperatorType.StartsWith: return Like(operands, string.Empty, "%");
                case FunctionOperatorType.EndsWith: return Like(operands, "%", string.Empty);
                case FunctionOperatorType.IsNull:
                    return operands.Count == 1 ? "(" + Where(operands[0]) + " IS NULL)" : "ISNULL(" + Where(operands[0]) + ", " + Where(operands[1]) + ")";
                case FunctionOperatorType.IsNullOrEmpty: return "(" + Where(operands[0]) + " IS NULL OR " + Where(operands[0]) + " = '')";
                case FunctionOperatorType.Len: return "LEN(" + Where(operands[0]) + ")";
                case FunctionOperatorType.Trim: return "TRIM(" + Where(operands[0]) + ")";
                case FunctionOperatorType.Upper:
                case FunctionOperatorType.Lower: return Where(operands[0]);
                case FunctionOperatorType.ToStr: return "CONVERT(" + Where(operands[0]) + ", 'System.String')";
                case FunctionOperatorType.Substring:
                    return "SUBSTRING(" + Where(operands[0]) + ", " + Where(operands[1]) + " + 1, "
                        + (operands.Count > 2 ? Where(operands[2]) : "LEN(" + Where(operands[0]) + ")") + ")";
                case FunctionOperatorType.Iif:
                    if (operands.Count == 3) return "IIF(" + Where(operands[0]) + ", " + Where(operands[1]) + ", " + Where(operands[2]) + ")";
                    break;
                case FunctionOperatorType.Concat: return "(" + string.Join(" + ", operands.Select(Where).ToArray()) + ")";
            }
            throw new NotSupportedException("The DataSet filter has no function " + function.OperatorType);
        }

        private static string Like(List<CriteriaOperator> operands, string before, string after)
        {
            OperandValue pattern = operands[1] as OperandValue;
            if (pattern == null)
                return "(" + Where(operands[0]) + " LIKE '" + before + "' + " + Where(operands[1]) + " + '" + after + "')";
            StringBuilder text = new StringBuilder();
            foreach (char c in Convert.ToString(pattern.Value, CultureInfo.InvariantCulture))
            {
                if (c == '*' || c == '%' || c == '[' || c == ']') text.Append('[').Append(c).Append(']');
                else if (c == '\'') text.Append("''");
                else text.Append(c);
            }
            return "(" + Where(operands[0]) + " LIKE '" + before + text + after + "')";
        }

        private static string Operator(BinaryOperatorType type)
        {
            switch (type)
            {
                case BinaryOperatorType.Equal: return "=";
                case BinaryOperatorType.NotEqual: return "<>";
                case BinaryOperatorType.Greater: return ">";
                case BinaryOperatorType.GreaterOrEqual: return ">=";
                case BinaryOperatorType.Less: return "<";
                case BinaryOperatorType.LessOrEqual: return "<=";
                case BinaryOperatorType.Like: return "LIKE";
                case BinaryOperatorType.Plus: return "+";
                case BinaryOperatorType.Minus: return "-";
                case BinaryOperatorType.Multiply: return "*";
                case BinaryOperatorType.Divide: return "/";
                case BinaryOperatorType.Modulo: return "%";
            }
            throw new NotSupportedException("The DataSet filter has no operator " + type);
        }

        private static string Value(object value)
        {
            if (value == null || value is DBNull) return "NULL";
            if (value is string || value is char || value is Guid) return "'" + value.ToString().Replace("'", "''") + "'";
            if (value is bool) return (bool)value ? "TRUE" : "FALSE";
            if (value is DateTime) return "#" + ((DateTime)value).ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture) + "#";
            if (value is IFormattable) return ((IFormattable)value).ToString(null, CultureInfo.InvariantCulture);
            return "'" + value.ToString().Replace("'", "''") + "'";
        }
    }
}
