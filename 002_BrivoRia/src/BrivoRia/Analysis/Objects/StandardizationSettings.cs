/*
 * Gathers output options from OutputSettings.Current into one object when it is constructed.
 * Unlike the categorization snapshot, every property has a setter, so a caller can override single
 * options afterwards without touching the global settings.
 */
using BrivoRia.Core.Settings;

namespace BrivoRia.Analysis.Objects
{
    public class StandardizationSettings
    {
        private bool _generateVocabularyWords;
        private bool _generateAttributeForColumns;
        private bool _onlyFirstValuePerAttribute;
        private char _attributeSeparator;
        private ExportWordVariationsMode exportWordVariationsMode;
        private bool _generateDescriptionColumn;
        private bool _capitalizeDetailedDescription;
        private bool _useAttributeDefaultValue;
        private char _customDecimalFormatDelimeter;

        /// <summary>
        /// Values are read once, so later changes to OutputSettings are not reflected until a new
        /// instance is made.
        /// </summary>
        public StandardizationSettings()
        {
            // AttributeSeparator is a single char, so only one separator character can be
            // configured.
            AttributeSeparator = OutputSettings.Current.AttributeSeparator;
            GenerateAttributeForColumns = OutputSettings.Current.GenerateAttributeForColumns;
            // OneValuePerAttribute is stored in the field named _onlyFirstValuePerAttribute.
            OneValuePerAttribute = OutputSettings.Current.OneValuePerAttribute;
            // The stored setting is cast straight to the enum, and C# does not check that the
            // value names a defined member, so an unknown value passes through unchanged.
            ExportWordVariationsMode = (ExportWordVariationsMode)OutputSettings.Current.ExportWordVariationsMode;
            GenerateVocabularyWords = OutputSettings.Current.GenerateVocabularyWords;
            GenerateDescriptionColumn = OutputSettings.Current.GenerateDescriptionColumn;
            CapitalizeDetailedDescription = OutputSettings.Current.CapitalizeDetailedDescription;
            UseAttributeDefaultValue = OutputSettings.Current.UseAttributeDefaultValue;
            // The configured character is used only when its switch is on. For example, with the
            // switch off and ',' configured, '\0' is still stored.
            CustomDecimalFormatDelimeter = OutputSettings.Current.UseCustomDecimalFormatDelimeter
                ? OutputSettings.Current.CustomDecimalFormatDelimeter
                : '\0';
        }

        public bool GenerateVocabularyWords
        {
            get { return _generateVocabularyWords; }
            set { _generateVocabularyWords = value; }
        }

        public bool GenerateAttributeForColumns
        {
            get { return _generateAttributeForColumns; }
            set { _generateAttributeForColumns = value; }
        }

        public bool OneValuePerAttribute
        {
            get { return _onlyFirstValuePerAttribute; }
            set { _onlyFirstValuePerAttribute = value; }
        }

        public char AttributeSeparator
        {
            get { return _attributeSeparator; }
            set { _attributeSeparator = value; }
        }

        public ExportWordVariationsMode ExportWordVariationsMode
        {
            get { return exportWordVariationsMode; }
            set { exportWordVariationsMode = value; }
        }

        public bool GenerateDescriptionColumn
        {
            get { return _generateDescriptionColumn; }
            set { _generateDescriptionColumn = value; }
        }

        public bool CapitalizeDetailedDescription
        {
            get { return _capitalizeDetailedDescription; }
            set { _capitalizeDetailedDescription = value; }
        }

        /// <summary>
        /// An attribute of the category that gets no value takes its default value.
        /// </summary>
        public bool UseAttributeDefaultValue
        {
            get { return _useAttributeDefaultValue; }
            set { _useAttributeDefaultValue = value; }
        }

        /// <summary>
        /// Decimal separator of the numbers that standardization writes; '\0' keeps the system's.
        /// </summary>
        public char CustomDecimalFormatDelimeter
        {
            get { return _customDecimalFormatDelimeter; }
            set { _customDecimalFormatDelimeter = value; }
        }
    }
}
