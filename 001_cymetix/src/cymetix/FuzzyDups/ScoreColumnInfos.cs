/*
 * Keeps ScoreColumnInfo entries in the order they are added, with positional reads, Count and
 * Clear over one internal list.
 */
using System.Collections.Generic;

using BrivoRia.BusinessLayer;

namespace cymetix.FuzzyDups
{
  using Data;

  public class ScoreColumnInfos
  {
    /// <summary>
    /// Indexer
    /// </summary>
    public ScoreColumnInfo this[int index]
    {
      get
      {
        return internalScoreColumnsList[index];
      }
    }

    public int Count
    {
      get
      {
        return internalScoreColumnsList.Count;
      }
    }

    public void Add(ScoreColumnInfo scoreColumnInfo)
    {
      internalScoreColumnsList.Add(scoreColumnInfo);
    }

    public void Clear()
    {
      internalScoreColumnsList.Clear();
    }

    /// <summary>
    /// An index outside 0 to Count minus 1 throws from this list.
    /// </summary>
    private List<ScoreColumnInfo> internalScoreColumnsList = new List<ScoreColumnInfo>();
  }
}
