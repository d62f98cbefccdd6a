/*
 * Data holder for one token cut from a string: its text, where it sits in the source, and its
 * sequence number, as filled in by StringExtensions.SplitString.
 */
namespace BrivoRia.Core.Entities
{
    public class WordPart
    {
        private string _word;
        private int _startPos;
        private int _finishPos;
        private int _order;

        public string Word
        {
            get { return _word; }
            set { _word = value; }
        }

        public int StartPos
        {
            get { return _startPos; }
            set { _startPos = value; }
        }

        /// <summary>
        /// As SplitString sets it, FinishPos is exclusive, so FinishPos - StartPos equals
        /// Word.Length.
        /// </summary>
        public int FinishPos
        {
            get { return _finishPos; }
            set { _finishPos = value; }
        }

        public int Order
        {
            get { return _order; }
            set { _order = value; }
        }
    }
}
