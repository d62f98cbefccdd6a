using System.Collections.Generic;
using BrivoRia.Core.Entities.Data;

namespace BrivoRia.Entity
{
    /// <summary>
    /// Records whose category scores are recalculated together.
    /// </summary>
    public class RawDataCollection : List<RawData>
    {
        public RawDataCollection()
        {
        }

        public RawDataCollection(int capacity)
            : base(capacity)
        {
        }
    }
}
