/*
 * String helpers for text analysis. They split text into positioned WordPart tokens, build
 * multi-word runs, and generate spelling variants such as title-cased forms, acronyms,
 * vowel-stripped and truncated abbreviations, and plurals. They also strip line breaks and space
 * out punctuation. GenerateVariations sends most of its branches through NormalizeString, and both
 * SplitString overloads flatten line breaks first so that positions refer to the flattened text.
 * No state is shared beyond the constants, and the settings-based SplitString reads
 * AnalyseSettings.Current on each call.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity.Design.PluralizationServices;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using BrivoRia.Core.Entities;
using BrivoRia.Core.Settings;
using BrivoRia.Core.Utils;

namespace BrivoRia.Core.Extensions
{
    public static class StringExtensions
    {
        /// <summary>
        /// Default length, in words, of the longest run that GetCombinedWords builds.
        /// </summary>
        public const int MaxCombinedWordsCount = 3;
        public static readonly char[] DefaultSeparators =
        {
            ' '
        };

        /// <summary>
        /// Char.IsDigit accepts any Unicode decimal digit, not only 0-9; null gives false.
        /// </summary>
        public static bool HasDigit(this string str)
        {
            if (str == null)
            {
                return false;
            }
            return str.Any(Char.IsDigit);
        }

        /// <summary>
        /// Validity is checked by running the pattern once against an empty string; a pattern that
        /// fails to parse surfaces as ArgumentException and gives false.
        /// </summary>
        public static bool IsValidRegex(this string pattern)
        {
            if(string.IsNullOrEmpty(pattern))
            {
                return false;
            }

            try
            {
                Regex.Match(string.Empty, pattern);
            }
            catch(ArgumentException)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns the single words, then every run of 2 to maxCount adjacent words, then
        /// optionally the whole text. For "a b c d" with maxCount 3 and full text included, that is
        /// 4 + 3 + 2 + 1 = 10 entries: a, b, c, d, "a b", "b c", "c d", "a b c", "b c d", "a b c
        /// d". Runs are always joined with single spaces, whatever the separators were.
        /// </summary>
        public static string[] GetCombinedWords(this string text, int maxCount = MaxCombinedWordsCount, char[] separator = null, bool includeFullText = true)
        {
            if (separator == null)
            {
                separator = DefaultSeparators;
            }

            if (String.IsNullOrEmpty(text) || separator.Count() == 0)
            {
                return new string[0];
            }

            var wordsArray = text.Split(separator, StringSplitOptions.RemoveEmptyEntries);

            // Zero or one word is returned as is, with no full-text slot.
            if (wordsArray.Length <= 1)
            {
                return wordsArray;
            }

            var resultLength = wordsArray.Length;
            for (int i = 2; i <= maxCount; i++)
            {
                if (i <= wordsArray.Length)
                {
                    resultLength = resultLength + (wordsArray.Length - i + 1);
                }
            }

            // The whole text gets its own slot only when it has more words than maxCount.
            // Otherwise the run of all words is written last and takes the slot where the text was
            // placed below.
            if (includeFullText && wordsArray.Length > maxCount)
            {
                resultLength++;
            }

            var result = new string[resultLength];
            if (includeFullText)
                result[resultLength - 1] = text;
            Array.Copy(wordsArray, result, wordsArray.Length);

            var n = wordsArray.Length;
            for (var i = 2; i <= maxCount; i++)
            {
                for (var l = 0; l <= wordsArray.Length - i; l++)
                {
                    var wordRun = new StringBuilder();
                    for (var j = 0; j < i; j++)
                    {
                        wordRun.Append(wordsArray[l + j]);
                        if (j < i - 1)
                            wordRun.Append(' ');
                    }
                    result[n++] = wordRun.ToString();
                }
            }

            return result;
        }

        /// <summary>
        /// Collects the variants in a HashSet, so duplicates across branches appear once. A blank
        /// string or GenerationOptions.None yields an empty set, and each flag adds its branch
        /// independently.
        /// </summary>
        public static IEnumerable<string> GenerateVariations(this string s, GenerationOptions options = GenerationOptions.All)
        {
            var returnset = new HashSet<string>();

            // Y counts as a vowel in every branch that uses this list.
            List<char> vowels = new List<char>(new char[] { 'i', 'e', 'a', 'y', 'u', 'o', 'I', 'E', 'A', 'Y', 'U', 'O' });

            if (!string.IsNullOrWhiteSpace(s)&&options!=GenerationOptions.None)
            {
                if ((options & GenerationOptions.AddInitialStr)==GenerationOptions.AddInitialStr)
                {
                    returnset.Add(NormalizeString(s));
                }
                if ((options & GenerationOptions.Acronym)== GenerationOptions.Acronym)
                {
                    // Works on the raw string and needs at least two parts: "brivoria tool"
                    // becomes "DMT".
                    var  splitted_str = s.Split(new string[] { " ", "-", ":", ";" }, StringSplitOptions.RemoveEmptyEntries);
                    if (splitted_str.Length > 1)
                    {
                       var builder = new StringBuilder();
                        foreach (var item in splitted_str)
                        {
                            builder.Append(item[0]);
                        }
                        var acronym = builder.ToString().ToUpper();
                        returnset.Add(acronym);
                    }
                }
                if ((options & GenerationOptions.RemoveVowels)== GenerationOptions.RemoveVowels)
                {
                    // In each title-cased part, the last vowel is removed repeatedly while the
                    // part is longer than 3 letters, and the whole phrase is added after each
                    // removal. "Station" gives "Statin", "Statn", "Sttn", then stops because no
                    // vowel remains.
                    var parts_str =NormalizeString(s).Split(new string[] { " ", "-", ":", ";" }, StringSplitOptions.RemoveEmptyEntries).ToList();
                    for (int i = 0; i < parts_str.Count; i++)
                    {
                        var vowelRemoved = true;
                        while (parts_str[i].Length > 3 & vowelRemoved)
                        {
                            vowelRemoved = false;
                            var index = -1;
                            for (int j = parts_str[i].Length-1; j >=0 ; j--)
                            {
                                if (vowels.Contains( parts_str[i][j]))
                                {
                                    index = j; break;
                                }
                            }
                            // The vowel search stops at index 1, so a vowel in first position is
                            // never removed.
                            if (index > 0)
                            {
                                parts_str[i] = parts_str[i].Remove(index, 1);
                                returnset.Add(String.Join(" ", parts_str.ToArray()));
                                vowelRemoved = true;
                            }

                        }
                    }
                }
                
                // Each pass cuts one trailing letter from every part longer than 3 and adds the
                // phrase, stopping once no part has 4 or more letters. "Station" gives "Statio",
                // "Stati", "Stat", "Sta". With AddDotToTheEnd it also gives "Stati.", "Stat." and
                // "Sta.".
                if ((options & GenerationOptions.Abridgment)== GenerationOptions.Abridgment)
                {
                    List<string> splitted_str = NormalizeString(s).Split(new string[] { " ", "-", ":", ";" }, StringSplitOptions.RemoveEmptyEntries).ToList();
                    int[] lenghtss = splitted_str.Select(l => l.Length).ToArray();

                    while (splitted_str.Max(l => l.Length) >= 4)
                    {
                        for (int i = 0; i < splitted_str.Count; i++)
                        {
                            if (splitted_str[i].Length > 3)
                            {
                                splitted_str[i] = splitted_str[i].Remove(splitted_str[i].Length - 1);
                                if (System.Text.RegularExpressions.Regex.IsMatch(splitted_str[i], "^\\p{Lu}\\w*$", System.Text.RegularExpressions.RegexOptions.IgnoreCase))
                                {
                                    returnset.Add(String.Join(" ", splitted_str.ToArray()));
                                    if ((options & GenerationOptions.AddDotToTheEnd)== GenerationOptions.AddDotToTheEnd)
                                    {
                                        var splitted_str_tmp = new List<string>(splitted_str);
                                        for (int j = 0; j < splitted_str_tmp.Count; j++)
                                        {
                                            // A dot is added only to parts shortened by at least
                                            // two letters, compared with the lengths recorded
                                            // before trimming.
                                            if (splitted_str_tmp[j].Length < lenghtss[j] - 1)
                                            {
                                                splitted_str_tmp[j] += ".";
                                            }
                                        }
                                        returnset.Add(String.Join(" ", splitted_str_tmp.ToArray()));
                                    }
                                }
                            }
                        }
                    }
                }
                // For a single-word input, the word is cut just after the first non-vowel found at
                // index 2 or later. "Station" keeps "Stat" and "Data" keeps "Dat". If no such
                // character exists, nothing is added.
                if ((options & GenerationOptions.SingleAbridgment)== GenerationOptions.SingleAbridgment)
                {
                    var normalized = NormalizeString(s);
                    if (normalized.Split(new string[] { " ", "-", ":", ";" }, StringSplitOptions.RemoveEmptyEntries).Length == 1)
                    {
                        for (int i = 2; i < normalized.Length; i++)
                        {
                            if (!vowels.Contains(normalized[i]))
                            {
                                i++;
                                if (i == normalized.Length)
                                {
                                    returnset.Add(normalized);
                                }
                                else
                                    returnset.Add(normalized.Remove(i));
                                // Setting i to the length ends the scan after the first cut.
                                i = normalized.Length;
                            }
                        }
                    }
                }
                if ((options & GenerationOptions.Plurals)== GenerationOptions.Plurals)
                {
                    // The plural is built from the raw input, not the title-cased form.
                    var service = PluralizationService.CreateService(new CultureInfo("en-US"));
                    returnset.Add(service.Pluralize(s));
                }
            }
            return returnset;
        }

        /// <summary>
        /// Lower-cases the string, upper-cases the first character and each character after a
        /// space, hyphen, colon or semicolon, then trims. "big-data TOOL" becomes "Big-Data Tool".
        /// </summary>
        public static string NormalizeString( string s)
        {
            var index = 0;
            var separators = new List<string>(new string[] { " ", "-", ":", ";" });
            var s_lower = s.ToLower();
            for (int i = 0; i < s_lower.Length; i++)
            { 
                if (index >= 0)
                {                    
                     // The upper-case letter comes from the same index in the original string, and
                     // rewriting an index already done changes nothing.
                     var upper = char.ToUpper(  s[index]);
                    s_lower = s_lower.Remove(index, 1);
                    s_lower = s_lower.Insert(index, upper.ToString());
                }
                if (separators.Contains(s_lower[i].ToString()))
                {
                    index = i + 1;
                }
            }
            return s_lower.Trim();
        }
        /// <summary>
        /// Inserts a space after . , &gt; | &lt; or ? when the mark is neither the first nor the
        /// last character, the character before it is not IsNumber, and the next character is not a
        /// separator or another mark. For example, "end.Next" becomes "end. Next".
        /// </summary>
        public static string NormalizePunctuation(this string s)
        {
            var separators = new List<string>(new string[] { " ", "-", ":", ";" });

            var marks =new List<string>(new string[] { ".", ",", ">", "|", "<", "?" });

            var str = s;

            for (int i = 0; i < str.Length; i++)
            {
                if (i + 1 < str.Length && i > 0 && str.Length > 1 && !str[i - 1].IsNumber())
                {
                    if (marks.Contains(str[i].ToString()) && !separators.Contains(str[i + 1].ToString()) && !marks.Contains(str[i + 1].ToString()))
                    {
                        // Moving i onto the inserted space keeps the scan from testing it again.
                        i++;
                        str = str.Insert(i, " ");
                    }
                }
            }
            return str.Trim();
        }

        /// <summary>
        /// Each Environment.NewLine collapses to one space, and a lone \r or \n becomes one space.
        /// </summary>
        public static string RemoveLineBreaks(this string source)
        {
            source = source.Replace(Environment.NewLine, " ").Replace('\r', ' ').Replace('\n', ' ');
            return source;
        }

        /// <summary>
        /// Removes line breaks while keeping two caller positions pointing at the same characters.
        /// A negative position resets both to 0 and falls back to plain removal. The positions are
        /// sorted, and each NewLine before a position becomes one space, which shifts that position
        /// and the later one left by one. For "ab\r\ncd\r\nef" with positions 4 and 8, the result
        /// is "ab cd ef" with positions 3 and 6.
        /// </summary>
        public static string RemoveLineBreaksWithPositions(this string source, ref int attributesPosition, ref int descriptionPosition)
        {
            if (attributesPosition < 0 || descriptionPosition < 0)
            {
                attributesPosition = 0;
                descriptionPosition = 0;
                return RemoveLineBreaks(source);
            }

            var list = new List<int>
            {
                attributesPosition,
                descriptionPosition
            };

            var positions = list.OrderBy(l => l).ToArray();
            var stringBuilder = new StringBuilder(source);
            var searchStart = 0;
            for (var i = 0; i < positions.Count(); i++)
            {
                var breakIndex = searchStart;
                do
                {
                    breakIndex = stringBuilder.ToString().IndexOf(Environment.NewLine, breakIndex, positions[i] - breakIndex);
                    if (breakIndex >= 0)
                    {
                        // The two-character NewLine becomes one space, so this position and every
                        // later one lose one.
                        stringBuilder.Replace(Environment.NewLine, " ", breakIndex, 2);
                        for (var j = i; j < positions.Count(); j++)
                        {
                            positions[j]--;
                        }
                    }
                }
                while (breakIndex >= 0);
                // The next search resumes at the adjusted position, so an earlier stretch is not
                // searched twice.
                searchStart = positions[i];
            }
            // On return attributesPosition holds the smaller position and descriptionPosition the
            // larger, whichever way they came in.
            attributesPosition = positions.Min();
            descriptionPosition = positions.Max();
            // Breaks after the last position are replaced character by character, so a NewLine
            // there becomes two spaces without affecting the positions.
            return stringBuilder.Replace('\r', ' ').Replace('\n', ' ').ToString();
        }

        /// <summary>
        /// Uses the word separators from the current analysis settings.
        /// </summary>
        public static WordPart[] SplitString(this string source)
        {
            return SplitString(source, AnalyseSettings.Current.WordsSeparators.ToCharArray(0, AnalyseSettings.Current.WordsSeparators.Length));
        }

        /// <summary>
        /// Splits on any listed separator and drops empty gaps. Order is 1-based because cnt is
        /// incremented when the array index is evaluated, before the initializer reads it. "ab  cd"
        /// split on space gives "ab" (0 to 2, Order 1) and "cd" (4 to 6, Order 2).
        /// </summary>
        public static WordPart[] SplitString(this string source, char[] separators)
        {
            source = RemoveLineBreaks(source);

            var sourceChars = source.ToCharArray();
            List<int> delimiterPosition = new List<int>(sourceChars.Length);
            for (var i = 0; i < sourceChars.Length; i++)
            {
                for (var j = 0; j < separators.Length; j++)
                {
                    if (separators[j] == sourceChars[i])
                    {
                        delimiterPosition.Add(i);
                    }
                }
            }
            int startPos = 0, cnt = 0;
            // One more slot than there are delimiters is the most parts possible; unused slots are
            // trimmed off afterwards.
            var parts = new WordPart[delimiterPosition.Count + 1];
            for (var i = 0; i < delimiterPosition.Count; i++)
            {
                if (delimiterPosition[i] - startPos > 0)
                {
                    parts[cnt++] = new WordPart
                    {
                        StartPos = startPos,
                        FinishPos = delimiterPosition[i],
                        Word = source.Substring(startPos, delimiterPosition[i] - startPos),
                        Order = cnt
                    };
                }
                startPos = delimiterPosition[i] + 1;
            }
            if (startPos < source.Length)
            {
                parts[cnt++] = new WordPart
                {
                    StartPos = startPos,
                    FinishPos = source.Length,
                    Word = source.Substring(startPos),
                    Order = cnt
                };
            }
            var returnParts = parts;
            if (cnt != parts.Length)
            {
                returnParts = new WordPart[cnt];
                for (var i = 0; i < cnt; i++)
                {
                    returnParts[i] = parts[i];
                }
            }
            return returnParts;
        }
    }
}
