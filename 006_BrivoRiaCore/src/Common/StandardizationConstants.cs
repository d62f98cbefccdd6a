/*
 * Column names and captions used for standardization output, kept as constants so every use shares
 * one spelling. Several of them are composite format strings whose {0} placeholder takes a number
 * or a word.
 */
namespace BrivoRia.Core.Common
{
    public static class StandardizationConstants
    {
        public const string ProductItemId = "ProductItemId";
        public const string TrashColumnName = "Unassigned";

        public const string ItemNameColumn = "Item Name";
        public const string DescriptionColumn = "Description";

        public const string DefinitionColumnCaption = "Category";
        /// <summary>
        /// Formatting this with 2 gives "Item Category 2".
        /// </summary>
        public const string LevelColumnCaption = "Item Category {0}";

        public const string ScoreColumn = "Score";

        public const string ItemStatusColumn = "Item Status";
        public const string ApproveStatusColumn = "Approve Status";

        public const string DefinitionCountColumnCaption = "Number of categories";
        public const string DefinitionListColumnCaption = "Category List";

        public const string AttributeString = "Attribute";
        public const string ValueString = "Value";
        /// <summary>
        /// Used with the value column below, which has the same number: {0} = 1 gives "Attribute 1"
        /// and "Attribute Value 1".
        /// </summary>
        public const string AttributeNameColumn = "Attribute {0}";
        public const string AttributeValueColumn = "Attribute Value {0}";

        /// <summary>
        /// This is the text that comes before the quoted word in WordVariationColumn.
        /// </summary>
        public const string WordVariationString = "Variations for";
        /// <summary>
        /// Formatting this with "bolt" gives "Variations for 'bolt'", with the quotes kept in the
        /// text.
        /// </summary>
        public const string WordVariationColumn = "Variations for '{0}'";

        public const string PrefferedDefinitionColumnCaption = "Preferred Category";

        public const string IsDefinitionMatchedColumn = "Matched";

        public const string NotesColumn = "Notes";

        public const string SourcePathColumn = "Source path";
        public const string SourceCaptionColumn = "Data Source";
        public const string SourceIdColumn = "Source Id";
        public const string DetailedDescriptionColumn = "Detailed Description";
        public const string IsConfirmedColumn = "IsConfirmed";
        public const string ConfirmationStatusColumn = "Status";

        public const string ValueColumn = "Values";

    }
}
