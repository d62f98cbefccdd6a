/*
 * Holds the names of the regular expressions used as start, end and between borders, a flag
 * telling whether cells contain regular expressions, and a set of word-generation options. It is
 * built either from ImportSettings or with fixed defaults. The Use*Border properties report a
 * border as used whenever its name is non-empty, and the RegexGenerate* properties read through to
 * the word options object.
 */
using BrivoRia.Core.Settings.BrivoRia.Core.Settings;

namespace BrivoRia.Core.Settings
{
    public class GenerationRegexSettings
    {
        private string atStartBorderRegexName;
        private string atEndBorderRegexName;
        private string betweenBorderRegexName;
        private bool cellsContainRegexps;
        private GenerationWordsSettings generationWordVariants;

        public GenerationRegexSettings(ImportSettings settings)
        {
            // Builds its own word options from the same ImportSettings, as an instance separate
            // from any other GenerationWordsSettings made from it.
            generationWordVariants = new GenerationWordsSettings(settings);
            AtStartBorderRegexName = settings.RegexBeginSeparetorName;
            AtEndBorderRegexName = settings.RegexEndSeparetorName;
            BetweenBorderRegexName = settings.RegexBetweenSeparetorName;
            CellsContainRegexps = settings.CellsContainRegularExpressoins;
        }

        public GenerationRegexSettings()
        {
            generationWordVariants = new GenerationWordsSettings();
            // The start border name is left null, so by default UseAtStartBorder is false while
            // the end and between borders are used.
            atEndBorderRegexName = "Option element";
            betweenBorderRegexName = "Object end/begin";
            cellsContainRegexps = false;
        }

        public GenerationWordsSettings GenerationWordVariants
        {
            get { return generationWordVariants; }
            set { generationWordVariants = value; }
        }

        /// <summary>
        /// Reads through to the current word options object, so assigning a different
        /// GenerationWordVariants changes these results.
        /// </summary>
        public bool RegexGeneratePlurals { get { return generationWordVariants.Plurals; } }
        public bool RegexGenerateRemoveVowels { get { return generationWordVariants.RemoveVowels; } }
        public bool RegexGenerateSingleAbridgment { get { return generationWordVariants.SingleAbridgment; } }
        public bool RegexGenerateAcronym { get { return generationWordVariants.Acronym; } }
        /// <summary>
        /// A null or empty name switches a border off; setting any non-empty name switches it on.
        /// </summary>
        public bool UseAtStartBorder { get { return !string.IsNullOrEmpty(atStartBorderRegexName); } }
        public bool UseAtEndBorder { get { return !string.IsNullOrEmpty(atEndBorderRegexName); } }
        public bool UseBetweenBorder { get { return !string.IsNullOrEmpty(betweenBorderRegexName); } }
        public string AtStartBorderRegexName { get { return atStartBorderRegexName; } set { atStartBorderRegexName = value; } }
        public string AtEndBorderRegexName { get { return atEndBorderRegexName; } set { atEndBorderRegexName = value; } }
        public string BetweenBorderRegexName { get { return betweenBorderRegexName; } set { betweenBorderRegexName = value; } }
        public bool CellsContainRegexps { get { return cellsContainRegexps; } set { cellsContainRegexps = value; } }

    }
}
