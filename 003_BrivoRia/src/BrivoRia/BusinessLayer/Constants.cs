namespace BrivoRia.BusinessLayer
{
    /// <summary>
    /// Names the services share with the screens.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// The category filter that takes words of every category.
        /// </summary>
        public const string ALL_WORD_CATEGORIES = "<All>";

        /// <summary>
        /// The word column of vocabulary lists.
        /// </summary>
        public const string COLUMN_VOCABULARY_WORD_WORD = "Word";

        /// <summary>
        /// Category of the vocabulary words that rules add.
        /// </summary>
        public const string RULES_CATEGORY_NAME = "Rules";

        /// <summary>
        /// Joins the category, the word and its variations in an exported vocabulary line; the import
        /// splits each line by it.
        /// </summary>
        public const string WORD_VARIATIONS_DICTIONARY_SEPARATOR = ",";

        /// <summary>
        /// Category of the attributes and words an imported hierarchy brings that are not matched.
        /// </summary>
        public const string NotForProcessingCategoryName = "Not for processing";

        /// <summary>
        /// Category of the patterns an imported hierarchy brings.
        /// </summary>
        public const string RegexpESCategoryName = "Imported";

        /// <summary>
        /// Type name of the word nodes that hold attribute values.
        /// </summary>
        public const string ValueNodeTypeName = "WordNode";

        /// <summary>
        /// Type names of the nodes that hold attribute values: words and patterns.
        /// </summary>
        public static readonly string[] ValueNodeTypeNames = { "WordNode", "RegexpNode" };
    }
}
