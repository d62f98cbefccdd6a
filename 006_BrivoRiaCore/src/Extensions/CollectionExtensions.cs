/*
 * Adds IsNullOrEmpty to IList<T>, which is true for a null list or for one with zero items.
 */
using System.Collections.Generic;
using BrivoRia.Core.Helpers;

namespace BrivoRia.Core.Extensions
{
    public static class CollectionExtensions
    {
        public static bool IsNullOrEmpty<T>(this IList<T> collection)
        {
            return collection == null || collection.Count == 0;
        }
    }
}
