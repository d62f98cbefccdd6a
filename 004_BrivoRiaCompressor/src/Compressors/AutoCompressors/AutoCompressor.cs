namespace BrivoRia.Compressor.Compressors.AutoCompressors
{
    /// <summary>
    /// Автоматическое сжатие строки до заданной длины: многофункциональное или удалением букв.
    /// </summary>
    public class AutoCompressor : ICompressor
    {
        /// <summary>
        /// Разделитель частей описания для многофункционального сжатия.
        /// </summary>
        public const char Breaks = ',';

        public string Name
        {
            get
            {
                return "Автоматическое сжатие";
            }
        }

        public CompressTypes Type
        {
            get
            {
                return CompressTypes.Auto;
            }
        }

        public string CompressString(string input, bool isMultifunctionSelect, int countLetters, int countFirstLetters)
        {
            return isMultifunctionSelect
                ? MultifunctionalAutoCompressor.Compress(input, countLetters, Breaks)
                : DeleteLettersAutoCompressor.Compress(input, countLetters, countFirstLetters);
        }
    }
}
