using System;
using System.Text.RegularExpressions;
using System.Linq;
using Contracts;

namespace BrivoRia.Analysis.StringDistanceAlgorithms
{
    /// <summary>
    /// The Porter stemming algorithm (or 'Porter stemmer') is a process for removing the 
    /// commoner morphological and inflexional endings from words in English.
    /// </summary>
    public class Porter
    {
        #region Public Methods
        /// <summary>
        /// Generally, performs stemming by replacing a suffix (which includes the entire suffix) with another string.
        /// </summary>
        /// <param name="p_word">
        /// The word to be stemmed.
        /// </param>
        /// <returns>
        /// The stemmed word.
        /// </returns>
        public static string stem(string p_word)
        {
            // An empty word returns at once, so the Substring calls below never see length zero; a
            // null word is not guarded and throws.
            if (p_word.Length == 0) return string.Empty;

            p_word = p_word.ToLower();

            // Remove punctuation from the word to be stemmed.
            p_word = Regex.Replace(p_word, "['#\"@.{},/*;:!()]", string.Empty);

            // The word must have at least three letters before the steps run; shorter words are
            // returned as they are.
            if (p_word.Length > 2)
            {
                p_word = step1(p_word);
                p_word = step2(p_word);
                p_word = step3(p_word);
                p_word = step4(p_word);
                p_word = step5(p_word);
            }

            return p_word;
        }

        internal static double StemsEqual(string p_string, string p_stringToCompare)
        {
            // Null and empty count as the same, so two blank values match and one blank value
            // never matches.
            if (string.IsNullOrEmpty(p_string) && string.IsNullOrEmpty(p_stringToCompare)) return 1.0f;

            else if (string.IsNullOrEmpty(p_string) || string.IsNullOrEmpty(p_stringToCompare)) return 0.0f;

            // string.Compare here is culture-sensitive, and both sides are already lower-cased by
            // stem.
            if (string.Compare(stem(p_string), stem(p_stringToCompare)) == 0) return 1.0f;

            return 0.0f;
        }

        /// <summary>
        /// step1() turns terminal `y` to `i` when there is another vowel in the stem.
        /// </summary>
        /// <param name="p_word">
        /// The word to be stemmed.
        /// </param>
        /// <returns>
        /// The stemmed word.
        /// </returns>
        private static string step1(string p_word)
        {
            // Plural endings are handled first: "sses" keeps "ss", "ies" keeps "i", a lone "s" is
            // dropped, and "ss" is left alone.
            if (p_word.Substring(p_word.Length - 1) == "s")
            {
                if (p_word.Length > 3 && p_word.Substring(p_word.Length - 4) == "sses")
                    p_word = p_word.Substring(0, p_word.Length - 2);

                else if (p_word.Length > 2 && p_word.Substring(p_word.Length - 3) == "ies")
                    p_word = p_word.Substring(0, p_word.Length - 2);

                else if (p_word.Length > 1 && p_word.Substring(p_word.Length - 2, 1) != "s")
                    p_word = p_word.Substring(0, p_word.Length - 1);
            }

            if (p_word.Length > 2 && p_word.Substring(p_word.Length - 3) == "eed")
            {
                // "eed" becomes "ee" only when the part before it has a measure of at least one.
                if (M(p_word.Substring(0, p_word.Length - 3)) > 0)
                    p_word = p_word.Substring(0, p_word.Length - 1);
            }
            // "ed" and "ing" go only when a vowel comes before them, so "red" and "sing" stay.
            else if (Regex.IsMatch(p_word, "[aeiouy].*(ed|ing)$"))
            {
                // A trailing "ed" is cut if present; otherwise the last three letters are cut
                // whatever they are.
                if (p_word.Length > 1 && p_word.Substring(p_word.Length - 2) == "ed")
                    p_word = p_word.Substring(0, p_word.Length - 2);

                else if (p_word.Length > 2)
                    p_word = p_word.Substring(0, p_word.Length - 3);

                if (p_word.Length > 1)
                {
                    // After a cut, "at", "bl" and "iz" endings get an "e" back.
                    if (p_word.Substring(p_word.Length - 2) == "at" || p_word.Substring(p_word.Length - 2) == "bl" ||
                        p_word.Substring(p_word.Length - 2) == "iz")

                        // Append an `e` to words ending in 'iz', (e.g., 'realiz' --> 'realize').
                        p_word += "e";

                    else if (p_word.Length > 1)
                    {
                        // Substring takes the last two characters as strings, so the word must
                        // have at least two letters here.
                        string lastChar = p_word.Substring(p_word.Length - 1, 1);
                        string secondLastChar = p_word.Substring(p_word.Length - 2, 1);

                        // if the word ends w/ a double, then remove the last letter. More specifically, 
                        // if the word ends w/ a double remove the last character. Unless it is an "l","s" or "z" double.
                        // (e.g., 'falling' (falling --> fall).)
                        if (IsConsonant(p_word, -1) && lastChar == secondLastChar &&
                            lastChar != "l" && lastChar != "s" && lastChar != "z")

                            p_word = p_word.Substring(0, p_word.Length - 1);

                        // If the word is short, add an `e`, (e.g., "hop" --> "hope")
                        else if (M(p_word) == 1 && cvc(p_word))
                            p_word += "e";
                    }
                }
            }

            // Turn terminal `y` to `i` when there is another vowel in the stem.
            if (Regex.IsMatch(p_word, "[aeiou].*y$"))
                p_word = p_word.Substring(0, p_word.Length - 1) + "i";

            return p_word;
        }

        /// <summary>
        /// Maps double suffixes to single ones, (e.g., -ization ( = -ize plus -ation) maps to -ize.).
        /// </summary>
        /// <param name="p_word">
        /// The word to be stemmed.
        /// </param>
        /// <returns>
        /// The stemmed word.
        /// </returns>
        private static string step2(string p_word)
        {
            // The switch keys on the second-to-last letter, so only suffixes whose second-to-last
            // letter matches that case are tried.
            if (p_word.Length > 1)
            {
                string secondLastChar = p_word.Substring(p_word.Length - 2, 1);

                switch (secondLastChar)
                {
                    case "a":
                        // The longer suffix is tried first because the shorter one is its tail;
                        // "ational" would otherwise become "ation" with "tion" kept.
                        if (ReplaceSuffix(ref p_word, "ational", "ate", 0)) break;
                        ReplaceSuffix(ref p_word, "tional", "tion", 0);
                        break;

                    case "c":
                        if (ReplaceSuffix(ref p_word, "enci", "ence", 0)) break;
                        ReplaceSuffix(ref p_word, "anci", "ance", 0);
                        break;

                    case "e":
                        ReplaceSuffix(ref p_word, "izer", "ize", 0);
                        break;

                    case "g":
                        if (ReplaceSuffix(ref p_word, "logi", "log", 0)) break;
                        break;

                    case "l":
                        if (ReplaceSuffix(ref p_word, "bli", "ble", 0)) break;
                        if (ReplaceSuffix(ref p_word, "alli", "al", 0)) break;
                        if (ReplaceSuffix(ref p_word, "entli", "ent", 0)) break;
                        if (ReplaceSuffix(ref p_word, "eli", "e", 0)) break;
                        ReplaceSuffix(ref p_word, "ousli", "ous", 0);
                        break;

                    case "o":
                        if (ReplaceSuffix(ref p_word, "ization", "ize", 0)) break;
                        // ReplaceSuffix reports a match even when the measure check stops the
                        // replacement, so a matched suffix always ends the case.
                        if (ReplaceSuffix(ref p_word, StringLookup.ee(829841045), "ize", 0)) break;
                        if (ReplaceSuffix(ref p_word, "ation", "ate", 0)) break;
                        ReplaceSuffix(ref p_word, "ator", "ate", 0);
                        break;

                    case "s":
                        if (ReplaceSuffix(ref p_word, "alism", "al", 0)) break;
                        if (ReplaceSuffix(ref p_word, "iveness", "ive", 0)) break;
                        if (ReplaceSuffix(ref p_word, "fulness", "ful", 0)) break;
                        ReplaceSuffix(ref p_word, "ousness", "ous", 0);
                        break;

                    case "t":
                        if (ReplaceSuffix(ref p_word, "aliti", "al", 0)) break;
                        if (ReplaceSuffix(ref p_word, "iviti", "ive", 0)) break;
                        ReplaceSuffix(ref p_word, "biliti", "ble", 0);
                        break;
                }
            }

            return p_word;
        }

        /// <summary>
        /// Deals with -ic-, -full, -ness etc. and use a similar strategy to step2.
        /// </summary>
        /// <param name="p_word">
        /// The word to be stemmed.
        /// </param>
        /// <returns>
        /// The stemmed word.
        /// </returns>
        private static string step3(string p_word)
        {
            // The switch keys on the last letter; the word has at least three letters when step1
            // hands it on, since each step here removes only suffix characters.
            string lastChar = p_word.Substring(p_word.Length - 1);

            switch (lastChar)
            {
                case "e":
                    if (ReplaceSuffix(ref p_word, StringLookup.ee(829840962), "ic", 0)) break;
                    if (ReplaceSuffix(ref p_word, StringLookup.ee(829840983), string.Empty, 0)) break;
                    ReplaceSuffix(ref p_word, StringLookup.ee(829840995), "al", 0);
                    break;

                case "i":
                    ReplaceSuffix(ref p_word, StringLookup.ee(829841007), "ic", 0);
                    break;

                case "l":
                    if (ReplaceSuffix(ref p_word, "ical", "ic", 0)) break;
                    ReplaceSuffix(ref p_word, "ful", string.Empty, 0);
                    break;

                case "s":
                    ReplaceSuffix(ref p_word, "ness", string.Empty, 0);
                    break;
            }

            return p_word;
        }

        /// <summary>
        /// Takes off -ant, -ence etc., in context <c>vcvc&lt;v&gt;</c>
        /// </summary>
        /// <param name="p_word">
        /// The word to be stemmed.
        /// </param>
        /// <returns>
        /// The stemmed word.
        /// </returns>
        private static string step4(string p_word)
        {
            if (p_word.Length > 1)
            {
                string secondLastChar = p_word.Substring(p_word.Length - 2, 1);

                switch (secondLastChar)
                {
                    case "a":
                        // In this step the suffix is only dropped when the stem left has a measure
                        // above one, so short words keep their endings.
                        ReplaceSuffix(ref p_word, "al", string.Empty, 1);
                        break;

                    case "c":
                        if (ReplaceSuffix(ref p_word, "ance", string.Empty, 1)) break;
                        ReplaceSuffix(ref p_word, "ence", string.Empty, 1);
                        break;

                    case "e":
                        ReplaceSuffix(ref p_word, "er", string.Empty, 1);
                        break;

                    case "i":
                        ReplaceSuffix(ref p_word, "ic", string.Empty, 1);
                        break;

                    case "l":
                        if (ReplaceSuffix(ref p_word, "able", string.Empty, 1)) break;
                        ReplaceSuffix(ref p_word, "ible", string.Empty, 1);
                        break;

                    case "n":
                        if (ReplaceSuffix(ref p_word, "ant", string.Empty, 1)) break;
                        if (ReplaceSuffix(ref p_word, "ement", string.Empty, 1)) break;
                        if (ReplaceSuffix(ref p_word, "ment", string.Empty, 1)) break;
                        ReplaceSuffix(ref p_word, "ent", string.Empty, 1);
                        break;

                    case "o":
                        // "ion" is removed only after "t" or "s"; the length check keeps the
                        // four-letter Substring in range.
                        if (p_word.Length > 3)
                            if (p_word.Substring(p_word.Length - 4) == "tion" || p_word.Substring(p_word.Length - 4) == "sion")
                                if (ReplaceSuffix(ref p_word, "ion", string.Empty, 1)) break;

                        // This call is reached whenever "ion" was not removed, including when
                        // "tion" or "sion" matched but the measure check kept it.
                        ReplaceSuffix(ref p_word, "ou", string.Empty, 1);
                        break;

                    case "s":
                        ReplaceSuffix(ref p_word, "ism", string.Empty, 1);
                        break;

                    case "t":
                        if (ReplaceSuffix(ref p_word, "ate", string.Empty, 1)) break;
                        ReplaceSuffix(ref p_word, "iti", string.Empty, 1);
                        break;

                    case "u":
                        ReplaceSuffix(ref p_word, "ous", string.Empty, 1);
                        break;

                    case "v":
                        ReplaceSuffix(ref p_word, "ive", string.Empty, 1);
                        break;

                    case "z":
                        ReplaceSuffix(ref p_word, "ize", string.Empty, 1);
                        break;
                }
            }

            return p_word;
        }

        /// <summary>
        /// This rule removes a final -e if m() > 1, and changes -ll to -l if m() > 1.
        /// </summary>
        /// <param name="p_word">
        /// The word to be stemmed.
        /// </param>
        /// <returns>
        /// The stemmed word.
        /// </returns>
        private static string step5(string p_word)
        {
            // A final "e" goes when the stem has a measure above one, or exactly one without
            // ending in consonant-vowel-consonant, so "hope" stays.
            if (p_word.Length > 0 && p_word.Substring(p_word.Length - 1) == "e")
            {
                string stem = p_word.Substring(0, p_word.Length - 1);

                if (M(stem) > 1)
                {
                    p_word = stem;
                }
                else if (M(stem) == 1 && !cvc(stem))
                    p_word = stem;
            }

            // A double "l" loses one letter only when the whole word has a measure above one.
            if (p_word.Length > 1 && p_word.Substring(p_word.Length - 2) == "ll" && M(p_word) > 1)
                p_word = p_word.Substring(0, p_word.Length - 1);

            return p_word;
        }
        #endregion
        #region Private Methods
        /// <summary>
        /// Determines whether a character is a consonant.
        /// </summary>
        /// <param name="p_word">
        /// The word to be stemmed.
        /// </param>
        /// <param name="p_charPosition">
        /// The position of the character in the p_word.
        /// </param>
        /// <returns>
        /// Whether the character is a consonant.
        /// </returns>
        private static bool IsConsonant(string p_word, int p_charPosition)
        {
            // A position beyond the word's length is moved to 0 if negative and to -1 if positive.
            if (Math.Abs(p_charPosition) > p_word.Length)
            {
                if (p_charPosition < 0)
                    p_charPosition = 0;
                else
                    p_charPosition = -1;
            }

            // A negative position counts from the end of the word, so -1 is the last letter.
            if (p_word.Length > 0)
            {
                string character = p_word.Substring(p_charPosition < 0 ? p_word.Length + p_charPosition : p_charPosition, 1);

                switch (character)
                {
                    case "a":
                    case "e":
                    case "i":
                    case "o":
                    case "u":
                        return false;

                    case "y":
                        // A first-letter "y" is a consonant when alone or before another "y",
                        // otherwise the inverse of the second letter; any other "y" takes the
                        // inverse of the letter before it.
                        if (p_charPosition == 0 || p_word.Length == -p_charPosition)
                        {
                            if (p_word.Length == 1 || p_word.Substring(1, 1) == "y")
                                return true;

                            return !IsConsonant(p_word, 1);
                        }
                        return !IsConsonant(p_word, p_charPosition - 1);

                    default:
                        return true;
                }
            }

            return false;
        }
        /// <summary>
        /// Returns `m', the measure of the word, ([C](VC)^m[V]), where C and V
        /// represent sequences of consonants and vowels.
        /// </summary>
        /// <param name="p_word">
        /// The word to be stemmed.
        /// </param>
        /// <returns>
        /// The measure of the word.
        /// </returns>
        private static double M(string p_word)
        {
            // Each vowel run after a consonant, or at the start, adds one half, and each consonant
            // run after a vowel adds another. Flooring makes one full vowel-consonant pair count
            // as one. "trouble" counts 0.5 then 1 then 1.5, giving 1.
            double m = 0;
            int wordLength = p_word.Length;
            bool isLastPositionConsonant = false;

            for (int i = 0; i < wordLength; i++)
            {
                bool isCurrentPositionConsonant = IsConsonant(p_word, i);

                if (isCurrentPositionConsonant)
                {
                    if ((m > 0) && !isLastPositionConsonant)
                        m += 0.5;
                }
                else if (isLastPositionConsonant || m == 0)
                    m += 0.5;

                isLastPositionConsonant = isCurrentPositionConsonant;
            }

            m = Math.Floor(m);

            return m;
        }

        /// <summary>
        /// Returns whether p_word ends with CVC.
        /// </summary>
        /// <param name="p_word">
        /// The word to be stemmed.
        /// </param>
        /// <returns>
        /// Whether p_word ends with CVC.
        /// </returns>
        private static bool cvc(string p_word)
        {
            if (p_word.Length >= 3)
            {
                if (IsConsonant(p_word, -1))
                {
                    if (!IsConsonant(p_word, -2))
                    {
                        if (IsConsonant(p_word, -3))
                        {
                            string lastChar = p_word.Substring(p_word.Length - 1);

                            if (lastChar == "w" || lastChar == "x" || lastChar == "y")
                                return false;

                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Replaces a specified suffix with a new suffix.
        /// </summary>
        /// <param name="p_word">
        /// The word to be stemmed.
        /// </param>
        /// <param name="p_suffix">
        /// The suffix to be checked for removal. 
        /// </param>
        /// <param name="o_suffixReplacement">
        /// The suffix to be replaced with.
        /// </param>
        /// <param name="p_m">
        /// A check to see how late in the word the suffix occurs.
        /// </param>
        /// <returns>
        /// Whether the stemming took place.
        /// </returns>
        private static bool ReplaceSuffix(ref string p_word, string p_suffix, string o_suffixReplacement, int p_m)
        {
            int suffixLength = p_suffix.Length;

            if (p_word.Length >= suffixLength &&
                p_word.Substring(p_word.Length - suffixLength) == p_suffix)
            {
                string stem = p_word.Substring(0, p_word.Length - suffixLength);

                // A matched suffix returns true even when the measure check keeps the word
                // unchanged, so callers stop trying other suffixes.
                if (M(stem) > p_m)
                    p_word = stem + o_suffixReplacement;

                return true;
            }

            return false;
        }
        #endregion
    }
}
