/*
 * Describes one score column of the result table: the input column it scores, its result-table
 * position, its match definition and whether it holds a total, a definition total or a single
 * column score.
 */
namespace cymetix.FuzzyDups
{
  using Data;

  public class ScoreColumnInfo
  {
    public enum ScoreTypes
    {
      Total,
      MatchDefinitionTotal,
      SingleColumn,
    }

    public readonly int MatchDefinitionIndex;
    public readonly ScoreTypes ScoreType;
    public readonly int ResultTableIndex;
    public readonly MatchObjectColumn InputColumn;

    public ScoreColumnInfo(MatchObjectColumn inputColumn, int resultTableIndex, int matchDefinitionIndex, ScoreTypes scoreType)
    {
      this.InputColumn = inputColumn;
      this.ResultTableIndex = resultTableIndex;
      this.MatchDefinitionIndex = matchDefinitionIndex;
      this.ScoreType = scoreType;
    }

    public Field.AlgoTypes Algo
    {
      get
      {
        // Switches the shared input column to this entry's definition just long enough to read
        // Algo, then restores the previous one, so the column's active definition changes during
        // the call.
        int oldMatchDefinitionIndex = this.InputColumn.ActiveMatchDefinitionIndex;
        this.InputColumn.SetActiveDefinition(this.MatchDefinitionIndex);
        Field.AlgoTypes retAlgo = this.InputColumn.Algo;
        this.InputColumn.SetActiveDefinition(oldMatchDefinitionIndex);
        return retAlgo;
      }
    }
  }
}
