/*
 * Two public enumerations name reserved columns, one for detail rows and one for group summaries.
 * Both number their members from zero.
 */
namespace cymetix.FuzzyDups
{
    public enum ReservedColumns 
    {
        Group,
        SourceId,
        SourceName,
        Record,
        MatchRec,
        MaxScore,
        Selected,
        Master,
        NotDuplicate,
        MatchDefinitionIndex
    }

    public enum SummaryReservedColumns 
    {
        Group,
        Counted
    }
}
