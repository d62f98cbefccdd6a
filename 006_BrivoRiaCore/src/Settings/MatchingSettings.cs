/*
 * Holds the text-matching flags that turn on numeric values and exclude punctuation, math,
 * brackets, quotes and symbols. Each property uses a cached load-and-save pattern: an ObjectCache
 * field is filled on first read, reloaded under lock once IsExpired reports true, and overwritten
 * by the setter after SaveValue returns. The static Current instance is both the shared object and
 * the monitor for every lock. All six flags pass false to LoadBoolValue, and their keys are the
 * property names in their own casing.
 */
namespace BrivoRia.Core.Settings
{
    public class MatchingSettings : BaseSettings
    {
        /// <summary>
        /// Built during type initialization and returned by Current. Every getter and setter below
        /// locks on it, so separate instances still share this one monitor.
        /// </summary>
        private static readonly MatchingSettings _currentMatchingSettings = new MatchingSettings();

        /// <summary>
        /// Each field stays null until its property is first read. A setter that runs earlier only
        /// saves the value.
        /// </summary>
        private ObjectCache _excludePunctuation;
        private ObjectCache _excludeMath;
        private ObjectCache _excludeBrackets;
        private ObjectCache _excludeQuotes;
        private ObjectCache _excludeSimbols;
        private ObjectCache _useNumericValues;
        /// <summary>
        /// Public, unlike a protected constructor, so callers may create instances besides Current.
        /// Such instances keep their own caches but lock on the shared Current instance.
        /// </summary>
        public MatchingSettings()
        { }
        public static MatchingSettings Current
        {
            get { return _currentMatchingSettings; }
        }

        /// <summary>
        /// Returns a fixed literal for the BaseSettings override, independent of the class name.
        /// </summary>
        protected override string SettingsTypeName
        {
            get { return "MatchingSettings"; }
        }
        /// <summary>
        /// The key UseNumericValues is capitalized like the property name.
        /// </summary>
        public bool UseNumericValues
        {
            get
            {
                // The unlocked check lets a live cache be read without locking. Only a null or
                // expired entry goes on to take the lock.
                if (_useNumericValues == null || _useNumericValues.IsExpired)
                {
                    lock (_currentMatchingSettings)
                    {
                        // Only null is tested inside the lock, so an existing cache is reloaded
                        // even if another thread refreshed it while this one waited.
                        if (_useNumericValues == null)
                        {
                            _useNumericValues = new ObjectCache(LoadBoolValue("UseNumericValues", false));
                        }
                        else
                        {
                            _useNumericValues.Value = LoadBoolValue("UseNumericValues", false);
                        }
                    }
                }

                // The cast holds because this cache only ever receives bool values from
                // LoadBoolValue or the setter.
                return (bool) _useNumericValues.Value;
            }
            set
            {
                // Saving comes first. If SaveValue throws, the cache keeps its previous value.
                SaveValue("UseNumericValues", value);

                // With no cache yet, the value is only saved, and the first read loads it by key.
                if (_useNumericValues != null)
                {
                    lock
                        (_currentMatchingSettings)
                    {
                        _useNumericValues.Value = value;
                    }
                }
            }
        }
        /// <summary>
        /// Same cached pattern, under the ExcludePunctuation key.
        /// </summary>
        public bool ExcludePunctuation
        {
            get
            {
                if (_excludePunctuation == null || _excludePunctuation.IsExpired)
                {
                    lock (_currentMatchingSettings)
                    {
                        if (_excludePunctuation == null)
                        {
                            _excludePunctuation = new ObjectCache(LoadBoolValue("ExcludePunctuation", false));
                        }
                        else
                        {
                            _excludePunctuation.Value = LoadBoolValue("ExcludePunctuation", false);
                        }
                    }
                }

                return (bool) _excludePunctuation.Value;
            }
            set
            {
                SaveValue("ExcludePunctuation", value);

                if (_excludePunctuation != null)
                {
                    lock (_currentMatchingSettings)
                    {
                        _excludePunctuation.Value = value;
                    }
                }
            }
        }
        /// <summary>
        /// Same cached pattern, under the ExcludeMath key.
        /// </summary>
        public bool ExcludeMath
        {
            get
            {
                if (_excludeMath == null || _excludeMath.IsExpired)
                {
                    lock (_currentMatchingSettings)
                    {
                        if (_excludeMath == null)
                        {
                            _excludeMath = new ObjectCache(LoadBoolValue("ExcludeMath", false));
                        }
                        else
                        {
                            _excludeMath.Value = LoadBoolValue("ExcludeMath", false);
                        }
                    }
                }

                return (bool) _excludeMath.Value;
            }
            set
            {
                SaveValue("ExcludeMath", value);

                if (_excludeMath != null)
                {
                    lock (_currentMatchingSettings)
                    {
                        _excludeMath.Value = value;
                    }
                }
            }
        }
        /// <summary>
        /// Same cached pattern, under the ExcludeBrackets key.
        /// </summary>
        public bool ExcludeBrackets
        {
            get
            {
                if (_excludeBrackets == null || _excludeBrackets.IsExpired)
                {
                    lock (_currentMatchingSettings)
                    {
                        if (_excludeBrackets == null)
                        {
                            _excludeBrackets = new ObjectCache(LoadBoolValue("ExcludeBrackets", false));
                        }
                        else
                        {
                            _excludeBrackets.Value = LoadBoolValue("ExcludeBrackets", false);
                        }
                    }
                }

                return (bool) _excludeBrackets.Value;
            }
            set
            {
                SaveValue("ExcludeBrackets", value);

                if (_excludeBrackets != null)
                {
                    lock (_currentMatchingSettings)
                    {
                        _excludeBrackets.Value = value;
                    }
                }
            }
        }
        /// <summary>
        /// Same cached pattern, under the ExcludeQuotes key.
        /// </summary>
        public bool ExcludeQuotes
        {
            get
            {
                if (_excludeQuotes == null || _excludeQuotes.IsExpired)
                {
                    lock (_currentMatchingSettings)
                    {
                        if (_excludeQuotes == null)
                        {
                            _excludeQuotes = new ObjectCache(LoadBoolValue("ExcludeQuotes", false));
                        }
                        else
                        {
                            _excludeQuotes.Value = LoadBoolValue("ExcludeQuotes", false);
                        }
                    }
                }

                return (bool) _excludeQuotes.Value;
            }
            set
            {
                SaveValue("ExcludeQuotes", value);

                if (_excludeQuotes != null)
                {
                    lock (_currentMatchingSettings)
                    {
                        _excludeQuotes.Value = value;
                    }
                }
            }
        }
        /// <summary>
        /// The key ExcludeSimbols matches the property name as spelled, so both must stay aligned
        /// for saved values to be read back.
        /// </summary>
        public bool ExcludeSimbols
        {
            get
            {
                if (_excludeSimbols == null || _excludeSimbols.IsExpired)
                {
                    lock (_currentMatchingSettings)
                    {
                        if (_excludeSimbols == null)
                        {
                            _excludeSimbols = new ObjectCache(LoadBoolValue("ExcludeSimbols", false));
                        }
                        else
                        {
                            _excludeSimbols.Value = LoadBoolValue("ExcludeSimbols", false);
                        }
                    }
                }

                return (bool) _excludeSimbols.Value;
            }
            set
            {
                SaveValue("ExcludeSimbols", value);

                if (_excludeSimbols != null)
                {
                    lock (_currentMatchingSettings)
                    {
                        _excludeSimbols.Value = value;
                    }
                }
            }
        }
    }
}
