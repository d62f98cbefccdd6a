/*
 * Holds a table of words with their replacements, delete flags, counts, priorities, groups and
 * originating signatures, and keeps it in step with a shared WordReplacements object. The same
 * WordsRow objects sit in two lists: one sorted by word for lookups, one sorted by descending
 * count that backs row-indexed access, GetData, SetData and RecordCount. Add only appends to the
 * word list, so SortAndRemoveDuplicates must run before rows can be indexed or looked up; Load
 * does this after reading a file. Edits through SetData are written straight into the
 * WordReplacements dictionaries. The class also works as a forward-only reader that returns each
 * row's word and originating signature.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.IO;
using BrivoRia.BusinessLayer;
using System.Windows.Forms;
using SimMetrics.Net.Metric;
using cymetix.XtraGridHelper;

namespace cymetix.Data.Format {
  public class WordsVisualizator : ILoadableContainer2CoordsMapper, ISimpleReader, IFields {
    /// <summary>
    /// Registers two reader fields: the word column, marked fuzzy, and the originating-signature
    /// column, marked for transfer. Their names come from GetColumnName, so they match the grid
    /// headers. Value serves exactly these two columns.
    /// </summary>
    public WordsVisualizator(WordReplacements wordReplacements, FieldFormatMapper fieldFormatMapper) {
      this.wordReplacements = wordReplacements;
      this.fieldFormatMapper = fieldFormatMapper;
      string name = GetColumnName((int)EditNames.Word);
      Field field = new Field();
      field.Name = name;
      field.Fuzzy = true;
      Fields.Add(field);
      name = GetColumnName((int)EditNames.OriginalHashValue);
      field = new Field();
      field.Name = name;
      field.ToTransfer = true;
      Fields.Add(field);
      Fields.ExtractFieldsForRead(false);
    }

    /// <summary>
    /// One table row. The same instance sits in both sorted lists, so a change made through either
    /// list shows in both.
    /// </summary>
    public class WordsRow {
      public string Word;
      public string Replacement;
      public string FieldName;
      public bool ToDelete;
      public int DistinctCount;
      public StringFormattedField StringFormattedField;
      /// <summary>
      /// Splits only on spaces and drops empty pieces, so "new  york " gives 2 and a null word
      /// gives 0.
      /// </summary>
      public int WordsCount {
        get {
          int count = 0;
          if (Word != null)
            count = Word.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Length;
          return count;
        }
      }

      public string ReplacementPriority;
      public int Priority {
        get {
          return WordsRow.PriorityString2Int(ReplacementPriority);
        }
      }

      /// <summary>
      /// The array index is the stored integer priority: 0 is Low, 1 is Medium and 2 is High.
      /// </summary>
      public static string[] ReplacementPriorityStrings = new string[] { "Low", "Medium", "High" };
      public static int PriorityCount {
        get {
          return ReplacementPriorityStrings.Length;
        }
      }

      /// <summary>
      /// An out-of-range value such as 3 or -1 becomes "X". PriorityString2Int maps "X" back to 0,
      /// so such values do not survive a round trip.
      /// </summary>
      public static string PriorityInt2String(int priority) {
        string priorityString = "X";
        if (priority >= 0 && priority < ReplacementPriorityStrings.Length)
          priorityString = ReplacementPriorityStrings[priority];
        return priorityString;
      }

      /// <summary>
      /// The match is exact and case-sensitive. Null or unknown text gives 0, the same result as
      /// "Low".
      /// </summary>
      public static int PriorityString2Int(string priority) {
        int priorityInt = 0;
        for (int index = 0; index < ReplacementPriorityStrings.Length; index++) {
          string priorityString = ReplacementPriorityStrings[index];
          if (priorityString == priority) {
            priorityInt = index;
            break;
          }
        }
        return priorityInt;
      }

      /// <summary>
      /// RemoveDerivedWordsFromGroups and renumberGroups use -1 to mean the row belongs to no
      /// group.
      /// </summary>
      private int groupId = 0;
      public int GroupId {
        get {
          return groupId;
        }
        set {
          groupId = value;
        }
      }

      private int originalHashValue = 0;
      public int OriginalHashValue {
        get {
          return originalHashValue;
        }
        set {
          originalHashValue = value;
        }
      }
    }

    public class WordsRowDistinctCountComparer : IComparer<WordsRow> {
      #region IComparer<ValuesCount> Members

      /// <summary>
      /// Sorts by descending count and breaks ties by word order, so rows with equal counts appear
      /// alphabetically.
      /// </summary>
      public int Compare(WordsRow x, WordsRow y) {
        int ret = 0;
        if (x.DistinctCount > y.DistinctCount)
          ret = -1;
        else if (x.DistinctCount < y.DistinctCount)
          ret = 1;
        if (ret == 0) {
          WordsRowStringComparer wordsRowStringComparer = new WordsRowStringComparer();
          ret = wordsRowStringComparer.Compare(x, y);
        }
        return ret;
      }
      #endregion
    }
    public class WordsRowStringComparer : IComparer<WordsRow> {
      #region IComparer<ValuesCount> Members

      /// <summary>
      /// string.Compare is culture-sensitive and sorts null before any string. Sort and every
      /// BinarySearch on sortedValuesByWord must use this comparer, or lookups can miss.
      /// </summary>
      public int Compare(WordsRow x, WordsRow y) {
        return string.Compare(x.Word, y.Word);
      }
      #endregion
    }

    public class WordsRowGroupHashWordLengthComparer : IComparer<WordsRow> {
      #region IComparer<ValuesCount> Members

      /// <summary>
      /// Sorts by descending group, then descending signature, then descending word length. For
      /// example, (5,9,"abcd") comes before (5,9,"abc"), which comes before (5,4,"xy"), and every
      /// group -1 row comes after all non-negative groups.
      /// </summary>
      public int Compare(WordsRow x, WordsRow y) {
        int ret = 0;
        if (x.GroupId > y.GroupId)
          ret = -1;
        else if (x.GroupId < y.GroupId)
          ret = 1;
        if (ret == 0) {
          if (x.OriginalHashValue > y.OriginalHashValue)
            ret = -1;
          else if (x.OriginalHashValue < y.OriginalHashValue)
            ret = 1;
          if (ret == 0) {
            if (x.Word.Length > y.Word.Length)
              ret = -1;
            else if (x.Word.Length < y.Word.Length)
              ret = 1;
          }
        }
        return ret;
      }
      #endregion
    }

    private FieldFormatMapper FieldFormatMapper {
      get {
        return fieldFormatMapper;
      }
    }

    /// <summary>
    /// Backs this[int], RecordCount, GetData and SetData. It is filled only by
    /// SortAndRemoveDuplicates.
    /// </summary>
    private List<WordsRow> sortedValuesByDistinctCount = new List<WordsRow>();
    /// <summary>
    /// Add appends here unsorted. The list is in word order only after SortAndRemoveDuplicates or
    /// when rows are inserted through add.
    /// </summary>
    private List<WordsRow> sortedValuesByWord = new List<WordsRow>();
    private FieldFormatMapper fieldFormatMapper;
    private WordReplacements wordReplacements;
    /// <summary>
    /// The row index is a position in count order. It is valid only for 0 to RecordCount-1 after a
    /// sort.
    /// </summary>
    public WordsRow this[int rowIndex] {
      get {
        return sortedValuesByDistinctCount[rowIndex];
      }
    }

    /// <summary>
    /// Searches with a probe row that holds only the word and returns null if nothing is found. The
    /// binary search depends on sortedValuesByWord being in WordsRowStringComparer order.
    /// </summary>
    public WordsRow this[string word] {
      get {
        WordsRow wordsRow = null;
        WordsRow wordsRowZam = new WordsRow();
        wordsRowZam.Word = word;
        int index = sortedValuesByWord.BinarySearch(wordsRowZam, new WordsRowStringComparer());
        if (index >= 0) {
          wordsRow = sortedValuesByWord[index];
        }
        return wordsRow;
      }
    }

    public enum StateValues {
      Loading,
      Sorting,
      DoingSomethingElse
    }
    /// <summary>
    /// Add checks only for Loading. Load sets Loading, and SortAndRemoveDuplicates moves through
    /// Sorting and back to DoingSomethingElse.
    /// </summary>
    private StateValues state = StateValues.DoingSomethingElse;
    public StateValues State {
      get {
        return state;
      }
      set {
        state = value;
      }
    }

    private string name = "";
    public string Name {
      get {
        return name;
      }
      set {
        name = value;
      }
    }

    /// <summary>
    /// Starts true. SetData clears it on Replacement or ToDelete edits, and nothing in this class
    /// sets it back.
    /// </summary>
    private bool saved = true;
    public bool Saved {
      get {
        return saved;
      }
      set {
        saved = value;
      }
    }

    public WordReplacements WordReplacements {
      get {
        return wordReplacements;
      }
    }

    /// <summary>
    /// The row is not reachable through this[int] or RecordCount until SortAndRemoveDuplicates
    /// runs. While Loading, a row with a field name gets a formatted field from FieldFormatMapper,
    /// whose value is the replacement if there is one and the word otherwise. For example, word
    /// "st" with replacement "street" passes "street".
    /// </summary>
    public void Add(string word, string replacement, string fieldName, bool toDelete, int distinctCount, int replacementPriority, int groupId, int originalHashValue) {
      WordsRow wordsRow = new WordsRow();
      wordsRow.Word = word;
      wordsRow.Replacement = replacement;
      wordsRow.FieldName = fieldName;
      wordsRow.ToDelete = toDelete;
      wordsRow.DistinctCount = distinctCount;
      wordsRow.ReplacementPriority = WordsRow.PriorityInt2String(replacementPriority);
      wordsRow.GroupId = groupId;
      wordsRow.OriginalHashValue = originalHashValue;
      sortedValuesByWord.Add(wordsRow);
      if (State == StateValues.Loading) {
        string fieldValue = string.IsNullOrEmpty(wordsRow.Replacement) ? wordsRow.Word : wordsRow.Replacement;
        if (!string.IsNullOrEmpty(fieldName)) {
          StringFormattedField stringFormattedField;
          FieldFormatMapper.EnsureStringFormattedFieldExistance(fieldName, "", fieldValue, out stringFormattedField, wordsRow);
          wordsRow.StringFormattedField = stringFormattedField;
        }
      }
    }

    /// <summary>
    /// Only the two local lists are emptied. The WordReplacements dictionaries keep their entries.
    /// </summary>
    public void Clear() {
      sortedValuesByDistinctCount.Clear();
      sortedValuesByWord.Clear();
    }

    /// <summary>
    /// A negative BinarySearch result is the bitwise complement of the insertion point, so -3 gives
    /// 2 and the list stays sorted. If the word already exists, only its count and signature are
    /// refreshed. The count-ordered list is not touched.
    /// </summary>
    private void add(WordsRow wordsRow) {
      int index = sortedValuesByWord.BinarySearch(wordsRow, new WordsRowStringComparer());
      if (index < 0) {
        index = ~index;
        sortedValuesByWord.Insert(index, wordsRow);
      } else {
        WordsRow wr = sortedValuesByWord[index];
        wr.DistinctCount = wordsRow.DistinctCount;
        wr.OriginalHashValue = wordsRow.OriginalHashValue;
      }
    }

    public void SortAndRemoveDuplicates() {
      State = StateValues.Sorting;
      sortedValuesByWord.Sort(new WordsRowStringComparer());
      //remove duplicates
      {
        // Walking backwards compares each row with the row after it and removes the earlier one.
        // Of a run of equal words, only the last in sorted order survives. List.Sort is not
        // stable, so insertion order does not decide which duplicate that is. Removing from the
        // back keeps the lower indices valid.
        string previousWord = "";
        for (int index = sortedValuesByWord.Count - 1; index >= 0; index--) {
          WordsRow wordsRow = sortedValuesByWord[index];
          if (wordsRow.Word == previousWord)
            sortedValuesByWord.RemoveAt(index);
          previousWord = wordsRow.Word;
        }
      }
      // Rebuilds the count order from the deduplicated word list, using the same objects.
      sortedValuesByDistinctCount.Clear();
      for (int index = 0; index < sortedValuesByWord.Count; index++) {
        sortedValuesByDistinctCount.Add(sortedValuesByWord[index]);
      }
      sortedValuesByDistinctCount.Sort(new WordsRowDistinctCountComparer());
      State = StateValues.DoingSomethingElse;
    }

    public void Load(string fileName) {
      State = StateValues.Loading;
      Clear();
      if (File.Exists(fileName)) {
        // State was set to Loading above, so any row Add receives during this call gets its
        // formatted field attached.
        Container2CoordsHelper.Load(this, fileName);
        // This call also resets State to DoingSomethingElse, before the zeroing below.
        SortAndRemoveDuplicates();
        Name = Path.GetFileName(fileName);
        // set distinct count
        setDistinctCountToZero();
      }

      // If the file does not exist, both lists end up empty and Name keeps its old value.
      State = StateValues.DoingSomethingElse;
    }

    private void setDistinctCountToZero() {
      for(int recIndex = 0; recIndex < RecordCount; recIndex++) {
        SetData(0, recIndex, (int)EditNames.DistinctCount);
      }
    }

    /// <summary>
    /// Within each group, keeps only the longest word for each originating signature, and ungroups
    /// any group left with a single signature. Changes go to both the rows and the ReplacementInfo
    /// entries, and the surviving groups are then renumbered.
    /// </summary>
    public void RemoveDerivedWordsFromGroups() {
      List<WordsRow> wordRowsSortedByGroupHashAndWordLength = new List<WordsRow>();
      wordRowsSortedByGroupHashAndWordLength.AddRange(sortedValuesByWord);
      wordRowsSortedByGroupHashAndWordLength.Sort(new WordsRowGroupHashWordLengthComparer());
      // The MaxValue sentinels make the first row count as a new group. Starting the signature
      // count at -1 stops the group-end check from ungrouping anything before a group has been
      // seen.
      int previousGroupId = int.MaxValue;
      int previousOriginalHashValue = int.MaxValue;
      int countInGroup = 0;
      int originalSignatureNumber = -1;
      int groupStartingLocation = 0;
      for(int i = 0; i < wordRowsSortedByGroupHashAndWordLength.Count; i++) {
        WordsRow wordsRow = wordRowsSortedByGroupHashAndWordLength[i];
        
        #region group ended
        if(wordsRow.GroupId != previousGroupId) {
          // the group has ended. If there is only one signature, remove the group
          if(originalSignatureNumber == 1) {
            WordsRow wr = wordRowsSortedByGroupHashAndWordLength[groupStartingLocation];
            wr.GroupId = -1;
            this.wordReplacements.ReplacementInfoDictionary[wr.Word].GroupId = -1;
          }
          // The signature sentinel is reset, so the new group's first row always counts as one
          // signature.
          originalSignatureNumber = 0;
          previousOriginalHashValue = int.MaxValue;
          groupStartingLocation = i;
        }
        #endregion

        #region new group or new signature
        if(wordsRow.GroupId != previousGroupId || wordsRow.OriginalHashValue != previousOriginalHashValue) {
          // there is a new beginning of a group or a new signature within the group
          if(wordsRow.OriginalHashValue != previousOriginalHashValue)
            originalSignatureNumber++;
          countInGroup = 0;
          // Ungrouped -1 rows sort after every non-negative group, so everything from here on is
          // already ungrouped. The boundary check above has already settled the previous group.
          if(wordsRow.GroupId == -1)
            break;
          previousGroupId = wordsRow.GroupId;
          previousOriginalHashValue = wordsRow.OriginalHashValue;
        }
        #endregion

        #region remove words which are further down the list in the group and with same originating word
        // The count restarts at each new signature. Rows are ordered longest word first, so only
        // the longest word for a signature keeps the group. In the example (5,9,"abcd"),
        // (5,9,"abc"), (5,4,"xy"), "abc" is ungrouped and the group survives with two signatures.
        countInGroup++;
        if(countInGroup > 1) {
          wordsRow.GroupId = -1;
          this.wordReplacements.ReplacementInfoDictionary[wordsRow.Word].GroupId = -1;
        }
        #endregion
      }

      // Sorts again so the newly ungrouped rows move to the end before renumbering.
      wordRowsSortedByGroupHashAndWordLength.Sort(new WordsRowGroupHashWordLengthComparer());
      renumberGroups(wordRowsSortedByGroupHashAndWordLength);
    }

    /// <summary>
    /// Walks from the end, so -1 rows come first and are skipped, then groups in ascending order of
    /// their old ids. New ids count up from 0. For example, old ids 7, 7, 3 become 1, 1, 0.
    /// Comparisons use each row's old id, which is saved before it is overwritten.
    /// </summary>
    private void renumberGroups(List<WordsRow> wordRowsSortedByGroupHashAndWordLength) {
      int newGroupid = -1;
      int previousGroupId = -1;
      for (int recIndex = wordRowsSortedByGroupHashAndWordLength.Count - 1; recIndex >= 0; recIndex--) {
        WordsRow wordsRow = wordRowsSortedByGroupHashAndWordLength[recIndex];
        if (wordsRow.GroupId != previousGroupId) {
          newGroupid++;
        }
        if (wordsRow.GroupId != -1) {
          previousGroupId = wordsRow.GroupId;
          wordsRow.GroupId = newGroupid;
          this.wordReplacements.ReplacementInfoDictionary[wordsRow.Word].GroupId = newGroupid;
        }
      }
    }

    /// <summary>
    /// Goes through SetData, so each word also gets an empty-string entry in
    /// ReplacementsDictionary, and Saved is cleared.
    /// </summary>
    public void MarkAllForDeletion() {
      for (int recIndex = 0; recIndex < sortedValuesByDistinctCount.Count; recIndex++) {
        SetData(true, recIndex, (int)EditNames.ToDelete);
      }
    }

    /// <summary>
    /// Unlike SetData, which only updates existing ReplacementInfo entries, this creates a missing
    /// entry for each word before copying the row's values into it.
    /// </summary>
    public void Resync() {
      for (int recIndex = 0; recIndex < sortedValuesByDistinctCount.Count; recIndex++) {
        WordsRow wordsRow = sortedValuesByDistinctCount[recIndex];
        ReplacementInfo replacementInfo;
        if (!wordReplacements.ReplacementInfoDictionary.TryGetValue(wordsRow.Word, out replacementInfo)) {
          replacementInfo = new ReplacementInfo(0, false);
          wordReplacements.ReplacementInfoDictionary.Add(wordsRow.Word, replacementInfo);
        }
        replacementInfo.GroupId = wordsRow.GroupId;
        replacementInfo.DistinctCount = wordsRow.DistinctCount;
        replacementInfo.ToDelete = wordsRow.ToDelete;
        replacementInfo.OriginalHashValue = wordsRow.OriginalHashValue;
        replacementInfo.ReplacementPriority = WordsRow.PriorityString2Int(wordsRow.ReplacementPriority);
      }
    }

    /// <summary>
    /// Keys are words or field names. When two rows share a key, the one earlier in count order
    /// wins.
    /// </summary>
    public Dictionary<string, StringFormattedField> GetExistingColumns(bool useWordAsKey) {
      Dictionary<string, StringFormattedField> dict = new Dictionary<string, StringFormattedField>();
      for (int recIndex = 0; recIndex < RecordCount; recIndex++) {
        WordsRow wordsRow = sortedValuesByDistinctCount[recIndex];
        if (wordsRow.StringFormattedField != null && wordsRow.StringFormattedField != null) {
          string key = useWordAsKey ? wordsRow.Word: wordsRow.StringFormattedField.Name;
          if (!dict.ContainsKey(key))
            dict.Add(key, wordsRow.StringFormattedField);
        }
      }
      return dict;
    }

    /// <summary>
    /// Matches by Word, so it pairs with a dictionary built by GetExistingColumns(true). Rows with
    /// no match keep their current field.
    /// </summary>
    public void RestoreExistingColumns(Dictionary<string, StringFormattedField> existingColumnsDictionary) {
      for (int recIndex = 0; recIndex < RecordCount; recIndex++) {
        WordsRow wordsRow = sortedValuesByDistinctCount[recIndex];
        string key = wordsRow.Word;
        StringFormattedField sff;
        if (existingColumnsDictionary.TryGetValue(key, out sff)) {
          wordsRow.StringFormattedField = sff;
        }
      }
    }

    /// <summary>
    /// The enum values are the column indexes used by GetData, SetData and GetColumnName, and by
    /// AddMapperRow. For example, Word is 0, ToDelete is 3, ReplacementPriority is 6 and
    /// OriginalHashValue is 8.
    /// </summary>
    public enum EditNames {
      Word,
      Replacement,
      NewField,
      ToDelete,
      DistinctCount,
      WordsCount,
      ReplacementPriority,
      GroupId,
      OriginalHashValue
    }

    #region implement LoadableContainer2CoordsMapper

    /// <summary>
    /// The row index uses count order. An unknown column index returns null, and NewField shows the
    /// attached field's name or "".
    /// </summary>
    public object GetData(int rowIndex, int colIndex) {
      object ret;
      WordsRow wordsRow = sortedValuesByDistinctCount[rowIndex];
      EditNames editNames = (EditNames)colIndex;
      switch (editNames) {
        case EditNames.Word:
          ret = wordsRow.Word;
          break;
        case EditNames.Replacement:
          ret = wordsRow.Replacement;
          break;
        case EditNames.ToDelete:
          ret = wordsRow.ToDelete;
          break;
        case EditNames.NewField:
          ret = wordsRow.StringFormattedField != null? wordsRow.StringFormattedField.Name : "";
          break;
        case EditNames.DistinctCount:
          ret = Convert.ToInt32(wordsRow.DistinctCount);
          break;
        case EditNames.WordsCount:
          ret = Convert.ToInt32(wordsRow.WordsCount);
          break;
        case EditNames.ReplacementPriority:
          ret = wordsRow.ReplacementPriority;
          break;
        case EditNames.GroupId:
          ret = wordsRow.GroupId;
          break;
        case EditNames.OriginalHashValue:
          ret = wordsRow.OriginalHashValue;
          break;
        default:
          ret = null;
          break;
      }
      return ret;
    }

    /// <summary>
    /// A row index at or beyond RecordCount is ignored. Word, NewField, WordsCount, GroupId and
    /// OriginalHashValue fall through unchanged but still trigger the ReplacementInfo copy.
    /// </summary>
    public void SetData(object obj, int rowIndex, int colIndex) {
      if (rowIndex < sortedValuesByDistinctCount.Count) {
        WordsRow wordsRow = sortedValuesByDistinctCount[rowIndex];
        EditNames editNames = (EditNames)colIndex;
        switch (editNames) {
          case EditNames.Replacement:
            // Both DBNull and "" become null on the row.
            string value = obj == DBNull.Value ? "" : (string)obj;
            if (value == "")
              value = null;
            wordsRow.Replacement = value;
            {
              // A row marked for deletion keeps its "" entry in ReplacementsDictionary, so editing
              // its replacement does not override the deletion. Otherwise an empty value removes
              // an existing key, while a missing key is added with the value as given.
              if (!wordsRow.ToDelete) {
                if(wordReplacements.ReplacementsDictionary.ContainsKey(wordsRow.Word)) {
                  if(String.IsNullOrEmpty(value)) {
                    wordReplacements.ReplacementsDictionary.Remove(wordsRow.Word);
                  } else
                    wordReplacements.ReplacementsDictionary[wordsRow.Word] = value;
                }
                else
                  wordReplacements.ReplacementsDictionary.Add(wordsRow.Word, value);
              }
            }
            Saved = false;
            break;
          case EditNames.DistinctCount:
            // The object must be a boxed int. Any other type makes this cast throw.
            wordsRow.DistinctCount = (int)obj;
            break;
          case EditNames.ToDelete:
            if(obj == DBNull.Value)
              obj = false;
            wordsRow.ToDelete = Convert.ToBoolean(obj);
            // Deletion is recorded as an empty replacement. Clearing the flag puts back the row's
            // own Replacement, which may be null.
            if(wordsRow.ToDelete) {
              if(wordReplacements.ReplacementsDictionary.ContainsKey(wordsRow.Word))
                wordReplacements.ReplacementsDictionary[wordsRow.Word] = "";
              else
                wordReplacements.ReplacementsDictionary.Add(wordsRow.Word, "");
            }
            else {
              if(wordReplacements.ReplacementsDictionary.ContainsKey(wordsRow.Word))
                wordReplacements.ReplacementsDictionary[wordsRow.Word] = wordsRow.Replacement;
              else
                wordReplacements.ReplacementsDictionary.Add(wordsRow.Word, wordsRow.Replacement);
            }
            Saved = false;
            break;
          case EditNames.ReplacementPriority:
            // Strings are stored as given. Integers go through PriorityInt2String, so 5 is stored
            // as "X".
            if(obj is string)
              wordsRow.ReplacementPriority = (string)obj;
            else
              wordsRow.ReplacementPriority = WordsRow.PriorityInt2String((int)obj);
            break;
        }
        // The ReplacementInfo copy is refreshed only when an entry already exists for this word.
        // Resync is the method that creates entries.
        ReplacementInfo replacementInfo = null;
        if (wordReplacements.ReplacementInfoDictionary.TryGetValue(wordsRow.Word, out replacementInfo)) {
          replacementInfo.GroupId = wordsRow.GroupId;
          replacementInfo.DistinctCount = wordsRow.DistinctCount;
          replacementInfo.ToDelete = wordsRow.ToDelete;
          replacementInfo.OriginalHashValue = wordsRow.OriginalHashValue;
          replacementInfo.ReplacementPriority = WordsRow.PriorityString2Int(wordsRow.ReplacementPriority);
        }
      }
    }

    public int RecordCount {
      get {
        return sortedValuesByDistinctCount.Count;
      }
    }

    public int ColumnCount {
      get {
        // This is the number of EditNames values, currently nine.
        return Enum.GetValues(typeof(EditNames)).Length;
      }
    }

    public string GetColumnName(int colIndex) {
      string columnName;
      EditNames editNames = (EditNames)colIndex;
      switch (editNames) {
        case EditNames.Word:
          columnName = "Word (lower case)";
          break;
        case EditNames.Replacement:
          columnName = "Replacement";
          break;
        case EditNames.ToDelete:
          columnName = "To Delete";
          break;
        case EditNames.NewField:
          columnName = "New Column";
          break;
        case EditNames.DistinctCount:
          columnName = "Count";
          break;
        case EditNames.WordsCount:
          columnName = "Word count";
          break;
        case EditNames.ReplacementPriority:
          columnName = "Priority";
          break;
        case EditNames.GroupId:
          columnName = "Group";
          break;
        case EditNames.OriginalHashValue:
          columnName = "Originating Signature";
          break;
        default:
          columnName = "";
          break;
      }
      return columnName;
    }

    #endregion

    #region ISimpleReader Members

    /// <summary>
    /// Reads by fixed position: 0 word, 1 replacement, 2 field name, 3 delete flag, 4 count, 6
    /// priority, 7 group and 8 signature. Column 5 is skipped because WordsCount is derived from
    /// the word.
    /// </summary>
    public void AddMapperRow(DataRow dataRow, out bool rowCopied) {
      string fieldName = dataRow[2] == DBNull.Value ? "" : (string)dataRow[2];
      string replacement = dataRow[1] == DBNull.Value ? "" : (string)dataRow[1];
      string word = dataRow[0] == DBNull.Value ? "" : (string)dataRow[0];
      bool toDelete = dataRow[3] == DBNull.Value ? false : Convert.ToBoolean(dataRow[3]);
      int distinctCount = dataRow[4] == DBNull.Value ? 0 : Convert.ToInt32(dataRow[4]);
      int replacementPriorityInt = 0;
      int groupId = -1;
      int hashValue = 0;
      // A table with six or fewer columns gives priority 0, group -1 and signature 0. Priority may
      // be stored as text or as an int, and any other type leaves it at 0.
      if(dataRow.Table.Columns.Count > 6) {  // for those looking at old saved transliteration files
        object dataObj = dataRow[6];
        if(dataObj == DBNull.Value)
          replacementPriorityInt = 0;
        else if(dataObj is string)
          replacementPriorityInt = WordsRow.PriorityString2Int(dataRow[6] == DBNull.Value ? "" : (string)dataRow[6]);
        else if(dataObj is int )
          replacementPriorityInt = (int)dataObj;
      }
      if(dataRow.Table.Columns.Count > 7) {
        // When the column exists but is DBNull the group becomes 0, not the -1 used when the
        // column is missing.
        groupId = dataRow[7] == DBNull.Value ? 0 : Convert.ToInt32(dataRow[7]);
      }
      if(dataRow.Table.Columns.Count > 8) {
        hashValue = dataRow[8] == DBNull.Value ? 0 : Convert.ToInt32(dataRow[8]);
      }
      Add(word, replacement, fieldName, toDelete, distinctCount, replacementPriorityInt, groupId, hashValue);
      rowCopied = true;
    }

    /// <summary>
    /// Differs from the DataRow overload: the word is lowercased and trimmed, a missing group
    /// column gives 0, and the priority must be numeric.
    /// </summary>
    public void AddMapperRow(IGardeLioReader iGardeLioReader, out bool rowCopied) {
      string fieldName = iGardeLioReader.Value(2) == DBNull.Value ? "" : (string)iGardeLioReader.Value(2);
      string replacement = iGardeLioReader.Value(1) == DBNull.Value ? "" : (string)iGardeLioReader.Value(1);
      string word = iGardeLioReader.Value(0) == DBNull.Value ? "" : ((string)iGardeLioReader.Value(0)).ToLower().Trim();
      bool toDelete = iGardeLioReader.Value(3) == DBNull.Value ? false : (bool)iGardeLioReader.Value(3);
      int distinctCount = iGardeLioReader.Value(4) == DBNull.Value ? 0 : Convert.ToInt32(iGardeLioReader.Value(4));
      int replacementPriorityInt = 0;
      int groupId = 0;
      if (iGardeLioReader.FieldCount > 7) {
        groupId = iGardeLioReader.Value(7) == DBNull.Value ? 0 : Convert.ToInt32(iGardeLioReader.Value(7));
      }
      if (iGardeLioReader.FieldCount > 6) {
        replacementPriorityInt = iGardeLioReader.Value(6) == DBNull.Value ? 0 : Convert.ToInt32(iGardeLioReader.Value(6));
      }
      int originalHashValue = 0;
      if(iGardeLioReader.FieldCount > 8) {
        originalHashValue = iGardeLioReader.Value(8) == DBNull.Value ? 0 : Convert.ToInt32(iGardeLioReader.Value(8));
        // A zero signature is replaced by string.GetHashCode of the word, whose value is not
        // guaranteed to stay the same across processes or runtimes.
        if(originalHashValue == 0 && word != null)
          originalHashValue = word.ToLower().GetHashCode();
      }
      // Literal "NULL" text, after trimming, becomes a real null.
      if (fieldName.Trim() == "NULL")
        fieldName = null;
      if (replacement.Trim() == "NULL")
        replacement = null;
      if (word.Trim() == "NULL")
        word = null;
      
      Add(word, replacement, fieldName, toDelete, distinctCount, replacementPriorityInt, groupId, originalHashValue);
      rowCopied = true;
    }

    public void ClearMapper() {
      Clear();
    }

    #endregion
    
    #region ILadderDataReader Members
    
    public void ExecuteReader(string cmdText, bool toDetermineFields) {
      // Starts before the first row, so the first Read lands on row 0. Without this call, the
      // initial value 0 would make the first Read skip row 0.
      currentReaderIndex = -1;
    }

    #endregion
    
    #region IGardeLioReader 

    public void MarkFieldsForRead() {

    }

    public bool Read() {
      currentReaderIndex++;
      // Rows are read in count order, and Read returns false once the index passes RecordCount.
      return currentReaderIndex < RecordCount;
    }

    public int FieldCount {
      get {
        // This is the size of the Fields list built in the constructor.
        return Fields.RecordCount;
      }
    }
    int currentReaderIndex = 0;
    public object Value(int columnIndex) {
      // Column 1 returns the originating signature, and every other index returns the word. This
      // matches the two fields the constructor registers.
      return GetData(currentReaderIndex, columnIndex == 1 ? (int)EditNames.OriginalHashValue : (int)EditNames.Word);
    }

    #endregion

    #region ISimpleReader

    public int DataSourceId {
      get {
        // Always 0, and the setter discards what it is given.
        return 0;
      }
      set {
      }
    }

    public string GetDataSourceName(int dataSourceId) {
      return "Words...";
    }

    #endregion

    #region IFields Members

    private Fields fields = new Fields();
    public Fields Fields {
      get {
        return fields;
      }
    }

    #endregion
  }
}
