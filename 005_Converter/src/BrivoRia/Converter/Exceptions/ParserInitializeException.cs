/*
 * Exception for failures while setting up a parser, carrying a message and, optionally, the
 * underlying cause.
 */
using System;

namespace BrivoRia.Converter.Exceptions
{
    public class ParserInitializeException : Exception
    {
        public ParserInitializeException(string message)
            : base(message)
        {
        }

        public ParserInitializeException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
