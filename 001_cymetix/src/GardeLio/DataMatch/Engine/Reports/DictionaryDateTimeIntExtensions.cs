using System;
using System.Collections.Generic;
using System.Linq;

namespace GardeLio.DataMatch.Engine.Reports
{
	/// <summary>
	/// Contay the methods for Dictionary&lt;DateTime, int&gt;
	/// </summary>
	public static class DictionaryDateTimeIntExtensions
	{
		/// <summary>
		/// Gets the last 10 items from the dictionary.
		/// </summary>
		/// <param name="items">The items.</param>
		/// <returns></returns>
		public static Dictionary<DateTime, int> Last10(this Dictionary<DateTime, int> items)
		{
			// Sorts newest first so Take(10) keeps the ten latest dates, then re-sorts ascending
			// so the result reads in date order. Fewer than ten entries returns them all; an empty
			// input gives an empty dictionary.
			return items
				.OrderByDescending(item => item.Key)
				.Take(10)
				.OrderBy(item => item.Key)
				.ToDictionary(pair => pair.Key, pair => pair.Value);
		}

		/// <summary>
		/// Gets the last 10 items from the dictionary.
		/// </summary>
		/// <param name="items">The items.</param>
		/// <returns></returns>
		public static Dictionary<DateTime, double> Last10(this Dictionary<DateTime, double> items)
		{
			// Same trim as the int overload: the ten latest keys, re-sorted oldest first.
			return items
				.OrderByDescending(item => item.Key)
				.Take(10)
				.OrderBy(item => item.Key)
				.ToDictionary(pair => pair.Key, pair => pair.Value);
		}
    }
}
