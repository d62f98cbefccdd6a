using System;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace BrivoRia.Core.Helpers
{
    /// <summary>
    /// Generic delegate action text writer.
    /// </summary>
    [DebuggerStepThrough]
    public class ActionTextWriter : TextWriter
    {
        private readonly Action<string> _action;

        /// <summary>
        /// Use specified Action to receive written strings.
        /// </summary>
        /// <param name="action">Write text event handler.</param>
        public ActionTextWriter(Action<string> action)
        {
            _action = action;
        }

        /// <summary>
        /// Buffer writes reach the action as one string rather than character by character.
        /// </summary>
        public override void Write(char[] buffer, int index, int count)
        {
            Write(new string(buffer, index, count));
        }

        public override void Write(char value)
        {
            Write(value.ToString());
        }

        public override void Write(string value)
        {
            _action(value);
        }

        /// <summary>
        /// Strings go to the action unencoded, so this only reports the system default.
        /// </summary>
        public override Encoding Encoding
        {
            get { return Encoding.Default; }
        }
    }
}
