/*
 * Holds two fixed sets of reference data: a table of named regular expressions for common value
 * types, and per-category dictionaries that map a recognised word to its standard spelling. The
 * constructor fills a dictionary for every member of Categories. The word lists come from inline
 * key and standard-form pairs, and State comes from the states table, so no lookup meets a missing
 * category. Contains and GetStandardForm normalise the input with key before looking it up, which
 * is why the stored keys are written in upper case.
 */
using System;
using System.Collections.Generic;

namespace cymetix.Data.QualityII
{
    /// <summary>
    /// The kinds of words and values the program knows without being taught: the regular
    /// expressions of common value types, and the word lists the name and address parsers
    /// recognise (titles, name suffixes, US states, street suffixes, directions, unit designators,
    /// post office boxes and countries).
    /// </summary>
    public class PredefinedStringTypes
    {
        public enum Categories
        {
            NamePrefix,
            NameSuffix,
            State,
            StreetSuffix,
            Direction,
            SecondaryUnit,
            PoBox,
            Country
        }

        public StringDataTypeDeterminator StringDataTypeDeterminator;

        /// <summary>
        /// Description to pattern. StringDataTypeDeterminator turns each entry into a guesser that
        /// must match the whole trimmed value, ignoring case, and it leaves these descriptions out
        /// when saving user types.
        /// </summary>
        public readonly Dictionary<string, string> Regexes = new Dictionary<string, string>
        {
            { "US Phone", @"(\+?1[\s.-]?)?\(?\d{3}\)?[\s.-]?\d{3}[\s.-]?\d{4}" },
            { "E-mail", @"[\w.%+-]+@[\w.-]+\.[a-z]{2,}" },
            { "US Zip", @"\d{5}(-\d{4})?" },
            { "US SSN", @"\d{3}-\d{2}-\d{4}" },
            { "Date", @"\d{1,4}[/.-]\d{1,2}[/.-]\d{1,4}" },
            { "Web address", @"(https?://)?(www\.)?[\w-]+(\.[\w-]+)+(/\S*)?" },
            { "Number", @"[-+]?\d+([.,]\d+)?" }
        };

        /// <summary>
        /// Category to a dictionary from upper-case word to standard form; written only by the
        /// constructor.
        /// </summary>
        private readonly Dictionary<Categories, Dictionary<string, string>> words = new Dictionary<Categories, Dictionary<string, string>>();

        /// <summary>
        /// Two columns per row: abbreviation, then full name. Both the abbreviation and the
        /// upper-cased full name become keys for the abbreviation, so "NY" and "NEW YORK" both give
        /// "NY".
        /// </summary>
        private static readonly string[,] states =
        {
            { "AL", "Alabama" }, { "AK", "Alaska" }, { "AZ", "Arizona" }, { "AR", "Arkansas" }, { "CA", "California" },
            { "CO", "Colorado" }, { "CT", "Connecticut" }, { "DE", "Delaware" }, { "DC", "District of Columbia" },
            { "FL", "Florida" }, { "GA", "Georgia" }, { "HI", "Hawaii" }, { "ID", "Idaho" }, { "IL", "Illinois" },
            { "IN", "Indiana" }, { "IA", "Iowa" }, { "KS", "Kansas" }, { "KY", "Kentucky" }, { "LA", "Louisiana" },
            { "ME", "Maine" }, { "MD", "Maryland" }, { "MA", "Massachusetts" }, { "MI", "Michigan" }, { "MN", "Minnesota" },
            { "MS", "Mississippi" }, { "MO", "Missouri" }, { "MT", "Montana" }, { "NE", "Nebraska" }, { "NV", "Nevada" },
            { "NH", "New Hampshire" }, { "NJ", "New Jersey" }, { "NM", "New Mexico" }, { "NY", "New York" },
            { "NC", "North Carolina" }, { "ND", "North Dakota" }, { "OH", "Ohio" }, { "OK", "Oklahoma" }, { "OR", "Oregon" },
            { "PA", "Pennsylvania" }, { "RI", "Rhode Island" }, { "SC", "South Carolina" }, { "SD", "South Dakota" },
            { "TN", "Tennessee" }, { "TX", "Texas" }, { "UT", "Utah" }, { "VT", "Vermont" }, { "VA", "Virginia" },
            { "WA", "Washington" }, { "WV", "West Virginia" }, { "WI", "Wisconsin" }, { "WY", "Wyoming" },
            { "PR", "Puerto Rico" }
        };

        public PredefinedStringTypes()
        {
            // Arguments come in pairs, key then standard form. One word can sit in several
            // categories with different results: "FL" gives "Fl" as a secondary unit and "FL" as a
            // state, and the category passed to a lookup decides which applies.
            add(Categories.NamePrefix, "MR", "Mr", "MRS", "Mrs", "MS", "Ms", "MISS", "Miss", "DR", "Dr", "PROF", "Prof",
                "REV", "Rev", "SIR", "Sir", "MADAM", "Madam", "MME", "Mme", "MLLE", "Mlle", "HON", "Hon", "CAPT", "Capt", "COL", "Col");
            add(Categories.NameSuffix, "JR", "Jr", "SR", "Sr", "II", "II", "III", "III", "IV", "IV", "V", "V",
                "PHD", "PhD", "MD", "MD", "DDS", "DDS", "ESQ", "Esq", "CPA", "CPA");
            add(Categories.StreetSuffix, "STREET", "St", "ST", "St", "AVENUE", "Ave", "AVE", "Ave", "AV", "Ave",
                "ROAD", "Rd", "RD", "Rd", "BOULEVARD", "Blvd", "BLVD", "Blvd", "DRIVE", "Dr", "DR", "Dr",
                "LANE", "Ln", "LN", "Ln", "COURT", "Ct", "CT", "Ct", "PLACE", "Pl", "PL", "Pl", "TERRACE", "Ter", "TER", "Ter",
                "PARKWAY", "Pkwy", "PKWY", "Pkwy", "HIGHWAY", "Hwy", "HWY", "Hwy", "CIRCLE", "Cir", "CIR", "Cir",
                "WAY", "Way", "SQUARE", "Sq", "SQ", "Sq", "TRAIL", "Trl", "TRL", "Trl", "ALLEY", "Aly", "PLAZA", "Plz");
            add(Categories.Direction, "N", "N", "NORTH", "N", "S", "S", "SOUTH", "S", "E", "E", "EAST", "E", "W", "W", "WEST", "W",
                "NE", "NE", "NORTHEAST", "NE", "NW", "NW", "NORTHWEST", "NW", "SE", "SE", "SOUTHEAST", "SE", "SW", "SW", "SOUTHWEST", "SW");
            add(Categories.SecondaryUnit, "APT", "Apt", "APARTMENT", "Apt", "SUITE", "Ste", "STE", "Ste", "UNIT", "Unit",
                "FLOOR", "Fl", "FL", "Fl", "ROOM", "Rm", "RM", "Rm", "BLDG", "Bldg", "BUILDING", "Bldg", "DEPT", "Dept", "#", "#");
            add(Categories.PoBox, "PO", "PO", "POB", "PO", "BOX", "Box", "POBOX", "PO Box");
            add(Categories.Country, "USA", "USA", "US", "USA", "UNITED STATES", "USA", "CANADA", "Canada", "MEXICO", "Mexico",
                "UK", "United Kingdom", "UNITED KINGDOM", "United Kingdom", "GERMANY", "Germany", "FRANCE", "France");
            Dictionary<string, string> stateWords = new Dictionary<string, string>();
            for (int i = 0; i < states.GetLength(0); i++)
            {
                stateWords[states[i, 0]] = states[i, 0];
                stateWords[states[i, 1].ToUpperInvariant()] = states[i, 0];
            }
            words[Categories.State] = stateWords;
        }

        private void add(Categories category, params string[] pairs)
        {
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            // Pairs are read two at a time. An odd last argument has no partner and is dropped,
            // and a repeated key keeps its last standard form because the indexer overwrites.
            for (int i = 0; i + 1 < pairs.Length; i += 2)
            {
                dictionary[pairs[i]] = pairs[i + 1];
            }
            words[category] = dictionary;
        }

        private static string key(string word)
        {
            // Example: " Ave. " trims to "Ave.", loses the dot to become "Ave", and is upper-cased
            // to "AVE", which StreetSuffix maps to "Ave". Only the end is cut, so inner dots as in
            // "P.O." stay.
            return word.Trim().TrimEnd('.', ',').ToUpperInvariant();
        }

        /// <summary>
        /// Whether the word (or words) belong to the category; case and a trailing dot or comma
        /// are ignored.
        /// </summary>
        public bool Contains(Categories category, string word)
        {
            // A null word gives false rather than an error. Multi-word keys such as "UNITED
            // STATES" match only when the words are separated by a single space, as stored.
            return word != null && words[category].ContainsKey(key(word));
        }

        /// <summary>
        /// The standard form of a word of the category (a state's abbreviation, a street suffix's
        /// short form), or null when the word is not in it.
        /// </summary>
        public string GetStandardForm(Categories category, string word)
        {
            string result;
            // With a null word the lookup is skipped, so result has to be set here explicitly; on
            // a miss TryGetValue has already left it null.
            if (word == null || !words[category].TryGetValue(key(word), out result))
            {
                result = null;
            }
            return result;
        }
    }
}
