/*
 * Records one standardization rule's result: the rule, the regular expression used, the matched
 * span, and match, cross and priority values. IsExclude, RuleType and Order are read from the
 * rule, while FinishPos is derived from the span. Only RuleType tolerates a missing rule.
 */
namespace BrivoRia.Core.Entities.Data
{
    /// <summary>
    /// ProductDefinition rule score 
    /// </summary>
    public class ProductDefinitionScore
    {
        #region Fields (7)

        private StandardizationRule rule;
        private string regexp;
        private int startPos;
        private int length;
        private bool isMatch;
        private bool isCross;
        private int priority;

        #endregion Fields

        #region Constructors (1)

        /// <summary>
        /// Default constructor
        /// </summary>
        public ProductDefinitionScore()
        { }

        #endregion Constructors

        #region Properties (11)

        public StandardizationRule Rule
        {
            get { return this.rule; }
            set { this.rule = value; }
        }

        public string Regexp
        {
            get { return this.regexp; }
            set { this.regexp = value; }
        }

        public int StartPos
        {
            get { return this.startPos; }
            set { this.startPos = value; }
        }

        public int Length
        {
            get { return this.length; }
            set { this.length = value; }
        }

        public int FinishPos
        {
            // StartPos 10 with Length 5 gives 15, recomputed on every read.
            get { return this.StartPos + this.Length; }
        }

        public bool IsExclude
        {
            // Reads Rule directly, so this throws while Rule is null, unlike RuleType.
            get { return this.Rule.IsExclude; }
        }

            public string RuleType
        {
            get 
            {
                if (this.Rule != null)
                {
                    // IsRequired is checked first, so a rule flagged both required and exclude
                    // reports "Required". A rule with neither flag reports "Common".
                    return this.Rule.IsRequired ? "Required" : this.Rule.IsExclude ? "Exclude" : "Common" ;
                }
                return string.Empty; 
            }
        }

        public bool IsMatch
        {
            get { return this.isMatch; }
            set { this.isMatch = value; }
        }

        public bool IsCross
        {
            get { return this.isCross; }
            set { this.isCross = value; }
        }

        public int Order
        {
            // Order needs a Rule as well and throws while none is set.
            get {return this.Rule.Order; }
        }

        public int Priority
        {
            get { return this.priority; }
            set { this.priority = value; }
        }

        #endregion Properties
    }
}
