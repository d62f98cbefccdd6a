/*
 * Regex quantifier kinds. Only None and ZeroOrMore have explicit values.
 */
namespace BrivoRia.Core.Entities.Data.PropertyObjects
{
    /// <summary>
    /// Regex quantifiers.
    /// </summary>
    public enum RegexQuantifiers
    {
        None = 0,
        ZeroOrMore = 1,
        OneOrMore,
        ZeroOrOne,
        /// <summary>
        /// The values count on from there, so this one is 4 and ExactlyN is 6.
        /// </summary>
        FromNtoM,
        AtLeastN,
        ExactlyN
    }
}
