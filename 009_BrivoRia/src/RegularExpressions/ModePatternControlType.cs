/*
 * Modes of the pattern control: construct, test or generate a pattern.
 */
namespace BrivoRia.RegularExpressions
{
    public enum ModePatternControlType
    {
        Constructor,
        Test,
        Generate
    }
}
