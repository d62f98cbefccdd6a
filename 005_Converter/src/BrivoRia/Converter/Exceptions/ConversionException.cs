/*
 * Exception for conversion failures, carrying a message and, optionally, the exception that caused
 * it.
 */
using System;

namespace BrivoRia.Converter.Exceptions
{
    public class ConversionException : Exception
    {
        public ConversionException(string message)
            : base(message)
        {
        }

        public ConversionException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
