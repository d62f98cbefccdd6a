/*
 * Creates an empty List<T> whose T is inferred from the argument, which is otherwise unused.
 */
using System.Collections.Generic;

namespace BrivoRia.Core.Helpers
{
    public static class ListHelper
    {
        public static List<T> CreateEmptyGenericList<T>(T itemOfType)
        {
            return new List<T>();
        }
    }
}
