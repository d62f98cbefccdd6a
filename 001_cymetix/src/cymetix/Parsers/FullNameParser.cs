/*
 * Parse clears the five results and turns a "Last, First Middle" input into a separate last name
 * plus the words after the comma. It then splits the remaining words on spaces and tabs. Leading
 * title words and trailing suffix words are taken off in their standard forms, each capped at
 * MaxWordsInCategory, and the words left fill the first, middle and last name by position. All
 * lookups go through the PredefinedStringTypes passed to the constructor; GetGender needs no
 * instance and only maps a title to a gender value.
 */
using System.Collections.Generic;
using cymetix.Data.Format;
using cymetix.Data.QualityII;

namespace cymetix.Parsers
{
    /// <summary>
    /// Splits a person's name into prefix, first, middle and last name and suffix. "Last, First
    /// Middle" is read as such; titles are taken from the front and name suffixes from the end.
    /// Thread Safety: Not Safe
    /// </summary>
    public class FullNameParser
    {
        private readonly PredefinedStringTypes predefinedStringTypes;
        /// <summary>
        /// With the default of 1, at most one title and one suffix are taken; at 0 neither is.
        /// </summary>
        private int maxWordsInCategory = 1;

        public string Prefix { get; private set; }
        public string FirstName { get; private set; }
        public string MiddleName { get; private set; }
        public string LastName { get; private set; }
        public string Suffix { get; private set; }

        public FullNameParser(PredefinedStringTypes predefinedStringTypes)
        {
            this.predefinedStringTypes = predefinedStringTypes;
            clear();
        }

        /// <summary>
        /// How many leading or trailing words at most may be titles or suffixes.
        /// </summary>
        public int MaxWordsInCategory
        {
            get { return maxWordsInCategory; }
            set { maxWordsInCategory = value; }
        }

        /// <summary>
        /// The gender a title implies: mr gives Male; mrs, ms, miss, madam, mme and mlle give
        /// Female; anything else Undefined.
        /// </summary>
        public static string GetGender(string lowerPrefix)
        {
            // The match is case-sensitive, so the caller passes a lowercased title; null gives
            // Undefined, and surrounding spaces and trailing periods are removed, so "mrs."
            // matches "mrs".
            switch ((lowerPrefix ?? "").Trim().TrimEnd('.'))
            {
                case "mr":
                case "sir":
                    return Gender.Male;
                case "mrs":
                case "ms":
                case "miss":
                case "madam":
                case "mme":
                case "mlle":
                    return Gender.Female;
                default:
                    return Gender.Undefined;
            }
        }

        private void clear()
        {
            Prefix = "";
            FirstName = "";
            MiddleName = "";
            LastName = "";
            Suffix = "";
        }

        public void Parse(string fullName)
        {
            // Earlier results are cleared first; null or empty input leaves every part empty.
            clear();
            if (string.IsNullOrEmpty(fullName))
            {
                return;
            }
            string lastNameFirst = null;
            int comma = fullName.IndexOf(',');
            // Only the first comma is looked at, and a comma at position 0 is ignored.
            if (comma > 0)
            {
                string beforeComma = fullName.Substring(0, comma).Trim();
                string afterComma = fullName.Substring(comma + 1).Trim();
                // "John Smith, Jr" becomes "John Smith Jr", so "Jr" is taken as a suffix below;
                // any other text after the comma holds the given names, as in "Smith, John Paul".
                if (predefinedStringTypes.Contains(PredefinedStringTypes.Categories.NameSuffix, afterComma))
                {
                    fullName = beforeComma + " " + afterComma;
                }
                else
                {
                    lastNameFirst = beforeComma;
                    fullName = afterComma;
                }
            }

            InputWordsList words = new InputWordsList();
            foreach (string word in fullName.Split(new[] { ' ', '\t' }, System.StringSplitOptions.RemoveEmptyEntries))
            {
                // Trailing commas left by further commas are stripped from each word, and every
                // word gets segment 0.
                words.Add(word.TrimEnd(','), 0);
            }

            int first = 0;
            int last = words.Count - 1;
            List<string> prefixes = new List<string>();
            while (first <= last && prefixes.Count < maxWordsInCategory &&
                   predefinedStringTypes.Contains(PredefinedStringTypes.Categories.NamePrefix, words[first].ToString()))
            {
                prefixes.Add(predefinedStringTypes.GetStandardForm(PredefinedStringTypes.Categories.NamePrefix, words[first].ToString()));
                words[first].Used = true;
                first++;
            }
            List<string> suffixes = new List<string>();
            // Without a last name from before the comma, last > first keeps at least one word for
            // the name, so a lone "Jr" stays a first name.
            while (last >= first && suffixes.Count < maxWordsInCategory && (last > first || lastNameFirst != null) &&
                   predefinedStringTypes.Contains(PredefinedStringTypes.Categories.NameSuffix, words[last].ToString()))
            {
                // Suffixes are read from the end, so inserting at 0 keeps them in written order.
                suffixes.Insert(0, predefinedStringTypes.GetStandardForm(PredefinedStringTypes.Categories.NameSuffix, words[last].ToString()));
                words[last].Used = true;
                last--;
            }
            Prefix = string.Join(" ", prefixes.ToArray());
            Suffix = string.Join(" ", suffixes.ToArray());

            if (lastNameFirst != null)
            {
                // The whole text before the comma is the last name, even when it has several
                // words.
                LastName = lastNameFirst;
                if (first <= last)
                {
                    FirstName = words[first].ToString();
                    MiddleName = join(words, first + 1, last);
                }
            }
            else if (first <= last)
            {
                // Example: with "Dr" and "Jr" as known title and suffix, "Dr John Paul Smith Jr"
                // gives first name John, middle name Paul and last name Smith; a single remaining
                // word fills only FirstName.
                FirstName = words[first].ToString();
                if (last > first)
                {
                    LastName = words[last].ToString();
                    MiddleName = join(words, first + 1, last - 1);
                }
            }
        }

        private static string join(InputWordsList words, int from, int to)
        {
            List<string> parts = new List<string>();
            // When from > to the loop never runs and the result is empty, as for the middle name
            // of a two-word name.
            for (int i = from; i <= to; i++)
            {
                parts.Add(words[i].ToString());
            }
            return string.Join(" ", parts.ToArray());
        }
    }
}
