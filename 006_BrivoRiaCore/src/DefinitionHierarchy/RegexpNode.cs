using System;
using DevExpress.Utils;

namespace BrivoRia.Core.DefinitionHierarchy
{
    /// <summary>
    /// A regular expression (pattern) value of an attribute.
    /// </summary>
    public class RegexpNode : BaseNode
    {
        public RegexpNode(int uiId, string name = null) : base(uiId, name)
        {
        }

        public RegexpNode(int uiId, Guid dbId, Guid ruleId, string name = null) : base(uiId, dbId, ruleId, name)
        {
        }

        /// <summary>
        /// The tool tip shown for the node, such as its output example.
        /// </summary>
        public ToolTipControllerShowEventArgs ToolTipArgs { get; set; }

        public override long ImageIndex
        {
            get { return 2; }
        }
    }
}
