using System.Runtime.Serialization;

namespace BrivoRia.Core.Common
{
    /// <summary>
    /// Filter conditions for Matching.
    /// </summary>
    [DataContract]
    public enum FilterJoinType
    {
        /// <summary>
        /// Is not defined
        /// </summary>
        [EnumMember]
        NotDefined,
        /// <summary>
        /// And
        /// </summary>
        [EnumMember]
        And,
        /// <summary>
        /// Or
        /// </summary>
        [EnumMember]
        Or

    }
}
