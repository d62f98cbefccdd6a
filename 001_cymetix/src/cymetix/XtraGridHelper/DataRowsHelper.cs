/*
 * Shows a list of DataRows as an IContainer2CoordsMapper, with row i as record i. Column count and
 * names are taken from the first row's table, so every row is expected to share that table's
 * layout. A null or empty list reports zero columns.
 */
using System.Collections.Generic;
using System.Data;

namespace cymetix.XtraGridHelper
{
    public class DataRowsHelper : IContainer2CoordsMapper
    {
        private List<DataRow> dataRows;

        public DataRowsHelper(List<DataRow> dataRows)
        {
            this.dataRows=dataRows;
        }

        public DataRow this[int index]
        {
            get
            {
                return (DataRows[index]);
            }
        }

        public List<DataRow> DataRows
        {
            get
            {
                return (dataRows);
            }
            set
            {
                dataRows=value;
            }
        }

        #region IContainer2CoordsMapper Members

        public object GetData(int rowIndex, int colIndex)
        {
            object res = null;
            // Detached rows read as null for every column instead of being read through the
            // indexer.
            if (dataRows[rowIndex].RowState !=  DataRowState.Detached)
            {
                res = dataRows[rowIndex][colIndex];
            }

            return res;
        }

        public void SetData(object obj, int rowIndex, int colIndex)
        {
            dataRows[rowIndex][colIndex] = obj;
        }

        public int RecordCount
        {
            get 
            {
                // A null list is reported as zero records rather than throwing.
                int res = 0;
                if (dataRows != null)
                {
                    res = dataRows.Count;
                }       
                return res;
            }
        }

        public int ColumnCount
        {
            get 
            {
                int res = 0;
                if (dataRows != null && dataRows.Count > 0)
                {
                    res = dataRows[0].Table.Columns.Count;
                }

                return res;
            }
        }

        public string GetColumnName(int colIndex)
        {
            string res = "";
            // With an empty list the name is an empty string; otherwise it comes from the first
            // row's table.
            if (dataRows.Count > 0)
            {
                res = dataRows[0].Table.Columns[colIndex].ColumnName;
            }
            return res;
        }

        #endregion
    }
}
