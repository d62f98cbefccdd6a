/*
 * Output column whose Name is "WORD_" followed by the base column name, with a sort rule that
 * places it among attribute columns.
 */
using System;
using BrivoRia.Core.Entities.Data;

namespace BrivoRia.Core.Entities
{
    public class WordVariationColumn : AttributeValueColumn
    {
        public WordVariationColumn(string baseColumnName, int order)
            : base(baseColumnName, order)
        {
            Name = $"WORD_{baseColumnName}";
        }

        /// <summary>
        /// Against another WordVariationColumn the inherited ordering applies. Against an
        /// AttributeColumn it sorts by BaseColumnName ordinally and, on a tie, after that column.
        /// Against anything else, null included, it sorts after.
        /// </summary>
        protected override int Comparer(OutputColumn other)
        {
            if (other is WordVariationColumn)
            {
                return base.Comparer(other);
            }
            else if (other is AttributeColumn)
            {
                int result = String.Compare(BaseColumnName, other.BaseColumnName, StringComparison.Ordinal);
                if (result != 0)
                {
                    return result;
                }

                return 1;
            }
            else
            {
                return 1;
            }
        }
    }
}
