namespace BrivoRia.Compressor.Compressors
{
    /// <summary>
    /// Интерфейс для компрессоров.
    /// </summary>
    public interface ICompressor
    {
        /// <summary>
        /// Название компрессора.
        /// </summary>
        string Name
        {
            get;
        }

        /// <summary>
        /// Сжатие строки в соответствии с алгоритмом компрессора.
        /// </summary>
        /// <param name="input">Входная строка.</param>
        /// <param name="isMultifunctionSelect"></param>
        /// <param name="countLetters"></param>
        /// <param name="countFirstLetters"></param>
        /// <returns>Входная строка.</returns>
        string CompressString(string input, bool isMultifunctionSelect, int countLetters, int countFirstLetters);

        /// <summary>
        /// Тип компрессора.
        /// </summary>
        CompressTypes Type
        {
            get;
        }
    }
}
