using System;
using System.Collections.Generic;

namespace cymetix.Data.VariableRowLengthTable
{
    /// <summary>
    /// Class for fields collection.
    /// </summary>
    public class Fields
    {
        /// <summary>
        /// Gets the count fields.
        /// </summary>
        /// <value>The count fields.</value>
        public int Count { get { return fields.Count; } }

        /// <summary>
        /// Gets the <see cref="cymetix.Data.VariableRowLengthTable.VariableTableField"/> at the specified index.
        /// </summary>
        /// <value></value>
        public VariableTableField this[int index]
        {
            // Throws ArgumentOutOfRangeException outside 0..Count-1.
            get { return fields[index]; }
            set { fields[index] = value; }
        }

        /// <summary>
        /// Adds the specified @field.
        /// </summary>
        /// <param name="field">The @field.</param>
        public void Add(VariableTableField field)
        {
            fields.Add(field);
        }

        /// <summary>
        /// Adds an empty field.
        /// </summary>
        public void Add()
        {
            fields.Add(new VariableTableField());
        }

        /// <summary>
        /// Sets field values to null.
        /// </summary>
        public void ClearValues()
        {
            // Keeps the fields and their Types; only values are cleared, so a row layout can be
            // reused.
            for (int i = 0; i < fields.Count; i++)
            {
                fields[i].Value = null;
            }
        }
        private readonly List<VariableTableField> fields = new List<VariableTableField>();
    }

    /// <summary>
    /// Class for EDT table field.
    /// </summary>
    public class VariableTableField
    {
        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name { get; set; }
        /// <summary>
        /// Gets or sets the type.
        /// </summary>
        /// <value>The type.</value>
        public Type Type
        {
            get
            {
                return type;
            }
            set
            {
                type = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether field has fixed width.
        /// </summary>
        /// <value><c>true</c> if field has fixed width; otherwise, <c>false</c>.</value>
        public bool FixedWidth
        {
            get
            {
                return fixedWidth;
            }
            set
            {
                fixedWidth = value;
            }
        }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>The value.</value>
        public object Value
        {
            get
            {
                return fieldValue;
            }
            set
            {
                fieldValue = value;
                // The type is inferred from the first real value, then fixed. Null and DBNull do
                // not set it, and later values of another type do not change it.
                if (Type == null && value != null && value != DBNull.Value)
                {
                    Type = value.GetType();
                }
            }
        }

        private Type type;
        private bool fixedWidth;
        private object fieldValue;

        public VariableTableField()
        {
        }
    }
}
