/*
 * Exception for a parse failure that keeps an integer position next to its message and exposes it
 * read-only.
 */
using System;

namespace System.Linq.Dynamic
{
    public sealed class ParseException : Exception
    {
        private int position;

        public ParseException(string message, int position)
            : base(message)
        {
            this.position = position;
        }

        public int Position
        {
            get
            {
                return position;
            }
        }

        public override string ToString()
        {
            // Puts Message and the stored position into the format string that the call returns.
            return string.Format(u.fb(-680593956), (object)Message, (object)position);
        }
    }
}
