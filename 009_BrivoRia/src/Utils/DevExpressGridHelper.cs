/*
 * Translates the active filter criteria of a DevExpress grid view into the request's filter
 * expression objects, SingleFilter leaves and TreeFilter nodes, for a server query. ApplyFilters
 * dispatches on the top-level criterion type: groups recurse through ProcessGroupOperator and
 * build nested trees. Function criteria go through ProcessFunctionOperator, which also expands
 * Outlook-style date intervals into half-open date ranges computed from today's UTC date. Leaves
 * come from GetSingleFilter, which maps the operator to a FilterCondition and converts the
 * constant to the column's type using the fields dictionary. Columns in coloredFields are filtered
 * under the name "Data", except in date-interval ranges, which keep the column name. Results are
 * appended to listAttributes.FilterExpression, whose Filters list must already exist.
 */
using BrivoRia.Core.Common;
using BrivoRia.Core.Utils.Attributes;
using BrivoRia.FuncExpression;
using DevExpress.Data.Filtering;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace BrivoRia.Utils
{
  /// <summary>
  /// Класс для фильтрации датагрида
  /// </summary>
  public static class DevExpressGridHelper
  {
    /// <summary>
    /// Метод применения специальных фильтров к получаемой коллекции с сервера
    /// </summary>
    /// <param name="mainView">датагрид</param>
    /// <param name="listAttributes">Аттрибуты запроса</param>
    /// <param name="coloredFields">Поля содержашие строки с цветами</param>
    /// <param name="fields">Поля из матриц по типам</param>
    public static void ApplyFilters(GridView mainView, ListAttributes listAttributes, List<string> coloredFields, Dictionary<FieldType, List<string>> fields)
    {
      // Stays null for group and function criteria, because those paths add their filters
      // themselves; only leaf criteria are added at the end.
      SingleFilter singleExpression = null;

      // ActiveFilterCriteria is null when no filter is set; then no branch matches and the request
      // is left unchanged. Top-level criterion types not listed here, such as Between, are ignored
      // as well.
      if (mainView.ActiveFilterCriteria is GroupOperator)//если фильтр групповой
      {
        var binaryFilter = (GroupOperator)mainView.ActiveFilterCriteria;
        // A null tree makes the group's join type the top-level join type of the request, and its
        // operands are added straight to the top-level list.
        ProcessGroupOperator(listAttributes, null, binaryFilter, coloredFields, fields);
      }
      else if (mainView.ActiveFilterCriteria is BinaryOperator)//простой фмльтр
      {
        singleExpression = GetSingleFilter(mainView.ActiveFilterCriteria, coloredFields, fields);
      }
      else if (mainView.ActiveFilterCriteria is UnaryOperator)//фильтр с правой частью
      {
        // Only the inner criterion is converted, so IsNull over a column yields null and adds no
        // filter.
        var unaryFilter = (UnaryOperator)mainView.ActiveFilterCriteria;
        singleExpression = GetSingleFilter(unaryFilter.Operand, coloredFields, fields, unaryFilter.OperatorType);
      }
      else if (mainView.ActiveFilterCriteria is FunctionOperator)//функциональный фильтр
      {
        // Only Double-typed columns are passed on; a missing Double key gives an empty list, so
        // every value is then handled as text.
        List<string> numbersFields = fields.ContainsKey(FieldType.Double) ? fields[FieldType.Double] : new List<string>();
        ProcessFunctionOperator(listAttributes, null, (FunctionOperator)mainView.ActiveFilterCriteria, coloredFields, numbersFields);
      }
      else if (mainView.ActiveFilterCriteria is InOperator)
      {
        singleExpression = GetSingleFilter(mainView.ActiveFilterCriteria, coloredFields, fields);
      }

      if (singleExpression != null)
      {
        listAttributes.FilterExpression.Filters.Add(singleExpression);
      }
    }

    /// <summary>
    /// Фильтр для групповых фильтров
    /// </summary>
    /// <param name="listAttributes">атрибуты запроса</param>
    /// <param name="filter">параметры фильтра</param>
    /// <param name="groupOperator">групповой фильтр</param>
    /// <param name="coloredFields">поля с цветами</param>
    /// <param name="fields">все поля матриц с типами</param>
    private static void ProcessGroupOperator(ListAttributes listAttributes, TreeFilter filter, GroupOperator groupOperator, List<string> coloredFields, Dictionary<FieldType, List<string>> fields)
    {
      FilterJoinType joinType = groupOperator.OperatorType == GroupOperatorType.And ? FilterJoinType.And : FilterJoinType.Or;

      // A null tree means this is the top-level group, so its join type goes to the request's
      // filter expression rather than to a node.
      if (filter == null)
      {
        listAttributes.FilterExpression.JoinType = joinType;
      }
      else
      {
        filter.JoinType = joinType;
      }
      foreach (CriteriaOperator operand in groupOperator.Operands)
      {
        Filter expression = null;
        // Operands are converted in order; leaves, negated leaves and nested trees set expression,
        // which is appended after the branch.
        if (operand is UnaryOperator)
        {
          UnaryOperator unaryOperator = (UnaryOperator)operand;
          expression = GetSingleFilter(unaryOperator.Operand, coloredFields, fields, unaryOperator.OperatorType);
        }
        else if (operand is FunctionOperator)
        {
          List<string> numbersFields = fields.ContainsKey(FieldType.Double) ? fields[FieldType.Double] : new List<string>();
          // Function operands append their filters themselves, to this tree or to the top level,
          // so expression stays null here and nothing is added twice.
          ProcessFunctionOperator(listAttributes, filter, (FunctionOperator)operand, coloredFields, numbersFields);
        }
        else if (operand is GroupOperator)
        {
          // A nested group is built into its own tree, and that tree is added inside the parent
          // tree, or at the top level of the request for a top-level group.
          TreeFilter treeFilter = new TreeFilter();
          ProcessGroupOperator(listAttributes, treeFilter, (GroupOperator)operand, coloredFields, fields);
          expression = treeFilter;
        }
        else if (operand is BinaryOperator || operand is InOperator)
        {
          expression = GetSingleFilter(operand, coloredFields, fields);
        }
        else
        {
          // Any other criterion, such as Between or IsNull, makes GetSingleFilter return null, so
          // the operand is dropped without error.
          expression = GetSingleFilter(operand, coloredFields, fields);
        }
        // A null expression, from an unsupported shape or a null or unparsable value, adds
        // nothing, so a group can end up with fewer operands than its source.
        if (expression != null)
        {
          if (filter != null)
          {
            filter.ExpressionTrees.Add(expression);
          }
          else
          {
            listAttributes.FilterExpression.Filters.Add(expression);
          }
        }
      }
    }

    /// <summary>
    /// Фильтр с функциями
    /// </summary>
    /// <param name="listAttributes">атрибуты запроса</param>
    /// <param name="filter">дерево</param>
    /// <param name="functionOperator">оператор с функциями</param>
    /// <param name="coloredFields">поля с цветами</param>
    /// <param name="numbersFields">числовые поля</param>
    private static void ProcessFunctionOperator(ListAttributes listAttributes, TreeFilter filter, FunctionOperator functionOperator, List<string> coloredFields, List<string> numbersFields)
    {
      // Holds the column name seen in an earlier operand; a value operand is used only after a
      // column has set it, so the expected order is column then value, as in Contains(Name,
      // 'abc').
      string propertyName = null;

      foreach (CriteriaOperator operand in functionOperator.Operands)
      {
        if (operand is FunctionOperator)
        {
          // Nested functions are processed with the same tree, so their filters land beside this
          // function's own filters, not in a tree of their own.
          ProcessFunctionOperator(listAttributes, filter, (FunctionOperator)operand, coloredFields, numbersFields);
        }
        if (operand is OperandProperty)
        {
          OperandProperty operandProperty = (OperandProperty)operand;
          if (coloredFields != null && coloredFields.Contains(operandProperty.PropertyName))
          {
            // Coloured columns are filtered under "Data"; the numeric check below also uses this
            // mapped name.
            propertyName = "Data";
          }
          else
          {
            propertyName = operandProperty.PropertyName;
          }
          // Called for every column operand; it adds a date range only for the interval function
          // types and nothing for StartsWith, Contains and others, and it uses the unmapped column
          // name.
          ApplySpecialDateFilters(listAttributes, filter, operandProperty, functionOperator);
        }
        else if (operand is OperandValue && propertyName != null)
        {
          OperandValue operandValue = (OperandValue)operand;
          // The condition comes from the function type, not from the value, so it is the same for
          // every value of this function.
          FilterCondition filterCondition = GetFilterConditionFromDevexpressFilterCondition(functionOperator.OperatorType);
          FieldType castTo;
          object value = null;
          // A null value skips the numeric branch and, as text, also leaves value null, so no
          // filter is added.
          if (numbersFields.Contains(propertyName) && operandValue.Value != null)
          {
            castTo = FieldType.Double;
            try
            {
              // Numeric columns are parsed as double after removing '%' characters. A non-numeric
              // text throws FormatException and leaves value null, so no filter is added.
              value = double.Parse(operandValue.Value.ToString().Replace("%", ""));
              if (filterCondition != FilterCondition.Like
                && filterCondition != FilterCondition.EqualTo
                && filterCondition != FilterCondition.LessThan
                && filterCondition != FilterCondition.LessThanOrEqual
                && filterCondition != FilterCondition.MoreThan
                && filterCondition != FilterCondition.MoreThanOrEqual
                && filterCondition != FilterCondition.NotEqualTo)
              {
                filterCondition = FilterCondition.EqualTo;
              }
            }
            catch (FormatException)
            {
              //ignored
            }
          }
          else
          {
            castTo = FieldType.String;
            if (operandValue.Value!=null)
            {
              // Text is trimmed; for Like, a value not starting with '%' is wrapped: Contains
              // 'abc' and StartsWith 'abc' both become '%abc%', 'abc%' becomes '%abc%', while
              // '%abc' is left as it is.
              value = operandValue.Value.ToString().Trim();
              string valueStr = value.ToString();
              if (filterCondition == FilterCondition.Like
                  && valueStr.Length > 0
                  && valueStr[0] != '%')
              {
                value = "%" + value;
                if (((string) value)[((string) value).Length - 1] != '%')
                {
                  value += "%";
                }
              }
            }
            
          } 
          if (value != null )
          {
            // Each column and value pair gives one SingleFilter, appended to the current tree or,
            // at the top level, to the request list, where it joins under the request's join type.
            SingleFilter expression = new SingleFilter(propertyName, castTo, filterCondition, value);
            if (filter != null)
            {
              filter.ExpressionTrees.Add(expression);
            }
            else
            {
              listAttributes.FilterExpression.Filters.Add(expression);
            }

          }
          
        }
      }
    }

    /// <summary>
    /// Adds a date range for the Outlook-style interval functions. Function types not listed add
    /// nothing. Each range is appended to the given tree, or at the top level of the filter
    /// expression when there is none.
    /// </summary>
    private static void ApplySpecialDateFilters(ListAttributes listAttributes, TreeFilter filter, OperandProperty operand,
      FunctionOperator functionOperator)
    {
      FieldType castTo = FieldType.DateTime;
      // Ranges are computed from today's date in UTC with the time cut off, so near midnight the
      // day can differ from the local date.
      DateTime currentDate = DateTime.UtcNow.Date;
      switch (functionOperator.OperatorType)
      {
        case FunctionOperatorType.IsOutlookIntervalBeyondThisYear:
          DateTime endDate = new DateTime(currentDate.Year, 1, 1).AddYears(1);
          // Beyond this year is open-ended: one condition, on or after January 1 of next year,
          // with no tree.
          SingleFilter singleFilter = new SingleFilter(operand.PropertyName, castTo, FilterCondition.MoreThanOrEqual, endDate);
          (filter != null ? filter.ExpressionTrees : listAttributes.FilterExpression.Filters).Add(singleFilter);
          break;
        case FunctionOperatorType.IsOutlookIntervalEarlierThisMonth:
          // Runs from the first of the month up to, not including, the first day of last week; on
          // Wednesday the 15th with Monday-first weeks that is the 1st to before the 6th, and it
          // is empty when that day is not after the 1st.
          DateTime startDate = new DateTime(currentDate.Year, currentDate.Month, 1);
          DateTime endDateLastMonth = GetFirstDayInThisWeek(currentDate).AddDays(-7);
          AddFilterTree(listAttributes, filter, operand, castTo, startDate, endDateLastMonth);
          break;
        case FunctionOperatorType.IsOutlookIntervalEarlierThisWeek:
          DateTime startWeekDate = GetFirstDayInThisWeek(currentDate);
          // The upper bound is today minus one day and exclusive, so on a Thursday with
          // Monday-first weeks the range covers Monday and Tuesday.
          DateTime endWeekDate = new DateTime(currentDate.Year, currentDate.Month, currentDate.Day).AddDays(-1);
          AddFilterTree(listAttributes, filter, operand, castTo, startWeekDate, endWeekDate);
          break;
        case FunctionOperatorType.IsOutlookIntervalEarlierThisYear:
          DateTime startPeriod = new DateTime(currentDate.Year, 1, 1);
          // From January 1 up to the first of this month, so the range is empty in January.
          DateTime endPeriod = new DateTime(currentDate.Year, currentDate.Month, 1);
          AddFilterTree(listAttributes, filter, operand, castTo, startPeriod, endPeriod);
          break;
        case FunctionOperatorType.IsOutlookIntervalLastWeek:
          // Seven days ending just before the first day of this week.
          DateTime endDateWeek = GetFirstDayInThisWeek(currentDate).AddDays(-7);
          DateTime endDateDate = GetFirstDayInThisWeek(currentDate);
          AddFilterTree(listAttributes, filter, operand, castTo, endDateWeek, endDateDate);
          break;
        case FunctionOperatorType.IsOutlookIntervalLaterThisMonth:
          // Example: if the week starts on Monday the 10th, the range begins on Monday the 24th
          // and ends on the first day of next month; it is empty once that Monday is past it.
          DateTime nmStartDate = GetFirstDayInThisWeek(currentDate).AddDays(14);
          DateTime nmEndDate = new DateTime(currentDate.Year, currentDate.Month, 1).AddMonths(1);
          AddFilterTree(listAttributes, filter, operand, castTo, nmStartDate, nmEndDate);
          break;
        case FunctionOperatorType.IsOutlookIntervalLaterThisWeek:
          // Starts the day after tomorrow and runs to the end of this week; on Monday the 10th
          // with Monday-first weeks it is the 12th to before the 17th, and on Saturday and Sunday
          // it is empty.
          DateTime newStartDate = new DateTime(currentDate.Year, currentDate.Month, currentDate.Day).AddDays(2);
          DateTime newEndDate = GetFirstDayInThisWeek(currentDate).AddDays(7);
          AddFilterTree(listAttributes, filter, operand, castTo, newStartDate, newEndDate);
          break;
        case FunctionOperatorType.IsOutlookIntervalLaterThisYear:
          // From the first of next month to January 1 of next year; in December both bounds are
          // equal and the range is empty.
          DateTime nyStartDate = new DateTime(currentDate.Year, currentDate.Month, 1).AddMonths(1);
          DateTime nyEndDate = new DateTime(currentDate.Year, 1, 1).AddYears(1);
          AddFilterTree(listAttributes, filter, operand, castTo, nyStartDate, nyEndDate);
          break;
        case FunctionOperatorType.IsOutlookIntervalNextWeek:
          // The seven days after this week; when this week starts on the 10th, the 17th to before
          // the 24th.
          DateTime tmStartDate = GetFirstDayInThisWeek(currentDate).AddDays(7);
          DateTime tmEndDate = tmStartDate.AddDays(7);
          AddFilterTree(listAttributes, filter, operand, castTo, tmStartDate, tmEndDate);
          break;
        case FunctionOperatorType.IsOutlookIntervalPriorThisYear:
          DateTime tyStartDate = new DateTime(currentDate.Year, 1, 1);
          // Prior to this year is one open-ended condition: before January 1 of the current year.
          SingleFilter tyfilter = new SingleFilter(operand.PropertyName, castTo, FilterCondition.LessThan, tyStartDate);
          (filter != null ? filter.ExpressionTrees : listAttributes.FilterExpression.Filters).Add(tyfilter);
          break;
        case FunctionOperatorType.IsOutlookIntervalToday:
          DateTime todayEndDate = currentDate.AddDays(1);
          AddFilterTree(listAttributes, filter, operand, castTo, currentDate, todayEndDate);
          break;
        case FunctionOperatorType.IsOutlookIntervalTomorrow:
          DateTime tomorrowEndDate = currentDate.AddDays(2);
          AddFilterTree(listAttributes, filter, operand, castTo, currentDate.AddDays(1), tomorrowEndDate);
          break;
        case FunctionOperatorType.IsOutlookIntervalYesterday:
          AddFilterTree(listAttributes, filter, operand, castTo, currentDate.AddDays(-1), currentDate);
          break;
        case FunctionOperatorType.IsThisMonth:
          // Subtracting Day - 1 days gives the first of the month, e.g. the 15th minus 14 days is
          // the 1st; the range then ends before the first of next month.
          DateTime ytMonth = currentDate.AddDays(1 - currentDate.Day);
          DateTime ytStartDate = ytMonth.AddMonths(1);
          AddFilterTree(listAttributes, filter, operand, castTo, ytMonth, ytStartDate);
          break;
        case FunctionOperatorType.IsThisWeek:
          // This week starts on the culture's first day of the week, as in the other week
          // intervals, and spans seven days.
          DateTime startLWD = GetFirstDayInThisWeek(currentDate);
          DateTime endLWD = startLWD.AddDays(7);
          AddFilterTree(listAttributes, filter, operand, castTo, startLWD, endLWD);
          break;
        case FunctionOperatorType.IsThisYear:
          DateTime startLastYD = new DateTime(currentDate.Year, 1, 1);
          DateTime endLST = startLastYD.AddYears(1);
          AddFilterTree(listAttributes, filter, operand, castTo, startLastYD, endLST);
          break;
      }
    }

    /// <summary>
    /// Adds a half-open range as an And tree: from is inclusive (GreaterOrEqual) and to is
    /// exclusive (Less). It is added to the caller's tree, or at the top level of the request when
    /// there is none.
    /// </summary>
    private static void AddFilterTree(ListAttributes listAttributes, TreeFilter filter, OperandProperty operand, FieldType castTo, DateTime @from,
      DateTime to)
    {
      // A new node is created on each call, so each interval stays an And pair even when the
      // enclosing tree or the request uses Or.
      TreeFilter tfilter = new TreeFilter
      {
        ExpressionTrees = new List<Filter>
        {
          new SingleFilter(operand.PropertyName, castTo, FilterCondition.MoreThanOrEqual, @from),
          new SingleFilter(operand.PropertyName, castTo, FilterCondition.LessThan, to)
        },
        JoinType = FilterJoinType.And
      };
      (filter != null ? filter.ExpressionTrees : listAttributes.FilterExpression.Filters).Add(tfilter);
    }

    /// <summary>
    /// Returns the first day of the week containing date, per the current culture's FirstDayOfWeek.
    /// If the difference is negative (for example Sunday with a Monday-first culture: 0 - 1 = -1),
    /// the week began in the previous calendar week, so 7 is added (here 6 days are subtracted).
    /// </summary>
    private static DateTime GetFirstDayInThisWeek(DateTime date)
    {
      int weeksInFirst = (int) date.DayOfWeek - (int) CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek;
      if (weeksInFirst < 0)
        weeksInFirst += 7;
      // Example: Wednesday (3) with a Monday-first culture (1) gives 2, so the Monday two days
      // earlier is returned, keeping the time part of date.
      return date.AddDays(-weeksInFirst);
    }

    /// <summary>
    /// Converts a binary or In criterion whose left side is a column (and, for binary, whose right
    /// side is a value) into a filter. Any other shape returns null. The unary operator type, when
    /// given, can only negate Equal and Like.
    /// </summary>
    private static SingleFilter GetSingleFilter(CriteriaOperator operand, List<string> coloredFields, Dictionary<FieldType, List<string>> fields, UnaryOperatorType? unaryOperatorType = null)
    {
      if (operand is BinaryOperator)
      {
        var binaryOperand = (BinaryOperator)operand;
        // The column must be on the left and a constant on the right; 5 < Price or a comparison
        // between two columns returns null.
        if (binaryOperand.LeftOperand is OperandProperty && binaryOperand.RightOperand is OperandValue)
        {
          var operandProperty = (OperandProperty)binaryOperand.LeftOperand;
          return GetBinaryFilter(unaryOperatorType, binaryOperand, operandProperty, coloredFields, fields);
        }
      }
      else if (operand is InOperator)
      {
        InOperator inOperand = (InOperator)operand;
        // The item list is not checked here; GetInFilter casts every item to a value.
        if (inOperand.LeftOperand is OperandProperty)
        {
          var operandProperty = (OperandProperty)inOperand.LeftOperand;
          return GetInFilter(inOperand, operandProperty, coloredFields, fields);
        }
      }
      return null;
    }

    /// <summary>
    /// Builds one In filter holding every list value converted by GetFilterValue, under "Data" for
    /// coloured columns. Each item must be an OperandValue, since the cast throws
    /// InvalidCastException otherwise.
    /// </summary>
    private static SingleFilter GetInFilter(InOperator inOperand, OperandProperty operandProperty, List<string> coloredFields,
        Dictionary<FieldType, List<string>> fields)
    {
      string propertyName;
      if (coloredFields != null && coloredFields.Contains(operandProperty.PropertyName))
      {
        propertyName = "Data";
      }
      else
      {
        propertyName = operandProperty.PropertyName;
      }
      FilterCondition filterCondition = FilterCondition.In;

      // Overwritten by each item, so the last item's type is used; an empty list keeps String.
      FieldType castTo = FieldType.String;

      List<object> values = new List<object>();
      foreach (CriteriaOperator inOperandOperand in inOperand.Operands)
      {
        OperandValue operandValue = (OperandValue)inOperandOperand;
        object value = null;

        value = GetFilterValue(operandProperty, operandValue, fields, out castTo);
        // Null values and values that fail to parse are added as null entries rather than skipped,
        // so the list keeps one entry per item.
        values.Add(value);


      }

      return new SingleFilter(propertyName, castTo, filterCondition, values);
    }


    /// <summary>
    /// Builds one comparison filter for a column and a constant, or null when the constant is null
    /// or fails to convert.
    /// </summary>
    private static SingleFilter GetBinaryFilter(UnaryOperatorType? unaryOperatorType, BinaryOperator binaryOperand,
        OperandProperty operandProperty, List<string> coloredFields, Dictionary<FieldType, List<string>> fields)
    {
      string propertyName;
      if (coloredFields != null && coloredFields.Contains(operandProperty.PropertyName))
      {
        propertyName = "Data";
      }
      else
      {
        propertyName = operandProperty.PropertyName;
      }
      FilterCondition filterCondition = GetFilterConditionFromDevExpressFilterCondition(binaryOperand.OperatorType, unaryOperatorType);
      var operandValue = binaryOperand.RightOperand as OperandValue;
      // The mapping yields only the listed conditions or NotLike, so for a numeric column only
      // NotLike becomes EqualTo: Not (Price Like '5') turns into Price = 5. The Double lookup uses
      // the original column name, not "Data".
      if (fields.ContainsKey(FieldType.Double) &&
          fields[FieldType.Double].Contains(operandProperty.PropertyName)
          && operandValue.Value != null
          && filterCondition != FilterCondition.Like
          && filterCondition != FilterCondition.EqualTo
          && filterCondition != FilterCondition.LessThan
          && filterCondition != FilterCondition.LessThanOrEqual
          && filterCondition != FilterCondition.MoreThan
          && filterCondition != FilterCondition.MoreThanOrEqual
          && filterCondition != FilterCondition.NotEqualTo)
      {
        filterCondition = FilterCondition.EqualTo;
      }

      FieldType typeToCast;

      object value = GetFilterValue(operandProperty, operandValue, fields, out typeToCast);
      // A null here drops the criterion, and callers then add nothing for it.
      if (value == null)
        return null;
      return new SingleFilter(propertyName, typeToCast, filterCondition, value);

    }

    /// <summary>
    /// Converts the constant to the column's declared type and reports that type through castTo.
    /// The type lists are checked in the order Double, Boolean, DateTime, Decimal, so a column in
    /// several lists takes the first; unlisted columns become trimmed text.
    /// </summary>
    private static object GetFilterValue(OperandProperty operandProperty, OperandValue operandValue,
        Dictionary<FieldType, List<string>> fields, out FieldType castTo)
    {
      object value;
      // A null constant, as in Name = null, gives null with String, which makes callers drop the
      // binary filter.
      if (operandValue.Value == null)
      {
        castTo = FieldType.String;
        return null;
      }
      if (fields.ContainsKey(FieldType.Double) &&
          fields[FieldType.Double].Contains(operandProperty.PropertyName))
      {
        // These parses use the current culture's number and date formats, so the same text can
        // parse differently or fail under another culture.
        castTo = FieldType.Double;
        try
        {
          // Numeric values are parsed as double; non-numeric text fails and returns null. The '%'
          // characters are removed first.
          value = double.Parse(operandValue.Value.ToString().Replace("%", ""));
        }
        catch (FormatException)
        {
          value = null;
        }
      }
      else if (fields.ContainsKey(FieldType.Boolean) &&
               fields[FieldType.Boolean].Contains(operandProperty.PropertyName))
      {
        castTo = FieldType.Boolean;
        try
        {
          // bool.Parse accepts only True or False, in any letter case and with surrounding spaces;
          // any other text gives null.
          value = bool.Parse(operandValue.Value.ToString());
        }
        catch (FormatException)
        {
          value = null;
        }
      }
      else if (fields.ContainsKey(FieldType.DateTime) && fields[FieldType.DateTime].Contains(operandProperty.PropertyName))
      {
        castTo = FieldType.DateTime;
        try
        {
          value = DateTime.Parse(operandValue.Value.ToString());
        }
        catch (FormatException)
        {
          value = null;
        }
      }
      else if (fields.ContainsKey(FieldType.Decimal) && fields[FieldType.Decimal].Contains(operandProperty.PropertyName))
      {
        castTo = FieldType.Decimal;
        try
        {
          // decimal.Parse throws OverflowException for out-of-range numbers; only FormatException
          // is caught, so that exception reaches the caller.
          value = decimal.Parse(operandValue.Value.ToString());
        }
        catch (FormatException)
        {
          value = null;
        }
      }
      else
      {
        castTo = FieldType.String;
        value = operandValue.Value.ToString().Trim();
      }
      return value;
    }


    /// <summary>
    /// Maps comparison operator types one to one; any type not listed, such as arithmetic or
    /// bitwise operators, falls back to EqualTo.
    /// </summary>
    private static FilterCondition GetFilterConditionFromDevExpressFilterCondition(BinaryOperatorType operatorType, UnaryOperatorType? unaryOperatorType = null)
    {
      FilterCondition filterCondition;
      switch (operatorType)
      {
        case BinaryOperatorType.Equal:
          if (unaryOperatorType != null && unaryOperatorType.Value == UnaryOperatorType.Not)
          {
            filterCondition = FilterCondition.NotEqualTo;
          }
          else
          {
            filterCondition = FilterCondition.EqualTo;
          }
          break;
        case BinaryOperatorType.Greater:
          filterCondition = FilterCondition.MoreThan;
          break;
        case BinaryOperatorType.GreaterOrEqual:
          filterCondition = FilterCondition.MoreThanOrEqual;
          break;
        case BinaryOperatorType.Like:
          if (unaryOperatorType != null && unaryOperatorType.Value == UnaryOperatorType.Not)
          {
            filterCondition = FilterCondition.NotLike;
          }
          else
          {
            filterCondition = FilterCondition.Like;
          }
          break;
        case BinaryOperatorType.Less:
          filterCondition = FilterCondition.LessThan;
          break;
        case BinaryOperatorType.LessOrEqual:
          filterCondition = FilterCondition.LessThanOrEqual;
          break;
        case BinaryOperatorType.NotEqual:
          filterCondition = FilterCondition.NotEqualTo;
          break;
        default:
          filterCondition = FilterCondition.EqualTo;
          break;
      }
      return filterCondition;
    }

    /// <summary>
    /// Function-type counterpart of the mapping above, told apart by its parameter type: StartsWith
    /// and Contains become Like, and every other function, EndsWith included, becomes EqualTo.
    /// </summary>
    private static FilterCondition GetFilterConditionFromDevexpressFilterCondition(FunctionOperatorType operatorType)
    {
      FilterCondition filterCondition;
      switch (operatorType)
      {
        case FunctionOperatorType.StartsWith:
          filterCondition = FilterCondition.Like;
          break;
        case FunctionOperatorType.Contains:
          filterCondition = FilterCondition.Like;
          break;
        default:
          filterCondition = FilterCondition.EqualTo;
          break;
      }
      return filterCondition;
    }

  }
}
