/*
 * Keeps grid views one per Name and moves their active filter strings to and from a two-column
 * DataTable. AddOrReplace swaps out a view with the same name, ToTable writes one Name/Filter row
 * per view, and FromTable applies stored filters only to views already registered, so views must
 * be added before FromTable runs.
 */
namespace cymetix.Data
{
  using cymetix.GridModified;
  using System;
  using System.Collections.Generic;
  using System.Data;

  public partial class GridFiltersStorage
  {
    /// <summary>
    /// The member names become the DataTable column names through ToString.
    /// </summary>
    internal enum FilterStorageFields
    {
      Name,
      Filter
    }

    List<XtraGridModified> gridViewList = new List<XtraGridModified>();

    public XtraGridModified this[int index]
    {
      get
      {
        XtraGridModified gridView = null;
        // An out-of-range index returns null instead of throwing.
        if (index >= 0 && index < this.gridViewList.Count)
        {
          gridView = this.gridViewList[index];
        }

        return gridView;
      }
    }

    public XtraGridModified this[string gridName]
    {
      get
      {
        XtraGridModified gridView = null;
        // Returns the first view with that name, or null when none matches.
        for (int i = 0; i < this.gridViewList.Count; i++)
        {
          if (this.gridViewList[i].Name == gridName)
          {
            gridView = this.gridViewList[i];
            break;
          }
        }

        return gridView;
      }
    }

    public int Count
    {
      get
      {
        return this.gridViewList.Count;
      }
    }

    private void removeByName(string gridName)
    {
      XtraGridModified gridView = this[gridName];
      if (gridView != null)
      {
        this.gridViewList.Remove(gridView);
      }
    }

    public void AddOrReplace(XtraGridModified gridView)
    {
      // A null view is ignored. A replaced view is removed and the new one appended, so it moves
      // to the end of the list.
      if (gridView != null)
      {
        this.removeByName(gridView.Name);
        this.gridViewList.Add(gridView);
      }
    }

    public void Clear()
    {
      this.gridViewList.Clear();
    }

    private DataTable createStorageTable()
    {
      DataTable table = new DataTable("gridFilters");

      DataColumn column = new DataColumn(
        Data.GridFiltersStorage.FilterStorageFields.Name.ToString(),
        typeof(string),
        "",
        MappingType.Element);
      table.Columns.Add(column);

      column = new DataColumn(
        Data.GridFiltersStorage.FilterStorageFields.Filter.ToString(),
        typeof(string),
        "",
        MappingType.Element);
      table.Columns.Add(column);

      return table;
    }

    public DataTable ToTable()
    {
      DataTable table = this.createStorageTable();
      for (int i = 0; i < this.gridViewList.Count; i++)
      {
        DataRow row = table.NewRow();
        row[Data.GridFiltersStorage.FilterStorageFields.Name.ToString()] = this[i].Name;
        row[Data.GridFiltersStorage.FilterStorageFields.Filter.ToString()] = this[i].ActiveFilterString;
        table.Rows.Add(row);
      }

      return table;
    }

    public void FromTable(DataTable table)
    {
      this.FromTable(table, null);
    }

    public void FromTable(DataTable table, string gridName)
    {
      // Both columns are cast to string, so the cells must not hold DBNull. Rows naming no
      // registered view are skipped.
      for (int i = 0; i < table.Rows.Count; i++)
      {
        DataRow row = table.Rows[i];
        XtraGridModified gridView = this[(string)row[Data.GridFiltersStorage.FilterStorageFields.Name.ToString()]];
        if (gridView != null)
        {
          // A null or empty gridName applies every matching row; otherwise only that view's filter
          // is set.
          if (string.IsNullOrEmpty(gridName) || (gridView.Name == gridName))
          {
            gridView.ActiveFilterString = (string)row[Data.GridFiltersStorage.FilterStorageFields.Filter.ToString()];
          }
        }
      }
    }
  }
}
