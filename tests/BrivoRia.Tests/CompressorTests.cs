/*
 * Checks StringCompressor.CompressString on fixed inputs for each compression type: vowel removal,
 * acronyms, automatic shortening to a requested length with and without the multifunctional flag,
 * and a type that returns its input.
 */
using BrivoRia.Compressor;
using Xunit;

namespace BrivoRia.Tests
{
    public class CompressorTests
    {
        [Fact]
        public void DeleteVowelsKeepsShortWordsAndLeadingVowels()
        {
            // box keeps its vowel, appl keeps its leading one, and boxes and screw lose theirs.
            Assert.Equal("box bxs appl scrw", StringCompressor.CompressString(CompressTypes.DeleteVowels, "box boxes apple screw", false, 0, 0));
        }

        [Fact]
        public void AcronymTakesFirstLettersAndSkipsPrepositions()
        {
            // The preposition для is skipped and the first letters are upper-cased; a single word
            // stays as it is.
            Assert.Equal("СТВ", StringCompressor.CompressString(CompressTypes.Acronym, "стальная труба для воды", false, 0, 0));
            Assert.Equal("washer", StringCompressor.CompressString(CompressTypes.Acronym, "washer", false, 0, 0));
        }

        [Fact]
        public void AutoDeleteLettersReachesRequestedLength()
        {
            const string input = "hexagon socket screw stainless";
            // Asked for 20 characters, the result has exactly 20 and keeps its first letter; at
            // 40, longer than the input, nothing changes.
            string output = StringCompressor.CompressString(CompressTypes.Auto, input, false, 20, 1);
            Assert.Equal(20, output.Length);
            Assert.StartsWith("h", output);
            Assert.Equal(input, StringCompressor.CompressString(CompressTypes.Auto, input, false, 40, 1));
        }

        [Fact]
        public void AutoMultifunctionalDropsVowelsFromTheEndFirst()
        {
            // The double space collapses and only one e goes, giving the 9 characters asked for;
            // steel already fits.
            Assert.Equal("stel scrw", StringCompressor.CompressString(CompressTypes.Auto, "steel  screw", true, 9, 0));
            Assert.Equal("steel", StringCompressor.CompressString(CompressTypes.Auto, "steel", true, 9, 0));
        }

        [Fact]
        public void AutoMultifunctionalCompressesAroundEmptyWords()
        {
            // A leading space, or a one-letter vowel word, leaves an empty word once vowels are gone.
            Assert.Equal(" st scr bl", StringCompressor.CompressString(CompressTypes.Auto, " steel screw bolt", true, 10, 0));
            Assert.Equal(" st scr bl", StringCompressor.CompressString(CompressTypes.Auto, "a steel screw bolt", true, 10, 0));
        }

        [Fact]
        public void UnregisteredTypeKeepsInput()
        {
            Assert.Equal("steel screw", StringCompressor.CompressString(CompressTypes.Abbreviation, "steel screw", false, 3, 0));
        }
    }
}
