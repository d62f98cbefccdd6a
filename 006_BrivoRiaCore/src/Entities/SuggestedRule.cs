using System;
using System.Collections.Generic;
using System.Linq;
using BrivoRia.Core.Collections;
using log4net;

namespace BrivoRia.Core.Entities
{
    public class SuggestedRule : ICloneable
    {
        private static readonly ILog _log = LogManager.GetLogger(typeof(SuggestedRule));

        private string _attributeText;

        public string AttributeText
        {
            get { return _attributeText; }
            set { _attributeText = value; }
        }

        private bool _isAccepted;

        /// <summary>
        /// Gets or sets a value indicating whether this instance is accepted.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is accepted; otherwise, <c>false</c>.
        /// </value>
        public bool IsAccepted
        {
            get { return _isAccepted; }
            set { _isAccepted = value; }
        }

        private bool _isCustom;

        /// <summary>
        /// Gets or sets a value indicating whether this instance is custom.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is custom; otherwise, <c>false</c>.
        /// </value>
        public bool IsCustom
        {
            get { return _isCustom; }
            set { _isCustom = value; }
        }

        /// <summary>
        /// Gets the standard with the highest count.
        /// </summary>
        /// <value>
        /// The standard.
        /// </value>
        public Standard Standard
        {
            get
            {
                // A null or empty list yields null, so callers must handle a rule without a
                // standard.
                if (Standards == null || Standards.Count == 0)
                {
                    return null;
                }
                var max = Standards.Max(l => l.Count);
                // On a tie Find returns the first match in list order. For counts 3, 5, 5 the
                // earlier 5 wins.
                return Standards.Find(l => l.Count == max);
            }

        }

        private List<Standard> _standards;

        /// <summary>
        /// Gets or sets the standards.
        /// </summary>
        /// <value>
        /// The standards.
        /// </value>
        public List<Standard> Standards
        {
            get { return _standards; }
            set { _standards = value; }
        }

        /// <summary>
        /// Gets the state.
        /// </summary>
        /// <value>
        /// The state.
        /// </value>
        public RuleState State
        {
            get
            {
                // Precedence is Accepted, then NotActual, then Associated, then NotAssociated.
                if (IsAccepted)
                {
                    return RuleState.Accepted;
                }
                // NotActual applies only when there is at least one child and every child is
                // Accepted or NotActual. Child states are evaluated recursively.
                if (_rules.Count > 0)
                {
                    if (_rules.All(l => l.State == RuleState.Accepted || l.State == RuleState.NotActual))
                        return RuleState.NotActual;
                }
                if (Standards != null && Standards.Count > 0)
                {
                    return RuleState.Associated;
                }
                return RuleState.NotAssociated;
            }
        }

        public RuleMatchType MatchType { get; set; }

        public RuleType Type { get; set; }

        /// <summary>
        /// Created once in the constructor and never replaced, so clones made with MemberwiseClone
        /// share them.
        /// </summary>
        private readonly RulesCollection _rules;
        private readonly RulesCollection _parentRules;

        public SuggestedRule()
        {
            _rules = new RulesCollection();
            _parentRules = new RulesCollection();
        }

        /// <summary>
        /// Gets a value indicating whether this instance has associated parents.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance has associated parents; otherwise, <c>false</c>.
        /// </value>
        public bool HasAssociatedParents
        {
            // Tests the Associated bit, so any state value that contains it counts.
            get{ return _parentRules.Any(l => (l.State & RuleState.Associated) == RuleState.Associated); }
        }

        /// <summary>
        /// Adds the child.
        /// </summary>
        /// <param name="rule">The rule.</param>
        public void AddChild(SuggestedRule rule)
        {
            // Ignores null and rules already contained, so each parent link is recorded only once
            // per child.
            if (rule == null || _rules.Contains(rule))
            {
                return;
            }
            _rules.Add(rule);
            rule.SetParent(this);
        }

        public void Assign(SuggestedRule newRule)
        {
            AttributeText = newRule.AttributeText;
            IsCustom = newRule.IsCustom;
            // Copies the list reference, so both rules then share and modify the same list.
            // Acceptance, children and parents are not copied.
            Standards = newRule.Standards;
            MatchType = newRule.MatchType;
            Type = newRule.Type;
            MatchType = newRule.MatchType;
        }

        private void SetParent(SuggestedRule rule)
        {
            _parentRules.Add(rule);
        }

        #region ICloneable Members

        public object Clone()
        {
            // The child and parent collections stay shared with the original. Only the Standards
            // list is new, and it holds the same Standard objects.
            var rule = (SuggestedRule)MemberwiseClone();
            rule.Standards = new List<Standard>();
            if (Standards != null)
            {
                foreach (var standard in Standards)
                {
                    rule.Standards.Add(standard);
                }
            }
            return rule;
        }

        #endregion
    }

    public static class SuggestionOptionsExtensions
    {
        /// <summary>
        /// Returns the display label for each listed option. Any other value gives an empty string.
        /// </summary>
        public static string GetName(this SuggestionOptions suggestion)
        {
            switch (suggestion)
            {
                case SuggestionOptions.Acronym:
                    return "Acronym";
                case SuggestionOptions.Plurals:
                    return "Plural";
                case SuggestionOptions.RemoveVowels:
                    return "Removal of Vowels";
                case SuggestionOptions.SingleAbridgement:
                    return "State and Directionals";
                case SuggestionOptions.FuzzyMatch:
                    return "Fuzzy Match (Miscellaneous)";
                default:
                    return string.Empty;
            }
        }
    }

}
