/*
 * Carries the input of the dictionary-fill task: the project dictionary being filled, the settings
 * taken from it at construction, and an exception-word bag that starts empty.
 */
using System.Collections.Concurrent;
using BrivoRia.Engine.Attributes;
using BrivoRia.Engine.Tasks;
using BrivoRia.Dictionaries.Entity;

namespace BrivoRia.ProcessingEngine.Tasks
{
    [EngineTaskData("Fill word dictionary")]
    public class ProcessingDictionaryTaskData
    {
        /// <summary>
        /// Настройки словаря
        /// </summary>
        public DictionarySettings DictSettings { get; private set; }

        /// <summary>
        /// Исключающие слова
        /// </summary>
        public ConcurrentBag<string> ExceptionWord { get; private set; }

        /// <summary>
        /// Словарь проекта
        /// </summary>
        public CustomDictionaryOfProject GenerateProjectCustomDictionary { get; set; }

        public ProcessingDictionaryTaskData(CustomDictionaryOfProject generateCustomDictionary)
        {
            // A token is skipped when its lower-cased form is in this bag, so an entry with
            // capitals never matches.
            ExceptionWord = new ConcurrentBag<string>();

            GenerateProjectCustomDictionary = generateCustomDictionary;

            DictSettings = generateCustomDictionary.DSettings;
        }
    }
}
