/*
 * Ties a word and its position to a RulesElementForDictionary entry and a fuzzy value, and reads
 * rule details through that entry. Attributes, RuleName and WocabularyWordId all read
 * Rules.RulesWithExpression. They fall back to an empty string or Guid.Empty when that list is
 * null or empty.
 */
using System;
using System.Linq;

namespace BrivoRia.Core.Dictionary
{
    public class SimilarRulesForWord
    {
        #region Fields (4) 

        private string word;
        private string expression;
        private RulesElementForDictionary rules;
        private float fuzzy;

        #endregion Fields 

        #region Constructors (2) 
        public SimilarRulesForWord(string word, string expression, RulesElementForDictionary rules, float fuzzy, int position)
        {
            this.Word = word;
            this.Expression = expression;
            this.Rules = rules;
            this.Fuzzy = fuzzy;
            this.WordPosition = position;
        }
        /// <summary>
        /// This constructor leaves Rules null, so Attributes, RuleName and WocabularyWordId throw
        /// until Rules is assigned.
        /// </summary>
        public SimilarRulesForWord()
        { }
        #endregion Constructors 

        #region Properties (8) 
        public string Word
        {
            get { return word; }
            set { word = value; }
        }
        public string Expression
        {
            get { return expression; }
            set { expression = value; }
        }
        public RulesElementForDictionary Rules
        {
            get { return rules; }
            set { rules = value; }
        }
        public float Fuzzy
        {
            get { return fuzzy; }
            set { fuzzy = value; }
        }

        private int wordPosition;

        public int WordPosition
        {
            get { return wordPosition; }
            set { wordPosition = value; }
        }

        public string Attributes
        {
            get
            {
                if (Rules.RulesWithExpression != null && Rules.RulesWithExpression.Count > 0)
                {
                    // Distinct keeps the first appearance of each name, so rules with property
                    // names A, B, A give "A, B".
                    return string.Join(", ", Rules.RulesWithExpression.Select(l => l.PropertyName).Distinct());
                }
                return string.Empty;
            }
        }

        public string RuleName
        {
            get
            {
                // Only the first rule in the list supplies the name, so the order in which rules
                // were added decides it.
                return Rules.RulesWithExpression != null && Rules.RulesWithExpression.Count > 0 ? Rules.RulesWithExpression.First().WordName : string.Empty;
            }
        }

        public Guid WocabularyWordId
        {
            get
            {
                // As with RuleName, the first rule's InputId is taken and any later rules are
                // ignored.
                return Rules.RulesWithExpression != null && Rules.RulesWithExpression.Count > 0 ? Rules.RulesWithExpression.First().InputId : Guid.Empty;
            }
        }
        #endregion Properties 
    }
}
