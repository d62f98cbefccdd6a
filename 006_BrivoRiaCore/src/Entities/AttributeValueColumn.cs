/*
 * Output column for an attribute value, named from its base column and sorted after the matching
 * attribute column.
 */
using System;
using BrivoRia.Core.Entities.Data;

namespace BrivoRia.Core.Entities
{
   public class AttributeValueColumn : AttributeColumn
   {
      public AttributeValueColumn(string baseColumnName, int order)
         : base(baseColumnName, order)
      {
         Name = string.Format("Attribute value: {0}", baseColumnName);
      }

      protected override int Comparer(OutputColumn other)
      {
         if (other is AttributeValueColumn) return base.Comparer(other);
         if (other is AttributeColumn)
         {
            // Against a plain attribute column, the ordinal base column name decides first. On
            // equal names it returns 1, so the "Color" value column follows the "Color" attribute
            // column.
            var result = string.Compare(BaseColumnName, other.BaseColumnName, StringComparison.Ordinal);

            if (result != 0) return result;
            return 1;
         }
         return 1;
      }
   }
}
