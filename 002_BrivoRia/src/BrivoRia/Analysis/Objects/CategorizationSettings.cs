/*
 * Copies analysis and import options from AnalyseSettings.Current and ImportSettings.Current into
 * read-only fields when an instance is constructed, and exposes them only through getters. An
 * instance is a snapshot: settings changed later are not seen by it, so a new instance must be
 * created to pick them up. Several properties read settings stored under different names; these
 * are noted at their assignments.
 */
using BrivoRia.Core.Settings;

namespace BrivoRia.Analysis.Objects
{
    public class CategorizationSettings
    {
        private readonly bool _useOrderedMatching;
        private readonly bool _multiplyAttributeScore;
        private readonly bool _useSpecialAttribute;
        private readonly bool _makeSpecialRequired;
        private readonly bool _useApproveMode;
        private readonly bool _useScoringBasedInAttributeCount;
        private readonly bool _useScoringBasedInWordCount;
        private readonly bool _useBestDefinition;
        private readonly bool _useRangeCheckingForAttribute;
        private readonly bool _usePatterns;
        private readonly char[] _wordSeparators;
        private readonly bool _showAllMatchedCategory;
        private readonly bool _saveMatchedCategories;
        private readonly int _minimumHarmonizationScore;
        private readonly bool _useRawDataSeparation;
        private readonly bool _skipScoringForZeroWeight;

        /// <summary>
        /// Each field is read here exactly once; the getters below never go back to the settings
        /// objects.
        /// </summary>
        public CategorizationSettings()
        {
            _useOrderedMatching = AnalyseSettings.Current.UseOrderedMatching;
            _multiplyAttributeScore = AnalyseSettings.Current.MultiplyAttributeScore;
            // These two flags come from import settings rather than analysis settings, and
            // UseSpecialAttribute is backed by the CreateSpecialAttribute setting.
            _makeSpecialRequired = ImportSettings.Current.MakeSpecialRequired;
            _useSpecialAttribute = ImportSettings.Current.CreateSpecialAttribute;
            // EnableApproveMode is exposed as UseApproveMode, and the two scoring flags below are
            // exposed with "In" in place of "On".
            _useApproveMode = AnalyseSettings.Current.EnableApproveMode;
            _useScoringBasedInAttributeCount = AnalyseSettings.Current.ScoringBasedOnAttributeCount;
            _useScoringBasedInWordCount = AnalyseSettings.Current.ScoringBasedOnWordCount;
            // UseBestDefinition is backed by the UsePrefferedDefinition setting.
            _useBestDefinition = AnalyseSettings.Current.UsePrefferedDefinition;
            // This one is also taken from import settings.
            _useRawDataSeparation = ImportSettings.Current.UseRawDataSeparation;
            _useRangeCheckingForAttribute = AnalyseSettings.Current.UseRangeCheckingForAttribute;
            // Each character of the separators string becomes one separator: " ,;" yields space,
            // comma and semicolon, and an empty string yields an empty array. The getter hands out
            // this same array on every call.
            _wordSeparators = AnalyseSettings.Current.WordsSeparators.ToCharArray(0, AnalyseSettings.Current.WordsSeparators.Length);
            _usePatterns = AnalyseSettings.Current.UsePatterns;
            _showAllMatchedCategory = AnalyseSettings.Current.ShowAllMatchedCategory;
            _saveMatchedCategories = AnalyseSettings.Current.SaveMatchedCategories;
            // Copied as given, with no check of its sign or range here.
            _minimumHarmonizationScore = AnalyseSettings.Current.MinimumHarmonizationScore;
            _skipScoringForZeroWeight = AnalyseSettings.Current.SkipScoringForZeroWeight;
        }

        public bool UseOrderedMatching
        {
            get { return _useOrderedMatching; }
        }

        public bool MultiplyAttributeScore
        {
            get { return _multiplyAttributeScore; }
        }

        public bool UseSpecialAttribute
        {
            get { return _useSpecialAttribute; }
        }

        public bool MakeSpecialRequired
        {
            get { return _makeSpecialRequired; }
        }

        public bool UseApproveMode
        {
            get { return _useApproveMode; }
        }

        public bool UseScoringBasedInAttributeCount
        {
            get { return _useScoringBasedInAttributeCount; }
        }

        public bool UseScoringBasedInWordCount
        {
            get { return _useScoringBasedInWordCount; }
        }

        public bool UseBestDefinition
        {
            get { return _useBestDefinition; }
        }

        public bool UseRangeCheckingForAttribute
        {
            get { return _useRangeCheckingForAttribute; }
        }
        
        public bool UsePatterns
        {
            get { return _usePatterns; }
        }

        public char[] WordSeparators
        {
            get { return _wordSeparators; }
        }

        public bool ShowAllMatchedCategory
        {
            get { return _showAllMatchedCategory; }
        }

        public bool SaveMatchedCategories
        {
            get { return _saveMatchedCategories; }
        }

        public int MinimumHarmonizationScore
        {
            get { return _minimumHarmonizationScore; }
        }

        public bool UseRawDataSeparation
        {
            get { return _useRawDataSeparation; }
        }

        public bool SkipScoringForZeroWeight
        {
            get { return _skipScoringForZeroWeight; }
        }
    }
}
