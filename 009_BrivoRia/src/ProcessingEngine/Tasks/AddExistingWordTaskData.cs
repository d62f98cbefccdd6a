using System;
using System.Collections.Generic;
using BrivoRia.Engine.Attributes;
using BrivoRia.Engine.Tasks;

namespace BrivoRia.ProcessingEngine.Tasks
{
    /// <summary>
    /// Word ids to add and to remove on one attribute; the task removes from WordsToAddIds the
    /// words that already have rules.
    /// </summary>
    [EngineTaskData("Add existing word to attribute")]
    public class AddExistingWordTaskData
    {
        public Guid PropertyId { get; private set; }
        public Guid DefinitionId { get; private set; }
        public List<Guid> WordsToAddIds { get; private set; }
        public List<Guid> WordsToRemoveIds { get; private set; }

        public AddExistingWordTaskData(Guid propertyId, Guid definitionId, List<Guid> wordsToAddIds, List<Guid> wordsToRemoveIds)
        {
            PropertyId = propertyId;
            DefinitionId = definitionId;
            WordsToAddIds = wordsToAddIds;
            WordsToRemoveIds = wordsToRemoveIds;
        }
    }
}
