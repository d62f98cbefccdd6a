/*
 * Holds the property, definition and regular-expression ids for the removal task, all fixed at
 * construction. The task also handles every child definition returned for this property and
 * definition.
 */
using System;
using BrivoRia.Engine.Attributes;
using BrivoRia.Engine.Tasks;

namespace BrivoRia.ProcessingEngine.Tasks
{
    [EngineTaskData("Remove regular expression from attribute")]
    public class RemoveRegexpTaskData
    {
        public Guid PropertyId { get; private set; }
        public Guid DefinitionId { get; private set; }
        public Guid RegexpId { get; private set; }

        public RemoveRegexpTaskData(Guid propertyId, Guid definitionId, Guid regexpId)
        {
            PropertyId = propertyId;
            DefinitionId = definitionId;
            RegexpId = regexpId;
        }
    }
}
