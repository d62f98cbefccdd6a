using System.Collections.Generic;

namespace cymetix.Data.Format
{
    /// <summary>
    /// Represents field that calculated from many other fields ("ms access style"),
    /// with own logic for each calculated row (without row cumulation).
    /// </summary>
    public abstract class CalculatedFieldFromManyWithoutCumulativeField : CalculatedFieldFromMany
    {
        public CalculatedFieldFromManyWithoutCumulativeField(List<string> fieldNames) : base(fieldNames)
        {
            
        }

        /// <summary>
        /// Applyies the logic for this field.
        /// </summary>
        protected abstract void applyFieldsLogic();

        #region Удаление связи с обратной совместимостью

        /// <summary>
        /// Processes the row.
        /// </summary>
        /// <param name="rowIndex">Index of the row.</param>
        /// <param name="colIndex">Index of the col.</param>
        public void ProcessRow(int rowIndex, int colIndex)
        {
            // Source values are fetched only once per row, so repeated calls for other columns of
            // the same row reuse the substituted values, including any a previous call changed.
            if (rowIndex != lastProcessedRowIndex)
            {
                lastProcessedRowIndex = rowIndex;
                getOriginalFieldValues(rowIndex);
            }
            applyFieldsLogic();
        }

        #endregion

        #region Подбор оригинальных значений полей и подстановка их в подстановочные поля

        /// <summary>
        /// -1 means no row fetched yet, so the first call always loads values.
        /// </summary>
        protected int lastProcessedRowIndex = -1;

        /// <summary>
        /// Gets the original field values.
        /// </summary>
        /// <param name="rowIndex">Index of the row.</param>
        protected void getOriginalFieldValues(int rowIndex)
        {
            for (int i = 0; i < boundedFields.RecordCount; i++)
            {
                Field field = boundedFields[i];
                // Assumes substitutionFieldList has the same order and length as boundedFields,
                // which CreateSubstitutionFields keeps when a bind runs.
                SubstitutionField substitutionField = substitutionFieldList[i];
                if (field is CommonField)
                {
                    CommonField commonField = field as CommonField;
                    int fieldIndex = commonField.InputFieldIndex;
                    object val = commonField.FormatValue(rowIndex);
                    substitutionField.SetValue(val);
                }
                else
                {
                    //здесь должны находиться значения от других calculated полей
                    //пока их подстановка в substitutionFieldList не реализована
                    substitutionField.SetValue(System.DBNull.Value);
                }
            }
        }

        /// <summary>
        /// Creates the substitution fields.
        /// </summary>
        public void CreateSubstitutionFields()
        {
            // Clears first so a repeated bind doesn't leave stale substitutes from an earlier
            // bind.
            substitutionFieldList.Clear();
            lastProcessedRowIndex = -1;
            for (int i = 0; i < boundedFields.RecordCount; i++)
            {
                SubstitutionField substitutionField = new SubstitutionField(this, boundedFields[i]);
                substitutionFieldList.Add(substitutionField);
            }
        }

        /// <summary>
        /// Substitutes the fields.
        /// </summary>
        /// <param name="outputList">The output list.</param>
        public void SubstituteFields(Fields outputList)
        {
            for (int i = 0; i < substitutionFieldList.Count; i++ )
            {
                SubstitutionField substitutionField = substitutionFieldList[i];
                Field bindedField = boundedFields[i];
                // Only a common field passes its name and format to its substitute, so the
                // substitute shows under the original name and formatting.
                if (bindedField is CommonField)
                {
                    substitutionField.Name = bindedField.Name;
                    substitutionField.FieldFormatMapper = (bindedField as CommonField).FieldFormatMapper;
                }
                // Replaces the source field in the output list with its substitute, so readers of
                // that column see the value after this field's logic.
                outputList[bindedField.Name] = substitutionField;
            }
        }

        protected readonly List<SubstitutionField> substitutionFieldList = new List<SubstitutionField>();

        #endregion
    }
}
