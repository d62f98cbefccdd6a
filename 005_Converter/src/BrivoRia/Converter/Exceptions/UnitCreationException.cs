/*
 * Exception for failures creating a unit, carrying only a message.
 */
using System;

namespace BrivoRia.Converter.Exceptions
{
    public class UnitCreationException : Exception
    {
        public UnitCreationException(string message)
            : base(message)
        {
        }
    }
}
