using System.Collections.Generic;
using cymetix.XtraGridHelper;

namespace cymetix.Data.FixedWidth
{
    /// <summary>
    /// The first records of a fixed-width file cut by its schema, one column per schema field, so
    /// the user sees how the schema splits the sample lines. Records are read once, when built.
    /// </summary>
    public class TopRowsPreview : IContainer2CoordsMapper
    {
        private readonly List<string> columnNames = new List<string>();
        private readonly List<object[]> rows = new List<object[]>();

        public TopRowsPreview(FixedWidthFile fixedWidthFile, int linesCount)
        {
            FixedWidthFields fields = fixedWidthFile.FixedWidthFields;
            for (int i = 0; i < fields.Count; i++)
            {
                columnNames.Add(fields[i].Name);
            }
            for (int rowIndex = 0; rowIndex < linesCount && fixedWidthFile.ReadRow(rowIndex); rowIndex++)
            {
                object[] values = new object[fields.Count];
                for (int i = 0; i < fields.Count; i++)
                {
                    values[i] = fields[i].Value;
                }
                rows.Add(values);
            }
        }

        public object GetData(int rowIndex, int colIndex)
        {
            return rows[rowIndex][colIndex];
        }

        public void SetData(object obj, int rowIndex, int colIndex)
        {
        }

        public int RecordCount
        {
            get { return rows.Count; }
        }

        public int ColumnCount
        {
            get { return columnNames.Count; }
        }

        public string GetColumnName(int colIndex)
        {
            return columnNames[colIndex];
        }
    }
}
