/*
 * Shortens a string toward a target length in stages: runs of spaces are collapsed, vowels are
 * removed from the ends of words, word endings are trimmed, and finally break-separated parts are
 * replaced by acronyms, starting from the end. Each stage runs only if the previous one left the
 * text too long, and its budget comes from counts taken on the collapsed input. All stages work on
 * one word array that the helpers edit in place. The trim stage strips a trailing break character
 * and 's' from each word, shortens what is left, then appends them back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using BrivoRia.Compressor.Compressors;
using BrivoRia.Compressor.Helpers;

namespace BrivoRia.Compressor.Compressors.AutoCompressors
{
    internal static class MultifunctionalAutoCompressor
    {
        /// <summary>
        /// Алгоритм становится лучше, когда в исходной строке нет дублированных пробелов.
        /// </summary>
        private static Regex _removeOverlapsOfSpaces;

        static MultifunctionalAutoCompressor()
        {
            // Matches two or more consecutive spaces so they can be collapsed into one before the
            // text is split on single spaces.
            _removeOverlapsOfSpaces = new Regex("[ ]{2,}");
        }

        /// <summary>
        /// Автоматическое сжатие строки до заданной длины.
        /// </summary>
        /// <param name="input">Входная строка.</param>
        /// <param name="length">Длина выходной строки.</param>
        /// <returns></returns>
        public static string Compress(string input, int length, char breaks)
        {
            // Nothing to shorten when the input is null, blank or already no longer than the
            // target, so it is returned as is.
            if (string.IsNullOrWhiteSpace(input) || length >= input.Length)
            {
                return input;
            }

            input = _removeOverlapsOfSpaces.Replace(input, " ");
            if (input.Length <= length)
            {
                return input;
            }

            // Vowels are counted on the collapsed input, so the count matches exactly the vowels
            // the word array holds.
            var words = input.Split(' ');
            // Удаляем все бессмысленные гласные буквы в строке
            var countVowels = input.Count(item => DeleteVowelsCompressor.Vowels.Contains(item));
            // Removes only as many vowels as needed when that alone reaches the target, otherwise
            // all of them. E.g. length 20 with 6 vowels and target 16: 20 - 6 = 14 ≤ 16, so only
            // 20 - 16 = 4 vowels are removed.
            words = DeleteVowels(
                words,
                input.Length - countVowels <= length ? input.Length - length : countVowels);

            // Reached only when removing every vowel still leaves the text too long.
            if (input.Length - countVowels > length)
            {
                var espacesExcessLength = GetEspaceExcessLength(words, breaks);

                // This count still includes spaces and every other non-vowel character.
                var countConsonantChars = input.Length - countVowels;

                // Trims just enough to reach the target if the estimated trimmable amount covers
                // it, otherwise only that estimated amount.
                words = TrimWordEndingsMaintainingBreaks(
                    words,
                    countConsonantChars - espacesExcessLength <= length
                    ? (countConsonantChars) - length : espacesExcessLength,
                    breaks);

                // If trimming could not reach the target, the text is regrouped by the break
                // character and parts are collapsed into acronyms. That result is joined with
                // breaks, not spaces.
                if (countConsonantChars - espacesExcessLength > length)
                {
                    // Заменяем части строки аббревиатурами, начиная с конца, пока не будет достигнута заданная длина.
                    words = ReplacePartsWithAcronyms(length, breaks, words);

                    return string.Join(breaks.ToString(), words);
                }
            }

            // Если удалось достичь заданной длины, то возвращаем эту строку.
            return string.Join(" ", words);
        }

        /// <summary>
        /// Rejoins the words with spaces, splits on the break character and replaces parts with
        /// their acronyms from the last part back, each prefixed with a space. It stops once the
        /// parts, joined with the break plus a space, fit the length; if they never fit, every part
        /// is replaced.
        /// </summary>
        private static string[] ReplacePartsWithAcronyms(int length, char breaks, string[] words)
        {
            words = string.Join(" ", words).Split(new char[] { breaks }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = words.Length - 1; i >= 0; i--)
            {
                words[i] = " " + AcronymHelper.GetAcronym(words[i]);
                if (string.Join(breaks.ToString(), words).Replace(breaks.ToString(), breaks + " ").Length <= length)
                {
                    break;
                }
            }

            return words;
        }

        /// <summary>
        /// Удаление всех гласных букв, если их достаточно для сокращения.
        /// </summary>
        /// <param name="words">Массив слов</param>
        /// <param name="countVowels">Количество гласных в словах для удаления.</param>
        /// <returns></returns>
        private static string[] DeleteVowels(string[] words, int countVowels)
        {
            // Each pass removes the rightmost vowel from every word that still has one, going from
            // the last word to the first, until the budget is spent. E.g. ["alpha", "beta"] with
            // 3: "beta"→"bet", "alpha"→"alph", then "bet"→"bt", giving "alph bt".
            while (countVowels > 0)
            {
                for (int i = words.Length - 1; i >= 0; i--)
                {
                    if (words[i].Any(item => DeleteVowelsCompressor.Vowels.Contains(item)))
                    {
                        words[i] = words[i].Remove(
                            words[i].LastIndexOfAny(DeleteVowelsCompressor.Vowels.ToArray()), 1);
                        countVowels--;
                    }

                    if (countVowels == 0)
                    {
                        break;
                    }
                }
            }

            return words;
        }

        private static string[] TrimWordEndingsMaintainingBreaks(string[] words, int countLetters, char breaks)
        {
            // Trailing break characters are stripped first, then a trailing 's'; after trimming
            // they are restored in reverse order, 's' first, then the break.
            var listOfWordsWithBreaks = getPositionsOfWordsWithBreaks(words, breaks);

            var positionsOfValidWords = getPositionsOfValidWords(words);

            while (countLetters > 0)
            {
                for (int i = words.Length - 1; i >= 0; i--)
                {
                    // A word loses its last character only while at least two characters follow
                    // its last vowel. With no vowel, it needs two or more characters. E.g.
                    // "strngs," with break ',' is stripped to "strng", trimmed to "strn", and
                    // restored as "strns,".
                    if (words[i] != string.Empty && words[i].LastIndexOfAny(DeleteVowelsCompressor.Vowels.ToArray()) + (DeleteVowelsCompressor.MinLengthWord - 1) < words[i].Length)
                    {
                        words[i] = words[i].Remove(words[i].Length - 1, 1);
                        countLetters--;
                    }

                    if (countLetters == 0)
                    {
                        break;
                    }
                }
            }

            foreach (var positionsOfValidWord in positionsOfValidWords)
            {
                words[positionsOfValidWord] += "s";
            }

            //пробелы и переносы строки пометим последним, это сделано для смысловой нагрузки
            foreach (var wordWithBreak in listOfWordsWithBreaks)
            {
                words[wordWithBreak] += breaks.ToString();
            }

            return words;
        }

        /// <summary>
        /// Records the indexes of words ending in 's' and removes that letter, so the trim loop
        /// cannot take it and it can be appended again.
        /// </summary>
        private static List<int> getPositionsOfValidWords(string[] words)
        {
            var positionsOfValidWords = new List<int>();

            for (int i = 0; i < words.Length; i++)
            {
                // A trailing 's' is removed here and appended again afterwards.
                if (words[i].Length > 0)
                    if (words[i][words[i].Length - 1] == 's')
                    {
                        positionsOfValidWords.Add(i);
                        words[i] = words[i].Remove(words[i].Length - 1, 1);
                    }
            }

            return positionsOfValidWords;
        }

        private static List<int> getPositionsOfWordsWithBreaks(string[] words, char breaks)
        {
            var positionsOfValidBreaks = new List<int>();

            for (int i = 0; i < words.Length; i++)
            {
                if (words[i].Length > 0)
                    if (words[i][words[i].Length - 1] == breaks)
                    {
                        positionsOfValidBreaks.Add(i);
                        words[i] = words[i].Remove(words[i].Length - 1, 1);
                    }
            }

            return positionsOfValidBreaks;
        }

        /// <summary>
        /// Estimates how many characters the trim stage can remove. Each word longer than two
        /// characters adds the number of characters after its last vowel, minus one, which is what
        /// the trim loop may take from it. Subtracted from that: one per such word, one per word
        /// ending in a consonant plus 's', and two per word ending in the break. E.g. ["strng",
        /// "bt"] gives 4 - 1 = 3. The result can be negative.
        /// </summary>
        private static int GetEspaceExcessLength(string[] words, char breaks)
        {
            int countWords = words.Count(item => item.Length > 2 && item[item.Length - 1] == 's' && !DeleteVowelsCompressor.Vowels.Contains(item[item.Length - 2]));

            // Empty words, for example from a leading space, have no last character and are skipped.
            int countBreaks = words.Where(item => item.Length > 0 && item[item.Length - 1] == breaks).Sum(item => 2);

            int countSpaces = words.Count(item => item.Length > 2);

            var minAcronymValue = words.Where(item => item.Length > 2).Select(item => item.Length - 2 - item.LastIndexOfAny(DeleteVowelsCompressor.Vowels.ToArray())).Where(item => item > 0).Sum();

            return minAcronymValue - countWords - countSpaces - countBreaks;
        }
    }
}
