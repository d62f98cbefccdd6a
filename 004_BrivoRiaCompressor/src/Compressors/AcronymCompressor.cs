/*
 * Compresses a phrase by handing it to AcronymHelper.GetAcronym. The length and multifunction
 * arguments of CompressString are ignored, so only the input text decides the result.
 */
using BrivoRia.Compressor.Helpers;

namespace BrivoRia.Compressor.Compressors
{
    /// <summary>
    /// Сжатие фразы в аббревиатуру.
    /// </summary>
    public class AcronymCompressor : ICompressor
    {
        public string Name
        {
            get
            {
                return "Аббревиатура";
            }
        }

        public CompressTypes Type
        {
            get
            {
                return CompressTypes.Acronym;
            }
        }

        public string CompressString(string input, bool isMultifunctionSelect, int countLetters, int countFirstLetters)
        {
            return AcronymHelper.GetAcronym(input);
        }
    }
}
