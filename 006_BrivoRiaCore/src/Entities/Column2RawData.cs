/*
 * Pairs a RawData object with a map from each OutputColumn to a list of strings. OutputColumn
 * overrides neither Equals nor GetHashCode, so lookups find only the same column object.
 */
using BrivoRia.Core.Entities.Data;
using System.Collections.Generic;

namespace BrivoRia.Core.Entities
{
	public class Column2RawData
	{
		private Dictionary<OutputColumn, List<string>> column2Value;
		private RawData rawData;

		public Column2RawData(Dictionary<OutputColumn, List<string>> column2Value, RawData rawData)
		{
			Column2Value = column2Value;
			RawData = rawData;
		}

		public Dictionary<OutputColumn, List<string>> Column2Value
		{
			get
			{
				return column2Value;
			}
			set
			{
				column2Value = value;
			}
		}
		public RawData RawData
		{
			get
			{
				return rawData;
			}
			set
			{
				rawData = value;
			}
		}
	}
}
