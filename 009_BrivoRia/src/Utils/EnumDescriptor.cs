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
        /// Keys are boxed enum values, so members of different enums with the same number do not
        /// collide.
        /// </summary>
        private static Dictionary<Enum, string> descriptions = new Dictionary<Enum, string>();

        static EnumDescriptor()
        {
            SetDescription(RuleMatchType.Vocabulary, "VocabularyWord");
            SetDescription(RuleMatchType.SmartMatch, "Smart Match");

            SetDescription(RegexQuantifiers.NONE, "None");
            SetDescription(RegexQuantifiers.AtLeast, "At Least N");
            SetDescription(RegexQuantifiers.Exactly, "Exactly N");
            SetDescription(RegexQuantifiers.FromNToM, "From N to M");
            SetDescription(RegexQuantifiers.OneOrMore, "One or More");
            SetDescription(RegexQuantifiers.ZeroOrMore, "Zero or More");
            SetDescription(RegexQuantifiers.ZeroOrOne, "Zero or One");

            SetDescription(GenerationOptions.AtLeast, "At Least N");
            SetDescription(GenerationOptions.Acronym , "Acronym");
            SetDescription(GenerationOptions.NoConsonant , "Remove Vowels");
            SetDescription(GenerationOptions.Abridgment , "Abridgment");
            SetDescription(GenerationOptions.AddDot, "Add Dot To The End");
            SetDescription(GenerationOptions.Plurals, "Plurals");
            SetDescription(GenerationOptions.OnlyAbridgment, "SingleAbridgment");
            SetDescription(GenerationOptions.GenerateSimilar, "Generate Similar");
        }

        /// <summary>
        /// Null or empty descriptions are ignored and leave any earlier text; otherwise a later
        /// call replaces the earlier one.
        /// </summary>
        public static void SetDescription(Enum en, string description)
        {
            if (string.IsNullOrEmpty(description)) return;
            if (!descriptions.ContainsKey(en))
                descriptions.Add(en, description);
            else
                descriptions[en] = description;
        }

        /// <summary>
        /// Falls back to the member name when no description was set.
        /// </summary>
        public static string GetDescription(Enum en)
        {
            if (descriptions.ContainsKey(en)) return descriptions[en];
            return en.ToString();
        }
    }
}
