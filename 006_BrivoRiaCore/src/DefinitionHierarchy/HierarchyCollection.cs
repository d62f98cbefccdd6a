using System.Collections.Generic;

namespace BrivoRia.Core.DefinitionHierarchy
{
    /// <summary>
    /// Nodes of a hierarchy built for one item.
    /// </summary>
    public class HierarchyCollection : List<IHierarchyNode>
    {
    }
}
