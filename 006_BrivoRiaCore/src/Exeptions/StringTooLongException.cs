/*
 * Exception type that carries only a caller-supplied message.
 */
using System;

namespace BrivoRia.Core.Exeptions
{
    public class StringTooLongException : Exception
    {
        public StringTooLongException(string message)
            : base(message)
        {}
    }
}
