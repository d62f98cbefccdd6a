/*
 * An attribute node that mostly holds settings; it changes BaseNode only by reading exclusion from
 * ExcludeProperty and giving ImageIndex 1.
 */
using System;

namespace BrivoRia.Core.DefinitionHierarchy
{
    /// <summary>
    /// An attribute (property) of a definition, with its weight, order and whether a match needs it.
    /// </summary>
    public class PropertyNode : BaseNode
    {
        public PropertyNode(int uiId, string name = null) : base(uiId, name)
        {
        }

        public PropertyNode(int uiId, Guid dbId, Guid ruleId, string name = null) : base(uiId, dbId, ruleId, name)
        {
        }

        /// <summary>
        /// Sets only DbId and Name; UiId and RuleId keep their defaults.
        /// </summary>
        public PropertyNode(Guid dbId, string name) : base(dbId, name)
        {
        }

        public bool IsRequired { get; set; }
        public bool IsSpecial { get; set; }
        public bool IsDisabled { get; set; }
        public bool ExcludeProperty { get; set; }

        /// <summary>
        /// A read-only view of ExcludeProperty; to exclude the node, set ExcludeProperty.
        /// </summary>
        public override bool IsExcluded
        {
            get { return ExcludeProperty; }
        }
        public int Order { get; set; }
        public int Weight { get; set; }

        public override long ImageIndex
        {
            get { return 1; }
        }
    }
}
