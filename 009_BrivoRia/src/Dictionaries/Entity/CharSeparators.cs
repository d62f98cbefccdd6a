using System.Linq;
using System.Text;

namespace BrivoRia.Dictionaries.Entity
{
    /// <summary>
    /// Статический класс примитивных разделителей
    /// </summary>
    public static class CharSeparators
    {
        //стандартные разделители
        private static char[] arrWhitespace = new char[] { ' ', '\n', '\r', '\t', '\a', '\b', '\f', '\v', };//пробельные символы
        private static char[] arrPunctuation = new char[] { '.', ',', '!', '?', ':', ';', };//пунктуация(знаки препинания)
        private static char[] arrMath = new char[] { '+', '-', '*', '/', '=', };//математические символы
        private static char[] arrBracket = new char[] { '(', ')', '{', '}', '[', ']', '<', '>' };//скобки
        private static char[] arrQuote = new char[] { '"', '\'' };//кавычки
        private static char[] arrSymbol = new char[] { '@', '#', '$', '%', '^', '&', '|', '\\', '~' };//другие символы
        private static char[] arrInWord = new char[] { '_', '`' };//разделители, которые могут быть внутри слова

        /// <summary>
        /// Метод для получения кода по логическому значению
        /// </summary>
        /// <param name="bit">Значение</param>
        /// <returns>1 если True, и 0 если False</returns>
        private static int GetBit(bool bit)
        {
            return bit ? 1 : 0;
        }

        /// <summary>
        /// Метод для получения массива разделителей по типам
        /// </summary>
        /// <param name="whitespace">Пробельные символы</param>
        /// <param name="punctuation">Знаки препинания</param>
        /// <param name="math">Математические символы</param>
        /// <param name="bracket">Символы скобок</param>
        /// <param name="quote">Символы кавычек</param>
        /// <param name="symbol">Другие</param>
        /// <param name="inword">Символы, которые могут быть в словах</param>
        /// <returns>Массив разделителей</returns>
        public static char[] GetSeparators(bool whitespace, bool punctuation, bool math, bool bracket, bool quote, bool symbol, bool inword)
        {
            // The array is sized by adding the length of each enabled group, with GetBit giving 1
            // or 0; whitespace plus punctuation alone gives 8 + 6 = 14.
            var res = new char[GetBit(whitespace) * arrWhitespace.Length +
                              GetBit(punctuation) * arrPunctuation.Length +
                              GetBit(math) * arrMath.Length +
                              GetBit(bracket) * arrBracket.Length +
                              GetBit(quote) * arrQuote.Length +
                              GetBit(symbol) * arrSymbol.Length +
                              GetBit(inword) * arrInWord.Length];
            // j is the write position shared by all groups, so the groups are laid out in a fixed
            // order: whitespace, punctuation, math, brackets, quotes, symbols, in-word.
            int i = 0;
            int j = 0;
            if (whitespace)//если разделители - пробельные
            {
                for (i = 0; i < arrWhitespace.Length; i++)
                {
                    res[j] = arrWhitespace[i];
                    j++;
                }
            }
            if (punctuation)//если разделители - знаки препинания
            {
                for (i = 0; i < arrPunctuation.Length; i++)
                {
                    res[j] = arrPunctuation[i];
                    j++;
                }
            }
            if (math)//если разделители - математические символы
            {
                for (i = 0; i < arrMath.Length; i++)
                {
                    res[j] = arrMath[i];
                    j++;
                }
            }
            if (bracket)//если разделители - скобки
            {
                for (i = 0; i < arrBracket.Length; i++)
                {
                    res[j] = arrBracket[i];
                    j++;
                }
            }
            if (quote)//если разделители - кавычки
            {
                for (i = 0; i < arrQuote.Length; i++)
                {
                    res[j] = arrQuote[i];
                    j++;
                }
            }
            if (symbol)//если разделители - сторонние символы
            {
                for (i = 0; i < arrSymbol.Length; i++)
                {
                    res[j] = arrSymbol[i];
                    j++;
                }
            }
            if (inword)//если разделители, которые могут быть внутри слова
            {
                for (i = 0; i < arrInWord.Length; i++)
                {
                    res[j] = arrInWord[i];
                    j++;
                }
            }

            return res;
        }

        /// <summary>
        /// Метод для получения всех разделителей
        /// </summary>
        /// <returns>Массив разделителей</returns>
        public static char[] GetAllSeparators()
        {
            return GetSeparators(true, true, true, true, true, true, true);
        }

        /// <summary>
        /// Метод для получения регулярного выражения для всех разделтелей(нужно
        /// для решения многих проблем функции split)
        /// </summary>
        /// <returns>Строка регулярного выражения</returns>
        public static string GetSeparatorsRegex(bool whitespace, bool punctuation, bool math, bool bracket, bool quote, bool symbol, bool inword)
        {
            var sep = GetSeparators(whitespace, punctuation, math, bracket, quote, symbol, inword);
            // Each separator other than a word character is preceded by a backslash and separated
            // by "|" inside one bracket group, so a split with this pattern keeps the separators
            // because of the capture group.
            StringBuilder sb = new StringBuilder(@"([");
            int i = 0;
            // The loop stops before the last separator so that no trailing "|" is written; the
            // last one is appended after the loop.
            for (i = 0; i < sep.Length - 1; i++)
            {
                sb.Append(EscapeSeparator(sep[i]));
                sb.Append(@"|");
            }
            sb.Append(EscapeSeparator(sep[i]));
            sb.Append(@"])");
            return sb.ToString();
        }

        /// <summary>
        /// Метод для экранирования разделителя в регулярном выражении
        /// </summary>
        /// <param name="c">Разделитель</param>
        /// <returns>Строка для регулярного выражения</returns>
        private static string EscapeSeparator(char c)
        {
            return (char.IsLetterOrDigit(c) || c == '_') ? c.ToString() : @"\" + c;
        }

        /// <summary>
        /// Метод для получения регулярного выражения для всех разделтелей(нужно
        /// для решения многих проблем функции split)
        /// </summary>
        /// <returns>Строка регулярного выражения</returns>
        public static string GetAllSeparatorsRegex()
        {
            // This pattern is written by hand rather than built from the arrays, so changing an
            // array does not change it.
            return @"([-|_|'|`|\.|,|!|\?|:|;|+|\*|\/|=|\(|\)|\{|\}|\[|\]|<|>|@|#|$|%|^|&|\||~])";
        }

        /// <summary>
        /// Метод для получения строки из массива char
        /// </summary>
        /// <param name="arr">Массив char</param>
        /// <returns>Новая строка</returns>
        private static string GetStringFromArray(char[] arr)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char element in arr)
            {
                sb.AppendFormat("{0}", element);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Метод для получения строки пробельных символов
        /// </summary>
        /// <returns>Строка пробельных символов</returns>
        public static string GetWhitespaceString()
        {
            return GetStringFromArray(arrWhitespace);
        }

        /// <summary>
        /// Метод для получения массива пробельных символов
        /// </summary>
        /// <returns>Массив пробельных символов</returns>
        public static char[] GetWhitespaceArray()
        {
            // Returns the shared static array itself, so a caller that changes it changes the
            // separators for every later call.
            return arrWhitespace;
        }

        /// <summary>
        /// Метод для получения строки символов пунктуации
        /// </summary>
        /// <returns>Строка символов пунктуации</returns>
        public static string GetPunctuationString()
        {
            return GetStringFromArray(arrPunctuation);
        }

        /// <summary>
        /// Метод для получения массива символов пунктуации
        /// </summary>
        /// <returns>Массив символов пунктуации</returns>
        public static char[] GetPunctuationArray()
        {
            return arrPunctuation;
        }

        /// <summary>
        /// Метод для возвращения строки математических символов
        /// </summary>
        /// <returns>Строка математических символов</returns>
        public static string GetMathString()
        {
            return GetStringFromArray(arrMath);
        }

        /// <summary>
        /// Метод для возвращения массива математических символов
        /// </summary>
        /// <returns>Массив математических символов</returns>
        public static char[] GetMathArray()
        {
            return arrMath;
        }

        /// <summary>
        /// Метод для получения строки скобок
        /// </summary>
        /// <returns>Строка скобок</returns>
        public static string GetBracketString()
        {
            return GetStringFromArray(arrBracket);
        }

        /// <summary>
        /// Метод для получения массива скобок
        /// </summary>
        /// <returns>Массив скобок</returns>
        public static char[] GetBracketArray()
        {
            return arrBracket;
        }

        /// <summary>
        /// Метод для получения строки кавычек
        /// </summary>
        /// <returns>Строка кавычек</returns>
        public static string GetQuoteString()
        {
            return GetStringFromArray(arrQuote);
        }

        /// <summary>
        /// Метод для получения массива кавычек
        /// </summary>
        /// <returns>Массив кавычек</returns>
        public static char[] GetQuoteArray()
        {
            return arrQuote;
        }

        /// <summary>
        /// Метод для получения строки символов
        /// </summary>
        /// <returns>Строка символов</returns>
        public static string GetSymbolString()
        {
            return GetStringFromArray(arrSymbol);
        }

        /// <summary>
        /// Метод для получения массива символов
        /// </summary>
        /// <returns>Массив символов</returns>
        public static char[] GetSymbolArray()
        {
            return arrSymbol;
        }

        /// <summary>
        /// Метод для получения строки разделителей
        /// слов
        /// </summary>
        /// <returns>Строка символов</returns>
        public static string GetInWordString()
        {
            return GetStringFromArray(arrInWord);
        }

        /// <summary>
        /// Метод для получения массива разделителей внутри слов
        /// </summary>
        /// <returns>Массив символов</returns>
        public static char[] GetInWordArray()
        {
            return arrInWord;
        }
    }
}
