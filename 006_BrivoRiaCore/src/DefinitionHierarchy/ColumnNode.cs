using System;
using System.Collections.Generic;

namespace BrivoRia.Core.DefinitionHierarchy
{
    /// <summary>
    /// An output column, the root of the attributes and rules written to it.
    /// </summary>
    public class ColumnNode : BaseNode
    {
        public ColumnNode(int uiId, string name = null) : base(uiId, name)
        {
        }

        public ColumnNode(int uiId, Guid dbId, Guid ruleId, string name = null) : base(uiId, dbId, ruleId, name)
        {
        }

        /// <summary>
        /// Orders the children, and their children, by name while keeping the keys they are
        /// filed under.
        /// </summary>
        public void SortChildNodesByName()
        {
            ChildNodes = SortByName(ChildNodes);
            foreach (var child in ChildNodes.Values)
            {
                var node = child as BaseNode;
                if (node != null && node.ChildNodes != null)
                    node.ChildNodes = SortByName(node.ChildNodes);
            }
        }

        private static SortedDictionary<string, IHierarchyNode> SortByName(SortedDictionary<string, IHierarchyNode> nodes)
        {
            var names = new Dictionary<string, string>();
            foreach (var pair in nodes)
                names[pair.Key] = pair.Value != null ? pair.Value.Name : null;
            Comparison<string> byName = (x, y) =>
            {
                var result = string.Compare(names[x], names[y], StringComparison.CurrentCulture);
                return result != 0 ? result : string.CompareOrdinal(x, y);
            };
            return new SortedDictionary<string, IHierarchyNode>(nodes, Comparer<string>.Create(byName));
        }
    }
}
