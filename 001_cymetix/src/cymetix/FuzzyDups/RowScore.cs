/*
 * Collects one best score per input column for a pair of rows and reduces them to one averaged
 * total. RowScore stores the table's active match definition when it is built, and GetTotalScore
 * counts only the columns selected in that definition. Scorers fill the columns through the
 * indexer, keeping the highest value they see, before the total is read.
 */
namespace cymetix.FuzzyDups
{
  using BrivoRia.BusinessLayer;
  /// <summary>
  /// Holds the best score for each column of one row pair, plus a flag set when any threshold
  /// fails. The pair is totalled on the columns of the match definition it was scored under.
  /// </summary>
  public class RowScore
  {
    private float[] columnsScores;
    private bool excludeRecordsWhereAnyFieldHasMatchScoreZero;
    private MatchObjectRow row;
    private bool scoreIsUnderThreshold;
    public readonly int DefinitionIndex;
    private readonly MatchDefinitionInfo definition;

    public RowScore(MatchObjectRow row, bool excludeRecordsWhereAnyFieldHasMatchScoreZero)
    {
      this.excludeRecordsWhereAnyFieldHasMatchScoreZero = excludeRecordsWhereAnyFieldHasMatchScoreZero;
      this.row = row;
      // One slot per input column, indexed by the column's position in the row, all starting at 0.
      columnsScores = new float[row.ColumnsCount];
      DefinitionIndex = row.Table.ActiveMatchDefinitionIndex;
      definition = row.Table.MatchDefinitionInfoList.ActiveMatchDefinitionInfo;
    }

    public float this[int columnIndex]
    {
      get
      {
        return columnsScores[columnIndex];
      }
      set
      {
        columnsScores[columnIndex] = value;
      }
    }

    public bool ScoreIsUnderThreshold
    {
      get
      {
        return scoreIsUnderThreshold;
      }
      set
      {
        scoreIsUnderThreshold = value;
      }
    }

    /// <summary>
    /// Averages the selected ordinary columns plus, when the definition has cross columns, their
    /// best cross score counted once; for scores 0.9 and 0.6 with cross scores 0.4 and 0.8 the
    /// result is (0.9 + 0.6 + 0.8) / 3 ≈ 0.77. With the exclude option on, a near-zero ordinary
    /// score also sets ScoreIsUnderThreshold.
    /// </summary>
    public float GetTotalScore()
    {
      float score = 0;
      float crossScore = 0;
      int scoresCount = 0;
      for (int i = 0; i < columnsScores.Length; i++)
      {
        if (definition.Selected[i])
        {
          float singleScore = columnsScores[i];
          if (row.Table.Columns[i].CrossColumnMatch)
          {
            if (singleScore > crossScore)
            {
              crossScore = singleScore;
            }
          }
          else
          {
            scoresCount++;
            if (excludeRecordsWhereAnyFieldHasMatchScoreZero && singleScore < 0.01f)
            {
              ScoreIsUnderThreshold = true;
            }
            score += singleScore;
          }
        }
      }
      if (definition.CrossColumns.Count > 0)
      {
        score += crossScore;
        scoresCount++;
        if (excludeRecordsWhereAnyFieldHasMatchScoreZero && crossScore < 0.01f)
        {
          // A near-zero best cross score zeroes the whole sum, so the total is 0, rather than only
          // raising the flag.
          score = 0;
        }
      }
      // With nothing selected the count stays 0 and the division is skipped, so the total is 0.
      if (scoresCount != 0)
      {
        score /= scoresCount;
      }
      return score;
    }
  }
}
