using System.Collections.Generic;

namespace cymetix.Parsers
{
    /// <summary>
    /// Groups of input words found to belong to a category, in the order they were found.
    /// Thread Safety: Not Safe
    /// </summary>
    public class CategorizedGroupOfWordsList
    {
        private readonly List<CategorizedGroupOfWords> groups = new List<CategorizedGroupOfWords>();

        public CategorizedGroupOfWords this[int index] { get { return groups[index]; } }

        public int Count
        {
            get { return groups.Count; }
        }

        public void Add(CategorizedGroupOfWords group)
        {
            groups.Add(group);
        }

        public void Clear()
        {
            groups.Clear();
        }
    }
}
