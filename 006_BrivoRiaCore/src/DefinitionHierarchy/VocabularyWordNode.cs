using System;
using BrivoRia.Core.Entities;

namespace BrivoRia.Core.DefinitionHierarchy
{
    /// <summary>
    /// A vocabulary word value of an attribute.
    /// </summary>
    public class VocabularyWordNode : BaseNode
    {
        public VocabularyWordNode(int uiId, string name = null) : base(uiId, name)
        {
        }

        public VocabularyWordNode(Guid dbId, string name) : base(dbId, name)
        {
        }

        public VocabularyWordNode(int uiId, Guid dbId, Guid ruleId, string name = null) : base(uiId, dbId, ruleId, name)
        {
        }

        /// <summary>
        /// How the word was suggested.
        /// </summary>
        public SuggestionOptions SuggestionType { get; set; }

        public override long ImageIndex
        {
            get { return 3; }
        }
    }
}
