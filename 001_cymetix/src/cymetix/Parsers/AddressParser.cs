/*
 * Parse clears the previous results, splits the text into words tagged with the number of the
 * comma, semicolon or line-break segment they came from, and then consumes words from the right:
 * country, zip, state, and a second country try when the first found none. The remaining words are
 * searched left to right for the start of a street line, and everything before that start becomes
 * the recipient. The street line is split into a box or house number, directions, name, suffix and
 * unit, and the words between its end and the state become the city. Segment numbers decide where
 * the street line stops and whether the city owns the words that follow it. States, countries,
 * directions, suffixes and units are looked up in the PredefinedStringTypes given to the
 * constructor, and the properties hold the standard forms that lookup returns.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using cymetix.Data.QualityII;

namespace cymetix.Parsers
{
    /// <summary>
    /// Splits a US-style postal address ("Recipient, 123 N Main St Apt 4, Springfield, IL
    /// 62704-1234, USA"; commas optional) into its parts. Country, zip and state are taken from
    /// the end, a post office box or the street line (number, pre-direction, street name, street
    /// suffix, post-direction, secondary unit) from the segment that starts with a number or a box,
    /// the city from what lies between, and the recipient from what comes before.
    /// Thread Safety: Not Safe
    /// </summary>
    public class AddressParser
    {
        /// <summary>
        /// Shared lookup used only by the static GetStateAbbrevation, so that method needs no
        /// parser instance and ignores the lookup given to any constructor.
        /// </summary>
        private static readonly PredefinedStringTypes defaultTypes = new PredefinedStringTypes();
        /// <summary>
        /// Matches one whole word of five digits with an optional hyphen and four digits; group 1
        /// is the five-digit zip and group 2 the extension.
        /// </summary>
        private static readonly Regex zipRegex = new Regex(@"^(\d{5})(?:-(\d{4}))?$");

        private readonly PredefinedStringTypes predefinedStringTypes;
        /// <summary>
        /// With the default of 1 only single-word states and countries are tried; at 0 or below the
        /// state and country loops never run.
        /// </summary>
        private int maxWordsInCategory = 1;

        public string Recipient { get; private set; }
        public string StreetNumber { get; private set; }
        public string PreDirection { get; private set; }
        public string Street { get; private set; }
        public string StreetSuffix { get; private set; }
        public string PostDirection { get; private set; }
        public string SecondaryAddressUnit { get; private set; }
        public string SecondaryAddressUnitNumber { get; private set; }
        public string Box { get; private set; }
        public string BoxNumber { get; private set; }
        public string PoBoxComplete { get; private set; }
        public string City { get; private set; }
        public string State { get; private set; }
        public string ZipCode { get; private set; }
        public string Zip9Code { get; private set; }
        public string Country { get; private set; }

        public AddressParser(PredefinedStringTypes predefinedStringTypes)
        {
            this.predefinedStringTypes = predefinedStringTypes;
            // Clearing here makes every property an empty string rather than null before the first
            // Parse.
            clear();
        }

        /// <summary>
        /// Longest run of words tried as one state or country name ("New Hampshire").
        /// </summary>
        public int MaxWordsInCategory
        {
            get { return maxWordsInCategory; }
            set { maxWordsInCategory = value; }
        }

        /// <summary>
        /// Two-letter abbreviation of a US state given by name or abbreviation, or null.
        /// </summary>
        public static string GetStateAbbrevation(string state)
        {
            return defaultTypes.GetStandardForm(PredefinedStringTypes.Categories.State, state);
        }

        private void clear()
        {
            Recipient = StreetNumber = PreDirection = Street = StreetSuffix = PostDirection = "";
            SecondaryAddressUnit = SecondaryAddressUnitNumber = Box = BoxNumber = PoBoxComplete = "";
            City = State = ZipCode = Zip9Code = Country = "";
        }

        public void Parse(List<string> addressLines)
        {
            // Joining with ", " makes each line its own segment, so line boundaries act exactly
            // like commas.
            Parse(string.Join(", ", addressLines.ToArray()));
        }

        public void Parse(string address)
        {
            // Results of a previous call are wiped first, so one parser can be reused; null or
            // empty input leaves every property empty.
            clear();
            if (string.IsNullOrEmpty(address))
            {
                return;
            }
            // Words keep the number of the comma-separated segment they came from.
            InputWordsList words = new InputWordsList();
            string[] segments = address.Split(',', '\n', '\r', ';');
            int segmentNumber = 0;
            foreach (string segment in segments)
            {
                string trimmed = segment.Trim();
                if (trimmed.Length == 0)
                {
                    continue;
                }
                foreach (string word in trimmed.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    words.Add(word, segmentNumber);
                }
                // Only non-empty segments advance the number, so in "a,,b" the word b gets segment
                // 1; parseStreetLine relies on consecutive numbers when it tests for LineNumber +
                // 1.
                segmentNumber++;
            }

            // Each take step claims words from the right and returns the index of the last word
            // still unclaimed, or -1 once none are left.
            int last = words.Count - 1;
            last = takeCountry(words, last);
            last = takeZip(words, last);
            last = takeState(words, last);
            // The second try catches a country written before the zip and state instead of at the
            // very end.
            if (Country.Length == 0)
            {
                last = takeCountry(words, last);
            }

            // Example: "John Smith, 123 N Main St Apt 4, Springfield, IL 62704-1234, USA" leaves
            // words 0 to 8 after the takes, and "123" at index 2 is the street start, so the
            // recipient is "John Smith".
            int streetStart = findStreetStart(words, last);
            if (streetStart < 0)
            {
                // No street line: the last segment is the city, anything before it the recipient.
                if (last >= 0)
                {
                    int citySegment = words[last].LineNumber;
                    int cityStart = last;
                    // Walks back over the words of the last remaining segment; without commas
                    // everything is one segment and all of it becomes the city.
                    while (cityStart > 0 && words[cityStart - 1].LineNumber == citySegment)
                    {
                        cityStart--;
                    }
                    City = join(words, cityStart, last);
                    // When the city starts at word 0, cityStart - 1 is -1 and join returns an
                    // empty recipient.
                    Recipient = join(words, 0, cityStart - 1);
                }
                return;
            }

            Recipient = join(words, 0, streetStart - 1);
            int streetEnd = parseStreetLine(words, streetStart, last);
            // In the example the street line ends at "4" (index 7), so the city is "Springfield".
            City = join(words, streetEnd + 1, last);
        }

        private int takeCountry(InputWordsList words, int last)
        {
            // The longest run is tried first, so with MaxWordsInCategory 2 "New Hampshire" is
            // tested before "Hampshire"; when last is -1 the bound is 0 and nothing is tried.
            for (int count = Math.Min(maxWordsInCategory, last + 1); count >= 1; count--)
            {
                string candidate = join(words, last - count + 1, last);
                string country = predefinedStringTypes.GetStandardForm(PredefinedStringTypes.Categories.Country, candidate);
                // A country may not start at word 0, so an address that is only a country name
                // keeps that word for the city.
                if (country != null && (last - count + 1 > 0))
                {
                    Country = country;
                    return last - count;
                }
            }
            return last;
        }

        private int takeZip(InputWordsList words, int last)
        {
            if (last >= 0)
            {
                // Only the last remaining word is tested, so a zip written as "62704 1234" does
                // not match at all, since "1234" is not five digits.
                Match match = zipRegex.Match(words[last].ToString());
                if (match.Success)
                {
                    ZipCode = match.Groups[1].Value;
                    if (match.Groups[2].Success)
                    {
                        // Zip9Code keeps the hyphen: "62704-1234" gives ZipCode "62704" and
                        // Zip9Code "62704-1234", while a plain five-digit zip leaves Zip9Code
                        // empty.
                        Zip9Code = match.Value;
                    }
                    return last - 1;
                }
            }
            return last;
        }

        private int takeState(InputWordsList words, int last)
        {
            for (int count = Math.Min(maxWordsInCategory, last + 1); count >= 1; count--)
            {
                int start = last - count + 1;
                // As with the country, a state may not begin at word 0; the shorter runs are still
                // tried.
                if (start == 0)
                {
                    continue;
                }
                string candidate = join(words, start, last);
                string state = predefinedStringTypes.GetStandardForm(PredefinedStringTypes.Categories.State, candidate);
                if (state != null)
                {
                    State = state;
                    return start - 1;
                }
            }
            return last;
        }

        private bool isBoxWord(string word)
        {
            // Periods are dropped and case is ignored, so "P.O.", "po" and "Box" all count;
            // "P.O.Box" becomes "POBOX".
            string upper = word.Replace(".", "").ToUpperInvariant();
            return upper == "PO" || upper == "POB" || upper == "BOX" || upper == "POBOX";
        }

        /// <summary>
        /// Position of the first word of the street line: a post office box, or a word starting
        /// with a digit followed by at least one more word; -1 when there is none.
        /// </summary>
        private int findStreetStart(InputWordsList words, int last)
        {
            for (int i = 0; i <= last; i++)
            {
                string word = words[i].ToString();
                if (isBoxWord(word))
                {
                    return i;
                }
                // A word starting with a digit opens the street only when another word follows it,
                // while a box word counts even as the last word.
                if (char.IsDigit(word[0]) && i < last)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Reads the street line from start; returns the position of its last word.
        /// </summary>
        private int parseStreetLine(InputWordsList words, int start, int last)
        {
            // The segment of the first street word is passed on to commasSeparateCity.
            int segment = words[start].LineNumber;
            int end = start;
            // The street line takes in a unit that stands on the next line ("Apt 5B").
            while (end < last && (words[end + 1].LineNumber == words[end].LineNumber
                || (words[end + 1].LineNumber == words[end].LineNumber + 1 && predefinedStringTypes.Contains(PredefinedStringTypes.Categories.SecondaryUnit, words[end + 1].ToString()))))
            {
                // The line grows through its own segment and may cross into the very next segment
                // only where that segment begins with a secondary unit word, as in "123 Main St,
                // Apt 5B".
                end++;
            }

            int i = start;
            if (isBoxWord(words[i].ToString()))
            {
                List<string> boxWords = new List<string>();
                while (i <= end && isBoxWord(words[i].ToString()))
                {
                    boxWords.Add(words[i].ToString());
                    i++;
                }
                // Box is always "PO Box", whichever box words were written.
                Box = "PO Box";
                if (i <= end)
                {
                    BoxNumber = words[i].ToString();
                    i++;
                }
                // Trim drops the trailing space when no number follows, leaving just "PO Box".
                PoBoxComplete = (Box + " " + BoxNumber).Trim();
                return commasSeparateCity(words, segment, i - 1, end);
            }

            StreetNumber = words[i].ToString();
            i++;
            // The check i < end keeps a lone last word from being taken as a direction, so "123 N"
            // gives Street "N".
            if (i < end && predefinedStringTypes.Contains(PredefinedStringTypes.Categories.Direction, words[i].ToString()))
            {
                PreDirection = predefinedStringTypes.GetStandardForm(PredefinedStringTypes.Categories.Direction, words[i].ToString());
                i++;
            }

            // The secondary unit and what follows it close the street line.
            int unit = -1;
            // The search starts one word past the start of the name, so the street name always
            // keeps at least one word.
            for (int k = i + 1; k <= end; k++)
            {
                string word = words[k].ToString();
                if (predefinedStringTypes.Contains(PredefinedStringTypes.Categories.SecondaryUnit, word) || word.StartsWith("#"))
                {
                    unit = k;
                    break;
                }
            }
            int nameEnd = unit >= 0 ? unit - 1 : end;
            int suffixAt = -1;
            // suffixAt is overwritten on every hit, so the last suffix word before the unit wins,
            // and the first name word is never a suffix.
            for (int k = i + 1; k <= nameEnd; k++)
            {
                if (predefinedStringTypes.Contains(PredefinedStringTypes.Categories.StreetSuffix, words[k].ToString()))
                {
                    suffixAt = k;
                }
            }
            int lineEnd;
            if (suffixAt >= 0)
            {
                Street = join(words, i, suffixAt - 1);
                StreetSuffix = predefinedStringTypes.GetStandardForm(PredefinedStringTypes.Categories.StreetSuffix, words[suffixAt].ToString());
                lineEnd = suffixAt;
                // Only a single direction word directly after the suffix is taken as the
                // post-direction.
                if (suffixAt + 1 <= nameEnd && predefinedStringTypes.Contains(PredefinedStringTypes.Categories.Direction, words[suffixAt + 1].ToString()))
                {
                    PostDirection = predefinedStringTypes.GetStandardForm(PredefinedStringTypes.Categories.Direction, words[suffixAt + 1].ToString());
                    lineEnd = suffixAt + 1;
                }
            }
            else
            {
                // Without a suffix, every word up to the unit, or to the end of the line, forms
                // the street name.
                Street = join(words, i, nameEnd);
                lineEnd = nameEnd;
            }
            if (unit >= 0)
            {
                string unitWord = words[unit].ToString();
                // "#5" splits into unit "#" and number "5"; a bare "#" is handled like any other
                // unit word, taking its number from the next word.
                if (unitWord.StartsWith("#") && unitWord.Length > 1)
                {
                    SecondaryAddressUnit = "#";
                    SecondaryAddressUnitNumber = unitWord.Substring(1);
                    lineEnd = unit;
                }
                else
                {
                    SecondaryAddressUnit = predefinedStringTypes.GetStandardForm(PredefinedStringTypes.Categories.SecondaryUnit, unitWord);
                    lineEnd = unit;
                    if (unit + 1 <= end)
                    {
                        // A leading "#" is stripped, so "Apt #4" gives the number "4".
                        SecondaryAddressUnitNumber = words[unit + 1].ToString().TrimStart('#');
                        lineEnd = unit + 1;
                    }
                }
            }
            return commasSeparateCity(words, segment, lineEnd, end);
        }

        /// <summary>
        /// When the address has commas the city is in a segment of its own, so the whole street
        /// segment belongs to the street line.
        /// </summary>
        private int commasSeparateCity(InputWordsList words, int segment, int lineEnd, int segmentEnd)
        {
            // Without commas, "123 Main St Springfield IL 62704" is one segment: the word after
            // the line's end ("IL") shares segment 0, so lineEnd 2 is returned and "Springfield"
            // is left for the city.
            bool cityInOwnSegment = segmentEnd + 1 < words.Count && words[segmentEnd + 1].LineNumber != segment;
            return cityInOwnSegment ? segmentEnd : lineEnd;
        }

        private static string join(InputWordsList words, int from, int to)
        {
            List<string> parts = new List<string>();
            // Out-of-range bounds are clamped, and from > to yields an empty string.
            for (int i = Math.Max(from, 0); i <= to && i < words.Count; i++)
            {
                parts.Add(words[i].ToString());
            }
            return string.Join(" ", parts.ToArray());
        }
    }
}
