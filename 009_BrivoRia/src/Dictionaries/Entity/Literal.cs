/*
 * Holds a word together with character-class flags computed when the word is assigned. Setting
 * Word scans every character once and sets flags for digits, numbers, letters, symbols,
 * punctuation, whitespace, case and control characters. It also checks the first character for a
 * zero or an uppercase letter, and the last for a comma or colon. The read-only properties return
 * those flags.
 */
using System;

namespace BrivoRia.Dictionaries.Entity
{
	/// <summary>
	/// класс описывает слово с некоторыми дополнительными характеристиками
	/// </summary>
	public class Literal
	{

		#region Закрытые переменные

		private String word;

		private bool isDigit;

		private bool isNumber;

		private bool isLetter;

		private bool isSymbol;

		private bool isWhiteSpace;

		private bool isPunctuation;

		private bool isFirstUpper;

		private bool isUpper;

		private bool isLower;

		private bool isControl;

		private bool isFirstZerro;

		private bool isLastColon;

		private bool isLastComa;


		#endregion

		#region Свойства

		public String Word
		{
			get
			{
				return word;
			}

			// Each flag is only ever set to true here, and none is cleared. A null or empty string
			// throws, because the first and last characters are read before the loop. Example:
			// "Abc," sets IsFirstUpper, IsLastComa, IsUpper, IsLower, IsLetter and IsPunctuation.
			set
			{
				word = value;

				if (word[0] == '0')
				{
					isFirstZerro = true;
				}

				if (char.IsUpper(word[0]))
				{
					isFirstUpper = true;
				}

				if (word[word.Length - 1] == ',')
				{
					isLastComa = true;
				}

				if (word[word.Length - 1] == ':')
				{
					isLastColon = true;
				}

				for (int i = 0; i < word.Length; i++)
				{
					if (char.IsUpper(word[i]))
					{
						isUpper = true;
					}

					// IsNumber also accepts other Unicode numeric characters such as fractions
					// like ½, while IsDigit accepts only decimal digits.
					if (char.IsNumber(word[i]))
					{
						isNumber = true;
					}

					if (char.IsDigit(word[i]))
					{
						isDigit = true;
					}

					if (char.IsLetter(word[i]))
					{
						isLetter = true;
					}

					if (char.IsSymbol(word[i]))
					{
						isSymbol = true;
					}

					if (char.IsPunctuation(word[i]))
					{
						isPunctuation = true;
					}

					if (char.IsWhiteSpace(word[i]))
					{
						isWhiteSpace = true;
					}

					if (char.IsLower(word[i]))
					{
						isLower = true;
					}

					if (char.IsControl(word[i]))
					{
						isControl = true;
					}


				}
			}
		}

		public bool IsDigit
		{
			get
			{
				return isDigit;
			}
		}

		public bool IsNumber
		{
			get
			{
				return isNumber;
			}
		}

		public bool IsLetter
		{
			get
			{
				return isLetter;
			}
		}

		public bool IsSymbol
		{
			get
			{
				return isSymbol;
			}
		}

		public bool IsWhiteSpace
		{
			get
			{
				return isWhiteSpace;
			}
		}

		public bool IsPunctuation
		{
			get
			{
				return isPunctuation;
			}
		}

		public bool IsFirstUpper
		{
			get
			{
				return isFirstUpper;
			}
		}
		public bool IsUpper
		{
			get
			{
				return isUpper;
			}
		}

		public bool IsLower
		{
			get
			{
				return isLower;
			}
		}

		public bool IsControl
		{
			get
			{
				return isControl;
			}
		}

		public bool IsFirstZerro
		{
			get
			{
				return isFirstZerro;
			}
		}

		public bool IsLastColon
		{
			get
			{
				return isLastColon;
			}
		}

		public bool IsLastComa
		{
			get
			{
				return isLastComa;
			}
		}
		#endregion

		#region Конструкторы
		/// <summary>
		/// Leaves Word null and every flag false until Word is assigned.
		/// </summary>
		public Literal()
		{

		}

		public Literal(string str)
		{
			Word = str;
		}

		#endregion

	}
}
