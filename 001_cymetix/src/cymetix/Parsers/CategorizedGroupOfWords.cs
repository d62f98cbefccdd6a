/*
 * Holds a run of consecutive input words copied out as strings, together with the position of the
 * run's first word and the group list it belongs to. The position is the read position shifted by
 * an offset, and LastIndex and Count describe the span from there. ToString joins the words with
 * single spaces.
 */
using System.Collections.Generic;
using System.Text;

namespace cymetix.Parsers
{
	/// <summary>
	/// A Holder for list of words which was got from categorization output
	/// Thread Safety: Safe
	/// </summary>
	public class CategorizedGroupOfWords
	{
		public readonly int StartIndex;
		private List<string> words= new List<string>();
		private CategorizedGroupOfWordsList groupOfWordsList;
        /// <summary>
        /// Null until assigned through FoundCategories; the constructor never sets it.
        /// </summary>
        private Dictionary<int, bool> foundCategories;

        /// <summary>
        /// Reads words startingIndex through startingIndex + wordsCount - 1, so that range must lie
        /// inside inputWords. Example: startingIndex 2, wordsCount 3 and offSetStart 10 copy words
        /// 2 to 4 and give StartIndex 12 and LastIndex 14.
        /// </summary>
        public CategorizedGroupOfWords(CategorizedGroupOfWordsList groupOfWordsList, InputWordsList inputWords, int startingIndex, int wordsCount,int offSetStart)
		{
			StartIndex = startingIndex + offSetStart;
			GroupOfWordsList = groupOfWordsList;
			for (int i = 0; i < wordsCount; i++)
			{
				words.Add(inputWords[i + startingIndex].ToString()); 
			}
		}
		public CategorizedGroupOfWordsList GroupOfWordsList
		{
			get { return groupOfWordsList; }
			set { groupOfWordsList = value; }
		}
		public Dictionary<int, bool> FoundCategories
		{
			get { return foundCategories; }
			set { foundCategories = value; }
		}
		/// <summary>
		/// With no words this is StartIndex - 1.
		/// </summary>
		public int LastIndex
		{
			get { return StartIndex + words.Count - 1; }
		}
		public int Count
		{
			get { return words.Count; }
		}
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < words.Count; i++)
			{
				string word = words[i];
				sb.Append(word);
				if (i < words.Count - 1)
				{
					sb.Append(' ');
				}
			}
			return sb.ToString();
		}
	}
}
