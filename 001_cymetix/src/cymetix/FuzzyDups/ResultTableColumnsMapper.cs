/*
 * Keeps a reference to a DataTableMapped and defines ColumnGroups, the numbered kinds of
 * result-table column, from reserved and match fields through score and transfer fields to summary
 * columns.
 */
namespace cymetix.FuzzyDups
{
  using System;
  using System.Data;

  public class ResultTableColumnsMapper
  {
    DataTableMapped datatable;

    public enum ColumnGroups
    {
      Reserved = 0,
      MatchFields = 1,
      MatchDefinitionTotalScores = 2,
      FieldScores = 3,
      TransferFields = 4,
      SummaryReserved = 5,
    }

    public ResultTableColumnsMapper(DataTableMapped datatable)
    {
      this.datatable = datatable;
    }

    public void AddColumn(ColumnGroups columnGroup, string name, Type type)
    {
      DataColumn column = new DataColumn();
    }

  }
}
