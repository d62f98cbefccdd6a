using System.Collections.Generic;

namespace cymetix.FuzzyDups
{
    /// <summary>
    /// What the matcher keeps per match definition: the columns it selects, its cross columns and
    /// the n-gram counts of the row being matched.
    /// </summary>
    public class MatchDefinitionInfo
    {
        public bool[] Selected;
        public readonly CrossColumns CrossColumns = new CrossColumns();
        public int NonCrossColumnsNGramsCount;
        public int CrossColumnsNGramsCount;
    }

    /// <summary>
    /// One MatchDefinitionInfo per match definition of the indexer's input table; Build fills it
    /// once the table's columns exist.
    /// </summary>
    public class MatchDefinitionInfoList
    {
        private readonly ResultIndexer indexer;
        private readonly List<MatchDefinitionInfo> infos = new List<MatchDefinitionInfo>();
        private int activeIndex;

        public MatchDefinitionInfoList(ResultIndexer indexer)
        {
            this.indexer = indexer;
        }

        public int Count
        {
            get { return infos.Count; }
        }

        public MatchDefinitionInfo this[int index]
        {
            get { return infos[index]; }
        }

        /// <summary>
        /// An empty list answers with a definition that has no cross columns.
        /// </summary>
        public MatchDefinitionInfo ActiveMatchDefinitionInfo
        {
            get
            {
                if (infos.Count == 0)
                {
                    infos.Add(new MatchDefinitionInfo());
                }
                return infos[activeIndex];
            }
        }

        public void SetActiveMatchDefinition(int index)
        {
            activeIndex = index;
        }

        /// <summary>
        /// Walks the columns through every definition and records, per definition, the selected
        /// columns and those of them marked for cross-column matching. The first definition is
        /// active afterwards.
        /// </summary>
        public void Build()
        {
            infos.Clear();
            activeIndex = 0;
            List<MatchObjectColumn> columns = indexer.InputTable.Columns;
            int definitionsCount = columns.Count > 0 ? columns[0].MatchDefinitionsCount : 1;
            for (int d = 0; d < definitionsCount; d++)
            {
                MatchDefinitionInfo info = new MatchDefinitionInfo { Selected = new bool[columns.Count] };
                for (int c = 0; c < columns.Count; c++)
                {
                    int previous = columns[c].ActiveMatchDefinitionIndex;
                    columns[c].SetActiveDefinition(d);
                    info.Selected[c] = columns[c].SelectedInActiveDefinition;
                    if (columns[c].SelectedInActiveDefinition && columns[c].CrossColumnMatch)
                    {
                        info.CrossColumns.Add(columns[c]);
                    }
                    columns[c].SetActiveDefinition(previous);
                }
                infos.Add(info);
            }
        }
    }
}
