/*
 * Parses text into a double with the current culture, and on failure retries after swapping the
 * decimal separator between comma and dot; the static delimiter field only decides which swap is
 * tried first.
 */
using System;

namespace BrivoRia.BusinessLayer.Helper
{
	public static class DoubleHelper
	{
		static LastSuccessfullParsingDecimalDelimiter decimalDelimiter = LastSuccessfullParsingDecimalDelimiter.Undefined;

		/// <summary>
		/// Tried only when a comma exists before the last character; every comma becomes a dot.
		/// </summary>
		private static Boolean TryParseWithCommaAsDelimiter(string value, out double newValue)
		{
			var indexComma = value.IndexOf(',');

			if (indexComma >= 0 && value.Length > indexComma + 1 && double.TryParse(value.Replace(',', '.'), out newValue))
				return true;

			newValue = -1;
			return false;
		}

		private static Boolean TryParseWithDotAsDelimiter(string value, out double newValue)
		{
			var indexDot = value.IndexOf('.');

			if (indexDot >= 0 && value.Length > indexDot + 1 && double.TryParse(value.Replace('.', ','), out newValue))
				return true;

			newValue = -1;
			return false;
		}

		/// <summary>
		/// On total failure returns false with -1, which is also a valid number, so callers must
		/// check the return value.
		/// </summary>
		public static bool TryParse(string inputValue, out double outputValue)
		{
			var success = true;

			if (!double.TryParse(inputValue, out outputValue))
			{
				switch (decimalDelimiter)
				{
					case LastSuccessfullParsingDecimalDelimiter.ReplaceDotWithComma:
						if (!TryParseWithDotAsDelimiter(inputValue, out outputValue) && !TryParseWithCommaAsDelimiter(inputValue, out outputValue))
						{
							success = false;
							outputValue = -1;
						}
						break;

					default:
						if ((!TryParseWithCommaAsDelimiter(inputValue, out outputValue)) && (!TryParseWithDotAsDelimiter(inputValue, out outputValue)))
						{
							success = false;
							outputValue = -1;
						}
						break;
				}
			}

			return success;
		}
	}
}
