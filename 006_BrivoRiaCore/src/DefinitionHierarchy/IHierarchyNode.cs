using System;
using System.Collections.Generic;

namespace BrivoRia.Core.DefinitionHierarchy
{
    /// <summary>
    /// Modes for property checking.
    /// </summary>
    public enum PropertyMode
    {
        /// <summary>
        /// Property used for scoring.
        /// </summary>
        Scoring,
        /// <summary>
        /// Property checking required.
        /// </summary>
        Required,
        /// <summary>
        /// Property for exclusion.
        /// </summary>
        Exclude
    }

    /// <summary>
    /// Interface represents abstraction for any tree node.
    /// </summary>
    public interface IHierarchyNode
    {
        string Name { get; set; }
        /// <summary>
        /// Each node has an int UI id and a Guid DB id, and a parent reference for each.
        /// </summary>
        int UiId { get; set; }
        Guid DbId { get; set; }
        Guid RuleId { get; set; }
        int UiParentNodeId { get; set; }
        /// <summary>
        /// Nullable, unlike UiParentNodeId, so a node can have no stored parent.
        /// </summary>
        Guid? DbParentNodeId { get; set; }
        long ImageIndex { get; }

        IHierarchyNode Parent { get; set; }
        IHierarchyNode LinkedItem { get; set; }
        /// <summary>
        /// Children are ordered by string key, and two children cannot share a key.
        /// </summary>
        SortedDictionary<string, IHierarchyNode> ChildNodes { get; }
        bool IsExcluded { get; }
        int Level { get; }
        int Position { get; }
        int StartPosition { get; set; }
        string Error { get; set; }
        int IndexX { get; set; }
        string Definitions { get; set; }
        string Conversion { get; set; }
        string Output { get; set; }
        string OutputNames { get; set; }
        string TypeName { get; }
        IHierarchyNode GetRootNode();
        void SetParentNode(IHierarchyNode node);
        object Tag { get; set; }
        bool IsSuggested { get; set; }
        /// <summary>
        /// A byte, so values are limited to 0..255.
        /// </summary>
        byte ParentsCount { get; set; }
    }
}
