/*
 * Four internal enumerations name regular-expression building blocks: character classes, group
 * kinds, matching options and repetition counts. Their members have no explicit values.
 */
namespace Expresso
{
    internal enum CharacterClasses
    {
        Anything,
        Alphanumeric,
        Digit,
        Whitespace,
        Specific,
        Named,
        Specified
    }

    /// <summary>
    /// Members number from zero in the order declared, so reordering them changes any numeric value
    /// that has been stored or compared.
    /// </summary>
    internal enum GroupTypes
    {
        Numbered,
        Noncapturing,
        Named,
        Balancing,
        MatchPrefix,
        MatchSuffix,
        NotMatchSuffix,
        NotMatchPrefix,
        Greedy,
        Comment
    }

    internal enum Options
    {
        IgnoreCase,
        Multiline,
        Singleline,
        ExplicitCapture,
        IgnorePattern
    }

    internal enum Repetitions
    {
        One,
        Any,
        OneOrMore,
        ZeroOrOne,
        N,
        AtLeastN,
        FromNToM
    }
}
