/*
 * Declares RegexpSymbol, an empty class with only a parameterless constructor.
 */
namespace BrivoRia.BusinessLayer.RegularExpression.Generator
{
    public class RegexpSymbol
    {
        public RegexpSymbol()
        {
        }
    }
}
