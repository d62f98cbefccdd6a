/*
 * Two input holders for dictionary-filling tasks, tied by their attributes to the numeric task and
 * the pattern task. Both have the same shape and only store what their constructor receives.
 */
using System.Collections.Generic;
using BrivoRia.Core.Entities.Data;
using BrivoRia.Dictionaries.Entity;
using BrivoRia.Engine.Attributes;

namespace BrivoRia.ProcessingEngine.Tasks
{
    /// <summary>
    /// Input of filling a numeric dictionary: the list the task fills, the records and settings.
    /// </summary>
    [EngineTaskData(TaskNames.ProcessingDictionaryNumericTask)]
    public class ProcessingDictionaryNumericTaskData
    {
        /// <summary>
        /// The caller's list itself is stored, so whatever the task adds to it is seen by the
        /// caller.
        /// </summary>
        public List<ElementOfDictionary> ResultList { get; private set; }

        public List<RawData> RawData { get; private set; }

        public DictionarySettings DictSettings { get; private set; }

        /// <summary>
        /// Stored as given; nothing here checks it for null.
        /// </summary>
        public List<string> ExceptionWord { get; private set; }

        public ProcessingDictionaryNumericTaskData(List<ElementOfDictionary> resultList, List<RawData> rawData, DictionarySettings dictSettings, List<string> exceptionWord)
        {
            ResultList = resultList;
            RawData = rawData;
            DictSettings = dictSettings;
            ExceptionWord = exceptionWord;
        }
    }

    /// <summary>
    /// Input of filling a pattern dictionary: the list the task fills, the records and settings.
    /// </summary>
    [EngineTaskData(TaskNames.ProcessingDictionaryRegexpTask)]
    public class ProcessingDictionaryRegexpTaskData
    {
        /// <summary>
        /// As in the numeric holder, the caller's list is filled in place.
        /// </summary>
        public List<ElementOfDictionary> ResultList { get; private set; }

        public List<RawData> RawData { get; private set; }

        public DictionarySettings DictSettings { get; private set; }

        public List<string> ExceptionWord { get; private set; }

        /// <summary>
        /// The arguments are stored without checks or copies.
        /// </summary>
        public ProcessingDictionaryRegexpTaskData(List<ElementOfDictionary> resultList, List<RawData> rawData, DictionarySettings dictSettings, List<string> exceptionWord)
        {
            ResultList = resultList;
            RawData = rawData;
            DictSettings = dictSettings;
            ExceptionWord = exceptionWord;
        }
    }
}
