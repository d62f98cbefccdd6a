namespace BrivoRia.Compressor
{
    /// <summary>
    /// Типы сжатия.
    /// </summary>
    public enum CompressTypes
    {
        /// <summary>
        /// Удаление гласных.
        /// </summary>
        DeleteVowels,

        /// <summary>
        /// Аббревиатурами.
        /// </summary>
        Acronym,

        /// <summary>
        /// Сокращением слов.
        /// </summary>
        Abbreviation,

        /// <summary>
        /// Автоматическое сжатие.
        /// </summary>
        Auto
    }
}
