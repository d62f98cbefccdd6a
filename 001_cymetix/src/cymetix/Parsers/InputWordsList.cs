/*
 * Keeps input words in insertion order, reachable by position, so a caller can check whether any
 * word in a span is already marked Used. AddRange appends the same InputWord objects that the
 * other list holds, so setting Used on one of them shows in both lists.
 */
using System.Collections.Generic;

namespace cymetix.Parsers
{
    /// <summary>
    /// Thread Safety:Not Safe
    /// </summary>
    public class InputWordsList
    {
        private List<InputWord> internalWordsList = new List<InputWord>();
        public InputWord this[int index] { get { return internalWordsList[index]; } }
        public int Count { get { return internalWordsList.Count; } }
        /// <summary>
        /// Both bounds are inclusive, and the loop stops at the first used word. When startIndex
        /// &gt; lastIndex it returns false, and an index outside the list throws.
        /// </summary>
        public bool IsRangeUsed(int startIndex, int lastIndex)
        {
            bool foundUsed = false;
            for (int i = startIndex; i <= lastIndex; i++)
            {
                if (internalWordsList[i].Used)
                {
                    foundUsed = true;
                    break;
                }
            }
            return foundUsed;
        }
        public void Add(string word, int lineNumber)
        {
            internalWordsList.Add(new InputWord(word, lineNumber));
        }
        public void AddRange(InputWordsList inputWordsList)
        {
            for (int i = 0; i < inputWordsList.Count; i++)
            {
                internalWordsList.Add(inputWordsList[i]);
            }
        }
        public void Clear()
        {
            // Only the references are removed; InputWord objects shared with other lists keep
            // their Used flags.
            internalWordsList.Clear();
        }
    }
}
