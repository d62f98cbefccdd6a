namespace BrivoRia.Core.Entities
{
    /// <summary>
    /// Rule type
    /// </summary>
    public enum RuleType
    {
        /// <summary>
        /// Normal is 0, so a default RuleType value is Normal.
        /// </summary>
        Normal = 0,
        Excluding = 1,
        Ignoring = 2
    }
}
