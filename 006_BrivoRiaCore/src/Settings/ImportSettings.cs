/*
 * Exposes import options as typed properties over the LoadBoolValue, LoadIntValue, LoadStringValue
 * and SaveValue calls inherited from BaseSettings, with one shared instance reached through
 * Current. JoinDefinitionNames and UseDefinitionNamesForRules call the load and save methods
 * directly on every access. Every other property keeps its own ObjectCache field: the first read
 * fills it, a read after IsExpired reports true refills it, and a setter overwrites it once
 * SaveValue has returned. All cache work inside a lock uses the static Current instance as the
 * monitor, so these properties serialize on a single lock across every instance. Save runs
 * CheckAccess with the Admin and User roles before handing off to base.Save.
 */
namespace BrivoRia.Core.Settings
{
    using System;

    public class ImportSettings : BaseSettings
    {
        /// <summary>
        /// Built during type initialization and returned by Current. It is also the lock object for
        /// every cached property, including on any separate instance created through the protected
        /// internal constructor, so all instances contend for this one monitor.
        /// </summary>
        private static readonly ImportSettings _currentImportSettings = new ImportSettings();

        /// <summary>
        /// Each ObjectCache field stays null until its property is first read. A setter that runs
        /// before any read saves the value but leaves the field null, so the first read then builds
        /// the cache by loading the key.
        /// </summary>
        private ObjectCache _generatePlurals;
        private ObjectCache _importPropertyValuesIntoVocabulary;
        private ObjectCache _importPropertyValuesIntoRegexp;
        private ObjectCache _cellsContainRegularExpressoins;
        private ObjectCache _removeVowels;
        private ObjectCache _generateAbbreviations;
        private ObjectCache _makeSpecialRequired;
        private ObjectCache _createSpecialAttribute;
        private ObjectCache _normalizeInheritance;
        private ObjectCache _useRawDataSeparetion;
        private ObjectCache _generateVariationsByMsSql;
        private ObjectCache _createChaildAttributes;
        private ObjectCache _createEmptyAttributes;
        private ObjectCache _createRequiredAttributesByCategory;
        private ObjectCache _weightForAutoGenerateRequiredByDefault;
        private ObjectCache _regexGenerateAcronym;
        private ObjectCache _regexGeneratePlurals;
        private ObjectCache _regexGenerateRemoveVowels;
        private ObjectCache _regexGenerateSingleAbridgment;
        private ObjectCache _regexBeginSeparetorName;
        private ObjectCache _regexEndSeparetorName;
        private ObjectCache _regexBetweenSeparetorName;
        /// <summary>
        /// Returns a fixed literal for the BaseSettings override. Renaming the class leaves this
        /// string unchanged.
        /// </summary>
        protected override string SettingsTypeName
        {
            get { return "ImportSettings"; }
        }
        /// <summary>
        /// Protected internal, so code in other assemblies reaches an instance only through
        /// Current. Derived types and this assembly can still create more instances, each with its
        /// own cache fields but sharing the lock on Current.
        /// </summary>
        protected internal ImportSettings()
        { }
        public static ImportSettings Current
        {
            get { return _currentImportSettings; }
        }

        /// <summary>
        /// Uncached: every get calls LoadBoolValue and every set calls SaveValue, so a read always
        /// goes through the load call and never returns a stale cached copy. False is passed with
        /// the key.
        /// </summary>
        public bool JoinDefinitionNames
        {
            get { return LoadBoolValue("joinDefinitionNames", false); }
            set { SaveValue("joinDefinitionNames", value); }
        }
        /// <summary>
        /// Same uncached pass-through as JoinDefinitionNames, under its own key and also with
        /// false.
        /// </summary>
        public bool UseDefinitionNamesForRules
        {
            get { return LoadBoolValue("useDefinitionNamesForRules", false); }
            set { SaveValue("useDefinitionNamesForRules", value); }
        }

        /// <summary>
        /// This property shows the pattern that every cached property below repeats, changing only
        /// the key, the second load argument and the value type. The getter loads on a miss or an
        /// expiry, and the setter saves first and then refreshes an existing cache.
        /// </summary>
        public bool CreateSpecialAttribute
        {
            get
            {
                // The null and IsExpired test runs outside the lock, so a read of a live cache
                // returns without locking. Only a missing or expired entry takes the shared lock.
                if (_createSpecialAttribute == null || _createSpecialAttribute.IsExpired)
                {
                    lock (_currentImportSettings)
                    {
                        // Inside the lock only null is tested. A null field gets a new
                        // ObjectCache, and an existing one has its Value reloaded whether or not
                        // it is still expired, so a thread that waited on the lock loads the key
                        // again instead of reusing the refresh done just before it.
                        if (_createSpecialAttribute == null)
                        {
                            _createSpecialAttribute = new ObjectCache(LoadBoolValue("createSpecialAttribute", false));
                        }
                        else
                        {
                            _createSpecialAttribute.Value = LoadBoolValue("createSpecialAttribute", false);
                        }
                    }
                }

                // The cast holds because this cache only ever receives bool values, either from
                // LoadBoolValue or from the setter.
                return (bool) _createSpecialAttribute.Value;
            }
            set
            {
                // SaveValue runs first and outside the lock. If it throws, the cached value is
                // left untouched, so the cache does not run ahead of what was saved.
                SaveValue("createSpecialAttribute", value);

                // With no cache yet there is nothing to refresh. The next read creates the cache
                // by loading this same key.
                if (_createSpecialAttribute != null)
                {
                    lock (_currentImportSettings)
                    {
                        _createSpecialAttribute.Value = value;
                    }
                }
            }
        }
        /// <summary>
        /// Same cached pattern, but true is passed to LoadBoolValue with the key. Before any value
        /// is saved, the result depends on how LoadBoolValue treats that argument for an absent
        /// key.
        /// </summary>
        public bool MakeSpecialRequired
        {
            get
            {
                if (_makeSpecialRequired == null || _makeSpecialRequired.IsExpired)
                {
                    lock (_currentImportSettings)
                    {
                        if (_makeSpecialRequired == null)
                        {
                            _makeSpecialRequired = new ObjectCache(LoadBoolValue("makeSpecialRequired", true));
                        }
                        else
                        {
                            _makeSpecialRequired.Value = LoadBoolValue("makeSpecialRequired", true);
                        }
                    }
                }

                return (bool) _makeSpecialRequired.Value;
            }
            set
            {
                SaveValue("makeSpecialRequired", value);

                if (_makeSpecialRequired != null)
                {
                    lock (_currentImportSettings)
                    {
                        _makeSpecialRequired.Value = value;
                    }
                }
            }
        }
        /// <summary>
        /// The other cached flag that passes true rather than false to LoadBoolValue.
        /// MakeSpecialRequired is the only other cached boolean here that does so.
        /// </summary>
        public bool ImportPropertyValuesIntoVocabulary
        {
            get
            {
                if (_importPropertyValuesIntoVocabulary == null || _importPropertyValuesIntoVocabulary.IsExpired)
                {
                    lock (_currentImportSettings)
                    {
                        if (_importPropertyValuesIntoVocabulary == null)
                        {
                            _importPropertyValuesIntoVocabulary = new ObjectCache(LoadBoolValue("importPropertyValuesIntoVocabulary", true));
                        }
                        else
                        {
                            _importPropertyValuesIntoVocabulary.Value = LoadBoolValue("importPropertyValuesIntoVocabulary", true);
                        }
                    }
                }

                return (bool) _importPropertyValuesIntoVocabulary.Value;
            }
            set
            {
                SaveValue("importPropertyValuesIntoVocabulary", value);

                if (_importPropertyValuesIntoVocabulary != null)
                {
                    lock (_currentImportSettings)
                    {
                        _importPropertyValuesIntoVocabulary.Value = value;
                    }
                }
            }
        }
        /// <summary>
        /// Stored under the key importPropertyValuesIntoReges, which is not derived from the
        /// property name. The getter's two loads and the setter must all use that exact literal for
        /// reads to find what writes saved.
        /// </summary>
        public bool ImportPropertyValuesIntoRegexp
        {
            get
            {
                if (_importPropertyValuesIntoRegexp == null || _importPropertyValuesIntoRegexp.IsExpired)
                {
                    lock (_currentImportSettings)
                    {
                        if (_importPropertyValuesIntoRegexp == null)
                        {
                            _importPropertyValuesIntoRegexp = new ObjectCache(LoadBoolValue("importPropertyValuesIntoReges", false));
                        }
                        else
                        {
                            _importPropertyValuesIntoRegexp.Value = LoadBoolValue("importPropertyValuesIntoReges", false);
                        }
                    }
                }

                return (bool) _importPropertyValuesIntoRegexp.Value;
            }
            set
            {
                SaveValue("importPropertyValuesIntoReges", value);

                if ( _importPropertyValuesIntoRegexp != null)
                {
                    lock (_currentImportSettings)
                    {
                        _importPropertyValuesIntoRegexp.Value = value;
                    }
                }
            }
        }
        /// <summary>
        /// The key literal equals the property name as spelled. Renaming the property must leave
        /// the literal alone for earlier saved values to be read back.
        /// </summary>
        public bool CellsContainRegularExpressoins
        {
            get
            {
                if (_cellsContainRegularExpressoins == null || _cellsContainRegularExpressoins.IsExpired)
                {
                    lock (_currentImportSettings)
                    {
                        if (_cellsContainRegularExpressoins == null)
                        {
                            _cellsContainRegularExpressoins = new ObjectCache(LoadBoolValue("cellsContainRegularExpressoins", false));
                        }
                        else
                        {
                            _cellsContainRegularExpressoins.Value = LoadBoolValue("cellsContainRegularExpressoins", false);
                        }
                    }
                }

                return (bool) _cellsContainRegularExpressoins.Value;
            }
            set
            {
                SaveValue("cellsContainRegularExpressoins", value);

                if (_cellsContainRegularExpressoins != null)
                {
                    lock (_currentImportSettings)
                    {
                        _cellsContainRegularExpressoins.Value = value;
                    }
                }
            }
        }
        /// <summary>
        /// A value assigned here is written into an existing cache under the lock. Later reads on
        /// this instance return it at once, without waiting for expiry.
        /// </summary>
        public bool NormalizeInheritance
        {
            get
            {
                if (_normalizeInheritance == null || _normalizeInheritance.IsExpired)
                {
                    lock (_currentImportSettings)
                    {
                        if (_normalizeInheritance == null)
                        {
                            _normalizeInheritance = new ObjectCache(LoadBoolValue("normalizeInheritance", false));
                        }
                        else
                        {
                            _normalizeInheritance.Value = LoadBoolValue("normalizeInheritance", false);
                        }
                    }
                }

                return (bool) _normalizeInheritance.Value;
            }
            set
            {
                SaveValue("normalizeInheritance", value);

                if (_normalizeInheritance != null)
                {
                    lock (_currentImportSettings)
                    {
                        _normalizeInheritance.Value = value;
                    }
                }
            }
        }
        /// <summary>
        /// Persisted under generatePlural, in the singular, so searching for the property name will
        /// not find the key.
        /// </summary>
        public bool GeneratePlurals
        {
            get
            {
                if (_generatePlurals == null || _generatePlurals.IsExpired)
                {
                    lock (_currentImportSettings)
                    {
                        if (_generatePlurals == null)
                        {
                            _generatePlurals = new ObjectCache(LoadBoolValue("generatePlural", false));
                        }
                        else
                        {
                            _generatePlurals.Value = LoadBoolValue("generatePlural", false);
                        }
                    }
                }

                return (bool) _generatePlurals.Value;
            }
            set
            {
                SaveValue("generatePlural", value);

                if (_generatePlurals != null)
                {
                    lock (_currentImportSettings)
                    {
                        _generatePlurals.Value = value;
                    }
                }
            }
        }
        /// <summary>
        /// Persisted under createAbbreviations, not a key built from the property name. The getter
        /// and setter must keep the same literal.
        /// </summary>
        public bool GenerateAbbreviations
        {
            get
            {
                if (_generateAbbreviations == null || _generateAbbreviations.IsExpired)
                {
                    lock (_currentImportSettings)
                    {
                        if (_generateAbbreviations == null)
                        {
                            _generateAbbreviations = new ObjectCache(LoadBoolValue("createAbbreviations", false));
                        }
                        else
                        {
                            _generateAbbreviations.Value = LoadBoolValue("createAbbreviations", false);
                        }
                    }
                }

                return (bool) _generateAbbreviations.Value;
            }
            set
            {
                SaveValue("createAbbreviations", value);

                if (_generateAbbreviations != null)
                {
                    lock (_currentImportSettings)
                    {
                        _generateAbbreviations.Value = value;
                    }
                }
            }
        }
        /// <summary>
        /// Cached flag with false passed to LoadBoolValue. The key equals the camel-cased property
        /// name.
        /// </summary>
        public bool RemoveVowels
        {
            get
            {
                if (_removeVowels == null || _removeVowels.IsExpired)
                {
                    lock (_currentImportSettings)
                    {
                        if (_removeVowels == null)
                        {
                            _removeVowels = new ObjectCache(LoadBoolValue("removeVowels", false));
                        }
                        else
                        {
                            _removeVowels.Value = LoadBoolValue("removeVowels", false);
                        }
                    }
                }

                return (bool) _removeVowels.Value;
            }
            set
            {
                SaveValue("removeVowels", value);

                if (_removeVowels != null)
                {
                    lock (_currentImportSettings)
                    {
                        _removeVowels.Value = value;
                    }
                }
            }
        }
        /// <summary>
        /// The backing field is spelled _useRawDataSeparetion while the key is
        /// useRawDataSeparation. Only the key string links this property to saved data.
        /// </summary>
        public bool UseRawDataSeparation
        {
            get
            {
                if (_useRawDataSeparetion == null || _useRawDataSeparetion.IsExpired)
                {
                    lock (_currentImportSettings)
                    {
                        if (_useRawDataSeparetion == null)
                        {
                            _useRawDataSeparetion = new ObjectCache(LoadBoolValue("useRawDataSeparation", false));
                        }
                        else
                        {
                            _useRawDataSeparetion.Value = LoadBoolValue("useRawDataSeparation", false);
                        }
                    }
                }

                return (bool) _useRawDataSeparetion.Value;
            }
            set
            {
                SaveValue("useRawDataSeparation", value);

                if (_useRawDataSeparetion != null)
                {
                    lock (_currentImportSettings)
                    {
                        _useRawDataSeparetion.Value = value;
                    }
                }
            }
        }
        /// <summary>
        /// Cached flag with false passed to LoadBoolValue, stored under the camel-cased property
        /// name.
        /// </summary>
        public bool GenerateVariationsByMsSql
        {
            get
            {
                if (_generateVariationsByMsSql == null || _generateVariationsByMsSql.IsExpired)
                {
                    lock (_currentImportSettings)
                    {
                        if (_generateVariationsByMsSql == null)
                        {
                            _generateVariationsByMsSql = new ObjectCache(LoadBoolValue("generateVariationsByMsSql", false));
                        }
                        else
                        {
                            _generateVariationsByMsSql.Value = LoadBoolValue("generateVariationsByMsSql", false);
                        }
                    }
                }

                return (bool) _generateVariationsByMsSql.Value;
            }
            set
            {
                SaveValue("generateVariationsByMsSql", value);

                if (_generateVariationsByMsSql != null)
                {
                    lock (_currentImportSettings)
                    {
                        _generateVariationsByMsSql.Value = value;
                    }
                }
            }
        }
        /// <summary>
        /// The key createChaildAttributes matches the property name as spelled. Changing either
        /// spelling would change which stored entry is read.
        /// </summary>
        public bool CreateChaildAttributes
        {
            get
            {
                if (_createChaildAttributes == null || _createChaildAttributes.IsExpired)
                {
                    lock (_currentImportSettings)
                    {
                        if (_createChaildAttributes == null)
                        {
                            _createChaildAttributes = new ObjectCache(LoadBoolValue("createChaildAttributes", false));
                        }
                        else
                        {
                            _createChaildAttributes.Value = LoadBoolValue("createChaildAttributes", false);
                        }
                    }
                }

                return (bool) _createChaildAttributes.Value;
            }
            set
            {
                SaveValue("createChaildAttributes", value);

                if (_createChaildAttributes != null)
                {
                    lock (_currentImportSettings)
                    {
                        _createChaildAttributes.Value = value;
                    }
                }
            }
        }
        /// <summary>
        /// Cached flag with false passed to LoadBoolValue. Setting it saves first and then updates
        /// any existing cache under the shared lock.
        /// </summary>
        public bool CreateEmptyAttributes
        {
            get
            {
                if (_createEmptyAttributes == null || _createEmptyAttributes.IsExpired)
                {
                    lock (_currentImportSettings)
                    {
                        if (_createEmptyAttributes == null)
                        {
                            _createEmptyAttributes = new ObjectCache(LoadBoolValue("createEmptyAttributes", false));
                        }
                        else
                        {
                            _createEmptyAttributes.Value = LoadBoolValue("createEmptyAttributes", false);
                        }
                    }
                }

                return (bool) _createEmptyAttributes.Value;
            }
            set
            {
                SaveValue("createEmptyAttributes", value);

                if (_createEmptyAttributes != null)
                {
                    lock (_currentImportSettings)
                    {
                        _createEmptyAttributes.Value = value;
                    }
                }
            }
        }
        /// <summary>
        /// Same pattern. The extra spacing inside the lock statements does not change behavior.
        /// </summary>
        public bool CreateRequiredAttributesByCategory
        {
            get
            {
                if (_createRequiredAttributesByCategory == null || _createRequiredAttributesByCategory.IsExpired)
                {
                    lock (_currentImportSettings)
                    { 
                        if (_createRequiredAttributesByCategory == null)
                        {
                            _createRequiredAttributesByCategory = new ObjectCache(LoadBoolValue("createRequiredAttributesByCategory", false));
                        }
                        else
                        {
                            _createRequiredAttributesByCategory.Value = LoadBoolValue("createRequiredAttributesByCategory", false);
                        }
                    }
                }

                return (bool) _createRequiredAttributesByCategory.Value;
            }
            set
            {
                SaveValue("createRequiredAttributesByCategory", value);

                if (_createRequiredAttributesByCategory != null)
                {
                    lock ( _currentImportSettings)
                    {
                       _createRequiredAttributesByCategory.Value = value;
                    }
                }
            }
        }
        /// <summary>
        /// This is the only cached integer setting here. For example, suppose nothing has been
        /// saved and LoadIntValue returns its 10 argument. The first read then caches 10 and
        /// returns it. Setting 25 calls SaveValue with 25, then overwrites the cached Value, so the
        /// next read returns 25 without loading until IsExpired reports true.
        /// </summary>
        public int WeightForAutoGenerateRequiredByDefault
        {
            get 
            {
                if (_weightForAutoGenerateRequiredByDefault == null || _weightForAutoGenerateRequiredByDefault.IsExpired)
                {
                    lock (_currentImportSettings)
                    {
                        if (_weightForAutoGenerateRequiredByDefault == null)
                        {
                            // LoadIntValue is called rather than LoadBoolValue, and 10 is passed
                            // with the key.
                            _weightForAutoGenerateRequiredByDefault = new ObjectCache(LoadIntValue("weightForAutoGenerateRequiredByDefault", 10));
                        }
                        else
                        {
                            _weightForAutoGenerateRequiredByDefault.Value = LoadIntValue("weightForAutoGenerateRequiredByDefault", 10);
                        }
                    }
                }

                // Unboxing to int holds because only LoadIntValue results and int values from the
                // setter ever reach this cache.
                return (int) _weightForAutoGenerateRequiredByDefault.Value;
            }
            set
            {
                SaveValue("weightForAutoGenerateRequiredByDefault", value);

                if (_weightForAutoGenerateRequiredByDefault != null)
                {
                    lock (_currentImportSettings)
                    {
                        _weightForAutoGenerateRequiredByDefault.Value = value;
                    }
                }
            }
        }
        /// <summary>
        /// Cached flag with false passed to LoadBoolValue. The setter saves before touching the
        /// cache, as every cached property here does.
        /// </summary>
        public bool RegexGenerateAcronym
        {
            get
            {
                if (_regexGenerateAcronym == null || _regexGenerateAcronym.IsExpired)
                {
                    lock (_currentImportSettings)
                    {
                        if (_regexGenerateAcronym == null)
                        {
                            _regexGenerateAcronym = new ObjectCache(LoadBoolValue("regexGenerateAcronym", false));
                        }
                        else
                        {
                            _regexGenerateAcronym.Value = LoadBoolValue("regexGenerateAcronym", false);
                        }
                    }
                }

                return (bool) _regexGenerateAcronym.Value;
            }
            set
            {
                SaveValue("regexGenerateAcronym", value);
                if ( _regexGenerateAcronym != null)
                {
                    lock (_currentImportSettings)
                    {
                        _regexGenerateAcronym.Value = value;
                    }
                }
            }
        }
        /// <summary>
        /// Same cached boolean pattern, stored under regexGenerateSingleAbridgment.
        /// </summary>
        public bool RegexGenerateSingleAbridgment
        {
            get
            {
                if (_regexGenerateSingleAbridgment == null || _regexGenerateSingleAbridgment.IsExpired)
                {
                    lock (_currentImportSettings)
                    {
                        if (_regexGenerateSingleAbridgment == null)
                        {
                            _regexGenerateSingleAbridgment = new ObjectCache(LoadBoolValue("regexGenerateSingleAbridgment", false));
                        }
                        else
                        { 
                            _regexGenerateSingleAbridgment.Value = LoadBoolValue("regexGenerateSingleAbridgment", false);
                        }
                    }
                }

                return (bool) _regexGenerateSingleAbridgment.Value;
            }
            set
            {
                SaveValue("regexGenerateSingleAbridgment", value);
                if (_regexGenerateSingleAbridgment != null)
                {
                    lock (_currentImportSettings)
                    {
                        _regexGenerateSingleAbridgment.Value = value;
                    }
                }
            }
        }
        /// <summary>
        /// Same cached boolean pattern, stored under regexGenerateRemoveVowels. It is separate from
        /// the RemoveVowels key.
        /// </summary>
        public bool RegexGenerateRemoveVowels
        {
            get
            {
                if (_regexGenerateRemoveVowels == null || _regexGenerateRemoveVowels.IsExpired)
                {
                    lock (_currentImportSettings)
                    {
                        if (_regexGenerateRemoveVowels == null)
                        {
                            _regexGenerateRemoveVowels = new ObjectCache(LoadBoolValue("regexGenerateRemoveVowels", false));
                        }
                        else
                        {
                            _regexGenerateRemoveVowels.Value = LoadBoolValue("regexGenerateRemoveVowels", false);
                        }
                    }
                }

                return (bool) _regexGenerateRemoveVowels.Value;
            }
            set
            {
                SaveValue("regexGenerateRemoveVowels", value);
                
                if (_regexGenerateRemoveVowels != null)
                {
                    
                    lock (_currentImportSettings)
                    {
                        _regexGenerateRemoveVowels.Value = value;
                    }
                }
            }
        }
        /// <summary>
        /// Stored under regexGeneratePlurals, which is separate from the generatePlural key used by
        /// GeneratePlurals.
        /// </summary>
        public bool RegexGeneratePlurals
        {
            get
            {
                if (_regexGeneratePlurals == null || _regexGeneratePlurals.IsExpired)
                {
                    lock (_currentImportSettings)
                    {
                        if (_regexGeneratePlurals == null)
                        {
                            _regexGeneratePlurals = new ObjectCache(LoadBoolValue("regexGeneratePlurals", false));
                        }
                        else
                        { 
                            _regexGeneratePlurals.Value = LoadBoolValue("regexGeneratePlurals", false);
                        }
                    }
                }

                return (bool) _regexGeneratePlurals.Value;
            }
            set
            {
                SaveValue("regexGeneratePlurals", value);

                if (_regexGeneratePlurals != null)
                {
                    lock (_currentImportSettings)
                    {
                        _regexGeneratePlurals.Value = value;
                    }
                }
            }
        }
        /// <summary>
        /// This is the first of three string settings, each loaded through LoadStringValue with
        /// Environment.NewLine passed alongside the key. That value is a carriage return plus line
        /// feed on Windows and a line feed alone on other platforms, so the fallback differs by
        /// host.
        /// </summary>
        public string RegexBeginSeparetorName
        {
            get
            {
                if (_regexBeginSeparetorName == null || _regexBeginSeparetorName.IsExpired)
                {
                    lock (_currentImportSettings)
                    {
                        if (_regexBeginSeparetorName == null)
                        {
                            _regexBeginSeparetorName = new ObjectCache(LoadStringValue("regexBeginSeparetorName", Environment.NewLine));
                        }
                        else
                        {
                            _regexBeginSeparetorName.Value = LoadStringValue("regexBeginSeparetorName", Environment.NewLine);
                        }
                    }
                }
                
                // The string cast turns a null Value into null instead of throwing, so callers
                // should allow for a null result.
                return (string) _regexBeginSeparetorName.Value;
            }
            set
            {
                SaveValue("regexBeginSeparetorName", value);
                
                if (_regexBeginSeparetorName != null)
                {
                    lock (_currentImportSettings)
                    {
                        _regexBeginSeparetorName.Value = value;
                    }
                }
            }
        }
        /// <summary>
        /// Same string pattern as RegexBeginSeparetorName, under the regexEndSeparetorName key.
        /// </summary>
        public string RegexEndSeparetorName
        {
            get
            {
                if (_regexEndSeparetorName == null || _regexEndSeparetorName.IsExpired)
                {
                    lock (_currentImportSettings)
                    {
                        if (_regexEndSeparetorName == null)
                        {
                            _regexEndSeparetorName = new ObjectCache(LoadStringValue("regexEndSeparetorName", Environment.NewLine));
                        }
                        else
                        {
                            _regexEndSeparetorName.Value = LoadStringValue("regexEndSeparetorName", Environment.NewLine);
                        }
                    }
                }
                
                return (string) _regexEndSeparetorName.Value;
            }
            set
            {
                SaveValue("regexEndSeparetorName", value);

                if (_regexEndSeparetorName != null)
                {
                    lock (_currentImportSettings)
                    {
                        _regexEndSeparetorName.Value = value;
                    }
                }
            }
        }
        /// <summary>
        /// Same string pattern, under the regexBetweenSeparetorName key. Environment.NewLine is
        /// again passed to both loads.
        /// </summary>
        public string RegexBetweenSeparetorName
        {
            get
            {
                if (_regexBetweenSeparetorName == null || _regexBetweenSeparetorName.IsExpired)
                {
                    lock (_currentImportSettings)
                    {
                        if (_regexBetweenSeparetorName == null)
                        {
                          _regexBetweenSeparetorName = new ObjectCache( LoadStringValue("regexBetweenSeparetorName", Environment.NewLine));   
                        }
                        else
                        {
                            _regexBetweenSeparetorName.Value = LoadStringValue("regexBetweenSeparetorName", Environment.NewLine);
                        }
                    }
                }
                
                return (string) _regexBetweenSeparetorName.Value;
            }
            set
            {
                SaveValue("regexBetweenSeparetorName", value);

                if (_regexBetweenSeparetorName != null)
                {
                    lock (_currentImportSettings)
                    {
                        _regexBetweenSeparetorName.Value = value;
                    }
                }
            }
        }

        /// <summary>
        /// Only Admin and User are passed as allowed roles. base.Save runs only if CheckAccess
        /// returns normally, and if CheckAccess throws, nothing is handed to the base save.
        /// </summary>
        public override void Save()
        {
            CheckAccess(new[] { Entities.Security.UserRoles.Admin, Entities.Security.UserRoles.User });
            base.Save();
        }
    }
}
