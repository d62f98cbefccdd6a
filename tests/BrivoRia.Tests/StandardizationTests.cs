/*
 * Covers several standardization paths: the string compressor, loading a DataTable into a match
 * source, fuzzy matching under two match definitions, FullCategorizer.Standardize, the generated
 * description column, and two private helpers of the reload task reached by reflection. The
 * categorizer tests share the static bolt category and property ids, which the Rule helper and the
 * DefinitionServiceAnswers stub both use. Each Standardize call gets rules keyed by expression and
 * a stub service whose answers the test fills in beforehand. The helper then re-keys the result by
 * property name so the assertions can use plain strings.
 */
extern alias exe;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Text.RegularExpressions;
using BrivoRia.Analysis;
using BrivoRia.Analysis.Categorization;
using BrivoRia.Analysis.Objects;
using BrivoRia.BusinessLayer.Entities;
using BrivoRia.BusinessLayer.Services;
using BrivoRia.Compressor;
using BrivoRia.Core.Dictionary;
using BrivoRia.Core.Entities;
using BrivoRia.Core.Entities.Data;
using BrivoRia.Storage.Entities;
using cymetix.Data;
using cymetix.Data.Format;
using cymetix.FuzzyDups;
using Xunit;

namespace BrivoRia.Tests
{
    public class StandardizationTests
    {
        [Fact]
        public void MultifunctionalCompressorPutsTheTrailingSBack()
        {
            // The expected result is exactly 21 characters long, the same as the numeric argument
            // passed. The vowels are dropped, but "stainless" still ends in its double s as
            // "stnlss".
            Assert.Equal("stnlss stl hxgn hd bl",
                StringCompressor.CompressString(CompressTypes.Auto, "stainless steel hexagon head bolt", true, 21, 0));
        }

        /// <summary>
        /// "Send To Match Definition" as DMController.SendToDefinitionMatch joins it: the
        /// standardized table is loaded into the match source.
        /// </summary>
        [Fact]
        public void StandardizedTableReachesTheMatchSource()
        {
            // A single string column with two rows, so the loaded data can be checked by row and
            // column index.
            var table = new DataTable("Bolts");
            table.Columns.Add("Description", typeof(string));
            table.Rows.Add("HEX BOLT M8");
            table.Rows.Add("HEX NUT M8");

            // The formatter takes the source's own mapper list and the same reader, so it is built
            // after the reader is assigned and before LoadData reads through it.
            var project = new DataMatch.Project();
            var source = new DMDataSource(project);
            var reader = new DataTableGardeLioReader(table);
            source.InputGardeLioReader = reader;
            source.DataFormatter = new DataFormatter(project, source.FieldFormatMappersList, reader);
            source.LoadData();

            // LoadData must keep the assigned reader rather than replace it.
            Assert.Same(reader, source.InputGardeLioReader);
            Assert.Equal(SourceDb.DataTable.ToString(), reader.GetConfiguration().DataSourceTypeDescription);
            Assert.Equal(2, source.InputData.RecordCount);
            // GetData takes a zero-based row and then a column: row 1, column 0 is the second
            // row's only value.
            Assert.Equal("HEX NUT M8", source.InputData.GetData(1, 0));
        }

        [Fact]
        public void SecondMatchDefinitionGetsItsColumnScores()
        {
            // The first two rows are near duplicates in both columns, and the third row matches
            // neither.
            var table = new DataTable("People");
            table.Columns.Add("Name", typeof(string));
            table.Columns.Add("City", typeof(string));
            table.Rows.Add("John Smith", "Boston");
            table.Rows.Add("Jon Smith", "Bostn");
            table.Rows.Add("Peter Parker", "Austin");

            var reader = new DataTableGardeLioReader(table);
            Field name = reader.Fields["Name"], city = reader.Fields["City"];
            // Both fields get a match definition. Name is marked fuzzy in the first definition;
            // after NextMatchDefinition, City is marked fuzzy in the second. FirstMatchDefinition
            // then makes the first definition active again, so definition 1 scores Name and
            // definition 2 scores City.
            name.AddMatchDefinition();
            city.AddMatchDefinition();
            name.SelectedInActiveDefinition = name.Fuzzy = true;
            name.NextMatchDefinition();
            city.NextMatchDefinition();
            city.SelectedInActiveDefinition = city.Fuzzy = true;
            name.FirstMatchDefinition();
            city.FirstMatchDefinition();

            // A unique temporary folder becomes the static VariableTypesTable.CommonPath for the
            // indexer. It is removed once the indexer is disposed.
            string folder = Path.Combine(Path.GetTempPath(), "standardization-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            VariableTypesTable.CommonPath = folder;
            // The row count of the table is passed as the record count.
            using (var indexer = new ResultIndexer(reader, StringSlices.Modes.Memory, table.Rows.Count, 0.6f, 0.5f, null, null))
            {
                // Read, index and match run in this order, and the result table is inspected only
                // after matching.
                indexer.ReadData();
                indexer.DoIndex();
                indexer.DoMatch();
                // Picks the result row whose reserved Record column is 0, the first input row.
                DataRow john = indexer.ResultTable.Rows.Cast<DataRow>().First(r => (int)r[(int)ReservedColumns.Record] == 0);
                Assert.IsType<int>(john["Name Score 1"]);
                // "Boston" against "Bostn" in the second definition must score as a near match
                // below an exact one.
                Assert.InRange((int)john["City Score 2"], 60, 99);
            }
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// The one category every rule, stub answer and category map in these tests points to; its
        /// id is new on each run.
        /// </summary>
        private static readonly CategoryInfo bolt = new CategoryInfo { DefinitionId = Guid.NewGuid(), DefinitionName = "Bolt", TotalCategoryWeight = 10 };
        private static readonly Guid lengthId = Guid.NewGuid();
        private static readonly Guid materialId = Guid.NewGuid();

        /// <summary>
        /// Wraps a StandardizationRule for the bolt category with weight 5 in a dictionary entry.
        /// Only RegEx rules get a compiled, case-insensitive Regex; other types leave Reg null.
        /// </summary>
        private static RulesElementForDictionary Rule(string expression, Guid propertyId, string property, RuleMatchType type,
            string outputFormat = null, string conversion = null)
        {
            var rule = new StandardizationRule
            {
                DefinitionId = bolt.DefinitionId, PropertyId = propertyId, PropertyName = property, PropertyWeight = 5,
                Expression = expression, Type = type, OutputFormat = outputFormat, Conversion = conversion, CategoryInfo = bolt
            };
            return new RulesElementForDictionary(expression, rule)
            {
                Reg = type == RuleMatchType.RegEx ? new Regex(expression, RegexOptions.IgnoreCase) : null
            };
        }

        /// <summary>
        /// Answers the definition service calls Standardize makes as the database would: the best
        /// category with the procedure's matches, which carry no conversion, and the attributes'
        /// default values.
        /// </summary>
        private class DefinitionServiceAnswers : RealProxy
        {
            /// <summary>
            /// Public lists that a test fills before calling Standardize; the stub hands out these
            /// same instances.
            /// </summary>
            public List<ProductDefinitionScore> ServiceMatches = new List<ProductDefinitionScore>();
            public List<AttributeDefaultValue> DefaultValues = new List<AttributeDefaultValue>();

            /// <summary>
            /// Passing the interface type lets GetTransparentProxy be cast to IDefinitionService.
            /// </summary>
            public DefinitionServiceAnswers() : base(typeof(IDefinitionService))
            {
            }

            /// <summary>
            /// Every call on the proxy ends here. The two known methods get canned answers; any
            /// other method returns null with no out arguments.
            /// </summary>
            public override IMessage Invoke(IMessage message)
            {
                var call = (IMethodCallMessage)message;
                object answer = null;
                if (call.MethodName == nameof(IDefinitionService.GetBestDefinition))
                {
                    // Always reports the bolt category with score 100, carrying the current
                    // ServiceMatches list.
                    answer = new ProductItemBestDefinition
                    {
                        BestDefinitionId = bolt.DefinitionId, BestDefinitionName = bolt.DefinitionName, BestScore = 100, Matches = ServiceMatches
                    };
                }
                else if (call.MethodName == nameof(IDefinitionService.GetAttributeDefaultValues))
                {
                    answer = DefaultValues;
                }
                return new ReturnMessage(answer, null, 0, call.LogicalCallContext, call);
            }
        }

        /// <summary>
        /// Rules are keyed by Expression, so two rules with the same expression make ToDictionary
        /// throw. Only the bolt category is offered, and the result keyed by property object is
        /// turned into a name-keyed dictionary.
        /// </summary>
        private static Dictionary<string, List<string>> Standardize(string text, DefinitionServiceAnswers service,
            StandardizationSettings settings, Dictionary<string, List<string>> wordWithVariations, params RulesElementForDictionary[] rules)
        {
            var values = new FullCategorizer().Standardize(new RawData { ProductItemId = Guid.NewGuid(), Data = text },
                rules.ToDictionary(r => r.Expression), 2, new Dictionary<Guid, CategoryInfo> { { bolt.DefinitionId, bolt } },
                wordWithVariations, (IDefinitionService)service.GetTransparentProxy(), null, settings, new CategorizationSettings(), null);
            return values.ToDictionary(v => v.Key.Name, v => v.Value);
        }

        [Fact]
        public void StandardizeAppliesTheConversionOfItsOwnMatches()
        {
            var service = new DefinitionServiceAnswers();
            // The service match marks "2" at index 5 of "Bolt 2 in" but has no conversion. The
            // expected result shows the local rule's inch;centimeter conversion being applied: 2 ×
            // 2.54 = 5.08 cm.
            service.ServiceMatches.Add(new ProductDefinitionScore
            {
                StartPos = 5, Length = 1, Regexp = "2",
                Rule = new StandardizationRule { DefinitionId = bolt.DefinitionId, PropertyId = lengthId, PropertyName = "Length" }
            });

            var values = Standardize("Bolt 2 in", service, new StandardizationSettings(), null,
                Rule(@"\d+(?= in)", lengthId, "Length", RuleMatchType.RegEx, conversion: "inch;centimeter"));

            Assert.Equal(new[] { "5.08 cm" }, values["Length"]);
        }

        [Fact]
        public void StandardizeFollowsTheOutputOptions()
        {
            var service = new DefinitionServiceAnswers();
            // Material is found in the text, so its default is not expected. Finish has no rule,
            // so the only value asserted for it is its default, "Plain".
            service.DefaultValues.Add(new AttributeDefaultValue { AttributeId = materialId, DefinitionId = bolt.DefinitionId, PropertyName = "Material", DefaultValue = "Steel" });
            service.DefaultValues.Add(new AttributeDefaultValue { AttributeId = Guid.NewGuid(), DefinitionId = bolt.DefinitionId, PropertyName = "Finish", DefaultValue = "Plain" });
            var settings = new StandardizationSettings
            {
                GenerateVocabularyWords = true,
                ExportWordVariationsMode = ExportWordVariationsMode.IncludeOnlyMatchedWord,
                UseAttributeDefaultValue = true,
                CustomDecimalFormatDelimeter = ','
            };
            // Variations are keyed by the rule's output word "Stainless", not by the matched text.
            var variations = new Dictionary<string, List<string>> { { "Stainless", new List<string> { "SS", "S/S", "Inox" } } };
            RulesElementForDictionary[] rules =
            {
                Rule("SS", materialId, "Material", RuleMatchType.VocabularyWord, outputFormat: "Stainless"),
                Rule(@"\d+\.\d+(?= in)", lengthId, "Length", RuleMatchType.RegEx, conversion: "inch;centimeter")
            };

            // The lowercase "ss" matches the "SS" vocabulary rule. Length converts 0.5 in × 2.54 =
            // 1.27 and is written with the custom comma delimiter as "1,27 cm".
            var values = Standardize("Bolt ss 0.5 in", service, settings, variations, rules);
            Assert.Equal(new[] { "Stainless", "SS" }, values["Material"]);
            Assert.Equal(new[] { "Plain" }, values["Finish"]);
            Assert.Equal(new[] { "1,27 cm" }, values["Length"]);

            // The same settings object is changed and reused; with all words included, the full
            // variation list follows the output word.
            settings.ExportWordVariationsMode = ExportWordVariationsMode.IncludeAllWords;
            Assert.Equal(new[] { "Stainless", "SS", "S/S", "Inox" }, Standardize("Bolt ss 0.5 in", service, settings, variations, rules)["Material"]);
        }

        [Fact]
        public void DescriptionJoinsTheChosenColumnsInTheirOrder()
        {
            // The fourth positional argument is the output format. The Length rule has no
            // conversion, so it yields "2".
            RulesElementForDictionary[] rules =
            {
                Rule("SS", materialId, "Material", RuleMatchType.VocabularyWord, "Stainless"),
                Rule("HEX", Guid.NewGuid(), "Head", RuleMatchType.VocabularyWord, "Hex"),
                Rule(@"\d+(?= in)", lengthId, "Length", RuleMatchType.RegEx)
            };
            // Length has order 1 and Material order 2, so Length comes first; Head is left out of
            // the description.
            var chosen = new List<OutputColumnForDescription>
            {
                new OutputColumnForDescription { OutputColumnName = "Material", UseInDescription = true, OrderInDescription = 2 },
                new OutputColumnForDescription { OutputColumnName = "Head", UseInDescription = false, OrderInDescription = 0 },
                new OutputColumnForDescription { OutputColumnName = "Length", UseInDescription = true, OrderInDescription = 1 }
            };

            // The longer overload is called with the chosen columns last and no variation
            // dictionary.
            var values = new FullCategorizer().Standardize(new RawData { ProductItemId = Guid.NewGuid(), Data = "Bolt ss hex 2 in" },
                rules.ToDictionary(r => r.Expression), 2, new Dictionary<Guid, CategoryInfo> { { bolt.DefinitionId, bolt } }, null,
                (IDefinitionService)new DefinitionServiceAnswers().GetTransparentProxy(), null,
                new StandardizationSettings { GenerateDescriptionColumn = true }, new CategorizationSettings(), null, null, chosen)
                .ToDictionary(v => v.Key.Name, v => v.Value);

            Assert.Equal(new[] { "Hex" }, values["Head"]);
            // Head still appears as its own column, while the description joins only the chosen
            // columns by order: "2" then "Stainless".
            Assert.Equal(new[] { "2 Stainless" }, values["Description"]);
        }

        /// <summary>
        /// Looks up a non-public static method on a helper type in the executable assembly, reached
        /// through the extern alias, and invokes it with the given arguments.
        /// </summary>
        private static object CallReloadHelper(string method, params object[] args)
        {
            return typeof(exe::BrivoRia.ProcessingEngine.Tasks.ReloadStandardizationTableTask).Assembly
                .GetType("BrivoRia.ProcessingEngine.Tasks.ReloadStandardizationTableHelper")
                .GetMethod(method, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)
                .Invoke(null, args);
        }

        [Fact]
        public void ReloadedTableShowsVariationsAfterTheirAttribute()
        {
            // Columns are added out of order, with the variations column before its attribute.
            var table = new DataTable();
            foreach (var name in new[] { "Item Category 1", "Variations for 'Attribute 1'", "Attribute Value 1", "Attribute 1" })
                table.Columns.Add(name);
            table.Rows.Add("Bolts", "SS, S/S", "Stainless", "Material");

            var sorted = (DataTable)CallReloadHelper("SortColumns", table, new Dictionary<string, int>());

            // After sorting, the category comes first, then the attribute name, its value, and
            // finally its variations.
            Assert.Equal(new[] { "Item Category 1", "Attribute 1", "Attribute Value 1", "Variations for 'Attribute 1'" },
                sorted.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
        }

        [Fact]
        public void ReloadedTableKeepsBracketedValuesAsText()
        {
            var table = new DataTable();
            table.Columns.Add("Length");
            table.Rows.Add("(5)");

            // A value in brackets must leave the column as string and the text unchanged, not turn
            // it into a number.
            var converted = (DataTable)CallReloadHelper("ConvertColumnTypes", table, null);

            Assert.Equal(typeof(string), converted.Columns["Length"].DataType);
            Assert.Equal("(5)", converted.Rows[0]["Length"]);
        }
    }
}
