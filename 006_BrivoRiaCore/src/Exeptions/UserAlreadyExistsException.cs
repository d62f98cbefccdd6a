/*
 * Exception type with a parameterless constructor and one taking a message; it adds no data of its
 * own.
 */
using System;

namespace BrivoRia.Core.Exeptions
{
    public class UserAlreadyExistsException : Exception
    {
        public UserAlreadyExistsException()
            : base()
        { }

        public UserAlreadyExistsException(string message)
            : base(message)
        {
        }
    }
}
