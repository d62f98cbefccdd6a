/*
 * Scores pairs of input rows and, for a batch of slice lookups, counts how many slices each row
 * appears in. The counting uses a plain per-row array when the input table has no cross columns
 * and no exact-match column, and otherwise one counter column per SliceInfo kind. A run is
 * DoCollectedInfosStats first, then GetStatsCount for the number of rows found and
 * GetCandidatesCount for each position below it. The static GetRowScore builds a RowScore through
 * scoreTwoValues and does not touch the counting state.
 */
using System;
using System.Collections.Generic;
using SimMetrics.Net.Metric;

namespace cymetix.FuzzyDups
{
  using gardelio.StringHelper;
  using BrivoRia.BusinessLayer.Helper;
  using cymetix.Data;

  internal class RowsMatcher
  {
    ResultIndexer resultIndexer;
    /// <summary>
    /// Per-row counts of slices seen in the last run, and, in the mapping arrays, the rows whose
    /// count became non-zero in order of first sight; the statsCount fields give how many mapping
    /// entries are filled.
    /// </summary>
    int[] matchCandidatesArraySimple;
    int[] mappingArraySimple;
    int[,] matchCandidatesArrayComplex;
    int[,] mappingArrayComplex;

    bool simple;
    int statsCountSimple;
    int[] statsCountComplex;

    /// <summary>
    /// Non-numeric column scores are raised to this power, so a similarity of 0.9 becomes about
    /// 0.69 while 1 and 0 are unchanged.
    /// </summary>
    public const double JaroPowerFactor = 3.5;

    static JaroWinkler jaroWinkler = new JaroWinkler();

    /// <summary>
    /// Reused for every GetCandidatesCount call and returned by value; in simple mode only
    /// FuzzyCount is ever written, so the other fields stay 0.
    /// </summary>
    CandidatesCount resultCandidatesCount;

    public struct CandidatesCount
    {
      public int FuzzyCount;
      public int FuzzyCrossColumnCount;
      public int ExactCount;
      public int ColumnsBitMask;

      public int this[SliceInfo.Kinds kind]
      {
        get
        {
          switch (kind)
          {
            case SliceInfo.Kinds.Fuzzy: return this.FuzzyCount;
            case SliceInfo.Kinds.FyzzyCrossColumn: return this.FuzzyCrossColumnCount;
            case SliceInfo.Kinds.Exact: return this.ExactCount;
          }
          // Any other kind gives 0.
          return 0;
        }
      }
    }

    /// <summary>
    /// Reads the per-kind counters, which exist only when the matcher is not in simple mode.
    /// </summary>
    public int this[int rowIndex, SliceInfo.Kinds kind]
    {
      get
      {
        return matchCandidatesArrayComplex[rowIndex, (int)kind];
      }
    }

    public RowsMatcher(ResultIndexer resultIndexer)
    {
      this.resultIndexer = resultIndexer;
      int rowsCount = resultIndexer.InputTable.Rows.Count;
      statsCountComplex = new int[Enum.GetNames(typeof(SliceInfo.Kinds)).Length];
      // Simple mode needs no per-kind split: it holds only when there are no cross columns and no
      // column uses exact match.
      simple = this.resultIndexer.InputTable.CrossColumns.Count == 0;
      if (simple)
      {
        for (int col = 0; col < this.resultIndexer.InputTable.Columns.Count; col++)
        {
          if (this.resultIndexer.InputTable.Columns[col].ExactMatch)
          {
            simple = false;
            break;
          }
        }
      }
      if (simple)
      {
        matchCandidatesArraySimple = new int[rowsCount];
        mappingArraySimple = new int[rowsCount];
      }
      else
      {
        matchCandidatesArrayComplex = new int[rowsCount, Enum.GetNames(typeof(SliceInfo.Kinds)).Length];
        mappingArrayComplex = new int[rowsCount, Enum.GetNames(typeof(SliceInfo.Kinds)).Length];
      }
    }

    public int GetStatsCount(SliceInfo.Kinds kind)
    {
      int statsCount;
      if (simple)
      {
        statsCount = statsCountSimple;
      }
      else
      {
        statsCount = statsCountComplex[(int)kind];
      }
      return statsCount;
    }

    /// <summary>
    /// index is a position in the mapping list, from 0 to GetStatsCount minus 1, and rowIndex
    /// returns the input row at that position; in simple mode kind is ignored.
    /// </summary>
    public CandidatesCount GetCandidatesCount(int index, out int rowIndex, SliceInfo.Kinds kind)
    {
      if (simple)
      {
        rowIndex = mappingArraySimple[index];
        resultCandidatesCount.FuzzyCount = matchCandidatesArraySimple[rowIndex];
      }
      else
      {
        rowIndex = mappingArrayComplex[index, (int)kind];
        resultCandidatesCount.FuzzyCount = matchCandidatesArrayComplex[rowIndex, (int)SliceInfo.Kinds.Fuzzy];
        resultCandidatesCount.FuzzyCrossColumnCount = matchCandidatesArrayComplex[rowIndex, (int)SliceInfo.Kinds.FyzzyCrossColumn];
        resultCandidatesCount.ExactCount = matchCandidatesArrayComplex[rowIndex, (int)SliceInfo.Kinds.Exact];
      }
      return resultCandidatesCount;
    }

    private bool isKindInSet(SliceInfo.Kinds kind, SliceInfo.Kinds[] kindsToCollect)
    {
      bool result = false;
      for (int k = 0; k < kindsToCollect.Length; k++)
      {
        if (kind == kindsToCollect[k])
        {
          result = true;
          break;
        }
      }
      return result;
    }

    public void DoCollectedInfosStats(List<SliceInfo> collectedInfos, SliceInfo.Kinds[] kindsToCollect)
    {
      if (simple)
      {
        doCollectedInfosStatsSimple(collectedInfos);
      }
      else
      {
        doCollectedInfosStatsComplex(collectedInfos, kindsToCollect);
      }
    }

    private void doCollectedInfosStatsComplex(List<SliceInfo> collectedInfos, SliceInfo.Kinds[] kindsToCollect)
    {
      // Counters of kinds outside kindsToCollect keep their values from earlier runs.
      fillWithZerosComplex(kindsToCollect);
      
      int collectedInfosCount = collectedInfos.Count;
      for (int s = 0; s < collectedInfosCount; s++)
      {
        SliceInfo info = collectedInfos[s];
        List<int> rowNumbers = info.RowNumbers;
        int rowNumbersCount = rowNumbers.Count;
        if (isKindInSet(info.Kind, kindsToCollect))
        {
          int kindIndex = (int)info.Kind;
          for (int i = 0; i < rowNumbersCount; i++)
          {
            int ri = rowNumbers[i];
            // A row is listed the first time its counter reaches 1; for Fuzzy slices holding rows
            // [2, 5] and [5, 7], rows 2, 5 and 7 get counts 1, 2 and 1, the mapping column reads
            // 2, 5, 7 and the stats count is 3.
            if (++matchCandidatesArrayComplex[ri, kindIndex] == 1)
            {
              statsCountComplex[kindIndex]++;
              mappingArrayComplex[statsCountComplex[kindIndex]-1, kindIndex] = ri;
            }
          }
        }
      }
    }

    public void doCollectedInfosStatsSimple(List<SliceInfo> collectedInfos)
    {
      fillWithZerosSimple();
      int collectedInfosCount = collectedInfos.Count;
      // Reset only after fillWithZerosSimple, which needs the previous count to know which entries
      // to clear.
      statsCountSimple = 0;
      for (int s = 0; s < collectedInfosCount; s++)
      {
        List<int> rowNumbers = collectedInfos[s].RowNumbers;
        int rowNumbersCount = rowNumbers.Count;
        for (int i = 0; i < rowNumbersCount; i++)
        {
          int ri = rowNumbers[i];
          matchCandidatesArraySimple[ri]++;
          if (matchCandidatesArraySimple[ri] == 1)
          {
            statsCountSimple++;
            mappingArraySimple[statsCountSimple-1] = ri;
          }
        }
      }
    }

    /// <summary>
    /// Zeroes only the rows listed by the last run, so the cost follows the previous candidate
    /// count rather than the table size.
    /// </summary>
    private void fillWithZerosSimple()
    {
      for (int i = 0; i < statsCountSimple; i++)
      {
        matchCandidatesArraySimple[mappingArraySimple[i]] = 0;
      }
    }

    private void fillWithZerosComplex(SliceInfo.Kinds[] kindsToCollect)
    {
      for (int ki = 0; ki < Enum.GetNames(typeof(SliceInfo.Kinds)).Length; ki++)
      {
        if (isKindInSet((SliceInfo.Kinds)ki, kindsToCollect))
        {
          for (int s = 0; s < statsCountComplex[ki]; s++)
          {
            int index = mappingArrayComplex[s, ki];
            matchCandidatesArrayComplex[index, ki] = 0;
          }
          statsCountComplex[ki] = 0;
        }
      }
    }

    /// <summary>
    /// Ordinary selected columns are scored against the same column of the other row; the first one
    /// whose score falls below its own fuzzy level stops that loop and later zeroes every column
    /// score. Cross columns are then scored against every cross column of the same exact or fuzzy
    /// kind, themselves included, each keeping its best result in its own slot.
    /// </summary>
    public static RowScore GetRowScore(MatchObjectRow rowA, MatchObjectRow rowB, ResultIndexer resultIndexer)
    {
      RowScore score = new RowScore(rowA, resultIndexer.ExcludeRecordsWhereAnyFieldHasMatchScoreZero);
      bool resetScoreToZero = false;

      for (int c = 0; c < rowA.ColumnsCount; c++)
      {
        MatchObjectColumn column = resultIndexer.InputTable.Columns[c];
        if (column.SelectedInActiveDefinition && !column.CrossColumnMatch)
        {
          resetScoreToZero = scoreTwoValues(rowA, rowB, resultIndexer, column, column, score);
          if (resetScoreToZero)
          {
            break;
          }
        }
      }

      for (int c = 0; c < rowA.Table.CrossColumns.CountExact; c++)
      {
        MatchObjectColumn exactCrossColumn = rowA.Table.CrossColumns[c, true];
        for (int k = 0; k < rowA.Table.CrossColumns.CountExact; k++)
        {
            MatchObjectColumn otherExactCrossColumn = rowA.Table.CrossColumns[k, true];
            scoreTwoValues(rowA, rowB, resultIndexer, exactCrossColumn, otherExactCrossColumn, score);
        }
      }

      for (int c = 0; c < rowA.Table.CrossColumns.CountFuzzy; c++)
      {
        MatchObjectColumn fuzzyCrossColumn = rowA.Table.CrossColumns[c, false];
        for (int k = 0; k < rowA.Table.CrossColumns.CountFuzzy; k++)
        {
            MatchObjectColumn otherFuzzyCrossColumn = rowA.Table.CrossColumns[k, false];
            scoreTwoValues(rowA, rowB, resultIndexer, fuzzyCrossColumn, otherFuzzyCrossColumn, score);
        }
        // The threshold is checked on the best score over all fuzzy cross pairs, not on each pair.
        if (fuzzyCrossColumn.UseOwnFuzzyLevel && score[fuzzyCrossColumn.ColumIndex] < fuzzyCrossColumn.FuzzyLevel)
        {
          score.ScoreIsUnderThreshold = true;
        }
      }

      // Cross scores were still computed, but this overwrites them; ScoreIsUnderThreshold stays
      // set.
      if (resetScoreToZero)
      {
        for (int c = 0; c < rowA.ColumnsCount; c++)
        {
          score[c] = 0;
        }
      }

      return score;
    }

    /// <summary>
    /// Both values are compared as lower-case strings, and colA alone decides the algorithm,
    /// acronym handling and threshold, which matters when two different cross columns are paired.
    /// The result is written into colA's slot only if it beats the score already there; the return
    /// value is true when the score is below colA's own fuzzy level.
    /// </summary>
    private static bool scoreTwoValues(MatchObjectRow rowA, MatchObjectRow rowB, ResultIndexer resultIndexer, 
      MatchObjectColumn colA, MatchObjectColumn colB, RowScore rowScore)
    {
      bool retval = false;
      float singleScore;
      double colScore;

      string valA = rowA[colA.ColumIndex].ToString().ToLower();
      string valB = rowB[colB.ColumIndex].ToString().ToLower();

      Field.AlgoTypes algo = colA.Algo;
      if (algo == Field.AlgoTypes.SoundEx)
      {
        valA = FuzzyDistances.Soundex.GenerateSoundEx(valA, colA.Acronym);
        valB = FuzzyDistances.Soundex.GenerateSoundEx(valB, colA.Acronym);
      }

      // Numeric values score as the ratio of the smaller to the larger: 40 and 50 give 0.8 either
      // way round, two zeros give 1, and a value that does not parse gives 0.
      if (algo == Field.AlgoTypes.Numeric)
      {
        colScore = 0.0;
        double doubleValA, doubleValB;
        if (DoubleHelper.TryParse(valA, out doubleValA) && DoubleHelper.TryParse(valB, out doubleValB))
        {
          if (doubleValB != 0)
          {
            colScore = doubleValA / doubleValB;
          }
          else if (doubleValA != 0)
          {
            colScore = doubleValB / doubleValA;
          }
          else
          {
            colScore = 1.0;
          }
        }
        if (colScore > 1)
        {
          colScore = 1 / colScore;
        }
        singleScore = (float)colScore;
      }
      else
      {
        if (colA.ExactMatch)
        {
          // Exact match scores 1 only for equal non-empty values; an empty value always scores 0.
          if (valA.Length > 0 && valB.Length > 0)
          {
            colScore = valA == valB ? 1.0 : 0.0;
          }
          else
          {
            colScore = 0;
          }
        }
        else
        {
          // Single characters are compared for equality instead of by similarity.
          if (valA.Length == 1 && valB.Length == 1)
          {
            colScore = valA == valB ? 1.0 : 0.0;
          }
          else
          {
            colScore = jaroWinkler.GetSimilarity(valA, valB);
            if (colA.Acronym)
            {
              string acronymA = StringHelper.GetAcronym(valA);
              string acronymB = StringHelper.GetAcronym(valB);
              // An acronym of at least two characters from either side is also compared with the
              // other full value, and the higher similarity wins.
              if (acronymA.Length >= 2)
              {
                colScore = Math.Max(colScore, jaroWinkler.GetSimilarity(acronymA, valB));
              }
              if (acronymB.Length >= 2)
              {
                colScore = Math.Max(colScore, jaroWinkler.GetSimilarity(valA, acronymB));
              }
            }
          }
        }
        // The power applies to exact scores too, leaving 1 and 0 unchanged, but not to numeric
        // scores.
        singleScore = (float)Math.Pow(colScore, RowsMatcher.JaroPowerFactor);
      }

      if (colA.UseOwnFuzzyLevel && singleScore < colA.FuzzyLevel)
      {
        retval = true;
        rowScore.ScoreIsUnderThreshold = true;
      }
      if (rowScore[colA.ColumIndex] < singleScore) rowScore[colA.ColumIndex] = singleScore;

      valA = "";
      valB = "";
      valA = null;
      valB = null;

      return retval;
    }
  }
}
