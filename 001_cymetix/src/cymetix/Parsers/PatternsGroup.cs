using System.Collections.Generic;

namespace cymetix.Parsers
{
    /// <summary>
    /// Patterns that compete for one input; the pattern last marked Matched is the group's
    /// MatchedPattern.
    /// Thread Safety: Not Safe
    /// </summary>
    public class PatternsGroup
    {
        private readonly List<Pattern> patterns = new List<Pattern>();
        private Pattern matchedPattern;

        public Pattern this[int index] { get { return patterns[index]; } }

        public int Count
        {
            get { return patterns.Count; }
        }

        public Pattern MatchedPattern
        {
            get { return matchedPattern; }
            set { matchedPattern = value; }
        }

        public void Add(Pattern pattern)
        {
            patterns.Add(pattern);
        }

        public void Reset()
        {
            for (int i = 0; i < patterns.Count; i++)
            {
                patterns[i].Reset();
            }
            matchedPattern = null;
        }
    }
}
