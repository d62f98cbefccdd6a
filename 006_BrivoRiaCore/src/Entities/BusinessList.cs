/*
 * Pairs a list of items with a separately set TotalCount, which need not equal List.Count; List
 * stays null until assigned.
 */
using System.Collections.Generic;

namespace BrivoRia.Core.Entities
{
    public class BusinessList<T>
    {
        private long totalCount;
        private List<T> list;

        public BusinessList()
        {

        }

        public long TotalCount
        {
            get { return totalCount; }
            set { totalCount = value; }
        }
        public List<T> List
        {
            get { return list; }
            set { list = value; }
        }
    }
}
