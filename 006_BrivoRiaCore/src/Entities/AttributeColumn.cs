/*
 * Output column for an attribute that sorts after every column that is not an attribute column.
 */
using System;
using BrivoRia.Core.Entities.Data;

namespace BrivoRia.Core.Entities
{
    public class AttributeColumn : OutputColumn
    {
        public AttributeColumn(string baseColumnName, string name, int order)
           : base(baseColumnName, name, order)
        {
            // The name argument passed to the base is overwritten here, so the column is always
            // named from its base column.
            this.Name = string.Format("Attribute: {0}", baseColumnName);
        }

        public AttributeColumn(string baseColumnName, int order)
           : base(baseColumnName, baseColumnName, order)
        { }

      protected override int Comparer(OutputColumn other)
      {
         if (other is AttributeColumn) return base.Comparer(other);
         // Any non-attribute column compares as smaller, placing this column after it.
         return 1;
      }
    }
}
