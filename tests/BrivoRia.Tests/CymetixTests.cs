/*
 * Tests the cymetix matching library and its data readers with small in-memory tables and files in
 * a temporary folder. Duplicate grouping goes through ResultIndexer, called in every test in the
 * order ReadData, DoIndex, DoMatch, and its result rows are checked against the input rows they
 * point back to. Other tests cover reading from project sources, two WinForms controls, address
 * and name parsing, string type detection, index files, match key lists, and fixed-width, Excel
 * and CSV readers reopened from saved configurations. xUnit makes a new instance for each test, so
 * each test gets a fresh folder, which the constructor also sets as the shared
 * VariableTypesTable.CommonPath and Dispose removes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using BrivoRia.Core.DefinitionHierarchy;
using cymetix.CSharp;
using cymetix.Data;
using cymetix.Data.FixedWidth;
using cymetix.Data.Format;
using cymetix.Data.MatchDefinition;
using cymetix.Data.QualityII;
using cymetix.FuzzyDups;
using cymetix.Parsers;
using GardeLio.DataMatch.MatchDefinition;
using Xunit;

namespace BrivoRia.Tests
{
    public class CymetixTests : IDisposable
    {
        /// <summary>
        /// The Guid in N format, 32 hex digits without dashes, keeps the folders of separate test
        /// instances apart.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "cymetix-tests-" + Guid.NewGuid().ToString("N"));

        public CymetixTests()
        {
            Directory.CreateDirectory(folder);
            // CommonPath is set through the type, so it holds for every VariableTypesTable made
            // afterwards, not only in this instance.
            VariableTypesTable.CommonPath = folder;
        }

        public void Dispose()
        {
            // Deletes the folder recursively, together with every file the test left in it.
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// One row per pair: the first string goes to Name, the second to City.
        /// </summary>
        private static DataTable People(params string[][] rows)
        {
            var table = new DataTable("People");
            table.Columns.Add("Name", typeof(string));
            table.Columns.Add("City", typeof(string));
            foreach (string[] row in rows)
                table.Rows.Add(row[0], row[1]);
            return table;
        }

        /// <summary>
        /// Matches the table as the match screen does (read, index, match) and gives, per group,
        /// the input rows it holds.
        /// </summary>
        private static List<int[]> Groups(DataTable table, string[] fuzzy, string[] exact,
            StringSlices.Modes mode = StringSlices.Modes.Memory)
        {
            // Every name in either array is selected for the active definition; only those in
            // fuzzy are compared fuzzily, the rest exactly.
            var reader = new DataTableGardeLioReader(table);
            foreach (string name in fuzzy.Concat(exact))
            {
                reader.Fields[name].SelectedInActiveDefinition = true;
                reader.Fields[name].Fuzzy = fuzzy.Contains(name);
            }
            // The table's row count is passed as the record count; the two float settings are the
            // same in every indexer of this file.
            using (var indexer = new ResultIndexer(reader, mode, table.Rows.Count, 0.6f, 0.5f, null, null))
            {
                indexer.ReadData();
                indexer.DoIndex();
                indexer.DoMatch();
                // After DoMatch the indexer must report Matched and hold one entry per group.
                Assert.Equal(ResultIndexer.States.Matched, indexer.State);
                Assert.Equal(indexer.GroupsCount, indexer.ResultsByGroupList.Count);
                // Every group has exactly one row flagged as master.
                foreach (List<DataRow> group in indexer.ResultsByGroupList.Values)
                    Assert.Single(group, r => (bool)r[(int)ReservedColumns.Master]);
                // Each result row's Record column points back to its input row, whose selected
                // values it must repeat unchanged.
                foreach (DataRow row in indexer.ResultTable.Rows)
                    foreach (string name in fuzzy.Concat(exact))
                        Assert.Equal(table.Rows[(int)row[(int)ReservedColumns.Record]][name], row[name]);
                // Groups come back in key order, each as the sorted record numbers of its rows, so
                // tests can compare whole arrays.
                return indexer.ResultsByGroupList.OrderBy(g => g.Key)
                    .Select(g => g.Value.Select(r => (int)r[(int)ReservedColumns.Record]).OrderBy(i => i).ToArray())
                    .ToList();
            }
        }

        /// <summary>
        /// Rows 0, 1 and 3 spell one name three ways, rows 2 and 5 another, and row 4 stands alone;
        /// row 3's city also differs by one letter.
        /// </summary>
        private static readonly string[][] people =
        {
            new[] { "John Smith", "Boston" }, new[] { "Jon Smith", "Boston" }, new[] { "Mary Johnson", "Denver" },
            new[] { "John Smyth", "Bostn" }, new[] { "Peter Parker", "Austin" }, new[] { "Mary Jonson", "Denver" }
        };

        [Theory]
        [InlineData(StringSlices.Modes.Memory)]
        [InlineData(StringSlices.Modes.File)]
        public void FuzzyMatcherGroupsNearDuplicatesAndLeavesDistinctRowsAlone(StringSlices.Modes mode)
        {
            // Runs in both memory and file modes, which must give the same groups.
            List<int[]> groups = Groups(People(people), new[] { "Name" }, new string[0], mode);
            // Row 4 matches nothing and is in no group, so unmatched rows do not form groups of
            // one.
            Assert.Equal(2, groups.Count);
            Assert.Equal(new[] { 0, 1, 3 }, groups[0]);
            Assert.Equal(new[] { 2, 5 }, groups[1]);
        }

        [Fact]
        public void ExactFieldsMustBeEqualForRowsToMatch()
        {
            // With City exact, "Bostn" leaves the Smiths' group.
            List<int[]> groups = Groups(People(people), new[] { "Name" }, new[] { "City" });
            Assert.Equal(new[] { new[] { 0, 1 }, new[] { 2, 5 } }, groups);

            // Exact fields alone group the rows with equal values.
            groups = Groups(People(people), new string[0], new[] { "City" });
            // Boston rows 0 and 1 group, as do Denver rows 2 and 5, while Bostn and Austin stay
            // alone.
            Assert.Equal(new[] { new[] { 0, 1 }, new[] { 2, 5 } }, groups);
        }

        [Fact]
        public void FilteredInputRowsKeepTheirOwnValues()
        {
            DataTable table = People(people);
            var reader = new DataTableGardeLioReader(table);
            // One chained assignment both selects Name and makes it fuzzy.
            reader.Fields["Name"].SelectedInActiveDefinition = reader.Fields["Name"].Fuzzy = true;
            using (var indexer = new ResultIndexer(reader, StringSlices.Modes.Memory, table.Rows.Count, 0.6f, 0.5f, null, null))
            {
                indexer.ReadData();
                indexer.DoIndex();
                indexer.DoMatch();
                // Peter Parker is in no group, so his filtered row has no result row to read from.
                MatchObjectTable filtered = indexer.GetFilteredInputRows();
                // The filtered table has one row per input row, in input order, with Name in
                // column 0.
                Assert.Equal(table.Rows.Cast<DataRow>().Select(r => r["Name"]), filtered.Rows.Select(r => r[0]));
            }
        }

        [Fact]
        public void ProjectReaderReportsTheFirstSourceToMatch()
        {
            var project = new DataMatch.Project();
            foreach (string name in new[] { "Old", "New" })
            {
                // Both sources read the same six rows and start with the non-master source id.
                var reader = new DataTableGardeLioReader(People(people)) { DataSourceId = DataMatch.Project.NonMasterDataSourceId };
                var source = new DMDataSource(project) { Name = name, InputGardeLioReader = reader };
                source.DataFormatter = new DataFormatter(project, source.FieldFormatMappersList, reader);
                project.Add(source);
            }
            // The first source becomes master; RefreshDataFormatters runs after that and before
            // reading.
            project.SetMasterDataSource(project[0]);
            project.RefreshDataFormatters();
            // With the first source left out of matching, the reader is expected to report 1, the
            // second source's position.
            project[0].ToMatch = false;

            project.ExecuteReader(string.Empty, true);
            Assert.Equal(1, project.DataSourceId);
        }

        [Fact]
        public void CategoryFilterGivesTheIdsOfItsCheckedNodes()
        {
            // Nodes are linked only through Parent; the Tools node needs no variable because
            // nothing refers to it later.
            var root = new DefinitionNode(0, Guid.NewGuid(), Guid.Empty, "Root");
            var food = new DefinitionNode(1, Guid.NewGuid(), Guid.Empty, "Food") { Parent = root };
            new DefinitionNode(2, Guid.NewGuid(), Guid.Empty, "Tools") { Parent = root };
            using (var filter = new ShowCategoryHierarhyControl { ShowCheckBoxes = true, DataSource = root })
            {
                // The control holds exactly one TreeListLookUpEdit, and its TreeList is where
                // nodes are checked.
                var tree = filter.Controls.OfType<DevExpress.XtraEditors.TreeListLookUpEdit>().Single().Properties.TreeList;
                // Nodes[0] is the root, and its first child is Food, the only node checked.
                tree.Nodes[0].Nodes[0].Checked = true;
                Assert.Equal(new[] { food.DbId }, filter.CheckedDefinitions);
            }
        }

        [Fact]
        public void CompiledScriptShowsTheOutputOfTheInputJustTyped()
        {
            using (var script = new CompileOnTheFlyControl { CSharpProject = new CSharpProject() })
            {
                // Controls.Find with true also searches nested controls, so the edits are found
                // however deep they sit.
                var input = (DevExpress.XtraEditors.TextEdit)script.Controls.Find("inputTextEdit", true)[0];
                var output = (DevExpress.XtraEditors.TextEdit)script.Controls.Find("outputTextEdit", true)[0];
                // Typing before the first build shows nothing yet.
                input.EditValue = "Hello";
                Assert.Equal(string.Empty, output.Text);

                // After Compile, setting the input shows the compiled code's output at once: a
                // fixed prefix followed by the input in lower case.
                script.Compile();
                input.EditValue = "Hello World";
                Assert.Equal("Results will be immediately displayed HERE: hello world", output.Text);
            }
        }

        [Fact]
        public void EachMatchDefinitionKeepsTheScoresOfItsOwnPair()
        {
            var table = new DataTable("People");
            foreach (string name in new[] { "Name", "Address", "City", "Phone" })
                table.Columns.Add(name, typeof(string));
            // Rows are split on commas, so no value here may contain one.
            foreach (string row in new[] { "John Smith,12 Main Street,Boston,617-555-0100", "Jon Smith,12 Main St,Boston,(617) 555-0100",
                "Mary Johnson,5 Elm Road,Denver,303-555-0142", "John Smyth,12 Main Street,Boston,617 555 0100",
                "Peter Parker,20 Ingram St,New York,212-555-0199", "Mary Jonson,5 Elm Rd,Denver,303.555.0142", "Bruce Wayne,1007 Mountain Dr,Gotham,555-0000" })
                table.Rows.Add(row.Split(','));
            // Definition 1: Name and Address fuzzy, City exact; definition 2, added as the Match
            // Definition tab adds one: Address and Phone fuzzy.
            var reader = new DataTableGardeLioReader(table);
            // Address is in both definitions; City, only in the first, is the one exact field.
            string[][] definitions = { new[] { "Name", "Address", "City" }, new[] { "Address", "Phone" } };
            foreach (string[] definition in definitions)
            {
                // For every definition after the first, each column gets a new definition and
                // moves to it, so the selections below land there. The loop compares array
                // references, which skips the first definition.
                for (int i = 0; definition != definitions[0] && i < table.Columns.Count; i++)
                {
                    reader.Fields[i].AddMatchDefinition();
                    reader.Fields[i].NextMatchDefinition();
                }
                foreach (string name in definition)
                {
                    reader.Fields[name].SelectedInActiveDefinition = true;
                    // City is exact wherever it is selected, and the other names are fuzzy.
                    reader.Fields[name].Fuzzy = name != "City";
                }
            }
            using (var indexer = new ResultIndexer(reader, StringSlices.Modes.Memory, table.Rows.Count, 0.6f, 0.5f, null, null))
            {
                indexer.ReadData();
                indexer.DoIndex();
                indexer.DoMatch();
                // MaxScore is each row's best definition total, as with definition 1 alone (Jon
                // Smith 90.79; the Marys read 28.9 with a definition-2 pair totalled on
                // definition 1's columns), and definition 1's column scores are its own.
                DataRow[] rows = indexer.ResultTable.Select();
                Assert.Equal(new[] { 95.56, 95.56, 90.79, 93.66, 93.66 }, rows.Select(r => (double)r["MaxScore"]));
                // Column names end in the definition number, so these are definition 1's Name and
                // City scores; City must be exactly 100 because it is an exact field.
                Assert.All(rows, r => Assert.Equal(new[] { true, true }, new[] { (int)r["Name Score 1"] > 80, (int)r["City Score 1"] == 100 }));
            }
        }

        [Fact]
        public void AddressParserSplitsAnAddressIntoItsParts()
        {
            var parser = new AddressParser(new PredefinedStringTypes()) { MaxWordsInCategory = 4 };
            // One comma-separated line: recipient, a street with direction and unit, city, then
            // state with a nine-digit zip.
            parser.Parse("John Smith, 123 N Main St Apt 4, Springfield, IL 62704-1234");
            Assert.Equal("John Smith", parser.Recipient);
            Assert.Equal("123", parser.StreetNumber);
            Assert.Equal("N", parser.PreDirection);
            Assert.Equal("Main", parser.Street);
            Assert.Equal("St", parser.StreetSuffix);
            Assert.Equal("Apt", parser.SecondaryAddressUnit);
            Assert.Equal("4", parser.SecondaryAddressUnitNumber);
            Assert.Equal("Springfield", parser.City);
            Assert.Equal("IL", parser.State);
            // ZipCode keeps the first five digits and Zip9Code the whole hyphenated value.
            Assert.Equal("62704", parser.ZipCode);
            Assert.Equal("62704-1234", parser.Zip9Code);

            // Without commas: a box, a state of two words and a country.
            parser.Parse("PO Box 12 Concord New Hampshire 03301 USA");
            // The same parser is reused; parts missing from the new input come back empty, so
            // nothing is kept from the earlier parse.
            Assert.Equal("PO Box 12", parser.PoBoxComplete);
            Assert.Equal("Concord", parser.City);
            // The state written as two words is returned as its two-letter code.
            Assert.Equal("NH", parser.State);
            Assert.Equal("03301", parser.ZipCode);
            Assert.Equal("", parser.Zip9Code);
            Assert.Equal("USA", parser.Country);
            Assert.Equal("", parser.StreetNumber);
        }

        [Fact]
        public void AddressLinesKeepTheUnitLineOutOfTheCity()
        {
            // Merged address columns are parsed as lines; a line of its own may hold the unit.
            var parser = new AddressParser(new PredefinedStringTypes()) { MaxWordsInCategory = 4 };
            // The list overload takes each address line separately.
            parser.Parse(new List<string> { "123 Main St", "Apt 5B", "Boston, MA 02101" });
            Assert.Equal("Main", parser.Street);
            Assert.Equal("Apt", parser.SecondaryAddressUnit);
            Assert.Equal("5B", parser.SecondaryAddressUnitNumber);
            Assert.Equal("Boston", parser.City);
        }

        [Fact]
        public void FullNameParserSplitsNamesAndTitlesGiveTheGender()
        {
            var parser = new FullNameParser(new PredefinedStringTypes()) { MaxWordsInCategory = 4 };
            // The periods of the prefix and suffix are dropped, while the middle initial keeps its
            // own.
            parser.Parse("Mr. John Q. Public Jr.");
            Assert.Equal(new[] { "Mr", "John", "Q.", "Public", "Jr" },
                new[] { parser.Prefix, parser.FirstName, parser.MiddleName, parser.LastName, parser.Suffix });

            // A comma after a single word puts the last name first; missing parts are empty
            // strings, not null.
            parser.Parse("Public, Mary Ann");
            Assert.Equal(new[] { "", "Mary", "Ann", "Public", "" },
                new[] { parser.Prefix, parser.FirstName, parser.MiddleName, parser.LastName, parser.Suffix });

            // A suffix after the comma does not make the name last-name-first.
            parser.Parse("John Smith, Jr.");
            Assert.Equal(new[] { "John", "Smith", "Jr" }, new[] { parser.FirstName, parser.LastName, parser.Suffix });

            // GetGender ignores case and a trailing period; a title without a gender gives
            // Undefined.
            Assert.Equal(Gender.Female, FullNameParser.GetGender("mrs"));
            Assert.Equal(Gender.Male, FullNameParser.GetGender("mr."));
            Assert.Equal(Gender.Undefined, FullNameParser.GetGender("dr"));
        }

        [Fact]
        public void PhoneNumbersAreRecognisedAsUsPhone()
        {
            var determinator = new StringDataTypeDeterminator(new PredefinedStringTypes());
            // Lists the description of every type whose pattern matches the text.
            Func<string, string[]> types = text => determinator.GetAllMatchedRegexes(text).Select(t => t.Description).ToArray();
            // Here US Phone is the only type matched; the next line uses Contains because other
            // types may match too.
            Assert.Equal(new[] { "US Phone" }, types("(617) 555-1234"));
            Assert.Contains("US Phone", types("+1 617.555.1234"));
            // Seven digits without an area code are not a US phone, and leading text stops the
            // match, so the whole value must be the number.
            Assert.DoesNotContain("US Phone", types("555-1234"));
            Assert.DoesNotContain("US Phone", types("call (617) 555-1234"));
        }

        [Fact]
        public void ProfilerCountsEachRecordOfAType()
        {
            var profiler = new StringDataProfiler(new PredefinedStringTypes());
            profiler.Add("(617) 555-1234", 1);
            profiler.Add("(212) 555-9876", 1);
            // Both added values are phone numbers, so the US Phone type counts 2 of them and gets
            // 100 percent.
            profiler.Profile(2, 0, 0);
            StringTypeGuesserFrequency phone = profiler.ProfiledRegexFrequencies.Single(f => f.TypeGuesser.Description == "US Phone");
            Assert.Equal(2, phone.Frequency);
            Assert.Equal(100.0, phone.Percent, 6);
        }

        [Fact]
        public void IndexFileDeletesItsRunFilesOnceMerged()
        {
            // Index files are written to this test's own folder.
            var index = new IndexFile(2, folder);
            // Five rows under key 1, alternating 0 and 1 in the second argument, so rows 0, 2 and
            // 4 fall under 0.
            for (int row = 0; row < 5; row++)
                index.Add(1, row % 2, row);
            Assert.Equal(new[] { 0, 2, 4 }, index.RowNumbers(1, 0));
            // Just one file may remain once RowNumbers has returned, so the intermediate files are
            // gone by then.
            Assert.Single(Directory.GetFiles(folder));
        }

        /// <summary>
        /// The schema of people.prn: Code, Name and Qty of 4, 10 and 3 characters after one header line.
        /// </summary>
        private static FixedWidthFile PeopleSchema(string path)
        {
            var schema = new FixedWidthFile(path);
            // Widths 4 + 10 + 3 make a 17-character record: A001, then the name padded to 10, then
            // ' 12'.
            schema.FixedWidthFields.Add("Code", typeof(string), 4);
            schema.FixedWidthFields.Add("Name", typeof(string), 10);
            schema.FixedWidthFields.Add("Qty", typeof(int), 3);
            // The record length is recalculated after the last field is added, so it covers all
            // three widths.
            schema.FixedWidthFields.RecalculateRecordLength();
            // The first line, holding the column titles, is not read as data.
            schema.NoOfLinesToIgnore = 1;
            return schema;
        }

        private static List<object[]> ReadRows(FixedWidthFile file)
        {
            // ExecuteReader is called before the Read loop; Value then reads the three fields of
            // the current record.
            file.ExecuteReader("", false);
            var rows = new List<object[]>();
            while (file.Read())
                rows.Add(new[] { file.Value(0), file.Value(1), file.Value(2) });
            return rows;
        }

        [Fact]
        public void FixedWidthFileIsReadByItsSavedSchema()
        {
            string path = Path.Combine(folder, "people.prn");
            File.WriteAllText(path, "CODENAME      QTY\r\nA001John       12\r\nB002Mary Ann    7\r\n");
            ReaderConfiguration configuration;
            using (var schema = PeopleSchema(path))
            {
                // The configuration is taken before the schema is disposed, and from here on it is
                // the only description of the file.
                configuration = schema.GetConfiguration();
            }

            // A saved source is rebuilt from its configuration, as when a project is opened.
            var file = (FixedWidthFile)IReaderHelper.CreateReader(configuration);
            try
            {
                // The reader rebuilt by CreateReader has only the configuration to go on, so the
                // widths and the ignored line must travel in it.
                file.ReadTable(file.GetConfiguration(), true);
                Assert.Equal(new[] { "Code", "Name", "Qty" }, Enumerable.Range(0, file.Fields.RecordCount).Select(i => file.Fields[i].Name));
                // Name keeps its trailing spaces and Qty is parsed as an int: ' 12' gives 12 and '
                // 7' gives 7.
                Assert.Equal(new[] { new object[] { "A001", "John      ", 12 }, new object[] { "B002", "Mary Ann  ", 7 } }, ReadRows(file));
            }
            finally
            {
                file.Dispose();
            }
        }

        [Fact]
        public void FixedWidthFileSkipsTheLinesItsLoadedSchemaIgnores()
        {
            string path = Path.Combine(folder, "people.prn");
            string schemaPath = Path.Combine(folder, "people.ini");
            File.WriteAllText(path, "CODENAME      QTY\r\nA001John       12\r\nB002Mary Ann    7\r\n");
            using (var schema = PeopleSchema(path))
            {
                // The schema is saved to an ini file and disposed before the data file is opened
                // again.
                schema.SaveHeader(schemaPath);
            }

            // The schema file is loaded onto a freshly opened data file, as the schema screen does.
            using (var file = new FixedWidthFile(path))
            {
                // LoadHeader returns true when the schema file is applied, ignored line included,
                // so the title line never comes back as a row.
                Assert.True(file.LoadHeader(schemaPath));
                Assert.Equal(new[] { new object[] { "A001", "John      ", 12 }, new object[] { "B002", "Mary Ann  ", 7 } }, ReadRows(file));
            }
        }

        /// <summary>
        /// A project's stored source configuration tells the source type that reopening the
        /// source connects with.
        /// </summary>
        [Fact]
        public void StoredAccess2007AndOleDbSourcesKeepTheirType()
        {
            // Each source type written out with ToString must come back from DataSourceType
            // unchanged.
            foreach (var type in new[] { BrivoRia.Core.Entities.Data.SourceDb.Access2007, BrivoRia.Core.Entities.Data.SourceDb.OleUniversal })
                Assert.Equal(type, new ReaderConfiguration { DataSourceTypeDescription = type.ToString() }.DataSourceType);
        }

        [Fact]
        public void ExcelSheetStartingInColumnBIsReadWithItsHeaders()
        {
            string path = Path.Combine(folder, "sales.xls");
            var workbook = new NPOI.HSSF.UserModel.HSSFWorkbook();
            var sheet = workbook.CreateSheet("Sales");
            // Column A stays empty: the cells go to columns B and C, and the second header cell
            // holds the number 2024.0.
            object[][] cells = { new object[] { "Name", 2024.0 }, new object[] { "John", 12.0 }, new object[] { "Mary", 7.0 } };
            for (int r = 0; r < cells.Length; r++)
            {
                var row = sheet.CreateRow(r);
                row.CreateCell(1).SetCellValue((string)(cells[r][0]));
                row.CreateCell(2).SetCellValue((double)cells[r][1]);
            }
            using (var stream = File.Create(path))
                workbook.Write(stream);

            var excel = new Excel(path);
            excel.ReadTable(new ReaderConfiguration { FileName = path, TableName = "Sales" }, true);
            Assert.Equal("Name", excel.Fields[0].Name);
            // A numeric header cell gives the field name 2024, without its decimal part.
            Assert.Equal("2024", excel.Fields[1].Name);
            var rows = new List<object[]>();
            // DBNull values are dropped before comparing, so only the filled cells of each row
            // count.
            while (excel.Read())
                rows.Add(Enumerable.Range(0, excel.FieldCount).Select(i => excel.Value(i)).Where(v => v != DBNull.Value).ToArray());
            Assert.Equal(new[] { new object[] { "John", 12.0 }, new object[] { "Mary", 7.0 } }, rows);
        }

        /// <summary>
        /// A saved CSV or .xls source is reopened from its configuration and read with its saved
        /// fields after the file's columns changed.
        /// </summary>
        [Fact]
        public void SavedCsvAndXlsSourcesReportChangedColumns()
        {
            string csv = Path.Combine(folder, "people.csv");
            File.WriteAllText(csv, "Name;City\r\nJohn;Boston\r\n");
            // Header row, ';' separator, '"' as both quote and escape character, and '#' for
            // comment lines.
            var text = new Text(csv, true, ';', '"', '"', '#', Encoding.UTF8.EncodingName);
            text.ReadTable(text.GetConfiguration(), true);
            // The configuration is saved after the first read, while the file still has its two
            // original columns.
            ReaderConfiguration saved = text.GetConfiguration();
            text.Dispose();
            // A Zip column is inserted between the saved ones.
            File.WriteAllText(csv, "Name;Zip;City\r\nJohn;02101;Boston\r\n");
            var reopened = (Text)IReaderHelper.CreateReader(saved);
            // Reading the changed file with false as the second argument must throw
            // StructureException.
            Assert.Throws<StructureException>(() => reopened.ReadTable(reopened.GetConfiguration(), false));
            reopened.Dispose();

            string xls = Path.Combine(folder, "sales.xls");
            // Writes a one-sheet workbook with the given headers and a row of x under them.
            Action<string[]> write = headers =>
            {
                var workbook = new NPOI.HSSF.UserModel.HSSFWorkbook();
                var sheet = workbook.CreateSheet("Sales");
                NPOI.SS.UserModel.IRow header = sheet.CreateRow(0), row = sheet.CreateRow(1);
                for (int c = 0; c < headers.Length; c++)
                {
                    header.CreateCell(c).SetCellValue(headers[c]);
                    row.CreateCell(c).SetCellValue("x");
                }
                using (var stream = File.Create(xls))
                    workbook.Write(stream);
            };
            write(new[] { "Name", "City" });
            var excel = new Excel(xls);
            excel.ReadTable(new ReaderConfiguration { FileName = xls, TableName = "Sales" }, true);
            saved = excel.GetConfiguration();
            write(new[] { "Name", "Zip", "City" });
            // Reopened from the configuration saved before the Zip column was added.
            var reread = (Excel)IReaderHelper.CreateReader(saved);
            Assert.Throws<StructureException>(() => reread.ReadTable(reread.GetConfiguration(), false));
        }

        /// <summary>
        /// At the default level the region bounds near 2.8 are 1.67, 2.78 and 4.63, so 2.7 and 2.8
        /// are both nearest 2.78 and fall in one region.
        /// </summary>
        [Fact]
        public void NumericValuesNearestOneBoundShareTheirRegion()
        {
            var distance = new cymetix.FuzzyDistances.NumericDistance();
            // Only the first region string of each value is compared.
            Assert.Equal(distance.GetUniqueRegionStrings(2.7)[0], distance.GetUniqueRegionStrings(2.8)[0]);
        }

        [Fact]
        public void VariableTypesTableKeepsCellsWrittenLastColumnFirst()
        {
            using (var table = new VariableTypesTable())
            {
                table.AddField("Name");
                table.AddField("City");
                for (int r = 0; r < 3; r++)
                {
                    // Within each row, column 1 is written before column 0.
                    table.SetData(people[r][1], r, 1);
                    table.SetData(people[r][0], r, 0);
                }
                // Each row reads back both values in their own columns.
                for (int r = 0; r < 3; r++)
                    Assert.Equal(people[r], new[] { (string)table.GetData(r, 0), (string)table.GetData(r, 1) });
            }
        }

        /// <summary>
        /// Reads every record as strings and then disposes the reader; callers still read its
        /// Fields afterwards.
        /// </summary>
        private static List<string[]> ReadAll(Text text)
        {
            var rows = new List<string[]>();
            text.ReadTable(text.GetConfiguration(), true);
            while (text.Read())
                rows.Add(Enumerable.Range(0, text.FieldCount).Select(i => (string)text.Value(i)).ToArray());
            text.Dispose();
            return rows;
        }

        [Fact]
        public void CsvSourceIsReadWithQuotesSeparatorsAndComments()
        {
            string path = Path.Combine(folder, "people.csv");
            File.WriteAllText(path, "Name;Note;City\r\n# a comment line\r\n\"Smith; John\";\"said \"\"hi\"\"\";Boston\r\nMary;\"two\r\nlines\";Denver\r\n", Encoding.UTF8);
            var text = new Text(path, true, ';', '"', '"', '#', Encoding.UTF8.EncodingName);
            List<string[]> rows = ReadAll(text);
            Assert.Equal(new[] { "Name", "Note", "City" }, Enumerable.Range(0, text.Fields.RecordCount).Select(i => text.Fields[i].Name));
            // The comment line is skipped, a quoted ';' stays in its value, doubled quotes become
            // one, and a quoted line break is kept.
            Assert.Equal(new[] { new[] { "Smith; John", "said \"hi\"", "Boston" }, new[] { "Mary", "two\r\nlines", "Denver" } }, rows);
        }

        [Fact]
        public void CsvSourceWithoutHeadersReopensWithItsSettings()
        {
            string path = Path.Combine(folder, "plain.txt");
            File.WriteAllText(path, "1|\"a \\\"quoted\\\" word\"|x\r\n2|b|y\r\n");
            // No header row, '|' separator, '"' as quote and backslash as escape; this reader is
            // used only for its configuration.
            var saved = new Text(path, false, '|', '"', '\\', '#', Encoding.UTF8.EncodingName);
            var text = (Text)IReaderHelper.CreateReader(saved.GetConfiguration());
            List<string[]> rows = ReadAll(text);
            // Without headers the fields are named Col0, Col1 and Col2.
            Assert.Equal(new[] { "Col0", "Col1", "Col2" }, Enumerable.Range(0, text.Fields.RecordCount).Select(i => text.Fields[i].Name));
            // The backslash-escaped quotes come out as plain quotes.
            Assert.Equal(new[] { new[] { "1", "a \"quoted\" word", "x" }, new[] { "2", "b", "y" } }, rows);
        }

        [Fact]
        public void SavedMatchKeysLoadBackWithTheirFuzzyLevels()
        {
            // Saved straight after the sets are added, before the key screen filters them.
            var keys = new AllTypedMatchKeyList();
            keys.AddFuzzyLastNameAndFuzzyStreet();
            keys.AddFuzzyCompanyAndZip();
            string path = Path.Combine(folder, "keys.xml");
            keys.Save(path);

            var loaded = new ChoosenTypedMatchKeyList();
            Assert.True(loaded.Load(path));
            // ApplyFilter runs on the original only after the save, and the first two loaded
            // entries must describe the same types as the filtered original's.
            keys.ApplyFilter(true);
            Assert.Equal(new[] { keys[0].TypesDescription, keys[1].TypesDescription },
                new[] { loaded[0].TypesDescription, loaded[1].TypesDescription });
        }

        [Fact]
        public void WordListDropsRepeatedWordsAndReadsTheSignature()
        {
            // Both constructor arguments are null; the list is filled only through Add.
            var words = new WordsVisualizator(null, null);
            words.Add("bolt", "", "", false, 2, 0, 0, 11);
            words.Add("nut", "", "", false, 1, 0, 0, 22);
            words.Add("bolt", "", "", false, 2, 0, 0, 11);
            // Removing duplicates leaves two words from the three adds.
            words.SortAndRemoveDuplicates();
            Assert.Equal(2, words.RecordCount);

            words.ExecuteReader("", false);
            Assert.True(words.Read());
            // After sorting, bolt comes before nut and is read first; Value(1) returns 11, the
            // last number passed with it.
            Assert.Equal(new object[] { "bolt", 11 }, new[] { words.Value(0), words.Value(1) });
        }
    }
}
