/*
 * Exception that carries only a message, passed to System.Exception.
 */
using System;

namespace cymetix.FuzzyDups
{
    class InvalidNameFormat : System.Exception
    {
        public InvalidNameFormat(string message)
            : base(message)
        {
        }
    }
}
