namespace cymetix.Parsers
{
	/// <summary>
	/// Input Word needed in parsing
	/// Thread Safety:Not Safe
	/// </summary>
	public class InputWord
	{
		private readonly string word;
		public readonly int LineNumber;
		private bool used;

		public InputWord(string word, int lineNumber)
		{
			this.word = word;
			this.LineNumber = lineNumber;
		}

		/// <summary>
		/// Starts false. IsRangeUsed on InputWordsList reads this flag.
		/// </summary>
		public bool Used
		{
			get { return used; }
			set { used = value; }
		}
		public override string ToString()
		{
			return word;
		}
	}
}
