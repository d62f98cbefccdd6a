using System.ComponentModel;

namespace BrivoRia.Core.Entities
{
    /// <summary>
    /// APproval status for definition matching.
    /// </summary>
    public enum ApproveStatus
    {
        /// <summary>
        /// Description text holds the display caption. Values run from 0 in declaration order.
        /// </summary>
        [Description("New")]
        New,
        [Description("Modified")]
        Modified,
        [Description("Approved")]
        Approved,
        [Description("Disapproved")]
        Disapproved,
        [Description("Auto approved")]
        AutoApproved
    }
}
