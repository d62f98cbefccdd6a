/*
 * Records one slice lookup: the row and column it came from, its length and kind, and the row
 * numbers found for it.
 */
namespace cymetix.FuzzyDups
{
  using System.Collections.Generic;

  public class SliceInfo
  {
    public enum Kinds
    {
      Fuzzy,
      FyzzyCrossColumn,
      Exact
    }

    public readonly MatchObjectRow SourceRow;
    public readonly SliceInfo.Kinds Kind;
    public readonly MatchObjectColumn Col;
    public readonly int Length;
    public readonly List<int> RowNumbers;

    public SliceInfo(MatchObjectRow sourceRow, MatchObjectColumn col, int length, List<int> rowNumbers, SliceInfo.Kinds kind)
    {
      this.SourceRow = sourceRow;
      this.Col = col;
      this.Length = length;
      this.RowNumbers = rowNumbers;
      this.Kind = kind;
    }

    /// <summary>
    /// Treats two infos as the same when their row lists have equal counts and agree at the first,
    /// middle and last positions, without comparing the rest; [1, 5, 9, 12] and [1, 6, 9, 12] count
    /// as the same. Lists of equal count must not be empty, since position 0 is read.
    /// </summary>
    public static bool AreTwoInfosSame(SliceInfo sliceInfoA, SliceInfo sliceInfoB)
    {
      bool result = false;
      if (sliceInfoA.RowNumbers.Count == sliceInfoB.RowNumbers.Count)
      {
        int middlePosition = sliceInfoA.RowNumbers.Count / 2;
        int lastPosition = sliceInfoA.RowNumbers.Count - 1;
        result = sliceInfoA.RowNumbers[0] == sliceInfoB.RowNumbers[0] && sliceInfoA.RowNumbers[middlePosition] == sliceInfoB.RowNumbers[middlePosition] && sliceInfoA.RowNumbers[lastPosition] == sliceInfoB.RowNumbers[lastPosition];
      }
      return result;
    }
  }
}
