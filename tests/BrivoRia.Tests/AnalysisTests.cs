/*
 * Tests of the analysis layer, each built from fixed inputs with known answers.
 * StringDistanceTests calls StringDistance.GetDistance for each algorithm, including the
 * empty-string cases, where the algorithms differ. ScoringCalculatorTests and CategorizationTests
 * build small rule sets in memory and check the totals traced from their weights.
 * SecurityManagerTests sets the singleton's cached access list by reflection and clears it in a
 * finally block, so that later tests see the singleton unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using BrivoRia.Analysis;
using BrivoRia.Analysis.Categorization;
using BrivoRia.Analysis.Objects;
using BrivoRia.Core.Dictionary;
using BrivoRia.Core.Entities;
using BrivoRia.Core.Entities.Data;
using ProductMatch.Common.UI.Security;
using Xunit;

namespace BrivoRia.Tests
{
    /// <summary>
    /// Every score here lies between 0 and 1. Some algorithms return only 0 or 1, and others return
    /// a fraction.
    /// </summary>
    public class StringDistanceTests
    {
        /// <summary>
        /// Only forwards to the static API, so each assertion names just the inputs and the
        /// algorithm.
        /// </summary>
        private static double Distance(string from, string to, StringDistance.Algorithm algorithm)
        {
            return StringDistance.GetDistance(from, to, algorithm);
        }

        [Fact]
        public void JaroWinklerRaisesJaroByCommonPrefix()
        {
            // martha/marhta: Jaro 17/18, prefix 3; dwayne/duane: Jaro 37/45, prefix 1.
            Assert.Equal(0.961111, Distance("martha", "marhta", StringDistance.Algorithm.MyJaroWinkler), 5);
            // Jaro-Winkler with the usual 0.1 scale: 37/45 is about 0.8222, and 0.8222 + 1 × 0.1 ×
            // (1 − 0.8222) gives 0.84. In the same way, martha gives 17/18 + 3 × 0.1 × (1/18),
            // which is about 0.9611.
            Assert.Equal(0.84, Distance("dwayne", "duane", StringDistance.Algorithm.MyJaroWinkler), 5);
            // Two empty strings count as identical, but an empty string against a non-empty one
            // scores 0.
            Assert.Equal(1, Distance("", "", StringDistance.Algorithm.MyJaroWinkler));
            Assert.Equal(0, Distance("", "abc", StringDistance.Algorithm.MyJaroWinkler));
            // The second Jaro-Winkler variant is checked to four places only, so small rounding
            // differences between the two pass.
            Assert.Equal(0.961111, Distance("martha", "marhta", StringDistance.Algorithm.JaroWinkler), 4);
        }

        [Fact]
        public void LevensteinIsOneLessEditsOverLongerLength()
        {
            // kitten -> sitting takes 3 edits over 7 letters; case and punctuation are dropped first.
            Assert.Equal(4.0 / 7, Distance("kitten", "sitting", StringDistance.Algorithm.Levenstein), 5);
            // After the case and the dot are removed, the pair is the same as above, so the score
            // is 1 − 3/7 = 4/7.
            Assert.Equal(4.0 / 7, Distance("KITTEN.", "sitting", StringDistance.Algorithm.Levenstein), 5);
            // Two empty strings give 1, so the zero longer length does not lead to a division.
            Assert.Equal(1, Distance("", "", StringDistance.Algorithm.Levenstein));
        }

        [Fact]
        public void NumericMatchIsRatioOfSmallerToLarger()
        {
            // Smaller over larger: 8 / 10 = 0.8.
            Assert.Equal(0.8, Distance("10", "8", StringDistance.Algorithm.NumericMatch), 6);
            // Unlike the other algorithms, NumericMatch gives 0, not 1, for two empty strings.
            Assert.Equal(0, Distance("", "", StringDistance.Algorithm.NumericMatch));
        }

        [Fact]
        public void SoundexMatchesNamesWithTheSameCode()
        {
            // Smith/Smythe S530, Robert/Rupert R163, Rubin R150.
            Assert.Equal(1, Distance("Smith", "Smythe", StringDistance.Algorithm.Soundex));
            Assert.Equal(1, Distance("Robert", "Rupert", StringDistance.Algorithm.Soundex));
            Assert.Equal(0, Distance("Robert", "Rubin", StringDistance.Algorithm.Soundex));
            // Empty input follows the same rule as Jaro-Winkler: a pair of empty strings scores 1,
            // and an empty string against text scores 0.
            Assert.Equal(1, Distance("", "", StringDistance.Algorithm.Soundex));
            Assert.Equal(0, Distance("", "abc", StringDistance.Algorithm.Soundex));
        }

        [Fact]
        public void PorterMatchesWordsWithTheSameStem()
        {
            // Porter scores are all-or-nothing: 1 when the stems are equal, 0 otherwise.
            Assert.Equal(1, Distance("connection", "connections", StringDistance.Algorithm.Porter));
            Assert.Equal(1, Distance("caresses", "caress", StringDistance.Algorithm.Porter));
            Assert.Equal(0, Distance("connection", "caress", StringDistance.Algorithm.Porter));
            Assert.Equal(1, Distance("", "", StringDistance.Algorithm.Porter));
        }

        [Fact]
        public void PorterStemsWholeWordsByTheirConsonantsAndVowels()
        {
            // "hopping" loses its doubled p; "hope" keeps its e because "hop" ends consonant-vowel-consonant.
            Assert.Equal(1, Distance("hopping", "hop", StringDistance.Algorithm.Porter));
            Assert.Equal(0, Distance("hope", "hop", StringDistance.Algorithm.Porter));
            // A final double e stays, the whole word is stemmed past a v, and ed or ing goes only after a vowel.
            Assert.Equal(1, Distance("agree", "agreed", StringDistance.Algorithm.Porter));
            Assert.Equal(1, Distance("improving", "improve", StringDistance.Algorithm.Porter));
            Assert.Equal(0, Distance("red", "ring", StringDistance.Algorithm.Porter));
        }

        [Fact]
        public void Metaphone3ScoresMainAndAlternateCodes()
        {
            // The silent leading k is dropped, so both words get the same code.
            Assert.Equal(1, Distance("knight", "night", StringDistance.Algorithm.Metaphone3));
            // A partial code match gives a fraction rather than 0 or 1.
            Assert.Equal(0.75, Distance("martha", "marhta", StringDistance.Algorithm.Metaphone3));
            Assert.Equal(0, Distance("", "x", StringDistance.Algorithm.Metaphone3));
        }
    }

    public class ScoringCalculatorTests
    {
        /// <summary>
        /// definitionWeights holds pairs of a definition name and an int weight, so an odd count or
        /// a non-int weight fails at the cast.
        /// </summary>
        private static SuggestedRule Rule(bool accepted, RuleType type, params object[] definitionWeights)
        {
            var rule = new SuggestedRule { IsAccepted = accepted, Type = type, Standards = new List<Standard>() };
            for (int i = 0; i < definitionWeights.Length; i += 2)
            {
                rule.Standards.Add(new Standard("text", (string)definitionWeights[i],
                    new ImportField { WeightForScoring = (int)definitionWeights[i + 1] }));
            }
            return rule;
        }

        private static List<SuggestedRule> Rules()
        {
            // Bolt gets 3 + 5 = 8 from accepted rules. Screw gets 2 from an accepted rule and 5
            // from one that is not accepted. Nut also has an Excluding rule.
            return new List<SuggestedRule>
            {
                Rule(true, RuleType.Normal, "Nut", 1, "Bolt", 3, "Screw", 2),
                Rule(false, RuleType.Normal, "Screw", 5),
                Rule(true, RuleType.Normal, "Bolt", 5),
                Rule(true, RuleType.Excluding, "Nut", 0),
                Rule(true, RuleType.Normal, "Nut", 9),
            };
        }

        [Fact]
        public void SumsWeightsPerDefinitionAndDropsExcludedOnes()
        {
            // With true, the unaccepted Screw 5 is left out, so Screw is 2, and Nut is gone
            // despite 1 + 9, because of its Excluding rule.
            var accepted = ScoringCalculator.Calculate(Rules(), true).ToDictionary(s => s.Definition, s => s.Score);
            Assert.Equal(new Dictionary<string, int> { { "Bolt", 8 }, { "Screw", 2 } }, accepted);

            // With false, every rule counts, so Screw is 2 + 5 = 7. Nut is still excluded.
            var all = ScoringCalculator.Calculate(Rules(), false).ToDictionary(s => s.Definition, s => s.Score);
            Assert.Equal(new Dictionary<string, int> { { "Bolt", 8 }, { "Screw", 7 } }, all);

            // A null rule list gives an empty result, not an exception.
            Assert.Empty(ScoringCalculator.Calculate(null, false));
        }

        [Fact]
        public void MaxScoreNamesTheBestDefinition()
        {
            // Bolt's 8 is the highest total under either setting.
            DefScore best = ScoringCalculator.GetMaxScore(Rules());
            Assert.Equal("Bolt", best.Definition);
            Assert.Equal(8, best.Score);
            Assert.True(best.HasDefinition);
            // An empty list yields a result whose HasDefinition is false instead of throwing.
            Assert.False(ScoringCalculator.GetMaxScore(new List<SuggestedRule>(), false).HasDefinition);
        }
    }

    public class CategorizationTests
    {
        [Fact]
        public void FullCategorizerScoresMatchedAttributesAndSkipsExcludedCategory()
        {
            // TotalCategoryWeight is the denominator of ScorePercents below.
            var bolt = new CategoryInfo { DefinitionId = Guid.NewGuid(), DefinitionName = "Bolt", TotalCategoryWeight = 10 };
            var nut = new CategoryInfo { DefinitionId = Guid.NewGuid(), DefinitionName = "Nut", TotalCategoryWeight = 10 };
            Func<CategoryInfo, string, RuleMatchType, short, bool, StandardizationRule> rule = (info, expression, type, weight, exclude) =>
                new StandardizationRule
                {
                    DefinitionId = info.DefinitionId, PropertyId = Guid.NewGuid(), PropertyWeight = weight,
                    Expression = expression, Type = type, IsExclude = exclude, CategoryInfo = info
                };

            // The same phrase scores for two categories, 4 toward Bolt and 2 toward Nut.
            var hexHead = new RulesElementForDictionary("HEX HEAD", rule(bolt, "HEX HEAD", RuleMatchType.VocabularyWord, 4, false));
            hexHead.RulesWithExpression.Add(rule(nut, "HEX HEAD", RuleMatchType.VocabularyWord, 2, false));
            // Only this entry has a Regex, and it matches M8 case-insensitively.
            var size = new RulesElementForDictionary(@"M\d+", rule(bolt, @"M\d+", RuleMatchType.RegEx, 3, false))
            {
                Reg = new Regex(@"M\d+", RegexOptions.IgnoreCase)
            };
            // The word BOLT excludes the Nut category, so Nut's 2 from HEX HEAD never shows up in
            // the result.
            var boltWord = new RulesElementForDictionary("BOLT", rule(nut, "BOLT", RuleMatchType.VocabularyWord, 0, true));

            BaseCategorizer categorizer = BaseCategorizer.CreateCategorizer();
            Assert.IsType<FullCategorizer>(categorizer);
            // The first two arguments are null, and this call reads only the parameters object.
            var result = categorizer.GetDefinition2RulesList(null, null, new BestDefinitionParameters
            {
                AnalyzeRules = new Dictionary<string, RulesElementForDictionary>
                {
                    { hexHead.Expression, hexHead }, { size.Expression, size }, { boltWord.Expression, boltWord }
                },
                CurrentString = "Bolt hex head M8 x 40",
                DefinitionsInfo = new Dictionary<Guid, CategoryInfo> { { bolt.DefinitionId, bolt }, { nut.DefinitionId, nut } },
                Settings = new CategorizationSettings()
            });

            var score = Assert.Single(result.Keys);
            Assert.Equal("Bolt", score.DefinitionName);
            // Bolt collects 4 from HEX HEAD and 3 from M8, so 4 + 3 = 7.
            Assert.Equal(7, score.Weight);
            // 7 of a total weight of 10 gives 70 percent.
            Assert.Equal(70, score.ScorePercents);
            Assert.Equal(2, score.MatchedAttributesCount);
            // Start positions are zero-based in "Bolt hex head M8 x 40": "hex head" starts after
            // "Bolt " at 5, and "M8" at 14. The match keeps the string's own casing.
            Assert.Equal(new[] { "hex head@5", "M8@14" },
                result[score].OrderBy(m => m.StartPos).Select(m => m.Regexp + "@" + m.StartPos));
        }
    }

    public class SecurityManagerTests
    {
        [Fact]
        public void GetUIAccessAnswersTheServiceFlagsForAControl()
        {
            // Without a signed-in user the security service gives no access list.
            Assert.Empty(SecurityManager.Current.GetUIAccess("X"));

            // The service's shape: parent control => parent control => control => flags.
            var list = new Dictionary<string, Dictionary<string, Dictionary<string, CommandFlag>>>
            {
                {
                    "RawDataControl", new Dictionary<string, Dictionary<string, CommandFlag>>
                    {
                        {
                            "RawDataControl", new Dictionary<string, CommandFlag>
                            {
                                { "approveButton", CommandFlag.Disabled }, { "deleteButton", CommandFlag.Unvisible }
                            }
                        }
                    }
                }
            };
            // ServiceFactory has no seam, so the cached list is set where the service's answer goes.
            typeof(SecurityManager).GetField("globalUIAccessList", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .SetValue(SecurityManager.Current, list);
            // The asserts run inside try, so the finally block resets the singleton even when one
            // of them fails.
            try
            {
                // The control name selects the outer entry, and the flags come from the nested
                // entry with the same name.
                var access = SecurityManager.Current.GetUIAccess("RawDataControl");
                Assert.Equal(2, access.Count);
                Assert.Equal(CommandFlag.Disabled, access["approveButton"]);
                Assert.Equal(CommandFlag.Unvisible, access["deleteButton"]);
                // An unknown control gets an empty map rather than an exception.
                Assert.Empty(SecurityManager.Current.GetUIAccess("Other"));
            }
            finally
            {
                // Reset runs here so that the list set by reflection does not carry over into
                // other tests that use SecurityManager.Current.
                SecurityManager.Current.Reset();
            }
        }
    }
}
