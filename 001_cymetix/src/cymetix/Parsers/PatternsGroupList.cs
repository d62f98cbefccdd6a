/*
 * An ordered collection of PatternsGroup objects, addressed by index, that can reset every group
 * it holds in one call.
 */
using System.Collections.Generic;

namespace cymetix.Parsers
{
    /// <summary>
    /// Thread Safety: Not Safe
    /// </summary>
    public class PatternsGroupList
    {
        /// <summary>
        /// Readonly, so this list instance stays the same, though groups can still be added to it.
        /// </summary>
        private readonly List<PatternsGroup> internalPatternsGroupList = new List<PatternsGroup>();
        public PatternsGroup this[int index] { get { return internalPatternsGroupList[index]; } }
        /// <summary>
        /// Resets each group in the order it was added; an empty list does nothing.
        /// </summary>
        public void Reset()
        {
            for (int i = 0; i < internalPatternsGroupList.Count; i++)
            {
                internalPatternsGroupList[i].Reset();
            }
        }
        public void Add(PatternsGroup patternsGroup)
        {
            internalPatternsGroupList.Add(patternsGroup);
        }
        public int Count
        {
            get { return internalPatternsGroupList.Count; }
        }
    }
}
