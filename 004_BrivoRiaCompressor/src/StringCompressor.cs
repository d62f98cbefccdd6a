using System;
using System.Collections.Generic;
using BrivoRia.Compressor.Compressors;
using BrivoRia.Compressor.Compressors.AutoCompressors;
using log4net;

namespace BrivoRia.Compressor
{
    /// <summary>
    /// Entry point that looks up a compressor by type and runs it.
    /// </summary>
    public static class StringCompressor
    {
        private static readonly ILog _logger = LogManager.GetLogger(typeof(StringCompressor));
        /// <summary>
        /// Сжатие текста с помощью сжатия.
        /// </summary>
        /// <param name="type">Тип сжатия.</param>
        /// <param name="input">Входная строка.</param>
        /// <param name="isMultifunctionSelect"></param>
        /// <param name="countLetters"></param>
        /// <param name="countFirstLetters"></param>
        /// <returns></returns>
        public static string CompressString(CompressTypes type, string input, bool isMultifunctionSelect, int countLetters, int countFirstLetters)
        {
            var compressor = GetCompressor(type);
            if (compressor != null)
            {
                // Any exception thrown by a compressor is logged and the original input is
                // returned, so callers never see a failure.
                try
                {
                    input = compressor.CompressString(input, isMultifunctionSelect, countLetters, countFirstLetters);
                }
                catch (Exception ex)
                {
                    _logger.Error(ex);
                }
            }

            // If no compressor is registered for the type, the input is returned unchanged.
            return input;
        }

        /// <summary>
        /// Получение компрессоров.
        /// </summary>
        /// <returns>Коллекция компрессоров.</returns>
        public static IEnumerable<ICompressor> GetCompressors()
        {
            return CompressorRegistry.GetCompressionFactory().Values;
        }

        /// <summary>
        /// Выбор компрессора определенного типа.
        /// </summary>
        /// <param name="type">Тип компрессора.</param>
        /// <returns>Компрессор.</returns>
        public static ICompressor GetCompressor(CompressTypes type)
        {
            return CompressorRegistry.GetCompressor(type);
        }
    }
}
