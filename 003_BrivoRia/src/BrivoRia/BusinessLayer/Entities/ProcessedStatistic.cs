using System;

namespace BrivoRia.BusinessLayer.Entities
{
	/// <summary>
	/// Class shows all statistic information for grid on StepFinish page
	/// </summary>
	public class ProcessedStatistic
	{
		/// <summary>
		/// initialize instance of class <see cref="ProcessedStatistic"/>
		/// </summary>
		/// <param name="totalRows">count of all record</param>
		/// <param name="processedlRows">count of preprocessed record</param>
		/// <param name="goodScoreRows">count of matching score with min score</param>
		/// <param name="countMIGoodScore">Count of record with good mi score </param>
		/// <param name="countHarmonizationProduct">Count of record with good harmonaization score</param>
		/// <param name="countNonHarmonizedProducts">Count no harmonization record</param>
		public ProcessedStatistic(int totalRows, int processedlRows, int goodScoreRows, int countMIGoodScore, int countHarmonizationProduct, int countNonHarmonizedProducts)
		{
			this.TotalRows = totalRows;
			this.ProcessedlRows = processedlRows;
			this.GoodScoreRows = goodScoreRows;
			this.CountHarmonizationProduct = countHarmonizationProduct;
			this.CountMIGoodScore = countMIGoodScore;
			this.CountNonHarmonizedProduct = countNonHarmonizedProducts;
		}

		/// <summary>
		/// Shared instance whose properties have public setters, so a change made through one
		/// reference is seen by every user of Empty.
		/// </summary>
		public static readonly ProcessedStatistic Empty = new ProcessedStatistic(0, 0, 0, 0, 0, 0);

		/// <summary>
		/// Count of all record
		/// </summary>
		public int TotalRows { get; set; }

		/// <summary>
		/// Count preprocessed record
		/// </summary>
		public int ProcessedlRows { get; set; }

		/// <summary>
		///  Count of record with good harmonization score 
		/// </summary>
		public int GoodScoreRows { get; set; }

		/// <summary>
		/// Count of record with good galberel score
		/// </summary>
		public int CountMIGoodScore { get; set; } // rows with good galberel score

		/// <summary>
		/// Count of record with good harmonization score
		/// </summary>
		public int CountHarmonizationProduct { get; set; }

		/// <summary>
		/// Count no harmonization record
		/// </summary>
		public int CountNonHarmonizedProduct { get; set; } // rows without good score

		/// <summary>
		/// The matching of one definition as the matching log keeps it: whether it ran, the items
		/// it went through and matched, and its windows.
		/// </summary>
		public bool Processed { get; set; }
		public int Count { get; set; }
		public int MatchedCount { get; set; }
		public int Window { get; set; }
		public int MIWindow { get; set; }
		public bool IsDouble { get; set; }

		/// <summary>
		/// Count of product item in prercent
		/// </summary>
		/// <returns>Count of product item in prercent</returns>
		public byte GetProcessedRowInPercent()
		{
			// The multiplication and division are integer operations, so the result is truncated
			// before Math.Round. For example, 2 of 3 gives 66, not 67. A result above 255 wraps
			// when cast to byte.
			return this.TotalRows == 0 ? (byte)0 : (byte)Math.Round((double)(this.ProcessedlRows * 100 / this.TotalRows));
		}

		/// <summary>
		/// Count of matching items in percent
		/// </summary>
		/// <returns>Count of matching items in percent</returns>
		public byte GetGoodHarmonizationInPercent()
		{
			// Same truncation as the processed percentage: GoodScoreRows * 100 is divided by
			// ProcessedlRows in integers. Returns zero when nothing was processed.
			return this.ProcessedlRows == 0 ? (byte)0 : (byte)Math.Round((double)(this.GoodScoreRows * 100 / this.ProcessedlRows));
		}

		/// <summary>
		/// Count of record with good galberel score in percent
		/// </summary>
		/// <returns>Count of record with good galberel score in percent</returns>
		public byte GetGalbeRelScoreInPercent()
		{
			// Galberel share is measured against harmonized products, not against total
			// rows, and is truncated the same way.
			return this.CountHarmonizationProduct == 0 ? (byte)0 : (byte)Math.Round((double)(this.CountMIGoodScore * 100 / this.CountHarmonizationProduct));
		}

		/// <summary>
		/// Count of record with matching attribute
		/// </summary>
		/// <returns>Count of record with matching attribute</returns>
		public int GetCountWithPrimary()
		{
			return this.CountMIGoodScore;
		}

		/// <summary>
		/// Count of record with matching without attribute
		/// </summary>
		/// <returns>Count of record with matching without attribute</returns>
		public int GetCountWithoutPrimary()
		{
			// Assumes CountMIGoodScore never exceeds CountHarmonizationProduct; otherwise the
			// result is negative.
			return this.CountHarmonizationProduct - this.CountMIGoodScore;
		}

		/// <summary>
		/// Count of record which can't processed
		/// </summary>
		/// <returns>Count of record which can't processed</returns>
		public int GetCountNotHarmonized()
		{
			return this.CountNonHarmonizedProduct;
		}
	}


}
