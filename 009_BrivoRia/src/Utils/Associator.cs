/*
 * Filters standards or word variations down to those whose text appears in a sample as a whole
 * word, ignoring case; both overloads share one match test. A blank sample or text never matches.
 * The text is trimmed and escaped, so its characters match literally.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using BrivoRia.Storage.MsSqlStorage;

namespace BrivoRia.Utils
{
    /// <summary>
    /// Finds the known texts (standardized values, word variations) that stand in a sample as
    /// whole words, ignoring case.
    /// </summary>
    public class Associator
    {
        public List<Core.Entities.Standard> Associate(string sample, IEnumerable<Core.Entities.Standard> standards)
        {
            return standards.Where(standard => Occurs(sample, standard.Text)).ToList();
        }

        public List<VocabularyWordVariation> Associate(string sample, IEnumerable<VocabularyWordVariation> variations)
        {
            return variations.Where(variation => Occurs(sample, variation.Text)).ToList();
        }

        private static bool Occurs(string sample, string text)
        {
            if (string.IsNullOrWhiteSpace(sample) || string.IsNullOrWhiteSpace(text))
            {
                return false;
            }
            // The lookarounds forbid a word character just before or after. For example, "red"
            // matches in "dark RED, blue" but not in "reddish".
            return Regex.IsMatch(sample, @"(?<!\w)" + Regex.Escape(text.Trim()) + @"(?!\w)", RegexOptions.IgnoreCase);
        }
    }
}
