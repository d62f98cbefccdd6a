using System.Collections.Generic;

namespace cymetix.Data.VariableRowLengthTable
{
    /// <summary>
    /// This is the ordered column list that every row of a VariableTable shares. Field order is the
    /// on-disk order, so it must not change between writing and reading rows.
    /// </summary>
    public class Fields 
    {
        public Fields()
        {
            
        }


        private readonly List<VariableTableField > fields = new List<VariableTableField>();

        public int Count
        {
            get
            {
                return fields.Count;
            }
            
        }

        public VariableTableField this[int index]
        {
            get
            {
                return fields[index];
            }
            set
            {
                fields[index] = value;
            }
        }

        /// <summary>
        /// Add field to the list of fields
        /// </summary>
        public void Add(VariableTableField field)
        {
            fields.Add(field);
        }

        /// <summary>
        /// Add a new empty field to the list of fields
        /// </summary>       
        public void Add()
        {
            // The new field has no Type. The first non-null value assigned to it sets one.
            fields.Add(new VariableTableField()); 
        }

        /// <summary>
        /// Clear all values
        /// </summary>
        public void ClearValues()
        {
            // Only values are reset. Each field keeps its Type, so later values are still written
            // and read as that type.
            for (int i = 0; i < fields.Count; i++)
            {
                fields[i].Value = null;
            }
        }
    }
}
