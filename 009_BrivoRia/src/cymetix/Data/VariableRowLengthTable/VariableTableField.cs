/*
 * One column of a VariableTable row: its Type, a FixedWidth flag that is only stored here, and its
 * current value. Setting Value while Type is null fixes Type to that value's runtime type, so
 * assigning 5 sets it to Int32. Null and DBNull leave Type null, and later values never change a
 * Type once it is set.
 */
using System;

namespace cymetix.Data.VariableRowLengthTable
{
    public class VariableTableField
    {
        private Type type;
        private bool fixedWidth;
        private Object fieldValue;

        public VariableTableField()
        {
           
        }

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

        public object Value
        {
            get { return fieldValue; }
            set
            {
                this.fieldValue = value;
                if (Type == null && value != null && value != System.DBNull.Value)
                    Type = value.GetType();
            }
        }
    }
}
