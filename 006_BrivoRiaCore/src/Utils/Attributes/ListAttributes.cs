using System;
using BrivoRia.FuncExpression;

namespace BrivoRia.Core.Utils.Attributes
{
	/// <summary>
	/// Paging, sorting and filtering of a list request.
	/// </summary>
	[Serializable]
	public class ListAttributes
	{
		private readonly Paging paging = new Paging();
		private readonly SortFieldCollection sortExpression = new SortFieldCollection();
		private readonly FilterExpression filterExpression = new FilterExpression();

		public Paging Paging
		{
			get { return paging; }
		}

		public SortFieldCollection SortExpression
		{
			get { return sortExpression; }
		}

		public FilterExpression FilterExpression
		{
			get { return filterExpression; }
		}
	}

	/// <summary>
	/// One page of rows: FirstRowNum rows are skipped and RowCount rows taken. A RowCount of zero
	/// means no paging.
	/// </summary>
	[Serializable]
	public class Paging
	{
		public int FirstRowNum { get; set; }
		public int RowCount { get; set; }
	}
}
