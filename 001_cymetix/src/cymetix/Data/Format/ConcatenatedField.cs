using System.Collections.Generic;
using System.Text;
using cymetix.Data.Format;

namespace cymetix.Data.Format
{
    /// <summary>
    /// Represents field that concatenate values from fields
    /// </summary>
    public class ConcatenatedField : CalculatedFieldFromMany
    {
        public const string TypeNameConstant = "Concatenated";

        /// <summary>
        /// Gets the type name.
        /// </summary>
        /// <value>The type name.</value>
        public override string TypeName()
        {
            return TypeNameConstant;
        }

        /// <summary>
        /// Gets the formatted value.
        /// </summary>
        /// <param name="rowIndex">Index of the row.</param>
        /// <param name="colIndex">Index of the col.</param>
        protected override object getFormattedValue(int rowIndex, int colIndex)
        {
            StringBuilder result = new StringBuilder();

            // If any source name was missing, every row shows the marker text in place of joined
            // values.
            if (Valid)
            {
                for (int i = 0; i < boundedFields.RecordCount; i++)
                {
                    string fieldValue;
                    Field field = boundedFields[i];
                    if (field is CommonField)
                    {
                        CommonField commonField = field as CommonField;
                        int fieldIndex = commonField.InputFieldIndex;
                        object val = commonField.FormatValue(rowIndex);
                        // Null values add nothing, but the separator is still added, e.g. "a",
                        // null, "c" gives "a  c".
                        fieldValue = val == null ? "" : val.ToString();
                    }
                    else
                    {
                        // A source that is not a common field contributes an empty value but still
                        // takes its separator.
                        fieldValue = "";
                    }
                    result.Append(fieldValue);
                    if (i < boundedFields.RecordCount - 1)
                    {
                        result.Append(" ");
                    }
                }
            }
            else
            {
                result.Append("Invalid field!");
            }

            return result.ToString();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConcatenatedField"/> class.
        /// </summary>
        /// <param name="fieldNames">The field names.</param>
        public ConcatenatedField(List<string> fieldNames) : base(fieldNames)
        {
            
        }
    }
}
