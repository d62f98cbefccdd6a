using System.Collections.Generic;

namespace BrivoRia.BusinessLayer
{
    /// <summary>
    /// A list that keeps its items in their default order as they are added; equal items stay.
    /// </summary>
    public class SortedList<T> : List<T>
    {
        public new void Add(T item)
        {
            var index = BinarySearch(item);
            Insert(index < 0 ? ~index : index, item);
        }
    }
}
