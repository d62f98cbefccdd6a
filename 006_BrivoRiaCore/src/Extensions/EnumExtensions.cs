/*
 * Enum helpers: a bit test, a DescriptionAttribute lookup, enumeration of all values, and strict
 * and lenient parsing.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BrivoRia.Core.Extensions
{
    public static class EnumExtensions
    {
        /// <summary>
        /// Called as x.HasFlag(y), this binds to the built-in instance Enum.HasFlag. This body runs
        /// only when called as EnumExtensions.HasFlag(x, y).
        /// </summary>
        public static bool HasFlag(this Enum @enum, Enum flag)
        {
            if (@enum.GetType() != flag.GetType())
            {
                return false;
            }
            // Bits are taken from GetHashCode, which for an int-backed enum is its value. With
            // Read = 1 and Write = 2, the value 3 has Write because 3 & 2 == 2. Values of
            // different enum types give false, and a zero flag always matches.
            var flagValue = (uint)flag.GetHashCode();
            return (@enum.GetHashCode() & flagValue) == flagValue;
        }

        public static string GetDescription(this Enum enumValue)
        {
            // A combined or undefined value has no field with its ToString name, so GetField
            // returns null and the plain text is returned.
            var field = enumValue.GetType().GetField(enumValue.ToString());
            if (field != null)
            {
                var attribute = field.GetCustomAttributes(false).OfType<System.ComponentModel.DescriptionAttribute>().FirstOrDefault();
                return attribute != null ? attribute.Description : enumValue.ToString();
            }
            return enumValue.ToString();
        }

        public static IEnumerable<T> GetValues<T>()
        {
            return Enum.GetValues(typeof(T)).Cast<T>();
        }

        /// <summary>
        /// Case-insensitive; input that matches no name throws.
        /// </summary>
        public static T ParseEnum<T>(string value)
        {
            return (T)Enum.Parse(typeof(T), value, true);
        }

        /// <summary>
        /// Invalid text gives defaultValue, while a numeric string parses even when no member has
        /// that value. A non-enum T throws ArgumentException.
        /// </summary>
        public static T TryParseEnum<T>(string value, bool ignoreCase, T defaultValue) where T : struct, IConvertible
        {
            if (typeof(T).IsEnum)
            {
                T result;
                if (!Enum.TryParse(value, ignoreCase, out result))
                {
                    result = defaultValue;
                }
                return result;
            }
            else
            {
                throw new ArgumentException("Generic Type should be enum");
            }
        }
    }
}
