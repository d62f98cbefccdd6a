using System;
using BrivoRia.Engine.Attributes;

namespace BrivoRia.ProcessingEngine.Tasks
{
    /// <summary>
    /// ProjectId is stored here but not read by the task.
    /// </summary>
    [EngineTaskData("Generate dictionary")]
    public class GenerateVocabularyTaskData
    {
        public Guid ProjectId { get; private set; }

        /// <summary>
        ///Установить значение true, если собирать словарь слов по атрибутам из "Словаря слов" а не "Элементов продукции" 
        /// </summary>
        public bool GenerateVocabularyWordDictionary { get; private set; }

        public GenerateVocabularyTaskData(Guid projectId, bool generateVocabularyWordDictionary)
        {
            ProjectId = projectId;
            GenerateVocabularyWordDictionary = generateVocabularyWordDictionary;
        }
    }
}
