namespace BrivoRia.Core.Entities
{
    /// <summary>
    /// Contains types of rules: RegExp or Vocabulary Word
    /// </summary>
    public enum RuleMatchType
    {
        /// <summary>
        /// Numbering starts at 1, so a default zero value names neither type.
        /// </summary>
        VocabularyWord = 1,
        RegEx = 2
    }
}
