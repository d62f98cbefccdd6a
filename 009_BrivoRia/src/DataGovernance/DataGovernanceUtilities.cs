/*
 * Adds a DataTable extension that creates a column named and typed after a reflected property.
 */
using System.Data;
using System.Reflection;

namespace BrivoRia.DataGovernance
{
    public static class DataGovernanceUtilities
    {
        public static void AddColumn(this DataTable table, PropertyInfo propertyInfo, string caption = null)
        {
            // Caption falls back to the property name when none is given; an existing column name
            // makes Columns.Add throw.
            table.Columns.Add(propertyInfo.Name, propertyInfo.PropertyType).Caption = caption ?? propertyInfo.Name;
        }
    }
}
