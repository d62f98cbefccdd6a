using System;

namespace BrivoRia.Core.DefinitionHierarchy
{
    /// <summary>
    /// A category (definition) of the hierarchy.
    /// </summary>
    public class DefinitionNode : BaseNode
    {
        public DefinitionNode(int uiId, string name = null) : base(uiId, name)
        {
        }

        public DefinitionNode(string name) : base(0, name)
        {
        }

        public DefinitionNode(int uiId, Guid dbId, Guid ruleId, string name = null) : base(uiId, dbId, ruleId, name)
        {
        }

        /// <summary>
        /// Index of the source column the category was read from.
        /// </summary>
        public int ElementIndex { get; set; }

        /// <summary>
        /// The names from the top of the tree down to this node, joined by "->".
        /// </summary>
        public string PathInTree
        {
            get
            {
                var path = Name;
                for (var node = Parent; node != null; node = node.Parent)
                    path = node.Name + "->" + path;
                return path;
            }
        }

        public override long ImageIndex
        {
            get { return 0; }
        }
    }
}
