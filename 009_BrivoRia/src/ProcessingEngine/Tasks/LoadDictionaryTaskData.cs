/*
 * Carries a project's custom dictionary and its settings into a loading task, and collects words
 * in a thread-safe bag.
 */
using System.Collections.Concurrent;
using BrivoRia.Dictionaries.Entity;
using BrivoRia.Engine.Attributes;

namespace BrivoRia.ProcessingEngine.Tasks
{
    [EngineTaskData("Load word of dictionary from DB")]
    public class LoadDictionaryTaskData
    {
        public DictionarySettings DictSettings { get; private set; }
        public ConcurrentBag<string> ExceptionWord { get; private set; }
        public CustomDictionaryOfProject LoadProjectCustomDictionary { get; set; }

        public LoadDictionaryTaskData(CustomDictionaryOfProject loadCustomDictionary)
        {
            // The bag starts empty and accepts words from several threads at once.
            ExceptionWord = new ConcurrentBag<string>();
            LoadProjectCustomDictionary = loadCustomDictionary;
            // DSettings is read here, so a null dictionary throws at construction. Replacing
            // LoadProjectCustomDictionary later does not update DictSettings.
            this.DictSettings = loadCustomDictionary.DSettings;
        }
    }
}
