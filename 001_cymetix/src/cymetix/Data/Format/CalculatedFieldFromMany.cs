using System;
using System.Collections.Generic;
using System.Data;
using cymetix.XtraGridHelper;

namespace cymetix.Data.Format
{
    /// <summary>
    /// Represents field that calculated from many other fields ("ms access style").
    /// </summary>
    public abstract class CalculatedFieldFromMany : CalculatedField, IContainer2CoordsMapper
    {
        /// <summary>
        /// These three names are column names in the saved settings tables, and restoring looks
        /// columns up by the same names, so renaming one makes older saved settings unreadable.
        /// </summary>
        public static string TypeFieldName = "type name";
        public static string FieldNamesTableName = "field names table";
        public static string FieldName = "field name";

        /// <summary>
        /// Initializes a new instance of the <see cref="CalculatedFieldFromMany"/> class.
        /// </summary>
        /// <param name="fieldName">Name of the field.</param>
        public CalculatedFieldFromMany(string fieldName)
        {
            // Wraps the single name in a one-element list, so this field is computed from that one
            // source field.
            List<string> settingsList = new List<string>();
            settingsList.Add(fieldName);
            commoninit(settingsList);
        }

        public CalculatedFieldFromMany(List<string> fieldNames)
        {
            // The list is kept as passed, not copied, so later changes the caller makes to it also
            // change this field's sources.
            commoninit(fieldNames);
        }

        protected readonly Fields boundedFields = new Fields();

        /// <summary>
        /// Gets or sets the name of the calculated field.
        /// </summary>
        /// <value>
        /// The name of the field.
        /// </value>
        public override string Name
        {
            // The setter ignores its value because the name is always derived from the source
            // field names.
            set { }
            get
            {
                // Source names joined with underscores, e.g. "first", "last" gives "first_last";
                // no sources gives "".
                string result = "";

                for (int i = 0; i < internalFieldNames.Count; i++)
                {
                    result += internalFieldNames[i];

                    if (i < internalFieldNames.Count - 1)
                    {
                        result += "_";
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// Gets the index of the input field; a calculated field has none.
        /// </summary>
        public override int InputFieldIndex
        {
            get { return -1; }
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="CalculatedFieldFromMany"/> is valid.
        /// </summary>
        /// <value>
        /// <c>true</c> if valid; otherwise, <c>false</c>.
        /// </value>
        public bool Valid
        {
            get { return valid; }
        }

        /// <summary>
        /// Gets the type name of this field.
        /// </summary>
        public abstract string TypeName();

        /// <summary>
        /// Binds to output list.
        /// </summary>
        /// <param name="outputList">The output list.</param>
        public override bool BindToOutputList(Fields outputList)
        {
            // With no source names the bind counts as failed, even though nothing below fails.
            bool result = internalFieldNames.Count > 0;

            //очистим текущие указатели на поля
            boundedFields.Clear();

            //попытаемся связать поля
            for (int i = 0; i < internalFieldNames.Count; i++)
            {
                string fieldName = internalFieldNames[i];
                Field field = outputList[fieldName];
                // One missing source name clears every binding made so far, so a field is either
                // fully bound or not bound at all.
                if (field == null)
                {
                    //удалим все связанные поля и выйдем из метода
                    boundedFields.Clear();
                    result = false;
                    break;
                }
                boundedFields.Add(field);
            }

            // Substitution fields are rebuilt on every bind, including a failed one, so their
            // count always matches the bound fields.
            if (this is CalculatedFieldFromManyWithoutCumulativeField)
            {
                (this as CalculatedFieldFromManyWithoutCumulativeField).CreateSubstitutionFields();
            }

            // Valid is true only when every source name was found; a field with no sources is
            // valid but still returns false.
            valid = internalFieldNames.Count == boundedFields.RecordCount;

            return result;
        }

        /// <summary>
        /// Iss the name already used.
        /// </summary>
        /// <param name="testName">Name of the test.</param>
        public bool IsNameAlreadyUsed(string testName)
        {
            bool result = false;

            for (int i = 0; i < internalFieldNames.Count; i++)
            {
                string usedName = internalFieldNames[i];
                // Ordinal, case-sensitive comparison, so names that differ only in case count as
                // different.
                if (usedName == testName)
                {
                    result = true;
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Adds the custom fields.
        /// </summary>
        protected virtual void addCustomFields()
        {
            
        }

        protected virtual void saveCustomFields()
        {
            
        }

        protected virtual void loadCustomFields()
        {
            
        }

        /// <summary>
        /// Gets the name of the field.
        /// </summary>
        public List<string> GetFieldNames()
        {
            // Returns a copy, so callers can change the list without changing this field's
            // sources.
            return new List<string>(internalFieldNames);
        }

        List<string> internalFieldNames;

        void commoninit(List<string> fieldNames)
        {
            internalFieldNames = fieldNames;
        }

        bool valid;

        private DataTable createSettingsTable()
        {
            DataTable result = new DataTable("calculated fields settings");

            result.Columns.Add(new DataColumn(
                TypeFieldName, typeof (String), "", MappingType.Element));
            result.Columns.Add(new DataColumn(
                FieldNamesTableName, typeof (DataTable), "", MappingType.Element));

            // Subclasses add their own columns here, but to the instance and not to the table
            // being built.
            addCustomFields();

            return result;
        }

        private DataTable createFieldNamesTable()
        {
            DataTable result = new DataTable("field names");
            result.Columns.Add(new DataColumn(
                FieldName, typeof (String), "", MappingType.Element));

            return result;
        }

        public DataTable SaveToTable()
        {
            DataTable result = createSettingsTable();

            DataRow mainRow = result.NewRow();
            mainRow[TypeFieldName] = TypeName();

            DataTable fieldNamesTable = createFieldNamesTable();

            // The field names table is stored in the row first and filled afterwards; the row
            // keeps a reference, so the later rows still end up in the saved table.
            mainRow[FieldNamesTableName] = fieldNamesTable;

            result.Rows.Add(mainRow);


            List<string> fieldNames = GetFieldNames();

            for (int i = 0; i < fieldNames.Count; i++)
            {
                DataRow fieldNameRow = fieldNamesTable.NewRow();
                fieldNameRow[FieldName] = fieldNames[i];
                fieldNamesTable.Rows.Add(fieldNameRow);
            }

            return result;
        }

        #region IStructureBehind Members

        /// <summary>
        /// The grid shows one column, so colIndex is ignored and each row is one source name.
        /// </summary>
        public object GetData(int rowIndex, int colIndex)
        {
            return internalFieldNames[rowIndex];
        }

        /// <summary>
        /// The grid is read-only; edits are dropped.
        /// </summary>
        public void SetData(object obj, int rowIndex, int colIndex)
        {
            //do nothing
        }

        public int RecordCount
        {
            get { return internalFieldNames.Count; }
        }

        public int ColumnCount
        {
            get { return 1; }
        }

        public string GetColumnName(int colIndex)
        {
            return "Field Name";
        }

        #endregion
    }
}
