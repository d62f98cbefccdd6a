/*
 * Turns the result rows of each match group into a flat list of row pairs and exposes them as a
 * grid through IContainer2CoordsMapper. The grid starts with the six FixedFields columns, then for
 * side A the Master and Selected flags, the data columns and the transfer columns, then the same
 * block for side B. GetData and GetColumnName translate a grid column into that layout and then
 * into a result-table column, while SetData writes back only the four Master and Selected flags.
 * The pair list is built once, in the constructor.
 */
namespace cymetix.FuzzyDups
{
  using GardeLio.DataMatch;
  using cymetix.XtraGridHelper;
  using System.Collections.Generic;
  using System.Data;


  public class RowToRowMatchReport : IContainer2CoordsMapper
  {
    ResultIndexer indexer;

    /// <summary>
    /// One entry per grid row, in the order the groups and their rows are walked.
    /// </summary>
    List<DataRowsPair> dataRowsPairsList = new List<DataRowsPair>();

    public enum FixedFields
    {
      /// <summary>
      /// Declaration order is the column order at the left of the grid, so Group is column 0 and
      /// RecordB column 5.
      /// </summary>
      Group = 0, SourceA, RecordA, Score, SourceB, RecordB
    }

    enum InsertedFields
    {
      /// <summary>
      /// Per-side flag columns placed just before each side's data columns: Master first, then
      /// Selected.
      /// </summary>
      Master = 0, Selected
    }

    public RowToRowMatchReport(ResultIndexer indexer)
    {
      this.indexer = indexer;
      createReportPairs();
    }

    /// <summary>
    /// For each group, each attached result row is paired with the result row of the input row
    /// whose index is stored in its column 4, and the pair's score is the best across both rows'
    /// match definitions. The rowMatched set is kept per group, so a pair is skipped once both of
    /// its rows already appear in earlier pairs of that group, even if those rows were never paired
    /// with each other.
    /// </summary>
    private void createReportPairs()
    {
      dataRowsPairsList.Clear();

      foreach (KeyValuePair<int, List<DataRow>> pair in indexer.ResultsByGroupList)
      {
        Dictionary<DataRow, bool> rowMatched = new Dictionary<DataRow, bool>();
        for (int n = 0; n < pair.Value.Count; n++)
        {
          DataRow rowA = pair.Value[n];
          if (rowA.RowState == DataRowState.Detached)
          {
            continue;
          }
          // The value in column 4 is read as an index into InputTable.Rows; that input row's
          // CorrespondingResultTableRow becomes side B.
          DataRow rowB = indexer.InputTable.Rows[(int)rowA[4]].CorrespondingResultTableRow;
          if (rowB == null)
          {
            // Skips only this row when it has no partner; the rest of the list is still built.
            continue;
          }
          bool rowAAlreadyMatched = false;
          rowMatched.TryGetValue(rowA, out rowAAlreadyMatched);
          bool rowBAlreadyMatched = false;
          rowMatched.TryGetValue(rowB, out rowBAlreadyMatched);
          if (rowAAlreadyMatched && rowBAlreadyMatched)
          {
            continue;
          }
          if (!rowAAlreadyMatched)
          {
            rowMatched.Add(rowA, true);
          }
          // Looked up again after rowA may have been added, so when rowB is the same row as rowA
          // the second Add is skipped instead of throwing on a duplicate key.
          rowMatched.TryGetValue(rowB, out rowBAlreadyMatched);
          if (!rowBAlreadyMatched)
          {
            rowMatched.Add(rowB, true);
          }
          int matchDefIndexA = (int)rowA[ResultTableColumn.MatchDefinitionIndex];
          int matchDefIndexB = (int)rowB[ResultTableColumn.MatchDefinitionIndex];
          // Indeed, different definitions can be used for rows. We need the max one.
          double score = indexer.GetMaxScoreFromAllDefinitions(matchDefIndexA, matchDefIndexB);
          dataRowsPairsList.Add(new DataRowsPair(rowA, rowB, score));
        }
      }
    }

    #region IContainer2CoordsMapper Members

    public int FixedColumnsCount
    {
      // GetNames gives the member count of FixedFields, which is 6.
      get { return System.Enum.GetNames(typeof(FixedFields)).Length; }
    }

    public int InsertedColumnsCount
    {
      // 2, one each for Master and Selected.
      get { return System.Enum.GetNames(typeof(InsertedFields)).Length; }
    }

    public int DataColumnsCount
    {
      get { return indexer.InputTable.Columns.Count; }
    }

    public int TransferColumnsCount
    {
      get { return indexer.TransferColumnCount; }
    }

    public int MasterAColIndex
    {
      get
      {
        return this.FixedColumnsCount;
      }
    }

    public int SelectedAColIndex
    {
      get
      {
        return this.FixedColumnsCount + 1;
      }
    }

    public int MasterBColIndex
    {
      get
      {
        // Side B begins after the fixed, side-A flag, data and transfer columns; with 6 fixed, 2
        // flag, 3 data and 1 transfer column this is 12, making Selected B 13.
        return this.FixedColumnsCount + this.InsertedColumnsCount + this.DataColumnsCount + this.TransferColumnsCount;
      }
    }

    public int SelectedBColIndex
    {
      get
      {
        return this.FixedColumnsCount + this.InsertedColumnsCount + this.DataColumnsCount + this.TransferColumnsCount + 1;
      }
    }

    public int FirstAdataColIndex
    {
      get
      {
        return this.FixedColumnsCount + this.InsertedColumnsCount;
      }
    }

    public int FirstAtransferColIndex
    {
      get
      {
        return this.FirstAdataColIndex + this.DataColumnsCount;
      }
    }

    public int FirstBdataColIndex
    {
      get
      {
        // Adds the side-B flag columns, so with the counts above A transfer sits at 11 and B data
        // starts at 14.
        return this.FirstAtransferColIndex + this.TransferColumnsCount + this.InsertedColumnsCount;
      }
    }

    public int FirstBtransferColIndex
    {
      get
      {
        return this.FirstBdataColIndex + this.DataColumnsCount;
      }
    }

    /// <summary>
    /// Fixed and flag columns are matched first by exact index; any other column is placed by
    /// comparing it with the segment starts, and its offset inside the segment is added to the
    /// indexer's first data or transfer field index. Continuing the example, grid column 15 lies in
    /// B data, so it reads RowB[FirstDataFieldIndex + 1].
    /// </summary>
    public object GetData(int rowIndex, int colIndex)
    {
      object retval = null;
      if (colIndex == (int)FixedFields.Group)
      {
        // The group shown is the MatchId of side A.
        retval = dataRowsPairsList[rowIndex].RowA[ResultTableColumn.MatchId];
      }
      else if (colIndex == (int)FixedFields.SourceA)
      {
        // Without the multi-source option the source comes from result column 2; with it, from the
        // column named Data Source.
        if (!GardeLio.DataMatch.DataMatch.GlobalMatchOptions.Current.UseMultiDataSourceMatchOnMatch)
        {
          retval = dataRowsPairsList[rowIndex].RowA[2];
        }
        else
        {
          retval = dataRowsPairsList[rowIndex].RowA["Data Source"];
        }
      }
      else if (colIndex == (int)FixedFields.RecordA)
      {
        // Column 3 of the result row supplies the record shown.
        retval = dataRowsPairsList[rowIndex].RowA[3];
      }
      else if (colIndex == (int)FixedFields.Score)
      {
        retval = dataRowsPairsList[rowIndex].Score;
      }
      else if (colIndex == (int)FixedFields.SourceB)
      {
        if (!GardeLio.DataMatch.DataMatch.GlobalMatchOptions.Current.UseMultiDataSourceMatchOnMatch)
        {
          retval = dataRowsPairsList[rowIndex].RowB[2];
        }
        else
        {
          retval = dataRowsPairsList[rowIndex].RowB["Data Source"];
        }
      }
      else if (colIndex == (int)FixedFields.RecordB)
      {
        retval = dataRowsPairsList[rowIndex].RowB[3];
      }
      else if (colIndex == this.MasterAColIndex)
      {
        retval = dataRowsPairsList[rowIndex].RowA[ResultTableColumn.Master];
      }
      else if (colIndex == this.SelectedAColIndex)
      {
        retval = dataRowsPairsList[rowIndex].RowA[ResultTableColumn.Selected];
      }
      else if (colIndex == this.MasterBColIndex)
      {
        retval = dataRowsPairsList[rowIndex].RowB[ResultTableColumn.Master];
      }
      else if (colIndex == this.SelectedBColIndex)
      {
        retval = dataRowsPairsList[rowIndex].RowB[ResultTableColumn.Selected];
      }
      else
      {
        // if colIndex falls into:
        if (colIndex < this.FirstAtransferColIndex)
        {
          // DataA part 
          int ri = indexer.FirstDataFieldIndex + colIndex - this.FirstAdataColIndex;
          retval = dataRowsPairsList[rowIndex].RowA[ri];
        }
        else if (colIndex < this.FirstBdataColIndex)
        {
          // Also A transfer part
          int ri = indexer.FirstTransferFieldIndex + colIndex - this.FirstAtransferColIndex;
          retval = dataRowsPairsList[rowIndex].RowA[ri];
        }
        else if (colIndex < this.FirstBtransferColIndex)
        {
          // B data part
          int ri = indexer.FirstDataFieldIndex + colIndex - this.FirstBdataColIndex;
          retval = dataRowsPairsList[rowIndex].RowB[ri];
        }
        else
        {
          // B transfer part
          int ri = indexer.FirstTransferFieldIndex + colIndex - this.FirstBtransferColIndex;
          retval = dataRowsPairsList[rowIndex].RowB[ri];
        }
      }
      return retval;
    }

    /// <summary>
    /// Only the four flag columns accept edits; the value is converted with Convert.ToBoolean and
    /// written into the underlying result row, and edits to any other column are ignored.
    /// </summary>
    public void SetData(object obj, int rowIndex, int colIndex)
    {
      if (colIndex == this.MasterAColIndex)
      {
        dataRowsPairsList[rowIndex].RowA[ResultTableColumn.Master] = System.Convert.ToBoolean(obj);
      }
      else if (colIndex == this.SelectedAColIndex)
      {
        dataRowsPairsList[rowIndex].RowA[ResultTableColumn.Selected] = System.Convert.ToBoolean(obj);
      }
      else if (colIndex == this.MasterBColIndex)
      {
        dataRowsPairsList[rowIndex].RowB[ResultTableColumn.Master] = System.Convert.ToBoolean(obj);
      }
      else if (colIndex == this.SelectedBColIndex)
      {
        dataRowsPairsList[rowIndex].RowB[ResultTableColumn.Selected] = System.Convert.ToBoolean(obj);
      }
    }

    public int RecordCount
    {
      get { return dataRowsPairsList.Count; }
    }

    public int ColumnCount
    {
      // Fixed columns once, then flag, data and transfer columns for each side; 6 + 2 × (2 + 3 +
      // 1) = 18 in the example.
      get { return this.FixedColumnsCount + 2 * (this.InsertedColumnsCount + this.DataColumnsCount + this.TransferColumnsCount); }
    }

    /// <summary>
    /// Follows the same layout as GetData; flag columns are named from ReservedColumns, and data
    /// and transfer columns take the result table's column name with an A or B suffix.
    /// </summary>
    public string GetColumnName(int colIndex)
    {
      string name = "x";
      if (colIndex == (int)FixedFields.Group)
      {
        name = "Group";
      }
      else if (colIndex == (int)FixedFields.SourceA)
      {
        name = "Source Name A";
      }
      else if (colIndex == (int)FixedFields.RecordA)
      {
        name = "Record A";
      }
      else if (colIndex == (int)FixedFields.Score)
      {
        name = "Score";
      }
      else if (colIndex == (int)FixedFields.SourceB)
      {
        name = "Source Name B";
      }
      else if (colIndex == (int)FixedFields.RecordB)
      {
        name = "Record B";
      }
      else if (colIndex == this.MasterAColIndex)
      {
        name = ReservedColumns.Master.ToString()+" A";
      }
      else if (colIndex == this.SelectedAColIndex)
      {
        name = ReservedColumns.Selected.ToString() + " A";
      }
      else if (colIndex == this.MasterBColIndex)
      {
        name = ReservedColumns.Master.ToString() + " B";
      }
      else if (colIndex == this.SelectedBColIndex)
      {
        name = ReservedColumns.Selected.ToString() + " B";
      }
      else
      {
        // if colIndex falls into:
        if (colIndex < this.FirstAtransferColIndex)
        {
          // DataA part 
          int ri = indexer.FirstDataFieldIndex + colIndex - this.FirstAdataColIndex;
          name = indexer.ResultTable.Columns[ri].ColumnName + " A";
        }
        else if (colIndex < this.FirstBdataColIndex)
        {
          // Also A transfer part
          int ri = indexer.FirstTransferFieldIndex + colIndex - this.FirstAtransferColIndex;
          name = indexer.ResultTable.Columns[ri].ColumnName + " A";
        }
        else if (colIndex < this.FirstBtransferColIndex)
        {
          // B data part
          int ri = indexer.FirstDataFieldIndex + colIndex - this.FirstBdataColIndex;
          name = indexer.ResultTable.Columns[ri].ColumnName + " B";
        }
        else
        {
          // B transfer part
          int ri = indexer.FirstTransferFieldIndex + colIndex - this.FirstBtransferColIndex;
          name = indexer.ResultTable.Columns[ri].ColumnName + " B";
        }
      }

      return name;
    }

    #endregion
  }

  /// <summary>
  /// One grid row: two result rows and their score. The rows are ordered so that RowA holds the
  /// smaller or equal value in column 1; if either row is detached neither is stored and both
  /// properties stay null.
  /// </summary>
  class DataRowsPair
  {
    double score;
    DataRow rowA;
    DataRow rowB;

    public DataRowsPair(DataRow rowA, DataRow rowB, double score)
    {
      this.score = score;
      if (rowA.RowState != DataRowState.Detached && rowB.RowState != DataRowState.Detached)
      {
        if ((int)rowA[1] <= (int)rowB[1])
        {
          this.rowA = rowA;
          this.rowB = rowB;
        }
        else
        {
          this.rowA = rowB;
          this.rowB = rowA;
        }
      }
    }

    public double Score
    {
      get
      {
        return score;
      }
    }
    
    public DataRow RowA
    {
      get
      {
        return rowA;
      }
    }

    public DataRow RowB
    {
      get
      {
        return rowB;
      }
    }
  }
}
