/*
 * Tracks the candidate spellings of one word by counting, per uppercase key, how many sources
 * currently supply each one: the word itself, its saved variations, similar words from
 * GetSimilarWords, custom words and generated variations from CreateVariations. The constructor
 * reads three flags from the shared import settings and calls LoadWordVariations, which fills the
 * lists through a vocabulary service and seeds the count dictionary. Switching a source off later
 * decrements the counts of its list and switching it on increments them, so a spelling stays in
 * AllWordVariations while any active source still names it. Changing the abbreviation, plural or
 * vowel flag writes it back to the import settings and rebuilds only the CreateVariations list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BrivoRia.Vocabulary.WordVariations
{
    /// <summary>
    ///     Manages word variations
    /// </summary>
    internal class WordVariationsManager
    {
        /// <summary>
        /// Keyed by the uppercase spelling, so "Car" and "CAR" share one entry; the item keeps the
        /// casing of the first source that added it, and UsageCount is the number of active sources
        /// naming it.
        /// </summary>
        private readonly Dictionary<string, WordVariationItem> _wordAppearsCounts = new Dictionary<string, WordVariationItem>();

        /// <summary>
        /// Saved variations returned by GetWordVariations for WordId; each is seeded with a count
        /// of 1 in LoadWordVariations.
        /// </summary>
        private List<string> _currentWordVariations;

        /// <summary>
        /// Custom words, counted once each while present; AddCustomWords replaces this list after
        /// taking its old counts back out.
        /// </summary>
        private List<string> _customWordVariations;

        private List<string> _generatedVariationsDotNet;

        private List<string> _generatedVariationsMsSql;

        private bool _generateAbbrevations;

        private bool _generatePlurals;

        /// <summary>
        /// Both generated sources start switched on because LoadWordVariations always counts both
        /// lists; the setters keep the dictionary in step with these flags.
        /// </summary>
        private bool _generateVariationsDotNet;
        private bool _generateVariationsMsSql;
        private bool _removeVowels;

        private string _word;

        private Guid _wordId;

        /// <summary>
        ///     Create new instance
        /// </summary>
        /// <param name="word"></param>
        /// <param name="wordId"></param>
        /// <param name="customWordVariations"></param>
        public WordVariationsManager(string word, Guid wordId, List<string> customWordVariations)
        {
            _word = word;
            _wordId = wordId;
            _customWordVariations = customWordVariations;
            _generateVariationsDotNet = true;
            _generateVariationsMsSql = true;
            // These three flags come from the shared import settings, and their setters write
            // changes back to the same place.
            _generateAbbrevations = Core.Settings.ImportSettings.Current.GenerateAbbreviations;
            _generatePlurals = Core.Settings.ImportSettings.Current.GeneratePlurals;
            _removeVowels = Core.Settings.ImportSettings.Current.RemoveVowels;

            // Runs only when word is not null; otherwise every list stays null and the list
            // getters return empty lists.
            LoadWordVariations();
        }

        /// <summary>
        ///     Word
        /// </summary>
        public string Word
        {
            get { return _word; }
            // Setting Word or WordId does not reload anything; LoadWordVariations or
            // RegenerateWordVariations must be called to bring the lists and counts in line.
            set { _word = value; }
        }

        /// <summary>
        ///     Word Id
        /// </summary>
        public Guid WordId
        {
            get { return _wordId; }
            set { _wordId = value; }
        }

        /// <summary>
        ///     Generate variations using dotNet spell checker
        /// </summary>
        public bool GenerateVariationsDotNet
        {
            get { return _generateVariationsDotNet; }
            set
            {
                // The change check keeps add and remove balanced: setting true twice in a row
                // would otherwise count every generated variation twice.
                if (_generateVariationsDotNet != value)
                {
                    _generateVariationsDotNet = value;
                    if (value)
                    {
                        AddWordsListToDictionary(_generatedVariationsDotNet);
                    }
                    else
                    {
                        RemoveWordsListFromDictionary(_generatedVariationsDotNet);
                    }
                }
            }
        }

        /// <summary>
        ///     Generate variations using MsSql
        /// </summary>
        public bool GenerateVariationsMsSql
        {
            get { return _generateVariationsMsSql; }
            set
            {
                if (_generateVariationsMsSql != value)
                {
                    _generateVariationsMsSql = value;
                    if (value)
                    {
                        AddWordsListToDictionary(_generatedVariationsMsSql);
                    }
                    else
                    {
                        RemoveWordsListFromDictionary(_generatedVariationsMsSql);
                    }
                }
            }
        }

        /// <summary>
        ///     Generate Abbrevations
        /// </summary>
        public bool GenerateAbbrevations
        {
            get { return _generateAbbrevations; }
            set
            {
                if (_generateAbbrevations != value)
                {
                    _generateAbbrevations = value;
                    // The new value is stored in the shared import settings before the
                    // CreateVariations list is rebuilt.
                    Core.Settings.ImportSettings.Current.GenerateAbbreviations = value;
                    RegenerateWordVariations();
                }
            }
        }

        /// <summary>
        ///     Generate Plurals
        /// </summary>
        public bool GeneratePlurals
        {
            get { return _generatePlurals; }
            set
            {
                if (_generatePlurals != value)
                {
                    _generatePlurals = value;
                    Core.Settings.ImportSettings.Current.GeneratePlurals = value;
                    RegenerateWordVariations();
                }
            }
        }

        /// <summary>
        ///     Exclude vowels
        /// </summary>
        public bool RemoveVowels
        {
            get { return _removeVowels; }
            set
            {
                if (_removeVowels != value)
                {
                    _removeVowels = value;
                    Core.Settings.ImportSettings.Current.RemoveVowels = value;
                    RegenerateWordVariations();
                }
            }
        }

        /// <summary>
        ///     Current word variations
        /// </summary>
        public List<string> CurrentWordVariations
        {
            // When the field is null a new empty list is returned on each call; otherwise the
            // field's own list is returned, so changes to it show up here but do not alter any
            // counts.
            get { return _currentWordVariations ?? new List<string>(); }
        }

        /// <summary>
        ///     Variations generated with MsSql Full-Text search
        /// </summary>
        public List<string> GeneratedVariationsMsSql
        {
            get { return _generatedVariationsMsSql ?? new List<string>(); }
        }

        /// <summary>
        ///     Variations generated with DotNet spell checker
        /// </summary>
        public List<string> GeneratedVariationsDotNet
        {
            get { return _generatedVariationsDotNet ?? new List<string>(); }
        }

        /// <summary>
        ///     All generated variations
        /// </summary>
        public List<WordVariationItem> AllWordVariations
        {
            get
            {
                if (_wordAppearsCounts == null)
                    return new List<WordVariationItem>();

                // Entries are never deleted, only dropped to 0, so this filter hides spellings
                // that no active source names any more.
                return _wordAppearsCounts.Where(w => w.Value.UsageCount > 0).Select(w => w.Value).ToList();
            }
        }

        /// <summary>
        ///     Find the variation using word
        /// </summary>
        /// <param name="word"></param>
        public WordVariationItem this[string word]
        {
            get
            {
                // Lookups are case-insensitive through ToUpper, so word must not be null.
                var searchWord = word.ToUpper();
                if (_wordAppearsCounts.ContainsKey(searchWord))
                    return _wordAppearsCounts[searchWord];

                return null;
            }
            set
            {
                var searchWord = word.ToUpper();
                // The setter only replaces an existing entry; an unknown word is ignored rather
                // than added.
                if (_wordAppearsCounts.ContainsKey(searchWord))
                    _wordAppearsCounts[searchWord] = value;
            }
        }

        /// <summary>
        ///     Load variations
        /// </summary>
        public void LoadWordVariations()
        {
            if (_word == null)
                return;

            // The lists are reset before the service calls, which then replace them.
            _currentWordVariations = new List<string>();
            _generatedVariationsMsSql = new List<string>();
            _generatedVariationsDotNet = new List<string>();

            using (var service = BusinessLayer.Services.ServiceFactory.CreateVocabularyService(true))
            {
                _currentWordVariations = service.GetWordVariations(WordId);
                _generatedVariationsMsSql = service.GetSimilarWords(Word);
                _generatedVariationsDotNet = service.CreateVariations(Word);

                //Add the word and its variations to dictionary
                var map = new WordVariationItem(Word, 1, true);
                // Plain assignment rather than increment: the word and each saved variation start
                // at exactly 1, and the three later lists add on top of that. Example: word "Car",
                // saved ["cars"], similar ["CARS","auto"], generated ["car"] gives CAR=2, CARS=2,
                // AUTO=1.
                _wordAppearsCounts[Word.ToUpper()] = map;
                foreach (var curVar in _currentWordVariations)
                {
                    var variationItem = new WordVariationItem(curVar, 1, true);
                    _wordAppearsCounts[curVar.ToUpper()] = variationItem;
                }

                AddWordsListToDictionary(_generatedVariationsMsSql);
                // Custom words count only when a list was passed to the constructor; a null list
                // is skipped.
                if (_customWordVariations != null)
                    AddWordsListToDictionary(_customWordVariations);
                AddWordsListToDictionary(_generatedVariationsDotNet);
            }
        }

        /// <summary>
        ///     Regenerate word variations
        /// </summary>
        public void RegenerateWordVariations()
        {
            if (_word == null)
                return;

            using (var service = BusinessLayer.Services.ServiceFactory.CreateVocabularyService(true))
            {
                // When the flag is off these counts were already taken out by the setter, so
                // removing them again here would drop counts that other sources still hold.
                if (_generateVariationsDotNet && _generatedVariationsDotNet != null)
                    RemoveWordsListFromDictionary(_generatedVariationsDotNet);
                _generatedVariationsDotNet = service.CreateVariations(_word);
                // The new list is counted only while GenerateVariationsDotNet is on; otherwise it
                // is added when that source is switched back on.
                if (_generateVariationsDotNet)
                    AddWordsListToDictionary(_generatedVariationsDotNet);
            }
        }

        /// <summary>
        ///     Remove custom words
        /// </summary>
        public void RemoveCustomWords()
        {
            // Only the counts are reduced; the list itself is kept until AddCustomWords replaces
            // it.
            if (_customWordVariations != null)
                RemoveWordsListFromDictionary(_customWordVariations);
        }

        /// <summary>
        ///     Add custom words
        /// </summary>
        /// <param name="customWords"></param>
        public void AddCustomWords(string customWords)
        {
            // Taking the old custom words out first stops words repeated in the new text from
            // being counted twice.
            RemoveCustomWords();
            _customWordVariations = StringToStringList(customWords);
            AddWordsListToDictionary(_customWordVariations);
        }

        /// <summary>
        ///     Add word variations to dictionary
        /// </summary>
        /// <param name="wordVariations"></param>
        private void AddWordsListToDictionary(List<string> wordVariations)
        {
            if (wordVariations == null)
                return;
            foreach (var variation in wordVariations)
            {
                string key = variation.ToUpper();
                // An existing key only gains a count, so its stored casing and other item data
                // stay as they were.
                if (_wordAppearsCounts.ContainsKey(key))
                {
                    _wordAppearsCounts[key].UsageCount++;
                }
                else
                {
                    var map = new WordVariationItem(variation, 1, true);
                    _wordAppearsCounts[key] = map;
                }
            }
        }

        /// <summary>
        ///     Remove the words from the dictionary
        /// </summary>
        /// <param name="wordVariations"></param>
        private void RemoveWordsListFromDictionary(List<string> wordVariations)
        {
            if (wordVariations == null)
                return;
            foreach (var variation in wordVariations)
            {
                string key = variation.ToUpper();
                if (_wordAppearsCounts.ContainsKey(key))
                {
                    var map = _wordAppearsCounts[key];
                    // Counts stop at 0, so removing a list that was never added cannot push an
                    // entry negative.
                    if (map.UsageCount > 0)
                        map.UsageCount--;
                }
            }
        }

        /// <summary>
        ///     Convert string to string list
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private List<string> StringToStringList(string str)
        {
            if (str == null)
                return new List<string>();
            // Only "\r\n" separates entries, so a lone "\n" stays inside an entry; empty lines are
            // dropped before trimming, so a line of spaces becomes an empty string. Example:
            // "a\r\n \r\nb" gives "a", "" and "b".
            string[] wordsArray = str.Split(new[] {"\r\n"}, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < wordsArray.Length; i++)
                wordsArray[i] = wordsArray[i].Trim();
            return wordsArray.ToList();
        }

        /// <summary>
        ///     Convert string list to string
        /// </summary>
        /// <param name="stringList"></param>
        /// <returns></returns>
        private string StringListToString(List<string> stringList)
        {
            if (stringList != null)
                return string.Join("\r\n", stringList);
            return null;
        }
    }
}
