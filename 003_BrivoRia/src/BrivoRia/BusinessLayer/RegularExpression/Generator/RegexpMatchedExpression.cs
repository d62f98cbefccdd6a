/*
 * Holds one match record: a position, the BaseRegularExpression involved, the text it matched and
 * a flag named IsEqual. It has no logic of its own, and callers fill and read it only through its
 * properties.
 */
using System.Xml.Serialization;
using BrivoRia.BusinessLayer.RegularExpression.Generator;

namespace BrivoRia.BusinessLayer.RegularExpression.Generator
{
    public class RegexpMatchedExpression
    {
        private int _position;
        private BaseRegularExpression _expression;
        private string _matchedResult;
        private bool _isEqual;

        /// <summary>
        /// Leaves Position at 0, IsEqual false and both references null until a caller sets them.
        /// </summary>
        public RegexpMatchedExpression() { }

        public int Position
        {
            get { return _position; }
            set { _position = value; }
        }

        public BaseRegularExpression Expression
        {
            get { return _expression; }
            set { _expression = value; }
        }

        public string MatchedResult
        {
            get { return _matchedResult; }
            set { _matchedResult = value; }
        }

        public bool IsEqual
        {
            get { return _isEqual; }
            set { _isEqual = value; }
        }
    }
}
