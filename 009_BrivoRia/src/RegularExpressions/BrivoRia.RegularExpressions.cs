/*
 * Pairs a matched literal with its start position and an optional regular-expression record, and
 * derives the word text, the index of its last character and the expression text from them.
 */
namespace BrivoRia.RegularExpressions
{
    public class WordTokens
    {
        public BrivoRia.Dictionaries.Entity.Literal TokenStr { get; set; }
        public int Position { get; set; }
        public string Word
        {
            get
            {
                return TokenStr.Word;
            }
        }
        public int NextPosition
        {
            get
            {
                // Points at the word's last character, not the one after it: position 4 with "cat"
                // gives 4 + 3 - 1 = 6.
                return Position + Word.Length - 1;
            }
        }

        public BrivoRia.Storage.MsSqlStorage.Regexp BaseRegexp { get; set; }
        public string Expression
        {
            get
            {
                // A missing record yields an empty expression rather than null.
                if (BaseRegexp == null)
                {
                    return "";
                }
                else
                {
                    return BaseRegexp.Expression;
                }
            }
        }

        public int RegexpChilds { get; set; }
        public byte RegexpPriority { get; set; }

        public WordTokens()
        {
            // Starts with empty objects, so Word and Expression read from new instances rather
            // than null references.
            TokenStr = new BrivoRia.Dictionaries.Entity.Literal();
            BaseRegexp = new BrivoRia.Storage.MsSqlStorage.Regexp();
        }

        public WordTokens(BrivoRia.Dictionaries.Entity.Literal tokenStr, int position, BrivoRia.Storage.MsSqlStorage.Regexp baseRegexp)
        {
            TokenStr = tokenStr;
            BaseRegexp = baseRegexp;
            Position = position;
        }
    }
}
