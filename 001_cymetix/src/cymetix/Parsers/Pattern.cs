/*
 * Holds a sequence of ints to match, and setting Matched to true records this pattern as its
 * group's MatchedPattern. Reset clears only the local flag.
 */
using System;
using System.Collections.Generic;

namespace cymetix.Parsers
{
    /// <summary>
    /// Thread Safety: Safe
    /// </summary>
    public class Pattern
    {
        private List<int> patternToMatch;
        private readonly PatternsGroup patternsGroup;
        private bool matched;
        public int this[int index] { get { return patternToMatch[index]; } }
        
        public Pattern(List<int> patternToMatch, PatternsGroup patternsGroup,Type enumType)
        {
            // The list is kept by reference, so later changes the caller makes to it show through
            // the indexer and Count.
            this.patternToMatch = patternToMatch;
            this.patternsGroup = patternsGroup;
        }
        public int Count
        {
            get { return patternToMatch.Count; }
        }
        public bool Matched
        {
            get { return matched; }
            // Setting false leaves the group's MatchedPattern pointing at whatever was recorded
            // last.
            set
            {
                matched = value;
                if (Matched)
                {
                    patternsGroup.MatchedPattern = this;
                }
            }
        }
        public void Reset()
        {
            matched = false;
        }
    }
}
