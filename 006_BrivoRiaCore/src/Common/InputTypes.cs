namespace BrivoRia.Core.Common
{
    /// <summary>
    /// Represents the possible input kinds while creating word variations to prepare for standardization.
    /// </summary>
    public enum InputTypes
    {
        /// <summary>
        /// Unknown is 0, so a default or unset InputTypes value reads as Unknown.
        /// </summary>
        Unknown,
        /// <summary>
        /// Input is a vocabulary word
        /// </summary>
        VocabularyWord,
        /// <summary>
        /// Input is a regular expression
        /// </summary>
        RegularExpression,
        /// <summary>
        /// Input is some part of a regular expression
        /// </summary>
        RegularExpressionPart
    }
}
