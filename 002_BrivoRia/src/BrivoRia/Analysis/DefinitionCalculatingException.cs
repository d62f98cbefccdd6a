/*
 * Exception subclass offering the three standard constructors, so callers can catch this failure
 * separately from other exceptions.
 */
using System;

namespace BrivoRia.Analysis
{
    public class DefinitionCalculatingException : Exception
    {
        public DefinitionCalculatingException()
        {
        }

        public DefinitionCalculatingException(string message) : base(message)
        {
        }

        public DefinitionCalculatingException(string message, Exception ex) : base(message, ex)
        {
        }
    }
}
