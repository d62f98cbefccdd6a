using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace BrivoRia.Core.Helpers
{
    /// <summary>
    /// Generic multi-cast text writer, that will write to all registered text writers.
    /// </summary>
    [DebuggerStepThrough]
    public sealed class MulticastTextWriter : TextWriter
    {
        /// <summary>
        /// Locked by Add, Remove and Write, so writers are added or removed only between writes,
        /// and every target write runs inside the lock.
        /// </summary>
        private readonly IList _textWriters;

        /// <summary>
        /// Create multicast text writer. 
        /// </summary>
        public MulticastTextWriter()
        {
            _textWriters = new List<TextWriter>();
        }

        /// <summary>
        /// Create multicast text writer with specified list of writers.
        /// </summary>
        /// <param name="textWriters">Text writers that will receive Write events.</param>
        public MulticastTextWriter(IList textWriters)
        {
            // The list is kept, not copied; changes made through it elsewhere skip the lock, and
            // any item that is not a TextWriter makes Write throw.
            _textWriters = textWriters;
        }

        /// <summary>
        /// Add target text writer.
        /// </summary>
        /// <param name="textWriter">Target text writer.</param>
        public void Add(TextWriter textWriter)
        {
            lock (_textWriters)
            {
                _textWriters.Add(textWriter);
            }
        }

        /// <summary>
        /// Remove target text writer.
        /// </summary>
        /// <param name="textWriter">Target text writer.</param>
        public void Remove(TextWriter textWriter)
        {
            lock (_textWriters)
            {
                _textWriters.Remove(textWriter);
            }
        }

        /// <summary>
        /// The only forwarding overload: each target gets the same slice, in list order.
        /// </summary>
        public override void Write(char[] buffer, int index, int count)
        {
            lock (_textWriters)
            {
                foreach (var textWriter in _textWriters)
                {
                    ((TextWriter)textWriter).Write(buffer, index, count);
                }
            }
        }

        /// <summary>
        /// Targets keep their own encodings; this only reports the system default.
        /// </summary>
        public override Encoding Encoding
        {
            get { return Encoding.Default; }
        }
    }
}
