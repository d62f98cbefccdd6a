namespace BrivoRia.Dictionaries.Entity
{
	/// <summary>
	/// Settings for building vocabularies from raw product data: separator sets, length limits,
	/// fuzzy-matching switches with their thresholds, and display and edit context. The constructor
	/// gives every default.
	/// </summary>
	public class DictionarySettings
	{
		// WordSeparators
		public string WordSeparatorsString { get; set; }
		/// <summary>
		/// The string is split into its characters on every read, so each call returns a new array.
		/// A null WordSeparatorsString throws here, and an empty one yields an empty array.
		/// </summary>
		public char[] WordSeparators { get { return WordSeparatorsString.ToCharArray(0, WordSeparatorsString.Length); } }

		// NumericSeparators
		public string NumericSeparatorsString { get; set; }
		/// <summary>
		/// Same rule as WordSeparators: a new array on each read, and it throws if the string was
		/// set to null.
		/// </summary>
		public char[] NumericSeparators { get { return NumericSeparatorsString.ToCharArray(0, NumericSeparatorsString.Length); } }

		// AttributesNameSeparators
		public string AttributesNameSeparatorsString { get; set; }
		/// <summary>
		/// Built per read from AttributesNameSeparatorsString, like the other separator arrays.
		/// </summary>
		public char[] AttributesNameSeparators { get { return AttributesNameSeparatorsString.ToCharArray(0, AttributesNameSeparatorsString.Length); } }

		// AttributesValueSeparators
		public string AttributesValueSeparatorsString { get; set; }
		/// <summary>
		/// Built per read from AttributesValueSeparatorsString, like the other separator arrays.
		/// </summary>
		public char[] AttributesValueSeparators { get { return AttributesValueSeparatorsString.ToCharArray(0, AttributesValueSeparatorsString.Length); } }

		// Word min letters
		public byte MinLetter { get; set; }

		// Word max letters
		public byte MaxLetter { get; set; }

		// Is word with numeric
		public bool IsWithNumeric { get; set; }

		public bool IsFirstZereo { get; set; }

		public bool IsAlphaNumeric { get; set; }

		// Use min numeric length
		public bool UseMinNumberLength { get; set; }

		// Use max numeric length
		public bool UseMaxNumberLength { get; set; }

		// Max numeric units length
		public byte MaxExpressionLength { get; set; }

		// Min numeric units length
		public byte MinExpressionLength { get; set; }

		// Max attribute length
		public byte MaxAttributeLength { get; set; }

		// Min attribute length
		public byte MinAttributeLength { get; set; }

		// Max attribute value length
		public byte MaxAttrValueLength { get; set; }

		// Min attribute value length
		public byte MinAttrValueLength { get; set; }

		// Numeric's name has numeric
		public bool NameHasNumeric { get; set; }

		// Use only attributes value in the Numeric settings
		public bool UseOnlyNumericAttrValue { get; set; }

		// Use only attributes value in the Text settings
		public bool UseOnlyTextAttrValue { get; set; }

		// Indicates whether to use Soundex algorithm
		public bool IsSoundex { get; set; }

		// Indicates whether to use JaroWinkler algorithm
		public bool IsJaroWinkler { get; set; }

		// Indicates whether to use Levenstein algorithm
		public bool IsLevenstein { get; set; }

		// Indicates whether to use Porter algorithm
		public bool IsPorter { get; set; }

		// Indicates whether to use Metaphone3 algorithm
		public bool IsMetaphone3 { get; set; }

		// Indicates whether to use NumericMatch algorithm
		public bool IsNumericMatch { get; set; }

		// Indicates whether to use NumericExpression algorithm
		public bool IsNumericExpression { get; set; }

		// Indicates whether to use JaroWinkler algorithm
		public bool IsJaroWinklerN { get; set; }

		// Indicates whether to use Soundex algorithm
		public bool IsSoundexN { get; set; }

		public bool IsIncludeAttributeName { get; set; }

		/// <summary>
		/// Each double below is the threshold for the algorithm flag of the matching name. The
		/// defaults are mostly 0.92, Soundex and SoundexN are 1.00, Metaphone3W is 0.5 and
		/// NumericExpression is 0.7.
		/// </summary>
		public double Soundex { get; set; }
		public double SoundexN { get; set; }
		public double JaroWinklerW { get; set; }
		public double Levenstein { get; set; }
		public double Metaphone3W { get; set; }
		public double JaroWinklerN { get; set; }

		public double NumericMatch { get; set; }
		public double NumericExpression { get; set; }

		public bool IsMultiline { get; set; }
		public int MaxRawDataRowHeight { get; set; }

		/// <summary>
		/// This is a public field, not a property, so any code that reflects over or binds to
		/// properties will not see it. It is left false by the constructor.
		/// </summary>
		public bool SaveRelation;

		public int MaxUsedTogetherWord { get; set; }

		// Is show Word before run search
		public bool IsShowBefore { get; set; }

		// Is show Word after run search
		public bool IsShowAfter { get; set; }

		// How many characters before need to show
		public int NumCharactersShowBefore { get; set; }

		// How many characters after need to show
		public int NumCharactersShowAfter { get; set; }

		public bool IsEditBefore { get; set; }

		public bool IsEditAfter { get; set; }

		// How many characters can be edit before
		public int NumCharactersEditBefore { get; set; }

		// How many characters can be edit after
		public int NumCharactersEditAfter { get; set; }

		public bool IsWordSearch { get; set; }

		public bool IsNumericSearch { get; set; }

		public bool IsRegexpSearch { get; set; }

		public bool IsAttributeSearch { get; set; }
		public DictionarySettings()
		{
			// MaxLetter is a byte, so word-length limits are capped at 255. The 250 default stays
			// under that cap.
			MaxLetter = 250;
			// Space is the first character of each separator set. The numeric and attribute sets
			// also split on 'X' and 'x' (only upper-case 'X' for values), so a size such as 10x20
			// breaks into its numbers.
			WordSeparatorsString = " /.[]()'`‘’“”−–-_*+:,";
			NumericSeparatorsString = " X x/.[]{}()'–—‑`‘’\"“”′″″″-_*+:,;";
			AttributesNameSeparatorsString = " X x/.[]{}()'–—‑`‘’\"“”′″″″-_*+=<>:,;";
			AttributesValueSeparatorsString = " X/[]{}()'–‑`‘’“”′″″″-_*+=:,;";
			// IsMultiline is set again further down to the same value, so only the later
			// assignment counts.
			IsMultiline = true;
			// With these defaults, JaroWinkler is the only matching algorithm enabled.
			IsJaroWinkler = true;
			IsLevenstein = false;
			IsMetaphone3 = false;
			IsSoundex = false;
			IsPorter = false;
			IsNumericMatch = false;
			IsNumericExpression= false;
			IsJaroWinklerN= false;
			IsSoundexN = false;
			IsIncludeAttributeName = false;
			UseOnlyTextAttrValue = false;
			UseOnlyNumericAttrValue = false; 
			MinLetter = 3;
			IsWithNumeric = false;
			IsWordSearch = true;
			IsNumericSearch = false;
			IsRegexpSearch = false;
			IsAlphaNumeric = true;
			IsFirstZereo = true;
			Metaphone3W = 0.5;
			JaroWinklerW = 0.92;
			Levenstein = 0.92;
			JaroWinklerN = 0.92;
			NumericMatch = 0.92;
			Soundex = 1.00;
			SoundexN = 1.00;
			NumericExpression = 0.7;

			// MinAttrValueLength, MinAttributeLength, Min/MaxExpressionLength and the
			// Use*NumberLength flags are not set here and start at 0 or false.
			MaxAttrValueLength = 50;
			MaxAttributeLength = 50;
			IsMultiline = true;
			MaxRawDataRowHeight = 150;

			// Defaults to 1, so only single words are taken unless this is raised.
			MaxUsedTogetherWord = 1;

			IsShowAfter = true;
			IsShowBefore = true;
			NumCharactersShowAfter = 25;
			NumCharactersShowBefore = 25;

			IsEditBefore = true;
			IsEditAfter = true;
			NumCharactersEditBefore = 50;
			NumCharactersEditAfter = 50;
		}
	}
}
