/*
 * Builds an upper-case acronym from the first letters of a phrase of two to four words, skipping
 * the listed prepositions matched case-insensitively. Results are cached per exact phrase in a
 * static dictionary shared by all calls, and the shown code only adds to it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace BrivoRia.Compressor.Helpers
{
    public static class AcronymHelper
    {
        /// <summary>
        /// Минимальное количество слов для аббревиатуры.
        /// </summary>
        public const int MinCountWords = 2;

        /// <summary>
        /// Максимальное количество слов для аббревиатуры.
        /// </summary>
        public const int MaxCountWords = 4;

        /// <summary>
        /// Список предлогов.
        /// </summary>
        public static readonly List<string> Prepositions = new List<string>
        {
            "в", "без", "до", "из", "к", "на", "но", "над", "о", "от", "об",
            "по", "под", "пред", "перед", "про", "при", "для", "через", "с",
            "у", "за", "то", "уже", "из-за", "в-в", "но-и", "со"
        };

        /// <summary>
        /// Кэш рассчитанных аббревиатур.
        /// </summary>
        private static Dictionary<string, string> _dictionary = new Dictionary<string, string>();

        /// <summary>
        /// Аббревиатура по первым буквам слов в фразе.
        /// </summary>
        /// <param name="phrase">Фраза, из которой составляется аббревиатура.</param>
        /// <returns></returns>
        public static string GetAcronym(string phrase)
        {
            if (string.IsNullOrWhiteSpace(phrase))
            {
                return phrase;
            }

            // A cached phrase returns its earlier result without being split again; the key is the
            // exact phrase, spaces and case included.
            if (_dictionary.ContainsKey(phrase))
            {
                return _dictionary[phrase];
            }

            var words = phrase.Split(
                new[] { ' ' },
                StringSplitOptions.RemoveEmptyEntries);

            // Phrases of one word or more than four are returned unchanged and are not cached.
            if (words.Length < MinCountWords || words.Length > MaxCountWords)
            {
                return phrase;
            }

            var sb = new StringBuilder();
            foreach (var word in words)
            {
                // E.g. "дом на краю улицы": "на" is in the list, so "д", "к", "у" give "ДКУ". A
                // phrase made only of prepositions yields an empty string, which is cached too.
                if (!Prepositions.Contains(word.ToLower()))
                {
                    sb.Append(word[0]);
                }
            }

            var res = sb.ToString().ToUpper();

            if (!_dictionary.ContainsKey(phrase))
            {
                _dictionary.Add(phrase, res);
            }

            return res;
        }
    }
}
