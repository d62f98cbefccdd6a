/*
 * Holds definition scores, output-column rules, rules, rule data and vocabulary entries as
 * settable properties. The only logic is in OutputColumnRule, which stores its referenced GUIDs
 * inside the Output string. Setting RegexpParts writes that string, and reading RegexpParts parses
 * it again through GetRegexpPartIds. Output is therefore the only stored state, and a new list is
 * built on every read. DefinitionScore bases its hash code on its Definition's Id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace BrivoRia.Storage.Entities
{
	public class DefinitionScore
	{
		BrivoRia.Storage.MsSqlStorage.Definition def;
		Int16 weight;
		Int16 percents;

        /// <summary>
        /// Leaves ScorePercents, MatchedAttributesCount and the flags at their defaults, so callers
        /// fill those in after the score is computed.
        /// </summary>
        public DefinitionScore(BrivoRia.Storage.MsSqlStorage.Definition definition, Int16 weight)
        {
            this.Definition = definition;
            this.Weight = weight;
        }

        /// <summary>
        /// Builds a new Definition from flat values, such as a database row. Weight is not set here
        /// and stays 0 until assigned.
        /// </summary>
        public DefinitionScore(string definitionName, Guid definitionId, Int16 definitionAttributeCount, Int16 definitionTotalWeight, Int16 primaryAttributesCount)
        {
            this.Definition = new BrivoRia.Storage.MsSqlStorage.Definition { Id = definitionId, Name = definitionName, AttributeCount = definitionAttributeCount, TotalWeight = definitionTotalWeight, PrimaryAttributesCount = primaryAttributesCount };
        }

        /// <summary>
        /// Only Id and Name are set on the new Definition; its counts and total weight keep their
        /// defaults.
        /// </summary>
        public DefinitionScore(string definitionName, Guid definitionId)
        {
            this.Definition = new BrivoRia.Storage.MsSqlStorage.Definition { Id = definitionId, Name = definitionName };
        }
        
        public DefinitionScore(){

        }

        public BrivoRia.Storage.MsSqlStorage.Definition Definition { get { return def; } set { def = value; } }
		public Int16 Weight { get { return weight; } set { weight = value; } }
		public Int16 ScorePercents { get { return percents; } set { percents = value; } }

        Int16 matchedAttributesCount;
        public Int16 MatchedAttributesCount { get { return matchedAttributesCount; } set { matchedAttributesCount = value; } }

        bool isBest;
        public bool IsBest { get { return isBest; } set { isBest = value; } }

        bool isPreffered;
        public bool IsPreffered { get { return isPreffered; } set { isPreffered = value; } }

        Double galbeRelScore;
        public Double GalbeRelScore { get { return galbeRelScore; } set { galbeRelScore = value; } }

        /// <summary>
        /// The hash depends only on Definition.Id, so two scores for the same definition hash alike
        /// whatever their weights. Because Definition is settable, replacing it while the object
        /// sits in a hashed collection changes the hash it was stored under.
        /// </summary>
        public override int GetHashCode()
        {
            if (Definition != null) {
                return Definition.Id.GetHashCode();
            }
            // With no Definition, every such instance hashes to 0.
            return 0;
        }
	}

    public class OutputColumnRule {
        #region logging
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(OutputColumnRule));
        #endregion

        public OutputColumnRule() { 
        
        }

        /// <summary>
        /// The getter parses Output on each call and returns a new list, so adding to that list
        /// does not change Output; assign the whole list back to do so.
        /// </summary>
        public List<Guid> RegexpParts {
            get {
                return GetRegexpPartIds(Output);
            }
            set {
                // Starts as null so that a null or empty list clears Output rather than leaving an
                // empty string.
                string result = null;
                try
                {
                    if (value != null && value.Count > 0)
                    {
                        // Each GUID is wrapped in percent signs in default Guid format and joined
                        // by single spaces; for example, two ids a and b give "%a% %b%".
                        result = String.Join(" ", value.Select(item => String.Format("%{0}%", item.ToString())));
                    }
                    Output = result;
                }
                catch (Exception ex)
                {
                    // If an exception is thrown before the assignment, Output keeps its old value
                    // and the error is only logged.
                    log.Error(ex);
                }
            }
        }

        /// <summary>
        /// Returns every GUID found in the string, in match order. Duplicates are kept, and null or
        /// whitespace input gives an empty list.
        /// </summary>
        public static List<Guid> GetRegexpPartIds(string formatedString)
        {
            List<Guid> result = new List<Guid>();
            try
            {
                if (!String.IsNullOrWhiteSpace(formatedString))
                {
                    // The pattern constant is a format string: its "{prg}" token is replaced with
                    // "?" first, then String.Format puts the GUID pattern into its {0} slot. The
                    // token must be replaced before formatting, because String.Format would treat
                    // the braces as an invalid placeholder.
                    Regex regex = new Regex(String.Format(Common.Definitions.Constants.RegexPatterns.OUTPUT_COLUMN_RULE_REGEX_PART.Replace("{prg}", "?"), Common.Definitions.Constants.RegexPatterns.GUID));
                    foreach (Match match in regex.Matches(formatedString))
                    {
                        if (match.Success)
                        {
                            // Every capture of the "search" group is parsed, not just the last
                            // one, so a group that repeats within one match yields several GUIDs.
                            result.AddRange(match.Groups["search"].Captures.Cast<object>().Select(item => Guid.Parse(item.ToString())).Select(g => g));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Clearing the list makes the result all or nothing: one capture that fails
                // Guid.Parse discards the GUIDs already collected, and the caller gets an empty
                // list.
                result.Clear();
                log.Error(ex);
            }
            return result;
        }

        Guid columnId;
        public Guid ColumnId { get { return columnId; } set { columnId = value; } }
        Guid id;
        public Guid Id { get { return id; } set { id = value; } }
        Guid ruleId;
        public Guid RuleId { get { return ruleId; } set { ruleId = value; } }
        string output;
        public string Output { get { return output; } set { output = value; } }
        string conversion;
        public string Conversion { get { return conversion; } set { conversion = value; } }
        Rule rule;
        public Rule Rule { get { return rule; } set { rule = value; } }
        string propertyName;

        public string PropertyName { get { return propertyName; } set { propertyName = value; } }
    }

    /// <summary>
    /// Carries a score and flags like DefinitionScore does, but as flat name and id fields with an
    /// int score instead of a Definition reference.
    /// </summary>
    public class ProductDefinitionItem 
    {
        public ProductDefinitionItem()
        {
        }
    
        string definitionName;
        public string DefinitionName { get { return definitionName; } set { definitionName = value; } }
        Guid definitionId;
        public Guid DefinitionId { get { return definitionId; } set { definitionId = value; } }
        int score;
        public int Score { get { return score; } set { score = value; } }
        bool isPreffered;
        public bool IsPreffered { get { return isPreffered; } set { isPreffered = value; } }

        bool isBest;
        public bool IsBest { get { return isBest; } set { isBest = value; } }

        Double galbeRelScore;
        public Double GalbeRelScore { get { return galbeRelScore; } set { galbeRelScore = value; } }
    }

    public class Rule
    {
        public Rule(){
        }

        BrivoRia.Core.Common.InputTypes type;
        public BrivoRia.Core.Common.InputTypes Type { get { return type; } set { type = value; } }
        Guid id;
        public Guid Id { get { return id; } set { id = value; } }
        Guid definitionId;
        public Guid DefinitionId {get { return definitionId;}    set {definitionId = value;}    }
        Guid propertyId;
        public Guid PropertyId {get {return propertyId;}    set {propertyId = value;}    }
        Guid inputId;
        public Guid InputId {get {return inputId;}    set {inputId = value;}    }
    }

    /// <summary>
    /// Extends the Rule fields with names, the parent definition id, an expression, a regexp name
    /// and a sample match.
    /// </summary>
    public class RuleData
    {
        public RuleData(){
        }

        BrivoRia.Core.Common.InputTypes type;
        public BrivoRia.Core.Common.InputTypes Type { get { return type; } set { type = value; } }
        Guid ruleId;
        public Guid RuleId {get {return ruleId;}    set {ruleId = value;}    }
        Guid definitionId;
        public Guid DefinitionId {get { return definitionId;}    set {definitionId = value;}    }
        Guid propertyId;
        public Guid PropertyId { get { return propertyId; } set { propertyId = value; } }
        string propertyName;
        public string PropertyName { get { return propertyName; } set { propertyName = value; } }
        Guid inputId;
        public Guid InputId {get {return inputId;}    set {inputId = value;}    }
        Guid definitionParentId;
        public Guid DefinitionParentId { get { return definitionParentId; } set { definitionParentId = value; } }
        string definitionName;
        public string DefinitionName { get { return definitionName; } set { definitionName = value; } }
        bool isSpecial;
        public bool IsSpecial { get { return isSpecial; } set { isSpecial = value; } }
        string expression;
        public string Expression { get { return expression; } set { expression = value; } }
        string regexpName;
        public string RegexpName { get { return regexpName; } set { regexpName = value; } }
        string matchExample;
        public string MatchExample { get { return matchExample; } set { matchExample = value; } }
    }

    public class VocabularyWordListItem {
        public VocabularyWordListItem() {
        }
        Guid id;
        public Guid Id { get { return id; } set { id = value; } }
        string word;
        public string Word { get { return word; } set { word = value; } }
        string replacement;
        public string Replacement { get { return replacement; } set { replacement = value; } }
        string category;
        public string Category { get { return category; } set { category = value; } }
        int definitionCount;
        public int DefinitionCount { get { return definitionCount; } set { definitionCount = value; } }
        string definitions;
        public string Definitions { get { return definitions; } set { definitions = value; } }
        bool isDisabled;
        public bool IsDisabled { get { return isDisabled; } set { isDisabled = value; } }
    }
}
