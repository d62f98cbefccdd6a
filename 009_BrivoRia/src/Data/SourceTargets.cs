/*
 * Three purposes for a data source: ForReadOnly, ForStandatize and ForDefinitionMatch.
 */
namespace BrivoRia.Data
{
    public enum SourceTargets
    {
        ForReadOnly,
        ForStandatize,
        ForDefinitionMatch
    }
}
