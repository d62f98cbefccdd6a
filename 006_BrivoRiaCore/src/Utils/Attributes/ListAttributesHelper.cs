/*
 * Turns the filters, sort fields and page of a ListAttributes into LINQ expression trees on an
 * IQueryable, so the query provider can translate them. Filtering runs first, then sorting, then
 * Skip and Take. Filters are built recursively: a TreeFilter joins its children with AndAlso or
 * OrElse, and a SingleFilter becomes one comparison, string test or membership test on a property
 * found by name. Each filter value is converted to the property's type before it becomes a
 * constant.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Linq.SqlClient;
using System.Linq;
using System.Linq.Expressions;
using BrivoRia.Core.Common;
using BrivoRia.Core.Utils.Attributes.Sorting;
using BrivoRia.FuncExpression;

namespace BrivoRia.Core.Utils.Attributes
{
	/// <summary>
	/// Applies the filters, sort fields and page of a ListAttributes to a query. Properties are
	/// found by name on the query's element type.
	/// </summary>
	public static class ListAttributesHelper
	{
		/// <summary>
		/// Filters, sorts and takes the page.
		/// </summary>
		public static IQueryable<T> ApplyAllAttributes<T>(this IQueryable<T> query, ListAttributes attributes)
		{
			// Filtering and sorting come before paging, so Skip and Take count rows of the
			// ordered, filtered result; FirstRowNum 20 with RowCount 10 gives rows 21 to 30.
			query = ApplyAttributesWithoutPaging(query, attributes);
			if (attributes == null)
				return query;
			// A zero or negative FirstRowNum skips nothing, and a zero or negative RowCount takes
			// every remaining row.
			if (attributes.Paging.FirstRowNum > 0)
				query = query.Skip(attributes.Paging.FirstRowNum);
			if (attributes.Paging.RowCount > 0)
				query = query.Take(attributes.Paging.RowCount);
			return query;
		}

		/// <summary>
		/// Filters and sorts, without paging.
		/// </summary>
		public static IQueryable<T> ApplyAttributesWithoutPaging<T>(this IQueryable<T> query, ListAttributes attributes)
		{
			if (attributes == null)
				return query;
			query = FilteringQuery(query, attributes.FilterExpression);
			return SortingQuery(query, attributes.SortExpression);
		}

		/// <summary>
		/// Sorts by the fields in their order; a field with SortOrder.None is skipped.
		/// </summary>
		public static IQueryable<T> SortingQuery<T>(IQueryable<T> query, SortFieldCollection sortFields)
		{
			if (sortFields == null)
				return query;
			var first = true;
			// Fields with no order or no name are dropped before the loop, so the first kept field
			// gets OrderBy even if it is not first in the list.
			foreach (var field in sortFields.Fields.Where(f => f.Order != SortOrder.None && !string.IsNullOrEmpty(f.Name)))
			{
				var parameter = Expression.Parameter(typeof(T), "p");
				// A name that is neither a property nor a field of T throws ArgumentException
				// here.
				var property = Expression.PropertyOrField(parameter, field.Name);
				var keySelector = Expression.Lambda(property, parameter);
				string methodName;
				if (first)
					methodName = field.Order == SortOrder.Descending ? "OrderByDescending" : "OrderBy";
				else
					methodName = field.Order == SortOrder.Descending ? "ThenByDescending" : "ThenBy";
				// The call uses the property's own type as the key type, and each later field
				// calls ThenBy on the already ordered query, so sort priority follows list order.
				query = query.Provider.CreateQuery<T>(Expression.Call(typeof(Queryable), methodName,
					new[] { typeof(T), property.Type }, query.Expression, Expression.Quote(keySelector)));
				first = false;
			}
			return query;
		}

		/// <summary>
		/// Keeps the rows that pass the top-level filters, joined as the expression says.
		/// </summary>
		public static IQueryable<T> FilteringQuery<T>(IQueryable<T> query, FilterExpression filterExpression)
		{
			if (filterExpression == null)
				return query;
			var parameter = Expression.Parameter(typeof(T), "p");
			// Null filters are skipped; when no filter builds to an expression, body stays null.
			var body = Join(filterExpression.Filters.Where(f => f != null).Select(f => Build(parameter, f)), filterExpression.JoinType);
			// With no usable filter, no Where clause is added at all.
			if (body == null)
				return query;
			return query.Where(Expression.Lambda<Func<T, bool>>(body, parameter));
		}

		/// <summary>
		/// Folds the expressions left to right with one operator: a, b and c joined by Or give (a
		/// OrElse b) OrElse c. It skips nulls and returns null when nothing is left.
		/// </summary>
		private static Expression Join(IEnumerable<Expression> expressions, FilterJoinType joinType)
		{
			Expression result = null;
			foreach (var expression in expressions.Where(e => e != null))
			{
				if (result == null)
					result = expression;
				else
					result = joinType == FilterJoinType.Or ? Expression.OrElse(result, expression) : Expression.AndAlso(result, expression);
			}
			return result;
		}

		private static Expression Build(ParameterExpression parameter, Filter filter)
		{
			// A TreeFilter recurses into its children; an empty tree yields null, which the
			// caller's Join then skips.
			var tree = filter as TreeFilter;
			if (tree != null)
				return Join(tree.ExpressionTrees.Where(f => f != null).Select(f => Build(parameter, f)), tree.JoinType);

			// Any filter that is not a TreeFilter is cast to SingleFilter, so another Filter
			// subtype throws InvalidCastException.
			var single = (SingleFilter)filter;
			var property = Expression.PropertyOrField(parameter, single.Name);
			switch (single.Condition)
			{
				case FilterCondition.Null:
					// A typed null constant lets Equal compare against a nullable or reference
					// property; Expression.Constant throws for null with a non-nullable value
					// type.
					return Expression.Equal(property, Expression.Constant(null, property.Type));
				case FilterCondition.NotNull:
					return Expression.NotEqual(property, Expression.Constant(null, property.Type));
				case FilterCondition.EqualTo:
					// Value converts the filter value to the property type, so the string "5"
					// compares to an int property as 5.
					return Expression.Equal(property, Value(single.Value, property.Type));
				case FilterCondition.NotEqualTo:
					return Expression.NotEqual(property, Value(single.Value, property.Type));
				case FilterCondition.LessThan:
					return Expression.LessThan(property, Value(single.Value, property.Type));
				case FilterCondition.LessThanOrEqual:
					return Expression.LessThanOrEqual(property, Value(single.Value, property.Type));
				case FilterCondition.MoreThan:
					return Expression.GreaterThan(property, Value(single.Value, property.Type));
				case FilterCondition.MoreThanOrEqual:
					return Expression.GreaterThanOrEqual(property, Value(single.Value, property.Type));
				case FilterCondition.Like:
					return Like(property, Convert.ToString(single.Value));
				case FilterCondition.NotLike:
					return Expression.Not(Like(property, Convert.ToString(single.Value)));
				case FilterCondition.StartsWith:
					return StringCall(property, "StartsWith", Convert.ToString(single.Value));
				case FilterCondition.In:
					return In(property, single.Value);
				case FilterCondition.NotIn:
					return Expression.Not(In(property, single.Value));
				default:
					// Conditions that have no case here fail loudly instead of being ignored.
					throw new NotSupportedException(string.Format("Filter condition '{0}' is not supported.", single.Condition));
			}
		}

		/// <summary>
		/// A pattern of the forms '%text%', 'text%' and '%text' becomes Contains, StartsWith and
		/// EndsWith; one without '%' compares equal; any other goes to SQL LIKE.
		/// </summary>
		private static Expression Like(Expression property, string pattern)
		{
			var text = ToText(property);
			// Trim removes every leading and trailing '%'; when no '%' or '_' is left inside, a
			// plain string method replaces LIKE. "%abc%" gives Contains("abc"), "abc%" gives
			// StartsWith and "a%b" goes to SQL LIKE.
			var inner = pattern.Trim('%');
			if (inner.IndexOf('%') < 0 && inner.IndexOf('_') < 0)
			{
				var starts = pattern.StartsWith("%");
				// The length test keeps a lone "%" from counting as both ends: it sets starts
				// only, which gives EndsWith(""), true for any non-null text.
				var ends = pattern.EndsWith("%") && pattern.Length > 1;
				if (starts && ends)
					return StringCall(text, "Contains", inner);
				if (ends)
					return StringCall(text, "StartsWith", inner);
				if (starts)
					return StringCall(text, "EndsWith", inner);
				// With no '%' at either end, the text must equal the pattern exactly.
				return Expression.Equal(text, Expression.Constant(pattern));
			}
			// LINQ to SQL translates SqlMethods.Like into SQL LIKE; running it in memory throws
			// NotSupportedException.
			return Expression.Call(typeof(SqlMethods).GetMethod("Like", new[] { typeof(string), typeof(string) }), text, Expression.Constant(pattern));
		}

		private static Expression StringCall(Expression property, string methodName, string value)
		{
			var text = ToText(property);
			// AndAlso evaluates the null test first, so null text gives false and the string
			// method is never called on it.
			var notNull = Expression.NotEqual(text, Expression.Constant(null, typeof(string)));
			// A null value is searched for as the empty string.
			var call = Expression.Call(text, typeof(string).GetMethod(methodName, new[] { typeof(string) }), Expression.Constant(value ?? string.Empty));
			return Expression.AndAlso(notNull, call);
		}

		private static Expression ToText(Expression property)
		{
			return property.Type == typeof(string) ? property : Expression.Call(property, "ToString", null);
		}

		private static Expression In(Expression property, object values)
		{
			var items = values as IEnumerable;
			// A string is enumerable as chars but counts as one value here, and so does any
			// non-enumerable value.
			if (items == null || values is string)
				items = new[] { values };
			// The list has the property's exact type so Enumerable.Contains binds without
			// conversion: {"1","2"} for an int property becomes List<int> {1, 2}.
			var list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(property.Type));
			foreach (var item in items)
				list.Add(ChangeType(item, property.Type));
			return Expression.Call(typeof(Enumerable), "Contains", new[] { property.Type }, Expression.Constant(list), property);
		}

		private static Expression Value(object value, Type type)
		{
			// The constant keeps the property's type, so a nullable property gets a nullable
			// constant and the comparison needs no conversion.
			return Expression.Constant(ChangeType(value, type), type);
		}

		private static object ChangeType(object value, Type type)
		{
			if (value == null)
				return null;
			// A nullable target converts to its underlying type, so int? receives an int.
			var target = Nullable.GetUnderlyingType(type) ?? type;
			if (target.IsInstanceOfType(value))
				return value;
			// Convert.ChangeType cannot produce a Guid or an enum, so these are parsed from the
			// value's text.
			if (target == typeof(Guid))
				return new Guid(value.ToString());
			if (target.IsEnum)
				return Enum.Parse(target, value.ToString());
			// Invariant culture makes "1.5" become 1.5 for a double whatever the machine's locale;
			// a value that does not fit the type throws.
			return Convert.ChangeType(value, target, System.Globalization.CultureInfo.InvariantCulture);
		}
	}
}
