using System;

namespace BrivoRia.Core.Entities
{
    /// <summary>
    /// Flags for Manual mode commands.
    /// </summary>
    [Flags]
    public enum CommandFlag
    {
        /// <summary>
        /// None.
        /// </summary>
        None = 0,
        /// <summary>
        /// Command is disabled.
        /// </summary>
        Disabled = 0x1,
        /// <summary>
        /// Command is unvisible.
        /// </summary>
        Unvisible = 0x2,
        /// <summary>
        /// Distinct bits, so Down or Up can combine with Disabled or Unvisible.
        /// </summary>
        Down = 0x4,
        Up = 0x8
    }
}
