/*
 * Five ordered positions of a word in text, from Begin to End.
 */
namespace BrivoRia.Dictionaries.Entity
{
    internal enum PositionWordInText
    {
        Begin,
        Near,
        Middle,
        Far,
        End
    }
}
