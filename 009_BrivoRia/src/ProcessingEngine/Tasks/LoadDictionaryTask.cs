/*
 * Loads a project's dictionary words through the dictionary service and turns each into an
 * enriched element, storing the list on the task data rather than in the returned result.
 * Enrichment strips non-word characters and singularizes the word with the en-US pluralization
 * service, links vocabulary keys whose variations match the word, and attaches definition
 * properties with the same name. Vocabulary and properties are each fetched once per run, before
 * the per-word loop.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity.Design.PluralizationServices;
using System.Globalization;
using System.Reflection;
using System.Text.RegularExpressions;
using BrivoRia.BusinessLayer.Entities;
using BrivoRia.BusinessLayer.Services;
using BrivoRia.Core.Entities.Data;
using BrivoRia.Dictionaries.Entity;
using BrivoRia.Engine.Attributes;
using BrivoRia.Engine.Tasks;
using log4net;

namespace BrivoRia.ProcessingEngine.Tasks
{
    [EngineTaskAttribute("Load word of dictionary from DB")]
    public class LoadDictionaryTask : BaseTask<LoadDictionaryTaskData>
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Sets the stage text and reports zero progress before the load; the enriched list is
        /// written to LoadProjectCustomDictionary.ElementsDictionary, and the method returns an
        /// empty result.
        /// </summary>
        protected override TaskWorkResult Execute(LoadDictionaryTaskData data)
        {
            using (var service = ServiceFactory.CreateDictionaryService(true))
            {
                Data.Stage = "Load data..";
                ReportProgress(0);

                List<BaseElementOfDictionary> dictionaty = service.GetAllProjectDictionaryWords(data.LoadProjectCustomDictionary.Dictionary.ProjectDictionaryId);
                 data.LoadProjectCustomDictionary.ElementsDictionary = CalcAdditionalInfo(dictionaty, data.DictSettings);
            }

            return TaskWorkResult.Empty;
        }

        private List<ElementOfDictionary> CalcAdditionalInfo(List<BaseElementOfDictionary> dictionaty, DictionarySettings DictSettings)
        {
            var result = new List<ElementOfDictionary>();

            // Each match is deleted, so for example "doors!" becomes "doors" and then Singularize
            // turns it into "door" for ClearWord.
            string regexPattern = @"[\W\a\b\t\v\f\n\r\e\cA•]";
            string removeString = "";
            var regex = new Regex(regexPattern);

            var ps = PluralizationService.CreateService(new CultureInfo("en-US"));
            Dictionary<string, List<string>> vocabularyWords;
            // Reverse index of the vocabulary: each lowercased variation maps to the vocabulary
            // keys that list it. A key is appended once per matching variation, so variations
            // "Doors" and "doors" under key "door" yield "doors" → ["door", "door"].
            Dictionary<string, List<string>> vocabularyWordsLower = new Dictionary<string, List<string>>();
            List<PropertyItem> properties;

            using (var service = ServiceFactory.CreateVocabularyService(true))
            {
                vocabularyWords = service.GetAllWordsWithVariations(null);
                foreach (var key in vocabularyWords.Keys)
                {
                    // Keys whose variation list is null add nothing to the index.
                    if (vocabularyWords[key] != null)
                    {
                        foreach (var item in vocabularyWords[key])
                        {
                            string word = item.ToLower();
                            if (vocabularyWordsLower.ContainsKey(word))
                            {
                                vocabularyWordsLower[word].Add(key);
                            }
                            else
                            {
                                vocabularyWordsLower.Add(word, new List<string>());
                                vocabularyWordsLower[word].Add(key);
                            }
                        }
                    }
                }
            }

            using (var service = ServiceFactory.CreateDefinitionService(true))
            {
                properties = service.GetAllProperties();
            }

            foreach (BaseElementOfDictionary element in dictionaty)
            {
                var el = new ElementOfDictionary(element);
                el.ClearWord = regex.Replace(el.Word, removeString).Trim();
                el.ClearWord = ps.Singularize(el.ClearWord).Trim();

                // The lookup uses the raw Word, lowercased, not ClearWord, so "doors!" would not
                // match a variation "doors".
                string lowerWord = el.Word.ToLower();
                if (vocabularyWordsLower.ContainsKey(lowerWord))
                {
                    el.SetVocabularyWords(vocabularyWordsLower[lowerWord]);
                }

                // Properties may be null. Otherwise every property is checked for each word, with
                // an ordinal case-insensitive comparison against the raw Word, and each match is
                // attached.
                if (properties != null)
                {
                    foreach (var item in properties)
                    {
                        if (string.Compare(item.Name, el.Word, StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            el.AddAttributeToList(item);
                        }
                    }
                }
                result.Add(el);
            }
            return result;
        }
    }
}
