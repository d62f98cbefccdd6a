/*
 * Declares two matching field kinds; Text is zero, so default fields are Text.
 */
namespace BrivoRia.BusinessLayer.GalbeRelMatching
{
    public enum MatchingFieldType
    {
        Text,
        Numeric
    }
}
