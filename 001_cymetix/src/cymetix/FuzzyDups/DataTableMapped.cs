/*
 * A DataTable that also implements the grid helper's two-coordinate interface, reading and writing
 * cells by row and column index. Clone is overridden so the copy keeps the DataTableMapped type.
 * It builds a new instance with the same name and copies the table settings, extended properties,
 * columns, unique constraints and primary key onto it, without any rows.
 */
using System.Data;
using cymetix.XtraGridHelper;

namespace cymetix.FuzzyDups
{
    public class DataTableMapped : DataTable, IContainer2CoordsMapper
    {
        public DataTableMapped(string tableName)
            : base(tableName)
        {
        }
        public override DataTable Clone()
        {
            DataTableMapped dtm = new DataTableMapped(this.TableName);

            CopyProperties(dtm);
            return dtm;
        }

        /// <summary>
        /// Columns are recreated from name, data type, expression and mapping only, so other column
        /// settings are not carried over. A column is skipped when the copy already has one with
        /// that name.
        /// </summary>
        private void CopyProperties(DataTable Copy)
        {
            Copy.CaseSensitive = this.CaseSensitive;
            Copy.DisplayExpression = this.DisplayExpression;

            if (this.ExtendedProperties.Count > 0)
            {
                // The keys are snapshotted into an array first, then each value is looked up in
                // this table and added to the copy under the same key.
                System.Array keys = System.Array.CreateInstance(
                                         typeof(System.Object),
                                         this.ExtendedProperties.Count);
                this.ExtendedProperties.Keys.CopyTo(keys, 0);
                for (int i = 0; i < this.ExtendedProperties.Count; i++)
                {
                    Copy.ExtendedProperties.Add(keys.GetValue(i),
                        this.ExtendedProperties[keys.GetValue(i)]);
                }
            }

            Copy.Locale = this.Locale;
            Copy.MinimumCapacity = this.MinimumCapacity;
            Copy.Namespace = this.Namespace;
            Copy.Prefix = this.Prefix;
            Copy.Site = this.Site;
            Copy.TableName = this.TableName;

            bool bNoColumns = (Copy.Columns.Count == 0);

            foreach (DataColumn column in this.Columns)
            {
                if (bNoColumns ||
                   !Copy.Columns.Contains(column.ColumnName))
                {
                    DataColumn dc = new DataColumn(column.ColumnName,
                        column.DataType, column.Expression,
                        column.ColumnMapping);
                    Copy.Columns.Add(dc);
                }
            }

            // Constraints are copied after the columns because each one is rebuilt against the
            // copy's own columns, found by name.
            CopyConstraints(Copy);

            // The key columns are looked up by name in the copy, so every primary-key column must
            // have been copied above.
            if (this.PrimaryKey.Length != 0)
            {
                DataColumn[] dca = new DataColumn[this.PrimaryKey.Length];
                for (int i = 0; i < dca.Length; i++)
                {
                    dca[i] = Copy.Columns[this.PrimaryKey[i].ColumnName];
                }
                Copy.PrimaryKey = dca;
            }
        }

        private void CopyConstraints(DataTable copy)
        {
            for (int i=0; i<this.Constraints.Count; i++)
            {
                // Only unique constraints are copied, and one whose name already exists in the
                // copy is left out.
                if (this.Constraints[i] is UniqueConstraint &&
                    !copy.Constraints.Contains(this.Constraints[i].ConstraintName))
                {
                    UniqueConstraint u = (UniqueConstraint)this.Constraints[i];
                    DataColumn[] dca = new DataColumn[u.Columns.Length];
                    for (int j = 0; j < dca.Length; j++)
                    {
                        dca[j] = copy.Columns[u.Columns[j].ColumnName];
                    }
                    UniqueConstraint uniqueConstraint =
                        new UniqueConstraint(u.ConstraintName, dca, u.IsPrimaryKey);

                    copy.Constraints.Add(uniqueConstraint);
                }
            }
        }

        #region IContainer2CoordsMapper Members

        public object GetData(int rowIndex, int colIndex)
        {
            return this.Rows[rowIndex][colIndex];
        }

        public void SetData(object obj, int rowIndex, int colIndex)
        {
            this.Rows[rowIndex][colIndex] = obj;
        }

        public int RecordCount => this.Rows.Count;

        public int ColumnCount => this.Columns.Count;

        /// <summary>
        /// Returns an empty string for an index at or beyond ColumnCount, and also when the table
        /// has no columns.
        /// </summary>
        public string GetColumnName(int columnIndex)
        {
            string cn = "";
            if (ColumnCount > 0 && columnIndex < ColumnCount)
            {
                cn = this.Columns[columnIndex].ColumnName;
            }

            return cn;
        }

        #endregion
    }
}
