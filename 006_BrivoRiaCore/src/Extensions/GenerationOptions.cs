using System;

namespace BrivoRia.Core.Extensions
{
    /// <summary>
    /// Options for Spelling's alternatives generation
    /// </summary>
    [Flags]
    public enum GenerationOptions
    {
        /// <summary>
        /// Just spelling
        /// </summary>
        None = 0,
        /// <summary>
        /// Add INIT to alternatives
        /// </summary>
        AddInitialStr = 0x1,
        /// <summary>
        /// Create Initials
        /// </summary>
        Acronym = 0x2,
        /// <summary>
        /// Create word without Vowels
        /// </summary>
        RemoveVowels = 0x4,
        /// <summary>
        /// Create NoVowel spelling with ending is 4 first signs of original word
        /// </summary>
        Abridgment = 0x8,
        /// <summary>
        /// Add '.' at the end of word
        /// </summary>
        AddDotToTheEnd = 0x10,
        /// <summary>
        /// Create plural forms of words
        /// </summary>
        Plurals = 0x20,
        /// <summary>
        /// Create word with removed vowels
        /// </summary>
        SingleAbridgment = 0x40,
        /// <summary>
        /// Create similar spellings using some functions
        /// </summary>
        GenerateSimilar = 0x80,
        /// <summary>
        /// AddInitialStr|Acronym|RemoveVowels|Abridgment|AddDotToTheEnd|Plurals|SingleAbridgment|GenerateSimilar
        /// </summary>
        All = AddInitialStr | Acronym | RemoveVowels | Abridgment | AddDotToTheEnd | Plurals | SingleAbridgment | GenerateSimilar
    }

}
