using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace gardelio.StringHelper
{
    /// <summary>
    /// String routines shared by the matcher, the field formatters and the file tables.
    /// </summary>
    public static class StringHelper
    {
        private static char[] allWhiteSpaces;

        /// <summary>
        /// First letter of every word: "International Business Machines" gives "IBM".
        /// </summary>
        public static string GetAcronym(string s)
        {
            StringBuilder acronym = new StringBuilder();
            bool wordStart = true;
            foreach (char c in s)
            {
                if (char.IsLetterOrDigit(c))
                {
                    if (wordStart)
                    {
                        acronym.Append(c);
                    }
                    wordStart = false;
                }
                else
                {
                    wordStart = true;
                }
            }
            return acronym.ToString();
        }

        /// <summary>
        /// Every character that char.IsWhiteSpace accepts.
        /// </summary>
        public static char[] GetAllWhiteSpaces()
        {
            if (allWhiteSpaces == null)
            {
                List<char> list = new List<char>();
                for (int c = char.MinValue; c <= char.MaxValue; c++)
                {
                    if (char.IsWhiteSpace((char)c))
                    {
                        list.Add((char)c);
                    }
                }
                allWhiteSpaces = list.ToArray();
            }
            return (char[])allWhiteSpaces.Clone();
        }

        /// <summary>
        /// Position of word in text where it stands as a whole word (bounded by the text's ends or
        /// by characters that are not letters or digits), or -1.
        /// </summary>
        public static int IndexOfWholeWord(string text, string word)
        {
            if (string.IsNullOrEmpty(word))
            {
                return -1;
            }
            int start = text.IndexOf(word, StringComparison.Ordinal);
            while (start >= 0)
            {
                int end = start + word.Length;
                bool leftOk = start == 0 || !char.IsLetterOrDigit(text[start - 1]);
                bool rightOk = end == text.Length || !char.IsLetterOrDigit(text[end]);
                if (leftOk && rightOk)
                {
                    return start;
                }
                start = text.IndexOf(word, start + 1, StringComparison.Ordinal);
            }
            return -1;
        }

        /// <summary>
        /// The UTF-16 code units of the string, two bytes per char.
        /// </summary>
        public static byte[] SerizalizeString(string value)
        {
            byte[] buffer = new byte[value.Length * sizeof(char)];
            Buffer.BlockCopy(value.ToCharArray(), 0, buffer, 0, buffer.Length);
            return buffer;
        }

        /// <summary>
        /// Reads size bytes written by SerizalizeString from the stream into buffer and returns the
        /// string. A buffer that already holds the bytes is used as it is when the stream has none.
        /// </summary>
        public static string DeserizalizeString(Stream stream, int size, byte[] buffer)
        {
            int read = 0;
            while (read < size)
            {
                int count = stream.Read(buffer, read, size - read);
                if (count <= 0)
                {
                    break;
                }
                read += count;
            }
            char[] chars = new char[size / sizeof(char)];
            Buffer.BlockCopy(buffer, 0, chars, 0, chars.Length * sizeof(char));
            return new string(chars);
        }
    }
}
