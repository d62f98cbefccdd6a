/*
 * Suggester matching options as bit flags that can be combined.
 */
using System;

namespace BrivoRia.Core.Entities
{
    /// <summary>
    /// Suggester matching options.
    /// </summary>
    [Flags]
    public enum SuggestionOptions
    {
        None = 0,
        Acronym = 0x1,
        Plurals = 0x2,
        RemoveVowels = 0x4,
        SingleAbridgement = 0x8,
        /// <summary>
        /// This is 16, so all five flags set together give 0x1F, which is 31.
        /// </summary>
        FuzzyMatch = 0x10
    }
}
