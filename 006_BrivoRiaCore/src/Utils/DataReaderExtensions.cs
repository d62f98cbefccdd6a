using System;
using System.Data;

namespace BrivoRia.Core.Utils
{
    /// <summary>
    /// Reads typed column values of a data record by column name.
    /// </summary>
    public static class DataReaderExtensions
    {
        /// <summary>
        /// The value of a column that must hold one; NULL throws.
        /// </summary>
        public static T GetRequiredValue<T>(this IDataRecord record, string name)
        {
            var value = record[name];
            if (value == DBNull.Value)
                throw new InvalidOperationException(string.Format("Column '{0}' holds no value.", name));
            return (T)value;
        }

        /// <summary>
        /// The value of a column, or the type's default for NULL.
        /// </summary>
        public static T GetValueForProperty<T>(this IDataRecord record, string name)
        {
            var value = record[name];
            return value == DBNull.Value ? default(T) : (T)value;
        }
    }
}
