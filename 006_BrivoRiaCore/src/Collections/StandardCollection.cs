using System.Collections.Generic;
using BrivoRia.Core.Entities;

namespace BrivoRia.Core.Collections {
    /// <summary>
    ///     Make a own List type
    /// </summary>
    public class StandardCollection : List<Standard> {
        /// <summary>
        /// Hides List.Sort(); orders by Text with culture-sensitive comparison, and a null Text on
        /// the left throws.
        /// </summary>
        public void Sort() {
            Sort((l, r) => l.Text.CompareTo(r.Text));
        }
    }

}
