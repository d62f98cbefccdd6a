/*
 * Plain data holder for one suggestion about a piece of source text: where it sits, which existing
 * rule it resembles, and what attribute and category it proposes. It has only settable properties
 * and no behaviour.
 */
using BrivoRia.Core.Entities;
using BrivoRia.Core.DefinitionHierarchy;

namespace BrivoRia.Hierarchy
{
    class Suggestion
    {
        public string SourceText { get; set; }
        public string SimilarRule { get; set; }
        public string ProposedAttribute { get; set; }
        public string ProposedCategory { get; set; }
        public bool AlreadyMatched { get; set; }
        public string SimilarType { get; set; }
        public int StartPosition { get; set; }
        public int MatchedPos { get; set; }
        public StandardizationRule Rule { get; set; }
        public WordNode Word { get; set; }
        public SuggestionOptions SuggestionType { get; set; }
        public Suggestion()
        {
        }
    }
}
