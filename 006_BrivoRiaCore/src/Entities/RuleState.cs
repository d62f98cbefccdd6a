using System;

namespace BrivoRia.Core.Entities
{
    /// <summary>
    /// Rule states.
    /// </summary>
    [Flags]
    public enum RuleState
    {
        /// <summary>
        /// Rule not associated with any item.
        /// </summary>
        NotAssociated = 0,
        /// <summary>
        /// Rule is accepted.
        /// </summary>
        Accepted = 3,
        /// <summary>
        /// Rule is associate with an item.
        /// </summary>
        Associated = 1,
        /// <summary>
        /// Rule is not actual.
        /// </summary>
        NotActual = 4,
    }
}
