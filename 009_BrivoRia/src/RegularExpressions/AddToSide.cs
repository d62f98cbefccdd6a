/*
 * Picks the side something is added to; Right is 0, the default.
 */
namespace BrivoRia.RegularExpressions
{
    public enum AddToSide
    {
        Right,
        Left
    }
}
