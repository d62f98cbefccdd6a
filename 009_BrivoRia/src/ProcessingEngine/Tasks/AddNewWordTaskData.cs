/*
 * Holds the inputs of the new-word task: the property and definition that receive the word, the
 * word itself as a list of strings, and its variations. Both lists are kept by reference and
 * passed unchanged to the vocabulary service's AddVocabularyWord.
 */
using System;
using System.Collections.Generic;
using BrivoRia.Engine.Attributes;
using BrivoRia.Engine.Tasks;

namespace BrivoRia.ProcessingEngine.Tasks
{
    [EngineTaskData("Add new word to attribute")]
    public class AddNewWordTaskData
    {
        public Guid PropertyId { get; private set; }
        public Guid DefinitionId { get; private set; }
        public List<string> Word { get; private set; }
        public List<string> WordVariations { get; private set; }

        public AddNewWordTaskData(Guid propertyId, Guid definitionId, List<string> word, List<string> wordVariations)
        {
            PropertyId = propertyId;
            DefinitionId = definitionId;
            Word = word;
            WordVariations = wordVariations;
        }
    }
}
