using BrivoRia.Core.Extensions;
using BrivoRia.Core.Settings;

namespace BrivoRia.Entity
{
    /// <summary>
    /// What variations are generated for words added to a vocabulary: the programmatic ones
    /// (acronyms, plurals, no vowels) and the similar words the SQL Server search finds.
    /// </summary>
    public class WordVariationGenerationOptions
    {
        public WordVariationGenerationOptions()
        {
        }

        public WordVariationGenerationOptions(WordVariationGenerationOptions options)
        {
            GenerateDotNetVariations = options.GenerateDotNetVariations;
            GenerateAcronym = options.GenerateAcronym;
            GeneratePlurals = options.GeneratePlurals;
            RemoveVowels = options.RemoveVowels;
            GenerateSqlServerVariations = options.GenerateSqlServerVariations;
        }

        /// <summary>
        /// The options of the current project's import settings.
        /// </summary>
        public static WordVariationGenerationOptions Current
        {
            get
            {
                return new WordVariationGenerationOptions
                {
                    GenerateDotNetVariations = true,
                    GenerateAcronym = ImportSettings.Current.GenerateAbbreviations,
                    GeneratePlurals = ImportSettings.Current.GeneratePlurals,
                    RemoveVowels = ImportSettings.Current.RemoveVowels,
                    GenerateSqlServerVariations = ImportSettings.Current.GenerateVariationsByMsSql
                };
            }
        }

        public bool GenerateDotNetVariations { get; set; }

        public bool GenerateAcronym { get; set; }

        public bool GeneratePlurals { get; set; }

        public bool RemoveVowels { get; set; }

        public bool GenerateSqlServerVariations { get; set; }

        /// <summary>
        /// The flags for StringExtensions.GenerateVariations; the word itself is always kept.
        /// </summary>
        public GenerationOptions VariationGenerationOptions
        {
            get
            {
                var options = GenerationOptions.AddInitialStr;
                if (GenerateAcronym)
                {
                    options |= GenerationOptions.Abridgment;
                }
                if (GeneratePlurals)
                {
                    options |= GenerationOptions.Plurals;
                }
                if (RemoveVowels)
                {
                    options |= GenerationOptions.RemoveVowels;
                }
                return options;
            }
        }
    }
}
