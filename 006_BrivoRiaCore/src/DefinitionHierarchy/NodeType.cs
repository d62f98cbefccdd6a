namespace BrivoRia.Core.DefinitionHierarchy
{
    /// <summary>
    /// Types of tree nodes.
    /// </summary>
    public enum NodeType
    {
        /// <summary>
        /// Base node type.
        /// </summary>
        None = 0,
        /// <summary>
        /// Regexpr node type.
        /// </summary>
        Regexp = 3,
        /// <summary>
        /// Attribute node type.
        /// </summary>
        Attribute = 2,
        /// <summary>
        /// Attribute value node type.
        /// </summary>
        Definition = 1,
        /// <summary>
        /// Values are explicit and out of declaration order, and 4 is unused, so keep existing
        /// numbers when adding members.
        /// </summary>
        VocabularyWord = 5,
        Column = 6,
        /// <summary>
        /// Attribute of a definition in the definition hierarchy.
        /// </summary>
        Property = 4,
        PropertyDefinition = 7,
        TypeCategory = 8,
        PropertyCategory = 9,
        Disabled = 10,
        Excluded = 11
    }

}
