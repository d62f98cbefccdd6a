using System;
using BrivoRia.Core.Entities.Data;

namespace BrivoRia.Core.Entities
{
    /// <summary>
    /// StandardizationRule class.
    /// </summary>
    public sealed class StandardizationRule
    {
        /// <summary>
        /// The output format upper case value. (if exists)
        /// </summary>
        private string _wordName;

        /// <summary>
        /// Format of the output.
        /// </summary>
        private string _outputFormat;

        private CategoryInfo _categoryInfo;

        /// <summary>
        /// Leaves every member at its default: Guid.Empty ids, zero weights, null strings.
        /// </summary>
        public StandardizationRule()
        {
           
        }

        /// <summary>
        /// AttributeCount, PropertyInfo, PropertyId, Order, MinValue, MaxValue, ProjectId and
        /// CategoryInfo are not parameters here, so they keep their defaults until set.
        /// </summary>
        public StandardizationRule( string expression, string output, string outputFormat, Guid definitionId, string definitionName, RuleMatchType type, bool isRequired, bool? isExclude,
            short weight, short totalWeight, string propertyName, string conversion, bool onlyMatching, Guid inputId, double score, double treshold, bool isPrimary, bool isIgnoreEmptyValue, short primaryAttributesCount)
        {
            Expression = expression;
            Output = output;
            // Goes through the property setter so WordName is filled in as well.
            OutputFormat = outputFormat;
            DefinitionId = definitionId;
            DefinitionName = definitionName;
            Type = type;
            IsRequired = isRequired;
            // A missing exclusion flag counts as not excluded.
            IsExclude = isExclude ?? false;
            // The weight parameter is per property, while totalWeight becomes the definition-level
            // weight.
            PropertyWeight = weight;
            DefinitionWeight = totalWeight;
            PropertyName = propertyName;
            Conversion = conversion;
            OnlyMatching = onlyMatching;
            InputId = inputId;
            Score = score;
            // Stored exactly as given; no range is enforced against Score.
            Treshold = treshold;
            IsPrimary = isPrimary;
            IsIgnoreEmptyValue = isIgnoreEmptyValue;
            PrimaryAttributesCount = primaryAttributesCount;
        }

        public CategoryInfo CategoryInfo
        {
            get { return _categoryInfo; }
            set { _categoryInfo = value; }
        }

        /// <summary>
        /// Gets or sets the definition id.
        /// </summary>
        /// <value>
        /// The definition id.
        /// </value>
        public Guid DefinitionId { get; set; }

        /// <summary>
        /// Gets or sets the name of the definition.
        /// </summary>
        /// <value>
        /// The name of the definition.
        /// </value>
        public string DefinitionName { get; set; }

        /// <summary>
        /// Gets or sets the definition weight.
        /// </summary>
        /// <value>
        /// The definition weight.
        /// </value>
        public short DefinitionWeight { get; set; }

        /// <summary>
        /// Gets or sets the attribute count.
        /// </summary>
        /// <value>
        /// The attribute count.
        /// </value>
        public short AttributeCount { get; set; }

        /// <summary>
        /// Gets or sets the primary attributes count.
        /// </summary>
        /// <value>
        /// The primary attributes count.
        /// </value>
        public short PrimaryAttributesCount { get; set; }

        /// <summary>
        /// Gets or sets the property info.
        /// </summary>
        /// <value>
        /// The property info.
        /// </value>
        public PropertyInfo PropertyInfo { get; set; }

        /// <summary>
        /// Gets or sets the property id.
        /// </summary>
        /// <value>
        /// The property id.
        /// </value>
        public Guid PropertyId { get; set; }

        /// <summary>
        /// Gets or sets the name of the property.
        /// </summary>
        /// <value>
        /// The name of the property.
        /// </value>
        public string PropertyName { get; set; }

        /// <summary>
        /// Gets or sets the IsRequired value.
        /// </summary>
        /// <value>
        /// Is the value required
        /// </value>
        public bool IsRequired { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the value is excluded.
        /// </summary>
        /// <value>
        /// <c>true</c> if the value is excluded; otherwise, <c>false</c>.
        /// </value>
        public bool IsExclude { get; set; }

        /// <summary>
        /// Gets or sets the property weight.
        /// </summary>
        /// <value>
        /// The property weight.
        /// </value>
        public short PropertyWeight { get; set; }

        /// <summary>
        /// Gets or sets the order.
        /// </summary>
        /// <value>
        /// The order.
        /// </value>
        public short Order { get; set; }

        /// <summary>
        /// Gets or sets the min value.
        /// </summary>
        /// <value>
        /// The min value.
        /// </value>
        public double? MinValue { get; set; }

        /// <summary>
        /// Gets or sets the max value.
        /// </summary>
        /// <value>
        /// The max value.
        /// </value>
        public double? MaxValue { get; set; }

        /// <summary>
        /// Gets or sets the score.
        /// </summary>
        /// <value>
        /// The score.
        /// </value>
        public double Score { get; set; }

        /// <summary>
        /// Gets or sets the treshold.
        /// </summary>
        /// <value>
        /// The treshold.
        /// </value>
        public double Treshold { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is primary.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is primary; otherwise, <c>false</c>.
        /// </value>
        public bool IsPrimary { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is ignore empty value.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is ignore empty value; otherwise, <c>false</c>.
        /// </value>
        public bool IsIgnoreEmptyValue { get; set; }

        /// <summary>
        /// Gets or sets the expression.
        /// </summary>
        /// <value>
        /// The expression.
        /// </value>
        public string Expression { get; set; }

        /// <summary>
        /// Gets or sets the output.
        /// </summary>
        /// <value>
        /// The output.
        /// </value>
        public string Output { get; set; }

        /// <summary>
        /// Gets or sets the format of the output.
        /// </summary>
        /// <value>
        /// The format of the output.
        /// </value>
        public string OutputFormat
        {
            get { return _outputFormat; }
            set
            {
                _outputFormat = value;
                // WordName is derived here and has no setter, so the two always stay in step.
                // ToUpper uses the current culture, for example "street" becomes "STREET". Null
                // stays null.
                _wordName = value?.ToUpper();
            }
        }

        /// <summary>
        /// Gets the name of the word.
        /// </summary>
        /// <value>
        /// The name of the word.
        /// </value>
        public string WordName
        {
            get { return _wordName; }
        }

        /// <summary>
        /// Gets or sets the conversion.
        /// </summary>
        /// <value>
        /// The conversion.
        /// </value>
        public string Conversion { get; set; }

        /// <summary>
        /// Gets or sets the type.
        /// </summary>
        /// <value>
        /// The type.
        /// </value>
        public RuleMatchType Type { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [onlyMatching].
        /// </summary>
        /// <value>
        /// <c>true</c> if [onlyMatching]; otherwise, <c>false</c>.
        /// </value>
        public bool OnlyMatching { get; set; }

        /// <summary>
        /// Gets or sets the input id.
        /// </summary>
        /// <value>
        /// The input id.
        /// </value>
        public Guid InputId { get; set; }

        /// <summary>
        /// Gets or sets the project id.
        /// </summary>
        /// <value>
        /// The project id.
        /// </value>
        public Guid? ProjectId { get; set; }

        /// <summary>  
        /// Returns a <see cref="System.String"/> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String"/> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            // Null parts print as empty text. For example, DefinitionName "Address", OutputFormat
            // "street" and Output "St" give "Address/street/St".
            return string.Format("{0}/{1}/{2}", DefinitionName,OutputFormat, Output);
        }
    }
}
