/*
 * Keeps the calculated fields in three typed lists and presents them as one flat sequence, ordered
 * concatenated, then fill-if-null, then shifted, for row and column access through
 * IContainer2CoordsMapper. AlterOutputFieldsList binds every field to an output field list,
 * appends the concatenated fields to it as new columns, and then puts substitution fields in place
 * of the bound columns of the per-row kinds. SaveToTable and FromTable carry the settings as
 * nested DataTables, one inner table per field, in the same flat order.
 */
using System.Collections.Generic;
using System.Data;
using cymetix.XtraGridHelper;

namespace cymetix.Data.Format
{
    public class CalculatedFieldsManager : IContainer2CoordsMapper
    {
        /// <summary>
        /// [grid fields]
        /// </summary>
        public enum GridFields
        {
            /// <summary>
            /// [content]
            /// </summary>
            Content = 0,
            /// <summary>
            /// [type]
            /// </summary>
            Type = 1
        }

        /// <summary>
        /// Stored by AlterOutputFieldsList and read by addConcatenatedFields, so
        /// addConcatenatedFields only works after AlterOutputFieldsList has set it.
        /// </summary>
        private Fields outputFieldsList;

        /// <summary>
        /// The order of these three lists fixes the absolute index order used by the indexer,
        /// GetData, SaveToTable and isNameAlreadyUsed.
        /// </summary>
        public readonly CalculatedFieldsList<ConcatenatedField> ConcatenatedFieldsList = new CalculatedFieldsList<ConcatenatedField>();
        public readonly CalculatedFieldsList<FillIfNullFields> FillIfNullFieldsList = new CalculatedFieldsList<FillIfNullFields>();
        public readonly CalculatedFieldsList<ShiftedFields> ShiftedFieldsList = new CalculatedFieldsList<ShiftedFields>();

        /// <summary>
        /// Gets the <see cref="CalculatedFieldFromMany"/> at the specified index.
        /// </summary>
        public CalculatedFieldFromMany this[int index]
        {
            get { return getFieldByAbsoluteIndex(index); }
        }

        /// <summary>
        /// Adds the specified calculated field from many.
        /// </summary>
        /// <param name="calculatedFieldFromMany">The calculated field from many.</param>
        public void Add(CalculatedFieldFromMany calculatedFieldFromMany)
        {
            // The list is chosen by runtime type; a null argument or any other type matches no
            // branch and is dropped without notice, which FromTable relies on for type names it
            // does not recognise.
            if (calculatedFieldFromMany is ConcatenatedField)
            {
                ConcatenatedFieldsList.Add(calculatedFieldFromMany as ConcatenatedField);
            }
            else if (calculatedFieldFromMany is FillIfNullFields)
            {
                FillIfNullFieldsList.Add(calculatedFieldFromMany as FillIfNullFields);
            }
            else if (calculatedFieldFromMany is ShiftedFields)
            {
                ShiftedFieldsList.Add(calculatedFieldFromMany as ShiftedFields);
            }
        }

        /// <summary>
        /// Clears this instance.
        /// </summary>
        public void Clear()
        {
            ConcatenatedFieldsList.Clear();
            FillIfNullFieldsList.Clear();
            ShiftedFieldsList.Clear();
        }

        /// <summary>
        /// Removes the specified calculated field from many.
        /// </summary>
        /// <param name="calculatedFieldFromMany">The calculated field from many.</param>
        public void Remove(CalculatedFieldFromMany calculatedFieldFromMany)
        {
            // Each list removes the first entry equal to the argument; the bool result is
            // discarded, so removing an absent field does nothing.
            if (calculatedFieldFromMany is ConcatenatedField)
            {
                ConcatenatedFieldsList.Remove(calculatedFieldFromMany as ConcatenatedField);
            }
            else if (calculatedFieldFromMany is FillIfNullFields)
            {
                FillIfNullFieldsList.Remove(calculatedFieldFromMany as FillIfNullFields);
            }
            else if (calculatedFieldFromMany is ShiftedFields)
            {
                ShiftedFieldsList.Remove(calculatedFieldFromMany as ShiftedFields);
            }
        }

        /// <summary>
        /// Alters the output fields list.
        /// </summary>
        /// <param name="outputFieldsList">The output fields list.</param>
        public bool AlterOutputFieldsList(Fields outputFieldsList)
        {
            // Stays true whatever happens; the bind results of the three lists are not used.
            bool result = true;

            this.outputFieldsList = outputFieldsList;

            // All three lists are bound before the output list is changed, so every name resolves
            // against the columns as passed in. Each list stops at its first field that fails to
            // bind, so later fields in that list are not rebound in this call.
            ConcatenatedFieldsList.BindToOutputList(outputFieldsList);
            FillIfNullFieldsList.BindToOutputList(outputFieldsList);
            ShiftedFieldsList.BindToOutputList(outputFieldsList);

            // Appended only after all binding, so none of the bindings above sees the columns
            // added here.
            addConcatenatedFields();

            // Only list members deriving from CalculatedFieldFromManyWithoutCumulativeField write
            // their substitution fields into the output list, under the names of their bound
            // fields; those substitution fields were built during the binding step above.
            FillIfNullFieldsList.SubstituteFields(outputFieldsList);
            ShiftedFieldsList.SubstituteFields(outputFieldsList);

            return result;
        }

        /// <summary>
        /// Adds the concatenated fields.
        /// </summary>
        private void addConcatenatedFields()
        {
            for (int i = 0; i < ConcatenatedFieldsList.Count; i++)
            {
                outputFieldsList.Add(ConcatenatedFieldsList[i]);
            }
        }

        /// <summary>
        /// Gets the field by absolute index.
        /// </summary>
        /// <param name="index">The index.</param>
        private CalculatedFieldFromMany getFieldByAbsoluteIndex(int index)
        {
            // Subtracts each earlier list's count in turn. With counts 2, 3 and 1, index 4 becomes
            // 2 and selects FillIfNullFieldsList[2]; index 5 becomes 3 and then 0, selecting
            // ShiftedFieldsList[0]. A negative index or one at or beyond RecordCount reaches a
            // list indexer out of range, which throws.
            CalculatedFieldFromMany result = null;
            int relativeIndex = index;

            if (relativeIndex < ConcatenatedFieldsList.Count)
            {
                result = ConcatenatedFieldsList[relativeIndex];
            }
            else
            {
                relativeIndex -= ConcatenatedFieldsList.Count;
                if (relativeIndex < FillIfNullFieldsList.Count)
                {
                    result = FillIfNullFieldsList[relativeIndex];
                }
                else
                {
                    relativeIndex -= FillIfNullFieldsList.Count;
                    result = ShiftedFieldsList[relativeIndex];
                }
            }

            return result;
        }

        /// <summary>
        /// Iss the name already used.
        /// </summary>
        /// <param name="testName">Name of the test.</param>
        private bool isNameAlreadyUsed(string testName)
        {
            // True when any calculated field, in absolute order, already has testName among its
            // source field names.
            bool result = false;
            for (int i = 0; i < RecordCount; i++)
            {
                if (this[i].IsNameAlreadyUsed(testName))
                {
                    result = true;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Gets the available field names.
        /// </summary>
        /// <param name="outputFieldsList">The output fields list.</param>
        public List<string> GetAvailableFieldNames(Fields outputFieldsList)
        {
            // Skips substitution fields and any name already used as a source by a calculated
            // field. Given outputs A, B and C, with one field built from A and B, the result is
            // just C.
            List<string> result = new List<string>();
            for (int i = 0; i < outputFieldsList.RecordCount; i++)
            {
                Field field = outputFieldsList[i];
                if (!(field is SubstitutionField))
                {
                    string name = field.Name;
                    if (!isNameAlreadyUsed(name))
                    {
                        result.Add(name);
                    }
                }
            }
            return result;
        }

        public DataTable SaveToTable()
        {
            // One row per calculated field in absolute order; each row's single cell holds the
            // field's own settings table.
            DataTable result = createSettingsTable();

            for (int i = 0; i < RecordCount; i++)
            {
                CalculatedFieldFromMany calculatedFieldFromMany = this[i];
                DataRow row = result.NewRow();
                //серриализовать можно только данные исключительно типа DataTable
                row["t"] = calculatedFieldFromMany.SaveToTable();
                result.Rows.Add(row);
            }

            return result;
        }

        /// <summary>
        /// Must match the "t" column that SaveToTable writes into, since createSettingsTable uses
        /// this constant as the name of that column.
        /// </summary>
        private const string CalculatedFieldFromManyTableName = "t";

        /// <summary>
        /// Appends to the current lists without clearing them first, so loading the same table
        /// twice duplicates every field. Column 0 of each row must hold a DataTable; if it does
        /// not, the null result fails at the next line.
        /// </summary>
        public void FromTable(DataTable dataTable)
        {
            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                DataTable table = dataTable.Rows[i][0] as DataTable;

                for (int j = 0; j < table.Rows.Count; j++)
                {
                    DataRow row = table.Rows[j];
                    // The cast throws if the cell holds DBNull rather than a string.
                    string typeName = (string) row[CalculatedFieldFromMany.TypeFieldName];
                    DataTable fieldNamesTable = row[CalculatedFieldFromMany.FieldNamesTableName] as DataTable;
                    List<string> fieldNames = new List<string>();
                    for (int k = 0; k < fieldNamesTable.Rows.Count; k++)
                    {
                        DataRow fieldNameRow = fieldNamesTable.Rows[k];
                        fieldNames.Add((string) fieldNameRow[CalculatedFieldFromMany.FieldName]);
                    }

                    // Stays null when the type name matches none of the three branches, and Add
                    // then ignores it.
                    CalculatedFieldFromMany calculatedFieldFromMany = null;
                    if (typeName == ConcatenatedField.TypeNameConstant)
                    {
                        calculatedFieldFromMany = new ConcatenatedField(fieldNames);
                    }
                    else if (typeName == FillIfNullFields.TypeNameConstant)
                    {
                        calculatedFieldFromMany = new FillIfNullFields(fieldNames);
                    }
                    else if (typeName == "Shifted")
                    {
                        calculatedFieldFromMany = new ShiftedFields(fieldNames);
                    }
                    Add(calculatedFieldFromMany);
                }
            }
        }

        /// <summary>
        /// Creates the settings table.
        /// </summary>
        private DataTable createSettingsTable()
        {
            // The result has a single column of type DataTable; FromTable reads each row's inner
            // table from column 0, by position.
            return new DataTable("calculated fields manager settings")
                       {
                           Columns = { new DataColumn(CalculatedFieldFromManyTableName, typeof(DataTable), "", MappingType.Element) }
                       };
        }

        #region IStructureBehind Members

        /// <summary>
        /// Gets the data.
        /// </summary>
        /// <param name="rowIndex">Index of the row.</param>
        /// <param name="colIndex">Index of the col.</param>
        public object GetData(int rowIndex, int colIndex)
        {
            string result = "";

            string name = "";
            string typeName = "";

            // Uses the same absolute ordering as the indexer. Name joins the field's source names
            // with "_", so a field built from A and B shows "A_B".
            CalculatedFieldFromMany calculatedFieldFromMany = getFieldByAbsoluteIndex(rowIndex);
            if(calculatedFieldFromMany != null)
            {
                name = calculatedFieldFromMany.Name;

                // Only the concatenated case shows its TypeNameConstant; the other two cases show
                // the literal labels below.
                if (calculatedFieldFromMany is ConcatenatedField)
                {
                    typeName = ConcatenatedField.TypeNameConstant;
                }
                else if (calculatedFieldFromMany is FillIfNullFields)
                {
                    typeName = "Fill If Null";
                }
                else if (calculatedFieldFromMany is ShiftedFields)
                {
                    typeName = "Shifted";
                }
            }

            // Casting to the enum does not validate colIndex, so any column other than 0 or 1
            // falls through and yields an empty string.
            switch ((GridFields) colIndex)
            {
                case GridFields.Content:
                    result = name;
                    break;
                case GridFields.Type:
                    result = typeName;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Sets the data.
        /// </summary>
        /// <param name="obj">The obj.</param>
        /// <param name="rowIndex">Index of the row.</param>
        /// <param name="colIndex">Index of the col.</param>
        public void SetData(object obj, int rowIndex, int colIndex)
        {
            //do nothing
        }

        /// <summary>
        /// Gets the record count.
        /// </summary>
        /// <value>The record count.</value>
        public int RecordCount
        {
            get
            {
                // Must stay equal to the number of indexes getFieldByAbsoluteIndex can resolve,
                // since isNameAlreadyUsed and SaveToTable loop up to it.
                return ConcatenatedFieldsList.Count + FillIfNullFieldsList.Count + ShiftedFieldsList.Count;
            }
        }

        /// <summary>
        /// Gets the column count.
        /// </summary>
        /// <value>The column count.</value>
        public int ColumnCount
        {
            // Counts the GridFields members (currently two), so a new member adds a column that
            // GetData returns as empty until it gets a matching case.
            get { return System.Enum.GetValues(typeof(GridFields)).Length; }
        }

        /// <summary>
        /// Gets the name of the col.
        /// </summary>
        /// <param name="colIndex">Index of the col.</param>
        public string GetColumnName(int colIndex)
        {
            string result = "";
            switch ((GridFields) colIndex)
            {
                case GridFields.Content:
                    result = "Content";
                    break;
                case GridFields.Type:
                    result = "Type";
                    break;
                // Columns outside the enum get a generated title; colIndex 5 gives "Col 5".
                default:
                    result = "Col " + colIndex;
                    break;
            }
            return result;
        }

        #endregion

    }
}
