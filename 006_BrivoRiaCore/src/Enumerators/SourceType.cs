/*
 * No values are given, so None is 0, Category is 1 and Attribute is 2.
 */
namespace BrivoRia.Core.Enumerators
{
    public enum SourceType
    {
        None,
        Category,
        Attribute
    }
}
