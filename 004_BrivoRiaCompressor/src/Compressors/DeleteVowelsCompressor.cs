using System;
using System.Collections.Generic;
using System.Linq;

namespace BrivoRia.Compressor.Compressors
{
    /// <summary>
    /// Removes vowels from words longer than MinLengthWord while keeping any leading vowels. The
    /// other parameters are ignored.
    /// </summary>
    public class DeleteVowelsCompressor : ICompressor
    {
        /// <summary>
        /// Доступные гласные буквы (полагаю, вы не захотите добавлять сюда букву "H").
        /// </summary>
        public static readonly List<char> Vowels = new List<char>
        {
            'i', 'e', 'a', 'y', 'u', 'o',
            'I', 'E', 'A', 'Y', 'U', 'O'
        };

        /// <summary>
        /// Минимальное количество для удаления.
        /// </summary>
        public const int MinLengthWord = 3;

        /// <summary>
        /// Название компрессора.
        /// </summary>
        public string Name
        {
            get
            {
                return "Удаление гласных букв"; 
            }
        }

        /// <summary>
        /// Тип компрессора.
        /// </summary>
        public CompressTypes Type
        {
            get
            {
                return CompressTypes.DeleteVowels;
            }
        }

        /// <summary>
        /// Сжатие строки, путем удаления гласных букв.
        /// </summary>
        /// <param name="input">Входная строка.</param>
        /// <param name="isMultifunctionSelect"></param>
        /// <param name="countLetters"></param>
        /// <param name="countFirstLetters"></param>
        /// <returns>Сжатая строка.</returns>
        public string CompressString(string input, bool isMultifunctionSelect, int countLetters, int countFirstLetters)
        {
            if (string.IsNullOrWhiteSpace(input))
            {
                return input;
            }

            string[] words;

            words = input.Split(' ');

            for (int j = 0; j < words.Length; j++)
            {
                // Words of MinLengthWord characters or fewer are left unchanged.
                if (words[j].Length > MinLengthWord)
                {
                    // pos skips the leading run of vowels, so a word that starts with vowels keeps
                    // them. For example, "apple" becomes "appl".
                    int pos = words[j].TakeWhile(Vowels.Contains).Count();
                    while (true)
                    {
                        // After a removal, pos already points at the next character, so the search
                        // continues from the same index without skipping anything.
                        pos = words[j].IndexOfAny(Vowels.ToArray(), pos);

                        if (pos == -1)
                        {
                            break;
                        }

                        words[j] = words[j].Remove(pos, 1);
                    }
                }
            }

            return string.Join(" ", words);
        }
    }
}
