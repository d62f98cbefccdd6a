namespace cymetix.FuzzyDups
{
  using gardelio.StringHelper;
  using cymetix.Data;
  using System.Collections.Generic;

  /// <summary>
  /// Cuts normalized strings into 3-character n-grams used as index keys.
  /// </summary>
  public class StringSlicer
  {
    private const int charsCountInNgram = 3;

    // Separate by space is obsolete. there doesn't left space in normalized names
    // And empty name is obsolete too. Every name consists of at least two null terminators
    static string[] separators = new string[] { " " };

    static List<string> slice(ref string s, int sliceLength, List<string> list)
    {
      int length = s.Length;
      for (int i = 0; i < length - sliceLength + 1; i++)
      {
        string piece = s.Substring(i, sliceLength);
        list.Add(piece);
      }
      return list;
    }

    public static List<string> Slice(ref string s, float fuzzyLevel, Field.AlgoTypes algoType, bool includeAcronym)
    {
      // Numeric values are indexed whole; text is padded and cut into n-grams.
      List < string > list = slice(ref s, fuzzyLevel,algoType);
      if (includeAcronym)
      {
        string acronym = StringHelper.GetAcronym(s);
        List<string> acronymBasedList = slice(ref acronym, fuzzyLevel, algoType);
        // We don't care for record duplication in list due to this list will be converted into TwoIntKeysDictionary<int, string, List<int> >
        list.AddRange(acronymBasedList);
      }
      return list;
    }

    static List<string> slice(ref string s, float fuzzyLevel, Field.AlgoTypes algoType)
    {
      List<string> list = new List<string>();
      if (algoType == Field.AlgoTypes.Numeric)
      {
        list.Add(s);
      }
      else
      {
        int maxPossibleNGramsCount;
        int ngramsCount = NGramsCount(ref s, fuzzyLevel, algoType, out maxPossibleNGramsCount);
        // ngramsCount is always the maximum, so every position is used and the spacing step is 1.
        evenlySpreadSlices(ref s, charsCountInNgram, ngramsCount, list);
      }
      return list;
    }

    private static void evenlySpreadSlices(ref string s, int sliceLength, int ngramsCount, List<string> list)
    {
      // Spacing between n-gram starts; for example "\0abc\0" gives 3 positions for 3 n-grams, so
      // the step is 1.
      float location = (float)(s.Length - sliceLength + 1) / ngramsCount;
      int ngramFirstCharAt = 0;
      int count = 0;
      while (count < ngramsCount)
      {
        string piece = s.Substring(ngramFirstCharAt, sliceLength);
        list.Add(piece);
        count++;
        ngramFirstCharAt = System.Convert.ToInt32(count * location);
      }
    }

    /// <summary>
    /// Removes spaces and pads both ends with '\0' through ref, so callers see the changed string;
    /// "ab" becomes 4 chars and 2 n-grams.
    /// </summary>
    public static int NGramsCount(ref string s, float fuzzyLevel, Field.AlgoTypes algoType, out int maxPossibleNGramsCount)
    {
      // Killing spaces
      s = s.Replace(" ", "");
      // Adding two null terminator symbols
      s = "\0" + s + "\0";
      int length = s.Length;
      maxPossibleNGramsCount = length - charsCountInNgram + 1;
      return maxPossibleNGramsCount;
    }
  }
}
