using System;
using System.Windows.Forms;

namespace BrivoRia.Core.Utils
{
    /// <summary>
    /// Shows the wait cursor until disposed, then brings back the cursor that was there before.
    /// </summary>
    public class WaitCursor : IDisposable
    {
        private readonly Cursor previous;

        public WaitCursor()
        {
            previous = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
        }

        public void Dispose()
        {
            Cursor.Current = previous;
        }
    }
}
