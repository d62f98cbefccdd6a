/*
 * Exercises the business layer on in-memory data: pattern generation from sample values and the
 * regex text helpers, conversion of storage rows to core entities, query filtering, sorting and
 * paging, role checks in the service proxies, counters for dictionary elements and definition
 * scores, the migration rule mapper, and category matching of product rows. The role tests change
 * the process-wide Session.Current.User, so they run through AsUser, which puts the earlier user
 * back in a finally block. The migration test reaches its mapper by reflection and fills its
 * fields directly, and the matcher tests register their category attributes by hand.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using BrivoRia.BusinessLayer.Entities;
using BrivoRia.BusinessLayer.GalbeRelMatching;
using BrivoRia.BusinessLayer.RegularExpression.Generator;
using BrivoRia.BusinessLayer.Services;
using BrivoRia.Core.Common;
using BrivoRia.Core.Entities.Data;
using BrivoRia.Core.Entities.Security;
using BrivoRia.Core.Settings.BrivoRia.Core.Settings;
using BrivoRia.Core.Trees;
using BrivoRia.Core.Utils;
using BrivoRia.Core.Utils.Attributes;
using BrivoRia.Core.Utils.Attributes.Sorting;
using BrivoRia.FuncExpression;
using BrivoRia.Storage.MsSqlStorage;
using Xunit;
using Project = BrivoRia.Core.Entities.Security.Project;

namespace BrivoRia.Tests
{
    /// <summary>
    /// Each test builds its own RegexpGenerationHelper over a dictionary of stored pattern trees
    /// keyed by root Id, with default GenerateSettings unless the test changes them.
    /// </summary>
    public class PatternGeneratorTests
    {
        /// <summary>
        /// A stored pattern as RegexpService.BuildRegexpTree loads it: a root row whose Root is its own Id.
        /// </summary>
        private static RegexpTree Tree(string name, string category, string expression)
        {
            var tree = new RegexpTree();
            RegexTreeItem root = tree.CreateItem();
            // One Guid serves as both Id and RootId; the tests later use Root.Id as the dictionary
            // key and compare child Ids against it.
            root.Id = root.RootId = Guid.NewGuid();
            root.Name = name;
            root.CategoryName = category;
            root.BaseExpression = expression;
            root.UseForMatch = true;
            tree.Add(root);
            return tree;
        }

        [Fact]
        public void GeneratedPatternMatchesItsSamplesAndNotOthers()
        {
            // The stored pattern takes digits with an optional '.' or ',' decimal part, so 10, 25
            // and 3.5 all fall under it and only the shared suffix mm is left for a new child.
            RegexpTree number = Tree("Number", "Числовые", @"\d+(?:[.,]\d+)?");
            var trees = new Dictionary<Guid, RegexpTree> { { number.Root.Id, number } };
            var generator = new RegexpGenerationHelper(trees, new GenerateSettings());

            // The three samples differ only in their number, so they are expected to give one
            // pattern: the stored number pattern plus a new child for mm.
            Dictionary<string, RegexpItem> patterns = generator.GetGeneratedPatterns(new List<string> { "10mm", "25mm", "3.5mm" });

            RegexpItem pattern = Assert.Single(patterns.Values);
            Assert.True(pattern.IsNew);
            Assert.Contains(pattern.ChildItems, c => c.Id == number.Root.Id);
            Assert.Contains(pattern.ChildItems, c => c.IsNew && string.Equals(c.MatchExample, "mm", StringComparison.OrdinalIgnoreCase));
            // Samples are checked with RegexOptions.IgnoreCase, which is why the upper-case 25MM
            // must match as well.
            foreach (string sample in new[] { "10mm", "25MM", "3.5mm" })
                Assert.True(Regex.IsMatch(sample, pattern.Regexp, RegexOptions.IgnoreCase), sample);
            // Regex.IsMatch searches anywhere in the text, so failing here means no part of these
            // values fits: mm alone lacks the number, and 10 kg has a space and another unit.
            foreach (string other in new[] { "abc", "10 kg", "mm" })
                Assert.False(Regex.IsMatch(other, pattern.Regexp, RegexOptions.IgnoreCase), other);
        }

        [Fact]
        public void UserPatternCoveringAValueIsReusedAndWordsGetAPatternOnlyWhenAskedFor()
        {
            RegexpTree color = Tree("Color", "Пользовательские", "red|green");
            var generator = new RegexpGenerationHelper(new Dictionary<Guid, RegexpTree> { { color.Root.Id, color } }, new GenerateSettings());

            // green is covered by the stored pattern, so that root item itself comes back
            // (Assert.Same checks the reference); blue, matched by nothing, adds no entry when the
            // second argument is left out.
            Assert.Same(color.Root, Assert.Single(generator.GetGeneratedPatterns(new List<string> { "green", "blue" }).Values));

            // With true passed, the unmatched word gets a new pattern that matches blue and not
            // green.
            RegexpItem words = Assert.Single(generator.GetGeneratedPatterns(new List<string> { "blue" }, true).Values);
            Assert.True(words.IsNew);
            Assert.Matches(new Regex(words.Regexp, RegexOptions.IgnoreCase), "blue");
            Assert.DoesNotMatch(new Regex(words.Regexp, RegexOptions.IgnoreCase), "green");
        }

        [Fact]
        public void ConstructorJoinsAlternativesAndEscapesEverySpecialCharacter()
        {
            // A single alternative is returned as it is, with no '|'.
            Assert.Equal("a|b", RegexpConstuctor.MakeOrFunction(new List<string> { "a", "b" }));
            Assert.Equal("a", RegexpConstuctor.MakeOrFunction(new List<string> { "a" }));
            // Each regex special character gets a backslash in front of it.
            Assert.Equal(@"3\.5", RegexpConstuctor.AddEscapeCharacter("3.5"));
            Assert.Equal(@"\(a\)", RegexpConstuctor.AddEscapeCharacter("(a)"));
            // Special characters side by side are each escaped, so the text is matched as written.
            Assert.Equal(@"1\.\.2", RegexpConstuctor.AddEscapeCharacter("1..2"));
            Assert.Equal(@"C\+\+", RegexpConstuctor.AddEscapeCharacter("C++"));
        }

        [Fact]
        public void AnEmptyValueDoesNotStopNewPatternsWhenTheEndBorderIsAWordBoundary()
        {
            var settings = new GenerateSettings();
            // The end border becomes the word-boundary token \b.
            settings.Regex.AtEndBorderRegexName = @"\b";
            var generator = new RegexpGenerationHelper(new Dictionary<Guid, RegexpTree>(), settings);

            // The empty string sits beside a two-word value; the generated patterns must still
            // hold a child for the word bolt, named with a capital B.
            Dictionary<string, RegexpItem> patterns = generator.GetGeneratedPatterns(new List<string> { "hex bolt", "" }, true);

            Assert.Contains(patterns.Values, p => p.ChildItems.Any(c => c.Name == "Bolt"));
        }
    }

    /// <summary>
    /// Each test checks one rule on hand-built objects; the role tests swap the session user
    /// through AsUser.
    /// </summary>
    public class BusinessRulesTests
    {
        [Fact]
        public void StorageRowsConvertToCoreEntities()
        {
            // IsDeleted is true so that copying a non-default flag is seen in the result.
            var stored = new BrivoRia.Storage.MsSqlStorage.Project { Id = Guid.NewGuid(), Name = "Tools", Description = "hand tools", IsDeleted = true };
            Project project = BasicConverter<Project>.Convert(stored);
            Assert.Equal(stored.Id, project.Id);
            Assert.Equal("Tools", project.Name);
            Assert.Equal("hand tools", project.Description);
            Assert.True(project.IsDeleted);

            // The view's field names differ from RawData's: KeyField arrives as ItemName,
            // DataSetId as SourceId and PrefferedDefinition as PreferredDefinition.
            var row = new vwItemDefinition
            {
                ProductItemId = Guid.NewGuid(), KeyField = "Bolt M6", DataSetId = Guid.NewGuid(), PrefferedDefinition = "Bolt",
                PrefferedDefinitionId = Guid.NewGuid(), BestScore = 80, DefinitionCount = null, IsDefinitionMatch = true, GalbeRelBestScore = 12.5m
            };
            RawData item = BasicConverter<RawData>.Convert(row);
            Assert.Equal(row.ProductItemId, item.ProductItemId);
            Assert.Equal("Bolt M6", item.ItemName);
            Assert.Equal(row.DataSetId, item.SourceId);
            Assert.Equal("Bolt", item.PreferredDefinition);
            Assert.Equal(row.PrefferedDefinitionId, item.PreferredDefinitionId);
            Assert.Equal(80, item.BestScore);
            // DefinitionCount was null in the row and comes out as 0.
            Assert.Equal(0, item.DefinitionCount);
            Assert.True(item.IsDefinitionMatch);
            Assert.Equal(12.5m, item.GalbeRelBestScore);

            // A null source converts to null instead of throwing.
            Assert.Null(BasicConverter<Project>.Convert(null));
        }

        /// <summary>
        /// Bare row type, so the attributes are applied by property name to an in-memory
        /// IQueryable.
        /// </summary>
        private class Row
        {
            public string Name { get; set; }
            public int Size { get; set; }
        }

        [Fact]
        public void ListAttributesFilterSortAndPageAQuery()
        {
            var rows = new[] { "bolt:6", "nut:6", "bolt:10", "washer:8", "bolt:8", "screw:4" }
                .Select(s => new Row { Name = s.Split(':')[0], Size = int.Parse(s.Split(':')[1]) }).ToList();

            // The filter reads (Name like %ol% AND Size > 6) OR Name = nut, sorted by Size
            // descending, then Name. Traced over the six rows: bolt:6 fails Size > 6, washer and
            // screw hold no ol, so bolt:10, bolt:8 and nut:6 remain in that order.
            var attributes = new ListAttributes();
            attributes.FilterExpression.JoinType = FilterJoinType.Or;
            var bigBolts = new TreeFilter { JoinType = FilterJoinType.And };
            bigBolts.ExpressionTrees.Add(new SingleFilter("Name", FieldType.String, FilterCondition.Like, "%ol%"));
            // The bound is the text 6 with FieldType.Double; bolt:10 passing shows the comparison
            // is numeric, since as text 10 would sort below 6.
            bigBolts.ExpressionTrees.Add(new SingleFilter("Size", FieldType.Double, FilterCondition.MoreThan, "6"));
            attributes.FilterExpression.Filters.Add(bigBolts);
            attributes.FilterExpression.Filters.Add(new SingleFilter("Name", FieldType.String, FilterCondition.EqualTo, "nut"));
            attributes.SortExpression.Fields.Add(new SortField("Size", SortOrder.Descending));
            attributes.SortExpression.Fields.Add(new SortField("Name"));

            Assert.Equal(new[] { "bolt:10", "bolt:8", "nut:6" },
                rows.AsQueryable().ApplyAllAttributes(attributes).Select(r => r.Name + ":" + r.Size));

            // Paging runs after filter and sort: FirstRowNum 1 skips bolt:10 and RowCount 1 keeps
            // only bolt:8, so row numbers start at zero.
            attributes.Paging.FirstRowNum = 1;
            attributes.Paging.RowCount = 1;
            Assert.Equal(new[] { "bolt:8" }, rows.AsQueryable().ApplyAllAttributes(attributes).Select(r => r.Name + ":" + r.Size));
            // Null attributes leave the query unchanged, with all six rows.
            Assert.Equal(6, rows.AsQueryable().ApplyAllAttributes(null).Count());
        }

        /// <summary>Runs check as the given session user, then puts the earlier user back.</summary>
        private static void AsUser(UserInfo user, Action check)
        {
            // Session.Current is shared by every test in the process, so the user in place before
            // the check is kept here.
            UserInfo saved = Session.Current.User;
            try
            {
                Session.Current.User = user;
                check();
            }
            finally
            {
                // Restored in finally, so a failing assertion inside check does not leave the test
                // user behind for later tests.
                Session.Current.User = saved;
            }
        }

        /// <summary>
        /// The proxies check the role before the database is reached: Viewer reads only, and only
        /// Admin restores an archived project.
        /// </summary>
        [Fact]
        public void ProjectServiceRefusesRolesWithoutTheRight()
        {
            // With no user, listing projects gives an empty result while adding one throws.
            AsUser(null, () =>
            {
                Assert.Empty(ServiceFactory.CreateProjectService().GetAvailableProjects());
                Assert.Throws<UnauthorizedAccessException>(() => ServiceFactory.CreateProjectService().AddProject("p", "d"));

                // Users set inside the callback are also undone by AsUser's finally block.
                Session.Current.User = new UserInfo { Login = "viewer", Role = UserRoles.Viewer };
                Assert.Throws<UnauthorizedAccessException>(() => ServiceFactory.CreateProjectService().AddProject("p", "d"));

                Session.Current.User = new UserInfo { Login = "user", Role = UserRoles.User };
                Assert.Throws<UnauthorizedAccessException>(() => ServiceFactory.CreateProjectService().RestoreProject(Guid.NewGuid()));
            });
        }

        /// <summary>
        /// Removing a pattern by id changes data, so Viewer is refused as for the other changes.
        /// </summary>
        [Fact]
        public void RegexpServiceRefusesViewerRemovingAPattern()
        {
            AsUser(new UserInfo { Login = "viewer", Role = UserRoles.Viewer }, () =>
            {
                // A random id is enough, since the only outcome checked is the role refusal.
                Assert.Throws<UnauthorizedAccessException>(() => ServiceFactory.CreateRegexpService().RemoveRegexp(Guid.NewGuid()));
            });
        }

        /// <summary>
        /// Moving to the next conflict only reads, so Viewer passes the role check as it does for
        /// the previous conflict.
        /// </summary>
        [Fact]
        public void DefinitionServiceLetsViewerMoveToTheNextConflict()
        {
            AsUser(new UserInfo { Login = "viewer", Role = UserRoles.Viewer }, () =>
            {
                // Record.Exception returns whatever the call throws, or null when nothing is
                // thrown; only an UnauthorizedAccessException fails the test, so other errors from
                // the empty id list still pass.
                Assert.IsNotType<UnauthorizedAccessException>(Record.Exception(() => ServiceFactory.CreateDefinitionService().GetIndexOfNextConflict(new List<Guid>(), 0, null)));
            });
        }

        [Fact]
        public void DictionaryElementCountsEachRawRowOnce()
        {
            // The first row is added twice at different positions, and a second row once.
            var element = new BaseElementOfDictionary("bolt");
            var first = new RawData { ProductItemId = Guid.NewGuid() };
            element.AddRawData(first, 0, 4);
            element.AddRawData(first, 10, 14);
            element.AddRawData(new RawData { ProductItemId = Guid.NewGuid() }, 0, 4);
            // RecordsCount counts distinct rows (2), while WordsCount counts every occurrence (3).
            Assert.Equal(2, element.RecordsCount);
            Assert.Equal(3, element.WordsCount);
        }

        [Fact]
        public void DefinitionScoringGivesTheShareOfItemsMatched()
        {
            // With 25 as the third constructor argument and 200 scored items, the share is 25 /
            // 200 × 100 = 12.5 percent.
            var info = new DefinitionScoringInfo("Bolt", 0, 25, 0);
            info.ScoredItemsCount = 200;
            Assert.Equal(12.5, info.RowsMatchedPercent, 6);
            // Zero scored items gives 0 instead of a division by zero, and Score then reports the
            // disabled text.
            info.ScoredItemsCount = 0;
            Assert.Equal(0, info.RowsMatchedPercent);
            Assert.Equal("DNA [Calc Score Disabled]", info.Score);
        }

        /// <summary>
        /// A 2.7 pattern-part rule (type 3) keeps its pattern as input, as the views read it, even
        /// when a pattern relation has the same old id.
        /// </summary>
        [Fact]
        public void MigrationMapsAPatternPartRuleToItsPattern()
        {
            AsUser(new UserInfo { Id = Guid.NewGuid(), Login = "user", Role = UserRoles.User }, () =>
            {
                // The mapper is looked up by its full name in the assembly that holds
                // StorageService; passing true to CreateInstance allows a non-public parameterless
                // constructor.
                Type mapperType = typeof(StorageService).Assembly.GetType("BrivoRia.BusinessLayer.Services.EntityMapper");
                object mapper = Activator.CreateInstance(mapperType, true);
                var idMap = new Dictionary<StorageService.TableKey, Guid>();
                // Old id 7 gets a distinct new Guid in each of the five tables, so the Guid found
                // in InputId tells which table the mapper looked in.
                foreach (string table in new[] { "Rule", "Definition", "Property", "Regexp", "RegexpRelation" })
                    idMap.Add(new StorageService.TableKey(table, 7), Guid.NewGuid());
                // GetField with only a name finds public fields, so idMap and parameters must be
                // public on the mapper.
                mapperType.GetField("idMap").SetValue(mapper, idMap);
                mapperType.GetField("parameters").SetValue(mapper, new MigrationParameters("", "p", "d", new MigrationOptons()) { ProjectId = Guid.NewGuid() });

                // Every old id is 7, so only the rule type decides whether InputId is mapped
                // through Regexp or RegexpRelation.
                var old = new BrivoRia.Storage.Migration.Rule { Id = 7, DefinitionId = 7, PropertyId = 7, InputId = 7, Type = (int)InputTypes.RegularExpressionPart };
                var rule = (BrivoRia.Storage.MsSqlStorage.Rule)mapperType.GetMethod("MapRule").Invoke(mapper, new object[] { old });
                Assert.Equal(idMap[new StorageService.TableKey("Regexp", 7)], rule.InputId);
            });
        }
    }

    /// <summary>
    /// Builds matchers over a five-row product table and registers the Shirts attributes directly
    /// in MatchingCategories.
    /// </summary>
    public class GalbeRelMatcherTests
    {
        private static DataTable Products()
        {
            var table = new DataTable();
            // All five columns are typed string, Size included.
            foreach (string column in new[] { "Item", "<imp_atr_cat>1", "Color", "Size", "UPC" })
                table.Columns.Add(column, typeof(string));
            table.Rows.Add("shirt A", "Shirts", "red", "40", "111");
            table.Rows.Add("shirt B", "Shirts", "red", "41", "222");
            table.Rows.Add("shirt C", "Shirts", "blue", "40", "333");
            table.Rows.Add("shirt D", "Shirts", "red", "80", "444");
            table.Rows.Add("cap", "Hats", "red", "40", "555");
            return table;
        }

        /// <summary>
        /// A matcher over Products() whose "Shirts" category matches on Size and Color.
        /// </summary>
        private static GalbeRelMatcher ShirtsMatcher()
        {
            var matcher = new GalbeRelMatcher(Products(), Guid.NewGuid());
            // PreReadTable runs before the attributes are added and before any match or
            // result-table call.
            matcher.PreReadTable();
            var attributes = new MatchingAttributes();
            // Size is numeric and Color text; both carry the Shirts category that is also their
            // key in MatchingCategories.
            attributes.AddAttribute(new MatchingAttribute("Size", MatchingFieldType.Numeric, true, false, 40, 5, 3, "Shirts", 0));
            attributes.AddAttribute(new MatchingAttribute("Color", MatchingFieldType.Text, true, false, 60, 0, 2, "Shirts", 0));
            matcher.MatchingCategories.Add("Shirts", attributes);
            return matcher;
        }

        /// <summary>
        /// The category key comes from the &lt;imp_atr_cat&gt; column; its attributes and their scores are
        /// what GetMatchingCategories and FillInputDataForCategory read from the database.
        /// </summary>
        [Fact]
        public void MatchesProductsOfACategoryWhoseRequiredAttributesAgree()
        {
            var matcher = ShirtsMatcher();
            // The run is limited to the Shirts category before MIMatch is called.
            matcher.CategoryForMatching = "Shirts";

            matcher.MIMatch();

            // A and B agree in colour and differ in size by 1/41, under the 5% threshold; C has
            // another colour, D is twice the size and the cap is in another category.
            Assert.Equal(new[] { "Color", "Size" }, matcher.ResultTable.Columns.Cast<DataColumn>().Skip(5).Select(c => c.ColumnName));
            List<DataRow> rows = matcher.ResultTable.Rows.Cast<DataRow>().ToList();
            // Each matched pair appears twice, once from each shirt's side, and each shirt keeps
            // the same number in column 3 in both rows.
            Assert.Equal(new[] { "shirt A@0", "shirt B@1", "shirt B@1", "shirt A@0" }, rows.Select(r => r[1] + "@" + r[3]));
            // Rows score 100 and 99.02 in turn; 99.02 equals 100 − 40 × 1/41 rounded to two
            // places, where 40 is the figure given to the Size attribute and 1/41 is the size gap.
            Assert.Equal(new[] { 100, 99.02, 100, 99.02 }, rows.Select(r => Math.Round(Convert.ToDouble(r[4]), 2)));
        }

        /// <summary>
        /// The input rows of a category are listed under the attribute columns, after the five
        /// fixed columns of the result table.
        /// </summary>
        [Fact]
        public void InputRowsOfACategoryFillItsAttributeColumns()
        {
            var matcher = ShirtsMatcher();

            // The result table is created for the category before FillResutlsTable fills it.
            matcher.CreateResultTable("Shirts");
            matcher.FillResutlsTable("Shirts");

            DataRow first = matcher.ResultTable.Rows[0];
            Assert.Equal("red", first["Color"]);
            // Size, stored as the string 40, comes back as the double 40.0 under the numeric
            // attribute.
            Assert.Equal(40.0, first["Size"]);
        }
    }
}
