using System;
using System.Collections.Generic;
using BrivoRia.Core.Common;
using BrivoRia.Core.Utils.Attributes;

namespace BrivoRia.FuncExpression
{
	/// <summary>
	/// A filter of a list request: a single condition or a tree of them.
	/// </summary>
	[Serializable]
	public abstract class Filter
	{
	}

	/// <summary>
	/// One condition on one property.
	/// </summary>
	[Serializable]
	public class SingleFilter : Filter
	{
		public SingleFilter()
		{
		}

		public SingleFilter(string name, FieldType castTo, FilterCondition condition, object value)
		{
			Name = name;
			CastTo = castTo;
			Condition = condition;
			Value = value;
		}

		public string Name { get; set; }
		public FieldType CastTo { get; set; }
		public FilterCondition Condition { get; set; }
		public object Value { get; set; }
	}

	/// <summary>
	/// Filters joined by And or Or.
	/// </summary>
	[Serializable]
	public class TreeFilter : Filter
	{
		public TreeFilter()
		{
			ExpressionTrees = new List<Filter>();
		}

		public List<Filter> ExpressionTrees { get; set; }
		public FilterJoinType JoinType { get; set; }
	}

	/// <summary>
	/// The top-level filters of a list request and how they are joined; NotDefined joins with And.
	/// </summary>
	[Serializable]
	public class FilterExpression
	{
		private readonly List<Filter> filters = new List<Filter>();

		public List<Filter> Filters
		{
			get { return filters; }
		}

		public FilterJoinType JoinType { get; set; }
	}
}
