/*
 * Exception type that adds no members beyond its parameterless and message-only constructors.
 */
using System;

namespace BrivoRia.Core.Exeptions
{
    public class WrongPasswordException : Exception
    {
        public WrongPasswordException()
            : base()
        { }

        public WrongPasswordException(string message)
            : base(message)
        {
        }
    }
}
