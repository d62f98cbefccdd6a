/*
 * Exposes the analyzer settings as typed properties of one shared instance, loading them with
 * LoadBoolValue, LoadIntValue or LoadStringValue and storing them with SaveValue, each call naming
 * its key. Thirteen properties keep their value in an ObjectCache that is reloaded when it is
 * missing or reports expired, with the reload done under a lock on the shared instance; the other
 * ten load on every read. Setters save first and then refresh the cache if one exists, so reads
 * see the new value without waiting for expiry. Two methods join chosen values with semicolons and
 * return an MD5 hash of the text, and Save runs an access check before the base save.
 */
using System.Text;
using BrivoRia.Core.Entities.Security;
using BrivoRia.Core.Utils;

namespace BrivoRia.Core.Settings
{
	public class AnalyseSettings : BaseSettings
	{
		/// <summary>
		/// Built once during type initialization and returned by Current; every cached property of
		/// any instance locks on this same object, so reloads and cache writes are serialized
		/// across all of them.
		/// </summary>
		private static readonly AnalyseSettings _systemSettings = new AnalyseSettings();

		protected override string SettingsTypeName
		{
			get { return "Analyzer"; }
		}

		/// <summary>
		/// Callers reach the settings through this one instance, and both hash methods read their
		/// values through it too.
		/// </summary>
		public static AnalyseSettings Current
		{
			get { return _systemSettings; }
		}

        /// <summary>
        /// Null until the first get, and never created if only the setter runs; afterwards it holds
        /// the boxed bool for HighlightMatchedText.
        /// </summary>
        ObjectCache _highlightMatchedText;
        public bool HighlightMatchedText
        {
            get
            {
                // The null-or-expired test runs without the lock, so several threads can enter;
                // inside the lock only null is checked again, so each waiting thread reloads in
                // turn. The value is read after the lock is released.
                if (_highlightMatchedText == null || _highlightMatchedText.IsExpired)
                    lock (_systemSettings)
                    {
                        if (_highlightMatchedText == null)
                            _highlightMatchedText = new ObjectCache(LoadBoolValue("HighlightMatchedText", true));
                        else
                            _highlightMatchedText.Value = LoadBoolValue("HighlightMatchedText", true);
                    }
                // The cast holds because both the load and the setter store a bool.
                return (bool)_highlightMatchedText.Value;
            }
            set
            {
                // Saving before the cache update means an exception from SaveValue leaves the
                // cached value as it was; when no cache exists yet, the next get loads the saved
                // value instead.
                SaveValue("HighlightMatchedText", value, false);
                if (_highlightMatchedText != null)
                    lock (_systemSettings)
                        _highlightMatchedText.Value = value;
            }
        }

        /// <summary>
        /// Cached in the same way as HighlightMatchedText and loaded with true; it is part of both
        /// hashes.
        /// </summary>
        ObjectCache _proposeSuggestions;
        public bool ProposeSuggestions
        {
            get
            {
                if (_proposeSuggestions == null || _proposeSuggestions.IsExpired)
                    lock (_systemSettings)
                    {
                        if (_proposeSuggestions == null)
                            _proposeSuggestions = new ObjectCache(LoadBoolValue("ProposeSuggestions", true));
                        else
                            _proposeSuggestions.Value = LoadBoolValue("ProposeSuggestions", true);
                    }
                return (bool)_proposeSuggestions.Value;
            }
            set
            {
                SaveValue("ProposeSuggestions", value, false);
                if (_proposeSuggestions != null)
                    lock (_systemSettings)
                        _proposeSuggestions.Value = value;
            }
        }

        /// <summary>
        /// Cached like the others and loaded with false; part of both hashes, so switching it
        /// changes both.
        /// </summary>
        ObjectCache _useOrderedMatching;
        public bool UseOrderedMatching
        {
            get
            {
                if (_useOrderedMatching == null || _useOrderedMatching.IsExpired)
                    lock (_systemSettings)
                    {
                        if (_useOrderedMatching == null)
                            _useOrderedMatching = new ObjectCache(LoadBoolValue("UseOrderedMatching", false));
                        else
                            _useOrderedMatching.Value = LoadBoolValue("UseOrderedMatching", false);
                    }
                return (bool)_useOrderedMatching.Value;
            }
            set
            {
                SaveValue("UseOrderedMatching", value, false);
                if (_useOrderedMatching != null)
                    lock (_systemSettings)
                        _useOrderedMatching.Value = value;
            }
        }

        /// <summary>
        /// Cached and loaded with false; it affects GetCurrentSettingsHash but not the
        /// categorization hash.
        /// </summary>
        ObjectCache _easyCategorization;
        public bool EasyCategorization
        {
            get
            {
                if (_easyCategorization == null || _easyCategorization.IsExpired)
                    lock (_systemSettings)
                    {
                        if (_easyCategorization == null)
                            _easyCategorization = new ObjectCache(LoadBoolValue("EasyCategorization", false));
                        else
                            _easyCategorization.Value = LoadBoolValue("EasyCategorization", false);
                    }
                return (bool)_easyCategorization.Value;
            }
            set
            {
                SaveValue("EasyCategorization", value, false);
                if (_easyCategorization != null)
                    lock (_systemSettings)
                        _easyCategorization.Value = value;
            }
        }

        /// <summary>
        /// Cached and loaded with true; like EasyCategorization it appears only in
        /// GetCurrentSettingsHash.
        /// </summary>
        ObjectCache _usePatterns;
        public bool UsePatterns
        {
            get
            {
                if (_usePatterns == null || _usePatterns.IsExpired)
                    lock (_systemSettings)
                    {
                        if (_usePatterns == null)
                            _usePatterns = new ObjectCache(LoadBoolValue("UsePatterns", true));
                        else
                            _usePatterns.Value = LoadBoolValue("UsePatterns", true);
                    }
                return (bool)_usePatterns.Value;
            }
            set
            {
                SaveValue("UsePatterns", value, false);
                if (_usePatterns != null)
                    lock (_systemSettings)
                        _usePatterns.Value = value;
            }
        }

        /// <summary>
        /// Not cached: every read calls LoadBoolValue, so each access costs a load but a change in
        /// storage shows at once. Loaded with false and hashed only by GetCurrentSettingsHash.
        /// </summary>
        public bool MultiplyAttributeScore
		{
            get { return LoadBoolValue("MultiplyAttributeScore", false); }
            set { SaveValue("MultiplyAttributeScore", value, false); }
        }

		/// <summary>
		/// Uncached, loaded with false, and part of both hashes.
		/// </summary>
		public bool SkipScoringForEmptyProperty
		{
            get { return LoadBoolValue("SkipScoringForEmptyProperty", false); }
            set { SaveValue("SkipScoringForEmptyProperty", value, false);}
		}

        /// <summary>
        /// Uncached, loaded with false, and part of the general hash only.
        /// </summary>
        public bool QuickDragDrop
        {
            get { return LoadBoolValue("QuickDragDrop", false); }
            set { SaveValue("QuickDragDrop", value, false); }
        }

        /// <summary>
        /// Same as QuickDragDrop: uncached, loaded with false, general hash only.
        /// </summary>
        public bool DragDropToOccupedAttributes
        {
            get { return LoadBoolValue("DragDropToOccupedAttributes", false); }
            set { SaveValue("DragDropToOccupedAttributes", value, false); }
        }

        /// <summary>
        /// Uncached, loaded with true, and part of both hashes.
        /// </summary>
        public bool ScoringBasedOnAttributeCount
        {
            get { return LoadBoolValue("ScoringBasedOnAttributeCount", true); }
            set { SaveValue("ScoringBasedOnAttributeCount", value, false); }
        }

        /// <summary>
        /// Uncached, loaded with false, and part of both hashes.
        /// </summary>
        public bool ScoringBasedOnWordCount
        {
            get { return LoadBoolValue("ScoringBasedOnWordCount", false); }
            set { SaveValue("ScoringBasedOnWordCount", value, false); }
        }

        /// <summary>
        /// Uncached, loaded with false, and part of both hashes.
        /// </summary>
        public bool UsePrefferedDefinition
        {
            get { return LoadBoolValue("UsePrefferedDefinition", false); }
            set { SaveValue("UsePrefferedDefinition", value, false); }
        }

        /// <summary>
        /// Uncached, loaded with false, and part of both hashes.
        /// </summary>
        public bool UseRangeCheckingForAttribute
        {
            get { return LoadBoolValue("UseRangeCheckingForAttribute", false); }
            set { SaveValue("UseRangeCheckingForAttribute", value, false); }
        }

        /// <summary>
        /// Loaded with a string of space, tab, semicolon, hyphen, comma, period, exclamation mark
        /// and question mark; the whole string goes into both hashes, so changing, adding or
        /// reordering any character changes them.
        /// </summary>
        public string WordsSeparators
        {
            get { return LoadStringValue("WordsSeparators", " \t;-,.!?"); }
            set { SaveValue("WordsSeparators", value, false); }
        }


        #region New Settings
        /// <summary>
        /// Cached, loaded with false, and part of the general hash only.
        /// </summary>
        ObjectCache _enableApproveMode;
        public bool EnableApproveMode
        {
            get
            {
                if (_enableApproveMode == null || _enableApproveMode.IsExpired)
                    lock (_systemSettings)
                    {
                        if (_enableApproveMode == null)
                            _enableApproveMode = new ObjectCache(LoadBoolValue("EnableApproveMode", false));
                        else
                            _enableApproveMode.Value = LoadBoolValue("EnableApproveMode", false);
                    }
                return (bool)_enableApproveMode.Value;
            }
            set
            {
                SaveValue("EnableApproveMode", value, false);
                if (_enableApproveMode != null)
                    lock (_systemSettings)
                        _enableApproveMode.Value = value;
            }
        }

        /// <summary>
        /// The one cached number: loaded with LoadIntValue and 50, and the int cast relies on both
        /// the load and the setter storing an int. It enters both hashes as decimal text, so 50
        /// adds 50; to the string.
        /// </summary>
        ObjectCache _minimumHarmonizationScore;
        public int MinimumHarmonizationScore
        {
            get
            {
                if (_minimumHarmonizationScore == null || _minimumHarmonizationScore.IsExpired)
                    lock (_systemSettings)
                    {
                        if (_minimumHarmonizationScore == null)
                            _minimumHarmonizationScore = new ObjectCache(LoadIntValue("MinimumHarmonizationScore", 50));
                        else
                            _minimumHarmonizationScore.Value = LoadIntValue("MinimumHarmonizationScore", 50);
                    }
                return (int)_minimumHarmonizationScore.Value;
            }
            set
            {
                SaveValue("MinimumHarmonizationScore", value, false);
                if (_minimumHarmonizationScore != null)
                    lock (_systemSettings)
                        _minimumHarmonizationScore.Value = value;
            }
        }

        /// <summary>
        /// Cached, loaded with false, and part of the general hash only.
        /// </summary>
        ObjectCache _showOnlyCategoryWithRequiredAttributes;
        public bool ShowOnlyCategoryWithRequiredAttributes
        {
            get
            {
                if (_showOnlyCategoryWithRequiredAttributes == null || _showOnlyCategoryWithRequiredAttributes.IsExpired)
                    lock (_systemSettings)
                    {
                        if (_showOnlyCategoryWithRequiredAttributes == null)
                            _showOnlyCategoryWithRequiredAttributes = new ObjectCache(LoadBoolValue("ShowOnlyCategoryWithRequiredAttributes", false));
                        else
                            _showOnlyCategoryWithRequiredAttributes.Value = LoadBoolValue("ShowOnlyCategoryWithRequiredAttributes", false);
                    }
                return (bool)_showOnlyCategoryWithRequiredAttributes.Value;
            }
            set
            {
                SaveValue("ShowOnlyCategoryWithRequiredAttributes", value, false);
                if (_showOnlyCategoryWithRequiredAttributes != null)
                    lock (_systemSettings)
                        _showOnlyCategoryWithRequiredAttributes.Value = value;
            }
        }

        /// <summary>
        /// Cached, loaded with false, and part of the general hash only.
        /// </summary>
        ObjectCache _enableFuzzySearch;
        public bool EnableFuzzySearch
        {
            get
            {
                if (_enableFuzzySearch == null || _enableFuzzySearch.IsExpired)
                    lock (_systemSettings)
                    {
                        if (_enableFuzzySearch == null)
                            _enableFuzzySearch = new ObjectCache(LoadBoolValue("EnableFuzzySearch", false));
                        else
                            _enableFuzzySearch.Value = LoadBoolValue("EnableFuzzySearch", false);
                    }
                return (bool)_enableFuzzySearch.Value;
            }
            set
            {
                SaveValue("EnableFuzzySearch", value, false);
                if (_enableFuzzySearch != null)
                    lock (_systemSettings)
                        _enableFuzzySearch.Value = value;
            }
        }

        /// <summary>
        /// Cached, loaded with false, and the first value in the categorization hash.
        /// </summary>
        ObjectCache _saveMatchedCategories;
        public bool SaveMatchedCategories
        {
            get
            {
                if (_saveMatchedCategories == null || _saveMatchedCategories.IsExpired)
                    lock (_systemSettings)
                    {
                        if (_saveMatchedCategories == null)
                            _saveMatchedCategories = new ObjectCache(LoadBoolValue("SaveMatchedCategories", false));
                        else
                            _saveMatchedCategories.Value = LoadBoolValue("SaveMatchedCategories", false);
                    }
                return (bool)_saveMatchedCategories.Value;
            }
            set
            {
                SaveValue("SaveMatchedCategories", value, false);
                if (_saveMatchedCategories != null)
                    lock (_systemSettings)
                        _saveMatchedCategories.Value = value;
            }
        }

        /// <summary>
        /// Cached and loaded with true; part of both hashes.
        /// </summary>
        ObjectCache _showAllMatchedCategory;
        public bool ShowAllMatchedCategory
        {
            get
            {
                if (_showAllMatchedCategory == null || _showAllMatchedCategory.IsExpired)
                    lock (_systemSettings)
                    {
                        if (_showAllMatchedCategory == null)
                            _showAllMatchedCategory = new ObjectCache(LoadBoolValue("ShowAllMatchedCategory", true));
                        else
                            _showAllMatchedCategory.Value = LoadBoolValue("ShowAllMatchedCategory", true);
                    }
                return (bool)_showAllMatchedCategory.Value;
            }
            set
            {
                SaveValue("ShowAllMatchedCategory", value, false);
                if (_showAllMatchedCategory != null)
                    lock (_systemSettings)
                        _showAllMatchedCategory.Value = value;
            }
        }

        /// <summary>
        /// Cached, loaded with false, and part of both hashes.
        /// </summary>
        ObjectCache _showAttributeScore;
        public bool ShowAttributeScore
        {
            get
            {
                if (_showAttributeScore == null || _showAttributeScore.IsExpired)
                    lock (_systemSettings)
                    {
                        if (_showAttributeScore == null)
                            _showAttributeScore = new ObjectCache(LoadBoolValue("ShowAttributeScore", false));
                        else
                            _showAttributeScore.Value = LoadBoolValue("ShowAttributeScore", false);
                    }
                return (bool)_showAttributeScore.Value;
            }
            set
            {
                SaveValue("ShowAttributeScore", value, false);
                if (_showAttributeScore != null)
                    lock (_systemSettings)
                        _showAttributeScore.Value = value;
            }
        }

        /// <summary>
        /// Cached, loaded with false; general hash only, so it does not change the categorization
        /// hash.
        /// </summary>
        ObjectCache _showPicture;
        public bool ShowPicture
        {
            get
            {
                if (_showPicture == null || _showPicture.IsExpired)
                    lock (_systemSettings)
                    {
                        if (_showPicture == null)
                            _showPicture = new ObjectCache(LoadBoolValue("ShowPicture", false));
                        else
                            _showPicture.Value = LoadBoolValue("ShowPicture", false);
                    }
                return (bool)_showPicture.Value;
            }
            set
            {
                SaveValue("ShowPicture", value, false);
                if (_showPicture != null)
                    lock (_systemSettings)
                        _showPicture.Value = value;
            }
        }

		/// <summary>
		/// Uncached and loaded with true; only the categorization hash includes it, so changing it
		/// leaves GetCurrentSettingsHash unchanged.
		/// </summary>
		public bool SkipScoringForZeroWeight
		{
			get { return LoadBoolValue("SkipScoringForZeroWeight", true); }
			set { SaveValue("SkipScoringForZeroWeight", value, false);}
		}

		#endregion

        public string GetCurrentSettingsForCategorizationHash()
        {
            // Reads each value through Current, so the text describes the shared instance
            // whichever instance this is called on, and reading a cached property here may reload
            // it. AppendFormat writes booleans as True or False, so the text looks like
            // True;False;...;50;True; before hashing. Equal hashes mean every listed value
            // formatted the same, and the append order is part of the text, so reordering these
            // lines changes the hash for the same settings.
            var groupingSettings = new StringBuilder();

            groupingSettings.AppendFormat("{0};", Current.SaveMatchedCategories);
            groupingSettings.AppendFormat("{0};", Current.ShowAllMatchedCategory);
            groupingSettings.AppendFormat("{0};", Current.ShowAttributeScore);
            groupingSettings.AppendFormat("{0};", Current.HighlightMatchedText);
            groupingSettings.AppendFormat("{0};", Current.ProposeSuggestions);
            groupingSettings.AppendFormat("{0};", Current.ScoringBasedOnAttributeCount);
            groupingSettings.AppendFormat("{0};", Current.ScoringBasedOnWordCount);
            groupingSettings.AppendFormat("{0};", Current.SkipScoringForEmptyProperty);
            groupingSettings.AppendFormat("{0};", Current.UseOrderedMatching);
            groupingSettings.AppendFormat("{0};", Current.UsePrefferedDefinition);
            groupingSettings.AppendFormat("{0};", Current.UseRangeCheckingForAttribute);
            groupingSettings.AppendFormat("{0};", Current.WordsSeparators);
            groupingSettings.AppendFormat("{0};", Current.MinimumHarmonizationScore);
			groupingSettings.AppendFormat("{0};", Current.SkipScoringForZeroWeight);

            return CryptoUtils.GetMd5Hash(groupingSettings.ToString());
        }

        public string GetCurrentSettingsHash()
        {
            // Builds its text the same way from a wider list that adds, among others, the pattern,
            // drag-and-drop, approve-mode, fuzzy-search, picture and required-attribute settings,
            // but leaves out SkipScoringForZeroWeight.
            var settings = new StringBuilder();

            settings.AppendFormat("{0};", Current.HighlightMatchedText);
            settings.AppendFormat("{0};", Current.ProposeSuggestions);
            settings.AppendFormat("{0};", Current.UseOrderedMatching);
            settings.AppendFormat("{0};", Current.EasyCategorization);
            settings.AppendFormat("{0};", Current.UsePatterns);
            settings.AppendFormat("{0};", Current.MultiplyAttributeScore);
            settings.AppendFormat("{0};", Current.ScoringBasedOnWordCount);
            settings.AppendFormat("{0};", Current.SkipScoringForEmptyProperty);
            settings.AppendFormat("{0};", Current.QuickDragDrop);
            settings.AppendFormat("{0};", Current.DragDropToOccupedAttributes);
            settings.AppendFormat("{0};", Current.ScoringBasedOnAttributeCount);
            settings.AppendFormat("{0};", Current.ScoringBasedOnWordCount);
            settings.AppendFormat("{0};", Current.UsePrefferedDefinition);
            settings.AppendFormat("{0};", Current.UseRangeCheckingForAttribute);
            settings.AppendFormat("{0};", Current.WordsSeparators);
            settings.AppendFormat("{0};", Current.EnableApproveMode);
            settings.AppendFormat("{0};", Current.MinimumHarmonizationScore);
            settings.AppendFormat("{0};", Current.ShowOnlyCategoryWithRequiredAttributes);
            settings.AppendFormat("{0};", Current.EnableFuzzySearch);
            settings.AppendFormat("{0};", Current.SaveMatchedCategories);
            settings.AppendFormat("{0};", Current.ShowAllMatchedCategory);
            settings.AppendFormat("{0};", Current.ShowAttributeScore);
            settings.AppendFormat("{0};", Current.ShowPicture);

            return CryptoUtils.GetMd5Hash(settings.ToString());
        }

        public override void Save()
        {
            // The check comes first, so the base save is reached only when CheckAccess returns.
            CheckAccess(UserRoles.Admin, UserRoles.User);
            base.Save();
        }

	}
}
