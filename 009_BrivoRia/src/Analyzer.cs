using System;
using System.Collections.Generic;

namespace BrivoRia
{
    /// <summary>
    /// The record analyzer's state of the session: the words excluded from analysis, kept as the
    /// vocabulary last gave them.
    /// </summary>
    public class Analyzer
    {
        private readonly HashSet<string> excludedWords = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        public void RefreshExcludedWords(IEnumerable<string> words)
        {
            lock (excludedWords)
            {
                excludedWords.Clear();
                if (words != null)
                {
                    excludedWords.UnionWith(words);
                }
            }
        }
    }
}
