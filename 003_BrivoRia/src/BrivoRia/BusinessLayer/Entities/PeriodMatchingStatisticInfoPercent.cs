using System;
using System.Collections.Generic;

namespace BrivoRia.BusinessLayer.Entities
{
	/// <summary>
	/// class storing information about persentage of matching statistic information
	/// </summary>
	public class PeriodMatchingStatisticInfoPercent
	{
		/// <summary>
		/// initialize instance of class <see cref="PeriodMatchingStatisticInfoPercent"/>
		/// </summary>
		/// <param name="attributesWithPrimary">quantity of product items with matched primary attribute</param>
		/// <param name="attributesNotHarmonized">quantity of product items which is not matched</param>
		/// <param name="attributesWithoutPrimary">quantity of product items without matched primary attribute</param>
		public PeriodMatchingStatisticInfoPercent(Dictionary<DateTime, double> attributesWithPrimary, Dictionary<DateTime, double> attributesNotHarmonized, Dictionary<DateTime, double> attributesWithoutPrimary)
		{
			this.AttributesWithPrimary = attributesWithPrimary;
			this.AttributesNonHarmonized = attributesNotHarmonized;
			this.AttributesWithoutPrimary = attributesWithoutPrimary;
		}

		/// <summary>
		/// Builds per-period percentages from raw counts: for each date, each category's share of
		/// the three counts together, rounded to two decimals. Example: counts 3, 1 and 0 give 75,
		/// 25 and 0.
		/// </summary>
		public PeriodMatchingStatisticInfoPercent(PeriodMatchingStatisticInfo periodMatchingStatisticInfo)
		{
			int sumProductItem;
			Dictionary<DateTime, int> tmpDictionary = new Dictionary<DateTime, int>();
			this.AttributesWithPrimary = new Dictionary<DateTime, double>();
			this.AttributesWithoutPrimary = new Dictionary<DateTime, double>();
			this.AttributesNonHarmonized = new Dictionary<DateTime, double>();

			// Dates are taken only from the first non-empty count dictionary, so a date present
			// only in a later dictionary gets no entry. If all three are empty, the result
			// dictionaries stay empty.
			if (periodMatchingStatisticInfo.AttributesWithPrimary.Count > 0)
				tmpDictionary = periodMatchingStatisticInfo.AttributesWithPrimary;
			else if (periodMatchingStatisticInfo.AttributesWithoutPrimary.Count > 0)
				tmpDictionary = periodMatchingStatisticInfo.AttributesWithoutPrimary;
			else if (periodMatchingStatisticInfo.AttributesNonHarmonized.Count > 0)
				tmpDictionary = periodMatchingStatisticInfo.AttributesNonHarmonized;

			foreach (KeyValuePair<DateTime, int> item in tmpDictionary)
			{
				// A date missing from a dictionary counts as zero for that category instead of
				// throwing.
				int attributesWithPrimaryCount = periodMatchingStatisticInfo.AttributesWithPrimary.ContainsKey(item.Key) ? periodMatchingStatisticInfo.AttributesWithPrimary[item.Key] : 0;
				int attributesWithoutPrimaryCount = periodMatchingStatisticInfo.AttributesWithoutPrimary.ContainsKey(item.Key) ? periodMatchingStatisticInfo.AttributesWithoutPrimary[item.Key] : 0;
				int attributesNonHarmonizedCount = periodMatchingStatisticInfo.AttributesNonHarmonized.ContainsKey(item.Key) ? periodMatchingStatisticInfo.AttributesNonHarmonized[item.Key] : 0;

				sumProductItem = attributesWithPrimaryCount + attributesWithoutPrimaryCount + attributesNonHarmonizedCount;
				// When all three counts are zero every percentage is zero, which avoids dividing
				// by zero. Rounded shares may not add up to exactly 100.
				double attributesWithPrimaryPercent = sumProductItem == 0 ? 0 : Math.Round(((attributesWithPrimaryCount * 100.0) / sumProductItem), 2);
				double attributesWithoutPrimaryPercent = sumProductItem == 0 ? 0 : Math.Round(((attributesWithoutPrimaryCount * 100.0) / sumProductItem), 2);
				double attributesNonHarmonizedPercent = sumProductItem == 0 ? 0 : Math.Round(((attributesNonHarmonizedCount * 100.0) / sumProductItem), 2);

				// Add throws on a duplicate key, but the dates come from one dictionary, so each
				// appears once.
				this.AttributesNonHarmonized.Add(item.Key, attributesNonHarmonizedPercent);
				this.AttributesWithoutPrimary.Add(item.Key, attributesWithoutPrimaryPercent);
				this.AttributesWithPrimary.Add(item.Key, attributesWithPrimaryPercent);
			}
		}


		/// <summary>
		/// quantity of product items with matched primary attribute
		/// </summary>
		public Dictionary<DateTime, double> AttributesWithPrimary { get; private set; }

		/// <summary>
		/// quantity of product items which is not matched
		/// </summary>
		public Dictionary<DateTime, double> AttributesNonHarmonized { get; private set; }

		/// <summary>
		/// quantity of product items without matched primary attribute
		/// </summary>
		public Dictionary<DateTime, double> AttributesWithoutPrimary { get; private set; }
	}
}
