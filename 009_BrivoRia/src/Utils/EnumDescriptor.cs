/*
 * Keeps a table of display strings for enum values and lets callers add or replace entries at run
 * time. The table is seeded when the type loads, with texts for match types, regex quantifiers and
 * generation options. A lookup returns the stored text or falls back to the value's own name.
 */
using System;
using System.Collections.Generic;
using BrivoRia.Core.Entities;
using BrivoRia.Core.Entities.Data.PropertyObjects;
using BrivoRia.Core.Extensions;

namespace BrivoRia.Utils
{
    public static class EnumDescriptor
    {
        /// <summary>
        /// Keys are boxed enum values, and Enum equality also compares types, so equal numbers from
        /// different enum types stay separate entries.
        /// </summary>
        private static Dictionary<Enum, string> descriptions = new Dictionary<Enum, string>();

        static EnumDescriptor()
        {
            SetDescription(RuleMatchType.VocabularyWord, "VocabularyWord");
            SetDescription(RuleMatchType.RegEx, "Smart Match");

            SetDescription(RegexQuantifiers.None, "None");
            SetDescription(RegexQuantifiers.AtLeastN, "At Least N");
            SetDescription(RegexQuantifiers.ExactlyN, "Exactly N");
            SetDescription(RegexQuantifiers.FromNtoM, "From N to M");
            SetDescription(RegexQuantifiers.OneOrMore, "One or More");
            SetDescription(RegexQuantifiers.ZeroOrMore, "Zero or More");
            SetDescription(RegexQuantifiers.ZeroOrOne, "Zero or One");

            SetDescription(GenerationOptions.AddInitialStr, "At Least N");
            SetDescription(GenerationOptions.Acronym , "Acronym");
            SetDescription(GenerationOptions.RemoveVowels , "Remove Vowels");
            SetDescription(GenerationOptions.Abridgment , "Abridgment");
            SetDescription(GenerationOptions.AddDotToTheEnd, "Add Dot To The End");
            SetDescription(GenerationOptions.Plurals, "Plurals");
            SetDescription(GenerationOptions.SingleAbridgment, "SingleAbridgment");
            SetDescription(GenerationOptions.GenerateSimilar, "Generate Similar");
        }

        public static void SetDescription(Enum en, string description)
        {
            // Null or empty text is ignored, so an entry can be replaced but never removed.
            if (string.IsNullOrEmpty(description)) return;
            if (!descriptions.ContainsKey(en))
                descriptions.Add(en, description);
            else
                descriptions[en] = description;
        }

        public static string GetDescription(Enum en)
        {
            if (descriptions.ContainsKey(en)) return descriptions[en];
            // An unregistered value falls back to ToString, which gives its member name; a null
            // argument throws from the dictionary lookup.
            return en.ToString();
        }
    }
}
