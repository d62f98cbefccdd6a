namespace cymetix.FuzzyDups
{
    /// <summary>
    /// Positions in a result table row of the columns the reports read by name.
    /// </summary>
    public static class ResultTableColumn
    {
        public const int MatchId = (int)ReservedColumns.Group;
        public const int Selected = (int)ReservedColumns.Selected;
        public const int Master = (int)ReservedColumns.Master;
        public const int MatchDefinitionIndex = (int)ReservedColumns.MatchDefinitionIndex;
    }
}
