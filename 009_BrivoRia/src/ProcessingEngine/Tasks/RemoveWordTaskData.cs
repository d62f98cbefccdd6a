/*
 * Holds the property and definition whose attribute loses a word, plus the word's id, which may be
 * null. All three are set once by the constructor.
 */
using System;
using BrivoRia.Engine.Attributes;
using BrivoRia.Engine.Tasks;

namespace BrivoRia.ProcessingEngine.Tasks
{
    [EngineTaskData("Remove word from attribute")]
    public class RemoveWordTaskData
    {
        public Guid PropertyId { get; private set; }
        public Guid DefinitionId { get; private set; }
        public Guid? WordId { get; private set; }

        public RemoveWordTaskData(Guid propertyId, Guid definitionId, Guid? wordId)
        {
            PropertyId = propertyId;
            DefinitionId = definitionId;
            WordId = wordId;
        }
    }
}
