using System;
using System.Collections.Generic;
using System.Linq;
using BrivoRia.Compressor.Compressors;
using BrivoRia.Compressor.Compressors.AutoCompressors;

namespace BrivoRia.Compressor.Compressors.AutoCompressors
{
    /// <summary>
    /// Ranks characters by a computed cost and removes the cheapest ones until the string reaches
    /// the requested length. The cost list is a shared static field, so concurrent calls would
    /// overwrite each other's costs.
    /// </summary>
    internal static class DeleteLettersAutoCompressor
    {
        /// <summary>
        /// Коллекция весов для удаления букв в строке.
        /// </summary>
        private static readonly List<CompressionElement> _compressionElements =
            new List<CompressionElement>();

        /// <summary>
        /// Удаление лишних букв в момент алторитмического сжатия.
        /// </summary>
        /// <param name="input">Входящая строка.</param>
        /// <param name="outputLength">Выходящая длина строка.</param>
        /// <param name="lettersBehind">Длина "памяти".</param>
        /// <returns></returns>
        public static string Compress(string input, int outputLength, int lettersBehind)
        {
            string output = input;
            // When the requested length is larger than the input, the input is returned unchanged
            // without trimming or tab replacement.
            if (outputLength > input.Length)
            {
                return output;
            }

            // A zero or negative target length gives an empty string rather than a negative Take
            // count.
            if (outputLength <= 0)
            {
                return string.Empty;
            }

            // Сначала табуляции заменяются пробелами, а пробелы по краям строки удаляются.
            output = DeleteSpacesAndTabs(input);

            // Устанавливаются "веса", чем они меньше, тем раньше буква удаляется. Они ставятся в 
            // зависимости от гласных букв, пробелов, переносов, количества повторяющихся букв.
            SetWeights(output, lettersBehind);

            // Буквы удаляются из текста в зависимости от их рассчитанного веса. Чем он меньше, тем раньше буква будет 
            // заменена на пустую.
            foreach (CompressionElement toDelete in _compressionElements
                .OrderBy(item => item.GetCost())
                .Take(output.Length - outputLength)
                .OrderByDescending(item => item.GetIndex()))
            {
                output = output.Remove(toDelete.GetIndex(), 1);
            }

            return output;
        }

        /// <summary>
        /// Замена табуляций пробелами и удаление пробелов по краям строки.
        /// </summary>
        /// <param name="input">Входящая строки.</param>
        /// <returns></returns>
        private static string DeleteSpacesAndTabs(string input)
        {
            return input.
                Replace('\t', ' ').
                Trim(' ');
        }

        /// <summary>
        /// Задает "веса" для букв в строке. Остаются гласные буквы, согласные, слоги.
        /// Буквы будут настолько же пропущены, насколько меньше "веса".
        /// Условия устроены таким образом:
        ///     1) В конце и начале слов остаются буквы.
        ///     2) В начале слогов остаются буквы
        ///     3) После первого пробела идет постоянное удаление гласных букв
        ///     4) Пробелы, переносы, знаки устраиваются последним.
        ///     5) После согласных остаются гласные.
        /// </summary>
        /// <param name="input">Входящая строка.</param>
        /// <param name="lettersBehind">Длина "памяти".</param>
        private static void SetWeights(string input, int lettersBehind)
        {
            // The list is cleared first because it is static and would otherwise still hold the
            // costs from the previous call.
            _compressionElements.Clear();
            int i;
            int pos = 0;
            CompressionElement item;
            char cur;
            bool wasConsonant = false;
            for (i = 0; i < input.Length; i++)
            {
                item = new CompressionElement(i);
                // The default cost of 8 is above every cost set below except a consonant near a
                // word start, so digits and punctuation are removed late.
                item.SetCost(8);
                _compressionElements.Add(item);

                cur = input[i];

                if (char.IsWhiteSpace(cur))
                {
                    // For a space followed by another space, the cost is e^-1 ≈ 0.37. This makes
                    // repeated spaces the first thing removed; a single space costs 4.99.
                    if (i + 1 < input.Length && input[i + 1] == ' ')
                    {
                        item.SetCost(Math.Exp(-1));
                    }
                    else
                    {
                        item.SetCost(4.99);
                    }

                    // Resetting pos makes each word count its letters from zero, so the letters at
                    // the start of every word get the largest exponential bonus.
                    pos = 0;
                    wasConsonant = false;
                }
                else
                {
                    if (char.IsLetter(cur))
                    {
                        if (DeleteVowelsCompressor.Vowels.Contains(cur))
                        {
                            // A vowel with no consonant before it in the word keeps the default
                            // cost of 8. After a consonant, the cost is e^(lettersBehind-pos)+1;
                            // for example, with lettersBehind=1 and pos=3 this is e^-2+1 ≈ 1.14,
                            // so it goes early.
                            if (wasConsonant)
                            {
                                item.SetCost(Math.Exp(-pos + lettersBehind) + 1);
                            }
                        }
                        else
                        {
                            wasConsonant = true;
                            double weights = 4d;
                            // A doubled consonant costs 3 instead of 4, so the second letter of a
                            // pair is dropped before other consonants. For example, with
                            // lettersBehind=0 and pos=2, the cost is ≈3.14 against ≈4.14.
                            if (i > 0 && cur == input[i - 1])
                            {
                                weights = 3;
                            }

                            item.SetCost(Math.Exp(-pos + lettersBehind) + weights);
                        }

                        pos++;
                    }
                }
            }
        }

        /// <summary>
        /// Элемент для удаления лишних букв.
        /// </summary>
        private sealed class CompressionElement
        {
            /// <summary>
            /// Позиция в строке.
            /// </summary>
            private int _position;

            /// <summary>
            /// Вес удаления буквы.
            /// </summary>
            private double _weights;

            /// <summary>
            /// Создание новой копии элемента для удаления по позиции, чем больше вес, тем буква дольше остается..
            /// </summary>
            /// <param name="position">Позиция буквы для удаления.</param>
            public CompressionElement(int position)
            {
                SetIndex(position);
            }

            /// <summary>
            /// Позиция буквы для удаления.
            /// </summary>
            public int GetIndex()
            {
                return _position;
            }

            private void SetIndex(int position)
            {
                _position = position;
            }

            /// <summary>
            /// Вес для удаления буквы.
            /// </summary>
            public double GetCost()
            {
                return _weights;
            }

            public void SetCost(double weights)
            {
                _weights = weights;
            }
        }
    }
}
