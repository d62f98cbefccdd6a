/*
 * Identities for options controls; None is 0, the default, and the other eleven values name option
 * areas.
 */
namespace BrivoRia.Options
{
    public enum OCIdentity
    {
        None,
        Import,
        Conversion,
        Storage,
        Compression,
        UserManagement,
        ScoreCalculation,
        Output,
        Analyse,
        DataGovernance,
        Matching,
        Restore
    }
}
