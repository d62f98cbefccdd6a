/*
 * Presents one match-object row's column values and picks a source on each read. An attached
 * result DataRow takes precedence. Otherwise Mode picks either the table's shared value store
 * (Stream) or this row's own array (Memory). Assign fills this row from another one: it switches
 * to Memory mode, then fills the columns and the table's transfer values either from the result
 * row by column name or from the source row by position.
 */
using System;


namespace cymetix.FuzzyDups
{
    /// <summary>
    /// Row view over a MatchObjectTable that reads from the result row when one is attached, else
    /// from the table's stream store or from the row's own cache array.
    /// </summary>
    public class CachedMatchObjectRow : MatchObjectRow, IDisposable
    {
        private Modes mode = Modes.Stream;
        private readonly object[] cachedValues;

        public CachedMatchObjectRow(MatchObjectTable table)
            : base(table)
        {
            // Each row has its own cache slots, so writing one row leaves the others' values alone.
            cachedValues = new object[ColumnsCount];
        }

        public enum Modes
        {
            Memory,
            Stream
        }

        /// <summary>
        /// Reads or writes under a given mode by swapping Mode in, calling the plain indexer and
        /// then restoring the previous Mode, so the row's standing mode is unchanged afterward.
        /// </summary>
        public object this[int index, Modes indexMode]
        {
            get
            {
                Modes prevMode = Mode;
                Mode = indexMode;
                object result = this[index];
                Mode = prevMode;
                return result;
            }
            set
            {
                Modes prevMode = Mode;
                Mode = indexMode;
                this[index] = value;
                Mode = prevMode;
            }
        }

        public override object this[int index]
        {
            get
            {
                object result = null;
                // An index below zero, or at or past ColumnsCount, yields null instead of
                // throwing.
                if (index >= 0 && index < ColumnsCount)
                {
                    if (CorrespondingResultTableRow != null)
                    {
                        // Row columns are shifted by FirstDataFieldIndex in the result row; with
                        // an offset of 3, index 2 reads result column 5.
                        result = CorrespondingResultTableRow[Table.Indexer.FirstDataFieldIndex + index];
                    }
                    else
                    {
                        if (Mode == Modes.Stream)
                        {
                            result = Table.ValuesVariableTable.GetData(RowIndex, index);
                        }
                        else if (Mode == Modes.Memory)
                        {
                            result = cachedValues[index];
                        }
                    }

                }
                return result;
            }
            // Writes always go to the row's cache whatever Mode is, so they are read back only in
            // Memory mode.
            set
            {
                // Out-of-range writes are dropped without error.
                if (index >= 0 && index < ColumnsCount)
                {
                    cachedValues[index] = value;
                }
            }
        }

        public Modes Mode
        {
            get { return mode; }
            set { mode = value; }
        }

        public void Assign(CachedMatchObjectRow sourceRow, int sourceRowIndex, int thisRowIndex, bool overwriteWithValueFromResultRow)
        {
            // Memory mode lets the values written below be read back through this row when no
            // result row is attached.
            Mode = Modes.Memory;
            CorrespondingResultTableRow = sourceRow.CorrespondingResultTableRow;
            DataSourceId = sourceRow.DataSourceId;

            if (overwriteWithValueFromResultRow)
            {
                // Copying by name needs a result row; without one the flag is cleared and every
                // column is copied from sourceRow by position instead.
                overwriteWithValueFromResultRow = (CorrespondingResultTableRow != null);
            }

            for (int i = 0; i < ColumnsCount; i++)
            {
                if (overwriteWithValueFromResultRow)
                {
                    string fieldName = Table.Columns[i].ColumnName;
                    this[i] = getValueFromResultRow(fieldName);
                }
                else
                {
                    // Reads through sourceRow's indexer, so sourceRow's result row, or else its
                    // own Mode, decides the copied value.
                    this[i] = sourceRow[i];
                }
                Widths[i] = sourceRow.Widths[i];
            }

            // Transfer values live in table-wide stores addressed by row index, so sourceRowIndex
            // and thisRowIndex select the rows there; the source table may differ from this one.
            for (int i = 0; i < Table.TransferValuesVariableTable.ColumnCount; i++)
            {
                if (overwriteWithValueFromResultRow)
                {
                    string fieldName = Table.Indexer.IReader.Fields.TransferFields[i].Name;
                    object value = getValueFromResultRow(fieldName);
                    Table.TransferValuesVariableTable.SetData(value, thisRowIndex, i);
                }
                else
                {
                    object value = sourceRow.Table.TransferValuesVariableTable.GetData(sourceRowIndex, i);
                    Table.TransferValuesVariableTable.SetData(value, thisRowIndex, i);
                }
            }
        }

        private object getValueFromResultRow(string columnName)
        {
            // DBNull rather than null marks a column the result row lacks, matching DataRow's
            // empty value.
            object result = DBNull.Value;

            if (CorrespondingResultTableRow != null && CorrespondingResultTableRow.Table.Columns.Contains(columnName))
            {
                result = CorrespondingResultTableRow[columnName];
            }

            return result;
        }

        public void OverwriteDataFromResultRow()
        {
        }
    }
}
