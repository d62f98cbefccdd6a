/*
 * Builds a map once, in the static constructor, from each compressor's Type to one shared instance
 * of the delete-vowels, acronym and auto compressors. Callers get either the whole map or a single
 * entry by type.
 */
using System.Collections.Generic;
using BrivoRia.Compressor.Compressors.AutoCompressors;

namespace BrivoRia.Compressor.Compressors
{
    /// <summary>
    /// Реестр компрессоров по типу сжатия.
    /// </summary>
    internal static class CompressorRegistry
    {
        private static readonly Dictionary<CompressTypes, ICompressor> _compressors = new Dictionary<CompressTypes, ICompressor>();

        static CompressorRegistry()
        {
            foreach (var compressor in new ICompressor[] { new DeleteVowelsCompressor(), new AcronymCompressor(), new AutoCompressor() })
            {
                // Dictionary.Add throws on a repeated key, so two compressors reporting the same
                // Type would make the static constructor fail and leave the class unusable.
                _compressors.Add(compressor.Type, compressor);
            }
        }

        public static Dictionary<CompressTypes, ICompressor> GetCompressionFactory()
        {
            // Returns the shared dictionary itself, so any change a caller makes is seen by every
            // later lookup.
            return _compressors;
        }

        /// <summary>
        /// Компрессор заданного типа или null, если такой не зарегистрирован.
        /// </summary>
        public static ICompressor GetCompressor(CompressTypes type)
        {
            ICompressor compressor;
            return _compressors.TryGetValue(type, out compressor) ? compressor : null;
        }
    }
}
