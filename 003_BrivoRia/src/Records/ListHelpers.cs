using System.Collections.Generic;
using System.Linq;

namespace Records
{
    internal static class ListHelpers
    {
        /// <summary>
        /// The first item, or the type's default for a null or empty list.
        /// </summary>
        public static T FirstItemOrDefault<T>(IEnumerable<T> items)
        {
            return items == null ? default(T) : items.FirstOrDefault();
        }
    }
}
