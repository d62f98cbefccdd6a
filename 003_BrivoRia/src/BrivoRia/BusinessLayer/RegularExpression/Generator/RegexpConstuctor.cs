using System.Collections.Generic;
using System.Text;
namespace BrivoRia.BusinessLayer.RegularExpression.Generator
{
    public static class RegexpConstuctor
    {
        // Вставка группы символов от позиции до конца регулярного выражения.
        // Группа символов - это заключение регулярного выражения в круглые скобки.
        public static string MakeGroup(string reg, int begin = 0, int end = 0)
        {
            reg = reg.Insert(begin, "(");
            // end is a position in the original string. The "(" moves it one place right, hence
            // +1; zero means wrap to the end, so a group can never close at position zero.
            // Example: "abc", begin 0, end 2 gives "(ab)c".
            end = end == 0 ? reg.Length : end + 1;
            reg = reg.Insert(end, ")");
            return reg;
        }

        // Вставка захватывающей группы символов от позиции до конца регулярного выражения.
        // Именованная группа символов - это заключеение регулярного выражения в круглые скобки
        // предваренные ?<capture>.
        public static string MakeCaptureGroup(string reg, string capture, int begin = 0, int end = 0)
        {
            reg = reg.Insert(begin, "(?<");
            reg = reg.Insert(begin + 3, capture);
            reg = reg.Insert(begin + 3 + capture.Length, ">");
            // The prefix "(?<" + capture + ">" moves the old end by 4 + capture.Length. Example:
            // "abc", capture "n", end 2 gives "(?<n>ab)c".
            end = end == 0 ? reg.Length : end + 4 + capture.Length;
            reg = reg.Insert(end, ")");
            return reg;
        }

        // Вставка не захватывающей группы символов от позиции до конца регулярного выражения.
        // Не захватывающая группа символов - это заключение регулярного выражения в круглые скобки
        // предваренные ?:.
        public static string MakeNoncapturingGroup(string reg, int begin = 0, int end = 0)
        {
            reg = reg.Insert(begin, "(?:");
            // "(?:" moves the old end three places right. Example: "abc", end 2 gives "(?:ab)c".
            end = end == 0 ? reg.Length : end + 3;
            reg = reg.Insert(end, ")");
            return reg;
        }

        // Добавление квантификатора к последнему элементу внутри группы символов
        // {min,max} - min и max диапазон количества повторений,
        public static string AddQuantifiers(string reg, int end = 0, int min = 0, int max = 0)
        {
            // Zero end means the quantifier goes at the end of the string.
            int regEnd = end == 0 ? reg.Length : end;
            // With min and max both zero, or end past the string, the input is returned unchanged.
            if ((min == max && min == 0) || regEnd > reg.Length)
            {
                return reg;
            }
            // Equal counts give "{n}", max zero gives an open range "{min,}", otherwise
            // "{min,max}". Example: min 2, max 5 gives "{2,5}".
            if (min == max)
            {
                reg = reg.Insert(regEnd, "{" + string.Format("{0}", min) + "}");
            }
            else if (max == 0)
            {
                reg = reg.Insert(regEnd, "{" + string.Format("{0},", min) + "}");
            }
            else
            {
                reg = reg.Insert(regEnd, "{" + string.Format("{0},{1}", min, max) + "}");
            }
            return reg;
        }

        // Конструктор выражения "равно слову" (\bconst\b)
        public static string MakeWordLimiter(string reg, int begin = 0, int end = 0)
        {
            reg = reg.Insert(begin, @"\b");
            // The opening "\b" adds two characters, so the old end moves by 2. Example: "abc", end
            // 2 gives "\bab\bc".
            end = end == 0 ? reg.Length : end + 2;
            reg = reg.Insert(end, @"\b");
            return reg;
        }

        // Обработка специальных символов '^', '$', '.', '*', '+', '?', '(', ')', '%', '{', '[', '|'
        // при создании регулярного выражения.
        public static string AddEscapeCharacter(string reg)
        {
            var indexOf = 0;
            var index = 0;
            foreach (var symbol in RegexpSymbolsCatalog.GetSpecSymbolArray())
            {
                index = 0;
                while (index < reg.Length)
                {
                    indexOf = reg.IndexOf(symbol, index);
                    if (indexOf > -1)
                    {
                        reg = reg.Insert(indexOf, @"\");
                        // The search resumes beyond the inserted backslash and the symbol, so one
                        // symbol is not escaped again.
                        index = indexOf + 2;
                    }
                    else
                    {
                        // No more occurrences, so the loop ends for this symbol.
                        index = reg.Length;
                    }
                }
            }
            return reg;
        }

        // Генерация функции "или"
        // variants - список вариантов
        public static string MakeOrFunction(List<string> variants)
        {
            var reg = new StringBuilder();
            int index = 0;
            // The list must hold at least one item, since the last one is read after the loop. A
            // single item is returned without '|'. Example: "a","b","c" gives "a|b|c".
            for (; index < variants.Count - 1; index++)
            {
                reg.Append(variants[index]);
                reg.Append('|');
            }
            reg.Append(variants[index]);
            return reg.ToString();
        }

        // Вставка группы символов регулярного выражения insertExp в основное выражение.
        // Группа символов - это заключение регулярного выражения в круглые скобки
        public static string AddGroup(string reg, string insertExp, int begin = 0)
        {
            reg = reg.Insert(begin, "(");
            reg = reg.Insert(begin + 1, insertExp);
            reg = reg.Insert(begin + 1 + insertExp.Length, ")");
            return reg;
        }

        // Вставка захватывающей группы символов в основное регулярное выражение.
        // Именованная группа символов - это заключеение регулярного выражения в круглые скобки
        // предваренные ?<capture>.
        public static string AddCaptureGroup(string reg, string capture, string insertExp, int begin = 0)
        {
            reg = reg.Insert(begin, "(?<");
            reg = reg.Insert(begin + 3, capture);
            reg = reg.Insert(begin + 3 + capture.Length, ">");
            reg = reg.Insert(begin + 4 + capture.Length, insertExp);
            reg = reg.Insert(begin + 4 + capture.Length + insertExp.Length, ")");
            return reg;
        }

        // Вставка не захватывающей группы символов в основное регулярное выражение.
        // Не захватывающая группа символов - это заключение регулярного выражения в круглые скобки
        // предваренные ?:.
        public static string AddNoncapturingGroup(string reg, string insertExp, int begin = 0)
        {
            reg = reg.Insert(begin, "(?:");
            reg = reg.Insert(begin + 3, insertExp);
            reg = reg.Insert(begin + 3 + insertExp.Length, ")");
            return reg;
        }

        // Вставка модификатора регистра строки. Вставка происходит в начале регулярного выражения.
        // modifierCase - добавляет модификатор (?i - игнорировать регистр, (?-i - чувствительный к регистру)
        public static string AddModifierCase(string reg, bool modifierCase, int begin = 0)
        {
            // true makes the match case-sensitive with "(?-i)", false ignores case with "(?i)".
            reg = reg.Insert(begin, modifierCase ? "(?-i)" : "(?i)");
            return reg;
        }

        // Проверка модификатора
        public static bool IsModifierCase(string reg)
        {
            // This checks only the very start of the string, not a modifier at another position.
            return reg.StartsWith("(?-i)") || reg.StartsWith("(?i)");
        }

        // Проверка, что установлен модификатор (?i) - игнорировать регистр
        public static bool IsModifierIgnoreCase(string reg)
        {
            return reg.StartsWith("(?i)");
        }

        // Проверка, что установлен модификатор (?-i) - чувствительный к регистру
        public static bool IsModifierMatchCase(string reg)
        {
            return reg.StartsWith("(?-i)");
        }

        // Удаление модификатора регистра строки (?i - игнорировать регистр, (?-i - чувствительный к регистру)
        public static string RemoveModifierCase(string reg, int begin = 0)
        {
            // The modifier is removed only when it starts exactly at begin, and only one modifier
            // is removed.
            if (reg.IndexOf("(?i)", begin, System.StringComparison.OrdinalIgnoreCase) == begin)
            {
                reg = reg.Remove(begin, 4);
            }
            else if (reg.IndexOf("(?-i)", begin, System.StringComparison.OrdinalIgnoreCase) == begin)
            {
                reg = reg.Remove(begin, 5);
            }
            return reg;
        }
        // Объединение регулярных выражений с использованием группы символов
        public static string MergeExpressionByGroup(string firstExpression, string secondExpression)
        {
            // Each part is wrapped in its own group. Example: "a" and "b" give "(a)(b)".
            return AddGroup(string.Empty, firstExpression, 0)
                       + AddGroup(string.Empty, secondExpression, 0);
        }

        // Объединение регулярных выражений
        public static string MergeExpressionWithoutGroup(string firstExpression, string secondExpression)
        {
            return firstExpression + secondExpression;
        }

        // Объединение регулярных выражений c окружением с использованием группы символов 
        public static string AddBorderByGroup(string prefixExpression, string mainExpression, string suffixExpression)
        {
            // Example: "x", "a", "y" give "(x)(a)(y)".
            return AddGroup(string.Empty, prefixExpression, 0)
                       + AddGroup(string.Empty, mainExpression, 0)
                       + AddGroup(string.Empty, suffixExpression, 0);
        }

        // Объединение регулярных выражений c окружением
        public static string AddBorderWithoutGroup(string prefixExpression, string mainExpression, string suffixExpression)
        {
            return prefixExpression + mainExpression + suffixExpression;
        }
    }
}
