/*
 * Wraps char.IsNumber, which also accepts non-ASCII numerals such as '½'.
 */
namespace BrivoRia.Core.Extensions
{
    public static class CharExtensions
    {
        public static bool IsNumber(this char c)
        {
            return char.IsNumber(c);
        }
    }
}
