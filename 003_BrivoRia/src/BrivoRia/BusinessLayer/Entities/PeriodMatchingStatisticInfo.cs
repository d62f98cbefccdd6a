/*
 * Groups three DateTime-to-int dictionaries for attributes with a primary, not harmonized, and
 * without a primary, each fixed by the constructor.
 */
using System;
using System.Collections.Generic;

namespace BrivoRia.BusinessLayer.Entities
{
    public class PeriodMatchingStatisticInfo
    {
        public PeriodMatchingStatisticInfo(Dictionary<DateTime, int> attributesWithPrimary, Dictionary<DateTime, int> attributesNotHarmonized, Dictionary<DateTime, int> attributesWithoutPrimary)
        {
            // Each dictionary is kept by reference, not copied; the private setters block only
            // reassignment.
            AttributesWithPrimary = attributesWithPrimary;
            // The attributesNotHarmonized argument is stored in AttributesNonHarmonized.
            AttributesNonHarmonized = attributesNotHarmonized;
            AttributesWithoutPrimary = attributesWithoutPrimary;
        }

        public Dictionary<DateTime, int> AttributesWithPrimary { get; private set; }

        public Dictionary<DateTime, int> AttributesNonHarmonized { get; private set; }

        public Dictionary<DateTime, int> AttributesWithoutPrimary { get; private set; }
    }
}
