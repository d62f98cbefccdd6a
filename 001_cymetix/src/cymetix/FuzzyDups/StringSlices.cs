/*
 * Maps a pair of group hash and slice hash to the sorted row indices that contain that slice. In
 * Memory mode there is one dictionary per match definition of the column, and
 * FirstMatchDefinition, NextMatchDefinition or SetActiveDefinition choose which one reads, adds
 * and Clear use. In File mode every call goes to a single IndexFile and the active definition has
 * no effect.
 */
using System.Collections.Generic;
using System;

namespace cymetix.FuzzyDups
{
  using Generics;

  public class StringSlices
  {
    public enum Modes
    {
      Memory,
      File
    }

    private TwoIntKeysDictionary<List<int>> activeGroupsOfSlicesInRows;
    private int activeMatchDefinitionIndex;
    private readonly Modes mode;
    private IndexFile indexFile;
    private readonly int chunkRecordCount;
    private readonly string path;

    /// <summary>
    /// One dictionary per match definition, all created in the constructor.
    /// </summary>
    private List<TwoIntKeysDictionary<List<int>>> multipleDefinitionsStorage = new List<TwoIntKeysDictionary<List<int>>>();

    public StringSlices(MatchObjectColumn matchObjectColumn, Modes mode, int chunkRecordCount, string path)
    {
      for (int i = 0; i < matchObjectColumn.MatchDefinitionsCount; i++)
      {
        TwoIntKeysDictionary<List<int>> bufferForSlicesInRows = new TwoIntKeysDictionary<List<int>>();
        multipleDefinitionsStorage.Add(bufferForSlicesInRows);
      }
      // Needs at least one match definition, otherwise reading index 0 throws.
      activeGroupsOfSlicesInRows = multipleDefinitionsStorage[0];
      this.chunkRecordCount = chunkRecordCount;
      this.mode = mode;
      this.path = path;
      if (mode == Modes.File)
      {
        initIndexFile();
      }
    }

    /// <summary>
    /// In Memory mode only the active definition's dictionary is emptied; in File mode the index
    /// file is cleared and a new one is created.
    /// </summary>
    public void Clear()
    {
      if (mode == Modes.Memory)
      {
        clear();
      }
      else
      {
        initIndexFile();
      }
    }

    /// <summary>
    /// Clears any existing index file before replacing it with a new one built from the same chunk
    /// size and path.
    /// </summary>
    private void initIndexFile()
    {
      if (indexFile != null)
      {
        indexFile.Clear();
      }
      indexFile = new IndexFile(chunkRecordCount, path);
    }

    private void clear()
    {
      activeGroupsOfSlicesInRows.Clear();
    }

    public List<int> RowNumbers(int groupHash, string slice)
    {
      if (mode == Modes.Memory)
      {
        return rowNumbers(groupHash, slice);
      }
      else
      {
        return indexFile.RowNumbers(groupHash, slice);
      }
    }

    /// <summary>
    /// The slice string is keyed by its GetHashCode, so rows added with a slice hash are found by
    /// string only if that hash came from the same method.
    /// </summary>
    private List<int> rowNumbers(int groupHash, string slice)
    {
      return rowNumbers(groupHash, slice.GetHashCode());
    }

    public List<int> RowNumbers(int groupHash, int sliceHash)
    {
      if (mode == Modes.Memory)
      {
        return rowNumbers(groupHash, sliceHash);
      }
      else
      {
        return indexFile.RowNumbers(groupHash, sliceHash);
      }
    }

    private List<int> rowNumbers(int groupHash, int sliceHash)
    {
      List<int> indices = null;
      activeGroupsOfSlicesInRows.TryGetValue(groupHash, sliceHash, out indices);
      // Returns null when the key pair has never been added.
      return indices;
    }

    /// <summary>
    /// The row is recorded once under each group hash in the list.
    /// </summary>
    public void Add(List<int> groupHashList, int sliceHash, int rowIndex)
    {
      for (int i = 0; i < groupHashList.Count; i++)
      {
        add(groupHashList[i], sliceHash, rowIndex);
      }
    }

    private void add(int groupHash, int sliceHash, int rowIndex)
    {
      if (mode == Modes.Memory)
      {
        List<int> list;
        if (!activeGroupsOfSlicesInRows.TryGetValue(groupHash, sliceHash, out list))
        {
          list = new List<int>();
          activeGroupsOfSlicesInRows.Add(groupHash, sliceHash, list);
        }
        // Keeps each list sorted without duplicates: adding 5 to [3, 8] finds no match, the
        // complement of the result is 1, giving [3, 5, 8], and adding 5 again changes nothing.
        int index = list.BinarySearch(rowIndex);
        if (index < 0)
        {
          list.Insert(~index, rowIndex);
        }
      }
      else
      {
        indexFile.Add(groupHash, sliceHash, rowIndex);
      }
    }

    public void FirstMatchDefinition()
    {
      activeMatchDefinitionIndex = 0;
      activeGroupsOfSlicesInRows = multipleDefinitionsStorage[0];
    }

    /// <summary>
    /// Moves to the next definition and returns true, or returns false and stays on the last one,
    /// so callers can start with FirstMatchDefinition and loop while this returns true.
    /// </summary>
    public bool NextMatchDefinition()
    {
      bool retval = false;
      if (this.activeMatchDefinitionIndex < multipleDefinitionsStorage.Count-1)
      {
        this.activeMatchDefinitionIndex++;
        this.activeGroupsOfSlicesInRows = multipleDefinitionsStorage[this.activeMatchDefinitionIndex];
        retval = true;
      }
      return retval;
    }

    public void SetActiveDefinition(int index)
    {
      this.activeMatchDefinitionIndex = index;
      this.activeGroupsOfSlicesInRows = multipleDefinitionsStorage[index];
    }
  }
}
