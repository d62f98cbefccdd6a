/*
 * Keeps unit descriptors in a list that can be looked up and sorted by unit name.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BrivoRia.Converter.Collections
{
    public class UnitDescriptorCollection : List<UnitDescriptior>
    {
        public UnitDescriptorCollection()
            : base()
        {
        }

        public UnitDescriptior this[string descriptorName]
        {
            get
            {
                // Scans the list in order and returns the first descriptor whose UnitName equals
                // the key, or null if none matches.
                return this.FirstOrDefault(d => d.UnitName == descriptorName);
            }
        }

        public new void Sort()
        {
            base.Sort((first, second) => first.UnitName.CompareTo(second.UnitName));
        }
    }
}
