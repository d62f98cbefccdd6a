extern alias exe;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using BrivoRia.Core.Entities.Data;
using BrivoRia.BusinessLayer.RegularExpression.Generator;
using BrivoRia.Core.Settings.BrivoRia.Core.Settings;
using BrivoRia.Core.Trees;
using exe::BrivoRia.Dictionaries;
using exe::BrivoRia.Dictionaries.Entity;
using exe::BrivoRia.Entity;
using exe::BrivoRia.Hierarchy;
using Xunit;

namespace BrivoRia.Tests
{
    public class PatternTests
    {
        /// <summary>
        /// A value is generated word by word: each word is one part of the pattern, and the
        /// options the settings turn on (here plurals) widen that word only.
        /// </summary>
        [Fact]
        public void GeneratedPatternHasOnePartPerWordWidenedByTheSettingsOptions()
        {
            var settings = new GenerateSettings();
            settings.Regex.GenerationWordVariants.SetEnumGenerationOptionsValue("Plurals");
            var generator = new RegexpGenerationHelper(new Dictionary<Guid, RegexpTree>(), settings);

            RegexpItem pattern = Assert.Single(generator.GetGeneratedPatterns(new List<string> { "hex bolt" }, true).Values);

            Assert.Equal(new[] { "Hex", "Bolt" }, pattern.Relations.OrderBy(r => r.IndexX)
                .Select(r => pattern.ChildItems.Single(c => c.Id == r.ChildId).Name));
            Assert.Equal(new[] { "Bolt", "Bolts" }, pattern.ChildItems.Single(c => c.Name == "Bolt").Regexp.Split('|').OrderBy(s => s));
        }

        /// <summary>
        /// The Dictionary window that the hierarchy screen opens drags its words to the hierarchy
        /// tree, and the words the tree adds to an attribute become an Undo step.
        /// </summary>
        [Fact]
        public void WordsTheHierarchyTreeAddsBecomeAnUndoStepOfTheDictionaryWindow()
        {
            var tree = new DefinitionHierarchyTreeControl();
            using (var form = new DictionaryForm(tree))
            {
                DictionaryControl dictionary = form.Controls.OfType<DictionaryControl>().Single();
                Assert.NotNull(dictionary.OnTreeListDragAndDrop);

                typeof(DefinitionHierarchyTreeControl).GetMethod("DoOnWordsAddedToAttribute", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(tree, new object[] { Guid.NewGuid(), Guid.NewGuid(), new List<string> { "bolt" }, new WordVariationGenerationOptions() });

                Assert.Equal(1, dictionary.WordsManager.UndoCount);
            }
        }

        /// <summary>
        /// The similar words of a dictionary word score the same whichever word was looked at
        /// before: a word with a digit skips Soundex, and that skipped score counts as 0.
        /// </summary>
        [Fact]
        public void SimilarWordScoreDoesNotDependOnTheWordLookedAtBefore()
        {
            Func<CustomDictionaryWords> dictionary = () =>
            {
                var words = new CustomDictionaryWords();
                words.DSettings.IsSoundex = true;
                words.DSettings.JaroWinklerW = 0.5;
                words.ElementsDictionary = new[] { "bolt", "boltt", "b0ltt" }
                    .Select(w => new ElementOfDictionary(w, 1, 1, 1) { ClearWord = w }).ToList();
                return words;
            };
            Func<CustomDictionaryWords, string, double> scoreOfBolt = (words, source) =>
                words.GetEqualElements(words.ElementsDictionary.Single(e => e.Word == source)).Single(e => e.Word == "bolt").Score;

            var fresh = dictionary();
            double expected = scoreOfBolt(fresh, "b0ltt");
            var used = dictionary();
            scoreOfBolt(used, "boltt");

            Assert.Equal(expected, scoreOfBolt(used, "b0ltt"));
        }
    }
}
