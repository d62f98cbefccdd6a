using System;
using System.Globalization;

namespace BrivoRia.Data
{
    /// <summary>
    /// Whether a value is a number: a numeric type, or text that parses as a number.
    /// </summary>
    internal static class NumberUtils
    {
        public static bool IsNumber(object value)
        {
            // Null and DBNull are not numbers.
            if (value == null || value == DBNull.Value)
            {
                return false;
            }
            switch (Type.GetTypeCode(value.GetType()))
            {
                case TypeCode.Byte:
                case TypeCode.SByte:
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int32:
                case TypeCode.UInt32:
                case TypeCode.Int64:
                case TypeCode.UInt64:
                case TypeCode.Single:
                case TypeCode.Double:
                case TypeCode.Decimal:
                    return true;
                // Text is parsed with NumberStyles.Float in the invariant culture, so "1.5e3" and
                // " -2 " count but "1,000" and "1,5" do not.
                case TypeCode.String:
                    double number;
                    return double.TryParse((string)value, NumberStyles.Float, CultureInfo.InvariantCulture, out number);
                // Boolean, Char, DateTime and all other types are not numbers.
                default:
                    return false;
            }
        }
    }
}
