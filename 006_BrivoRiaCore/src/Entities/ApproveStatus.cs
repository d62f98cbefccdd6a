using System.ComponentModel;

namespace BrivoRia.Core.Entities
{
    /// <summary>
    /// APproval status for definition matching.
    /// </summary>
    public enum ApproveStatus
    {
        /// <summary>
        /// Description text holds the display caption. Values run 0 to 3 in declaration order.
        /// </summary>
        [Description("New")]
        New,
        [Description("Modified")]
        Modified,
        [Description("Approved")]
        Approved,
        [Description("Disapproved")]
        Disapproved
    }
}
