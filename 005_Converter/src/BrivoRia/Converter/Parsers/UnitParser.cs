/*
 * Parses a value string by trying each parser in the order ParserRegistry.GetParsers yields them;
 * the first one that succeeds supplies the value.
 */
using System;
using BrivoRia.Converter.Exceptions;

namespace BrivoRia.Converter.Parsers
{
    public static class UnitParser
    {
        public static bool TryParse(string valueStr, out double value)
        {
            value = 0.0;

            foreach (var item in ParserRegistry.GetParsers())
            {
                double newValue;
                if (item.TryParseValue(valueStr, out newValue))
                {

                    value = newValue;
                    return true;
                }
            }

            // No parser accepted the string, so the value stays 0.0.
            return false;
        }
    }
}
