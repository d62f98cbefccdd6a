using System;
using System.Collections.Generic;
using BrivoRia.Core.Utils.Attributes.Sorting;

namespace BrivoRia.Core.Utils.Attributes
{
	/// <summary>
	/// Sort fields in the order they are applied.
	/// </summary>
	[Serializable]
	public class SortFieldCollection
	{
		private readonly List<SortField> fields = new List<SortField>();

		public List<SortField> Fields
		{
			get { return fields; }
		}
	}

	/// <summary>
	/// A property name and its sort order.
	/// </summary>
	[Serializable]
	public class SortField
	{
		public SortField(string name, SortOrder order = SortOrder.Ascending)
		{
			Name = name;
			Order = order;
		}

		/// <summary>
		/// Takes a grid column's sort order, whose values are those of SortOrder.
		/// </summary>
		public SortField(string name, DevExpress.Data.ColumnSortOrder order)
			: this(name, (SortOrder)order)
		{
		}

		public string Name { get; set; }
		public SortOrder Order { get; set; }
	}
}
