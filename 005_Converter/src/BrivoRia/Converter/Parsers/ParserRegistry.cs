/*
 * Holds one shared list of number parsers in fixed order, the decimal parser before the fraction
 * parser, and returns it as is. Each parser turns a string into a double and reports whether it
 * succeeded.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace BrivoRia.Converter.Parsers
{
    /// <summary>
    /// Разборщики числовых строк в порядке их применения.
    /// </summary>
    internal static class ParserRegistry
    {
        private static readonly List<IUnitStringParser> _parsers = new List<IUnitStringParser>
        {
            new DecimalParser(),
            new FractionParser()
        };

        public static IEnumerable<IUnitStringParser> GetParsers()
        {
            return _parsers;
        }

        /// <summary>
        /// Десятичное число с точкой или с разделителем текущей культуры.
        /// </summary>
        private sealed class DecimalParser : IUnitStringParser
        {
            public bool TryParseValue(string valueStr, out double value)
            {
                // Invariant culture is tried first, so "1.5" gives 1.5 under any culture.
                // NumberStyles.Float allows no thousands separator, so "1,5" fails there and is
                // then read with the current culture, giving 1.5 where the comma is the decimal
                // separator.
                return double.TryParse(valueStr, NumberStyles.Float, CultureInfo.InvariantCulture, out value)
                    || double.TryParse(valueStr, NumberStyles.Float, CultureInfo.CurrentCulture, out value);
            }
        }

        /// <summary>
        /// Дробь вида "3/4" или "1 1/2".
        /// </summary>
        private sealed class FractionParser : IUnitStringParser
        {
            public bool TryParseValue(string valueStr, out double value)
            {
                value = 0.0;
                if (valueStr == null)
                    return false;

                // Splitting on spaces with empty entries removed gives two parts for "1 1/2" and
                // one for "3/4"; three or more parts are rejected.
                string[] parts = valueStr.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length == 0 || parts.Length > 2)
                    return false;

                string[] fraction = parts[parts.Length - 1].Split('/');
                double whole = 0, numerator, denominator;
                if (fraction.Length != 2
                    || (parts.Length == 2 && !double.TryParse(parts[0], NumberStyles.Integer, CultureInfo.InvariantCulture, out whole))
                    || !double.TryParse(fraction[0], NumberStyles.Integer, CultureInfo.InvariantCulture, out numerator)
                    || !double.TryParse(fraction[1], NumberStyles.Integer, CultureInfo.InvariantCulture, out denominator)
                    || denominator == 0)
                    return false;

                // For "1 1/2" the whole part is 1, the numerator 1 and the denominator 2, so the
                // value is 1.5. For "3/4" the whole part stays 0 and the value is 0.75. A zero
                // denominator was already rejected above.
                value = whole + numerator / denominator;
                return true;
            }
        }
    }
}
