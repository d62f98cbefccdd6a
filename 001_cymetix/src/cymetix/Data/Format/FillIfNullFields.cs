using System;
using System.Collections.Generic;

namespace cymetix.Data.Format
{
    /// <summary>
    /// represent field that fill if null one field with others if they have not empty values.
    /// </summary>
    public class FillIfNullFields : CalculatedFieldFromManyWithoutCumulativeField
    {
        /// <summary>
        /// This is the text saved in the settings table and compared on restore, so changing it
        /// breaks saved settings.
        /// </summary>
        public const string TypeNameConstant = "Fill if null";

        /// <summary>
        /// Initializes a new instance of the <see cref="FillIfNullFields"/> class.
        /// </summary>
        /// <param name="fieldNames">The field names.</param>
        public FillIfNullFields(List<string> fieldNames) : base(fieldNames)
        {
            
        }

        /// <summary>
        /// Gets the type name.
        /// </summary>
        /// <value>The type name.</value>
        public override string TypeName()
        {
            return TypeNameConstant;
        }

        /// <summary>
        /// Applyies the fields logic.
        /// </summary>
        protected override void applyFieldsLogic()
        {
            // With no bound fields there is nothing to fill.
            if (substitutionFieldList.Count > 0)
            {
                object fillValue = DBNull.Value;
                SubstitutionField substitutionField0 = substitutionFieldList[0];
                // Only the first field is ever changed; if it already has a value, the other
                // fields are not looked at.
                if (Comparison.IsValueEmpty(substitutionField0.Value))
                {
                    for (int i = 1; i < substitutionFieldList.Count; i++)
                    {
                        //ищем первое непустое подстановочное поле

                        SubstitutionField substitutionFieldI = substitutionFieldList[i];
                        if (!Comparison.IsValueEmpty(substitutionFieldI.Value))
                        {
                            fillValue = substitutionFieldI.Value;
                            break;
                        }
                    }
                    // If every other field is empty too, the first field is set to DBNull.
                    substitutionField0.SetValue(fillValue);
                }
            }
        }
    }
}
