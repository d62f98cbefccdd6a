/*
 * Summarises a fuzzy-duplicate result held by a ResultIndexer. The constructor buckets each result
 * row's score into ten equal-width ranges from 0 to 100, and the properties derive the share of
 * records flagged, the estimated deletions and a summary line. ScoreRangeList builds the ranges
 * and sends each score to the first range that holds it; ScoreRange keeps the bounds and a running
 * count.
 */
using System.Collections.Generic;
using System.Data;

namespace cymetix.FuzzyDups
{
	public class ResultAnalyzer
	{
		readonly ResultIndexer indexer;
		ScoreRangeList scoreRangeList;

		public ResultAnalyzer(ResultIndexer indexer)
		{
			this.indexer = indexer;
			{
				// The histogram is filled only here, so later changes to the indexer's result
				// table do not reach ScoreRangeList.
				calculateScoreRanges(10);
			}
		}

		public double ProportonOfPotentialDuplicates
		{
			get
			{
				double propotionOfPotentialDuplicates = 0;

				if (indexer.ResultTable.Rows.Count != 0)
				{
					// Result rows over all input records; for example, 30 flagged rows among 200
					// records gives 0.15.
					propotionOfPotentialDuplicates = indexer.ResultTable.Rows.Count * 1.0f / indexer.InputTable.RecordCount;
				}
				return propotionOfPotentialDuplicates;
			}
		}

		public int PotentialDeletions
		{
			get
			{
				// Subtracts one row per matching group; for example, 12 result rows in 4 groups
				// gives 8.
				return indexer.ResultTable.Rows.Count - indexer.GroupsCount;
			}
		}

		public string StatsLine
		{
			get
			{
				return "Number of records: " + indexer.InputTable.RecordCount.ToString() + "       " +	
						"Number of Matching Groups: " + indexer.GroupsCount +		    
						"       Estimated Potential deletions: " +  PotentialDeletions;
			}
		}

		public ScoreRangeList ScoreRangeList
		{
			get
			{
				return scoreRangeList;
			}
		}

		private void calculateScoreRanges(int numberOfRanges)
		{
			scoreRangeList = new ScoreRangeList(numberOfRanges);
			
			if (indexer != null && indexer.ResultTable != null)
			{
				DataTable fieldNamesTable = indexer.ResultTable;
			
				for (int i = 0; i < fieldNamesTable.Rows.Count; i++)
				{
					object score = fieldNamesTable.Rows[i][indexer.ScoreColumnName];
					double numericScore = 0;
					
					// A score of any other type, or a missing one, counts as 0 and lands in the
					// first range.
					if (score != null && score is double)
						numericScore = (double)score;
				
					this.ScoreRangeList.Add(numericScore);
				}
			}
		}
		
	}


	public class ScoreRangeList
	{
		List<ScoreRange> scoreRangeList = new List<ScoreRange>();

		public ScoreRangeList(int numberOfRanges)
		{
			double rangeInc = 100.0f / numberOfRanges;
			double fromScore = 0;

			for(int i = 0; i < numberOfRanges; i++)
			{
				double toScore;

				// The last upper bound is pinned to 100 so rounding in the summed increments
				// cannot leave a gap; with 10 ranges the bounds run 0-10, 10-20, up to 90-100.
				if (i < numberOfRanges - 1)
					toScore = fromScore + rangeInc;
				else
					toScore = 100;		

				ScoreRange scoreRange = new ScoreRange(fromScore, toScore, this);
				fromScore = toScore;

				scoreRangeList.Add(scoreRange);
			}
		}

		public ScoreRange this[int index]
		{
			get
			{
				return scoreRangeList[index];
			}
		}

		public int Count
		{
			get
			{
				return scoreRangeList.Count;
			}
		}

		public void Add(double score)
		{
			for(int i = 0; i < scoreRangeList.Count; i++)
			{
				ScoreRange scoreRange = scoreRangeList[i];

				// Both bounds are inclusive and the loop stops at the first match, so a boundary
				// score such as 10 counts in 0-10, and a score outside 0 to 100 is counted
				// nowhere.
				if (score >= scoreRange.FromScore && score <= scoreRange.ToScore)
				{
					scoreRange.Count++;
					return;
				}
			}
		}

	}

	public class ScoreRange
	{
		public readonly double FromScore;
		public readonly double ToScore;
		public readonly ScoreRangeList ScoreRangeList;

		private int count;

		public ScoreRange(double fromScore, double toScore, ScoreRangeList scoreRangeList)
		{
			this.FromScore = fromScore;
			this.ToScore = toScore;
			this.ScoreRangeList = scoreRangeList;
		}

		public int Count
		{
			get
			{
				return count;
			}
			set
			{
				count = value;
			}
		}

		public double Percent
		{
			get
			{
				return 0;
			}
		}

		public string Text
		{
			get
			{
				return FromScore.ToString() + "% - " + ToScore.ToString() + "%";
			}
		}
	}

}
