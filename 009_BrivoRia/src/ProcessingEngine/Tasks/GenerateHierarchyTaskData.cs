/*
 * Carries the inputs of the hierarchy task: the root node to build under, the data source with its
 * rows and fields, and the grid elements that tell what each column is for.
 */
using BrivoRia.Core.DataStorage;
using BrivoRia.Core.DefinitionHierarchy;
using BrivoRia.BusinessLayer.Entities;
using BrivoRia.Engine.Attributes;
using System.Collections.Generic;

namespace BrivoRia.ProcessingEngine.Tasks
{
    [EngineTaskData("Generate hierarchy task")]
    public class GenerateHierarchyTaskData
    {
        public DefinitionNode RootNode { get; private set; }
        public DataSource DataSource { get; private set; }
        public List<SourceElement> GridSource { get; private set; }

        public GenerateHierarchyTaskData(DataSource dataSource, List<SourceElement> gridSource, DefinitionNode rootNode)
        {
            this.RootNode = rootNode;
            this.DataSource = dataSource;
            this.GridSource = gridSource;
        }
    }
}
