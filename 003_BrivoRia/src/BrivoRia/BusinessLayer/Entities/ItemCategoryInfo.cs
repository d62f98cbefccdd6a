/*
 * Holds one column name and value for a product item. The constructor sets all three, and they
 * stay publicly settable afterwards.
 */
using System;

namespace BrivoRia.BusinessLayer.Entities
{
    public class ItemCategoryInfo
    {
        public ItemCategoryInfo(Guid productItemId, string columnName, string columnValue)
        {
            ProductItemId = productItemId;
            ColumnName = columnName;
            ColumnValue = columnValue;
        }

        public Guid ProductItemId { get; set; }
        public string ColumnName { get; set; }
        public string ColumnValue { get; set; }
    }
}
