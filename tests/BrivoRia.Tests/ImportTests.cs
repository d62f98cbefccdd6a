extern alias exe;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using BrivoRia.Core.DataStorage;
using BrivoRia.Core.Entities.Data;
using BrivoRia.Core.Entities.Security;
using BrivoRia.Core.Licensing;
using BrivoRia.Engine;
using exe::BrivoRia;
using exe::BrivoRia.Data;
using exe::BrivoRia.Data.DataStorage;
using exe::BrivoRia.ProcessingEngine;
using exe::BrivoRia.Users;
using Xunit;

namespace BrivoRia.Tests
{
    /// <summary>
    /// Sources read and written as the Data In screen and the export menus do: DMController.GetReader
    /// with the connection string the CSV dialog makes, DataStorage for the rows.
    /// </summary>
    public class ImportTests : IDisposable
    {
        private static readonly Encoding Western = Encoding.GetEncoding(1252);
        private readonly string folder = Path.Combine(Path.GetTempPath(), "import-" + Guid.NewGuid().ToString("N"));

        public ImportTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// The connection string of the CSV dialog: ';' separated, '"' quotes and escapes, '#' comments.
        /// </summary>
        private static string Csv(string file, Encoding encoding)
        {
            return new CsvConnectionString
            {
                FileName = file, HasHeaders = true, Delimiter = ";", Quotation = "\"", Escape = "\"", Comment = "#",
                EncodingName = encoding.EncodingName
            }.ToString();
        }

        /// <summary>
        /// The reader as the Data In screen opens it: GetReader, then the file as its table.
        /// </summary>
        private static IReader Open(string connection)
        {
            IReader reader = DMController.GetReader(SourceDb.CSV, connection);
            reader.ReadTable("", reader.FileName, true);
            return reader;
        }

        [Fact]
        public void CsvImportsQuotesSeparatorsCommentsInTheDialogsEncoding()
        {
            string file = Path.Combine(folder, "people.csv");
            File.WriteAllText(file, "Name;Note\r\n# a comment line\r\n\"René Müller\";\"a; b \"\"c\"\"\"\r\nAnna;x\r\n", Western);
            string connection = Csv(file, Western);

            IReader reader = Open(connection);
            DataSource source = new DataStorage().CreateDataSource(reader, connection, SourceTargets.ForReadOnly);
            ((IDisposable)reader).Dispose();

            Assert.Equal(new[] { "Name", "Note" }, source.Fields.Select(f => f.FieldName));
            Assert.Equal(new[] { "René Müller|a; b \"c\"", "Anna|x" },
                source.Data.Rows.Cast<DataRow>().Select(r => r[0] + "|" + r[1]));
        }

        [Fact]
        public void TableExportsToCsv()
        {
            Registration.ProductVersion = 2;
            var registration = new Registration();
            if (!registration.InstallationExists())
                registration.InitInstallation();
            var table = new DataTable("people");
            table.Columns.Add("Name");
            table.Columns.Add("Note");
            table.Rows.Add("René Müller", "a; b \"c\"");
            string file = Path.Combine(folder, "export.csv");
            var engine = new BrivoRiaEngine();
            var idle = new ManualResetEvent(false);
            string state = null;
            engine.CurrentTaskStateChanged += (s, e) => state = e.State + " " + e.Data.Stage;
            engine.EngineStateChanged += (s, e) => { if (engine.State == EngineState.Awaiting) idle.Set(); };

            engine.ProcessExport(new DataStorage { StandardedData = table }, SourceDb.CSV, Csv(file, Western), "people");

            Assert.True(idle.WaitOne(TimeSpan.FromSeconds(30)));
            Assert.Equal("Executed Export data..", state);
            Assert.Equal("\"Name\";\"Note\"\n\"René Müller\";\"a; b \"\"c\"\"\"\n", File.ReadAllText(file, Western));
        }

        /// <summary>
        /// Reads the file page by page as the import task does, with the trial's row limit; returns
        /// the first column of every row read.
        /// </summary>
        private static List<string> ImportInPages(string connection, int rowLimit)
        {
            var storage = new DataStorage();
            IReader reader = Open(connection);
            DataSource source = storage.CreateEmptyDataSource(reader, connection, SourceTargets.ForReadOnly);
            var ids = new List<string>();
            bool full;
            do
            {
                full = storage.ReadToDataSource(reader, source.Data, source.Fields, 5000, rowLimit, ids.Count);
                ids.AddRange(source.Data.Rows.Cast<DataRow>().Select(r => (string)r[0]));
            } while (full);
            ((IDisposable)reader).Dispose();
            return ids;
        }

        [Fact]
        public void PagesLoseNoRowAndTheRowLimitCountsTheWholeImport()
        {
            string file = Path.Combine(folder, "rows.csv");
            File.WriteAllLines(file, new[] { "Id;Name" }.Concat(Enumerable.Range(1, 12003).Select(i => i + ";item " + i)));
            string connection = Csv(file, Encoding.UTF8);

            Assert.Equal(Enumerable.Range(1, 12003).Select(i => i.ToString()), ImportInPages(connection, 0));
            Assert.Equal(Enumerable.Range(1, 7000).Select(i => i.ToString()), ImportInPages(connection, 7000));
            // DMController's limit once the trial's rows are used up.
            Assert.Empty(ImportInPages(connection, -1));
        }

        /// <summary>
        /// The Data In preview pages through PagingGrid: a source with no rows stays on page 1, so
        /// the next page request starts at row 0.
        /// </summary>
        [Fact]
        public void PreviewOfAnEmptySourceStaysOnPageOne()
        {
            using (var grid = new exe::BrivoRia.Controls.PagingGrid())
            {
                grid.SetTotalPages(0);
                grid.SetNextPage();

                Assert.Equal(1, grid.GetCurrentPage());
            }
        }

        /// <summary>
        /// "Remove duplicate spaces" in the Data In preview leaves one space for every run of
        /// spaces in the cell, a short run as well as a longer one after it.
        /// </summary>
        [Fact]
        public void RemoveDuplicateSpacesLeavesOneSpaceForEveryRun()
        {
            var source = new DataSource();
            source.Fields.Add(new BrivoRia.Core.Entities.ImportField { FieldName = "Name" });
            source.Data.Columns.Add("Name", typeof(string));
            source.Data.Rows.Add("Red  wine   0.75 l");
            using (var preview = new exe::BrivoRia.Import.SourcePreviewControl { Source = source })
            {
                preview.AddColumns();
                preview.ShowAllColumns = true;
                preview.ShowColumns(null, source.Fields);
                var button = (DevExpress.XtraBars.BarItem)preview.GetType().GetField("ReplaceWhiteSpacesButton", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(preview);
                typeof(DevExpress.XtraBars.BarItem).GetMethod("OnClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(button, new object[] { null });
            }

            Assert.Equal("Red wine 0.75 l", source.Data.Rows[0][0]);
        }

        private static string Sheet(string name)
        {
            return "<worksheet><dimension ref=\"A1:A2\"/><sheetData>"
                + "<row r=\"1\"><c r=\"A1\" t=\"inlineStr\"><is><t>" + name + "Id</t></is></c></row>"
                + "<row r=\"2\"><c r=\"A2\" t=\"inlineStr\"><is><t>" + name + " 1</t></is></c></row></sheetData></worksheet>";
        }

        /// <summary>Writes a zip file of the given entry names and texts, in pairs.</summary>
        private static void Zip(string file, params string[] namesAndTexts)
        {
            using (var zip = new ICSharpCode.SharpZipLib.Zip.ZipOutputStream(File.Create(file)))
                for (int i = 0; i < namesAndTexts.Length; i += 2)
                {
                    zip.PutNextEntry(new ICSharpCode.SharpZipLib.Zip.ZipEntry(namesAndTexts[i]));
                    byte[] bytes = Encoding.UTF8.GetBytes(namesAndTexts[i + 1]);
                    zip.Write(bytes, 0, bytes.Length);
                }
        }

        /// <summary>
        /// An .xlsx source of two sheets, read sheet by sheet from one workbook and then its first
        /// sheet once more, as a reload of the source does. The sheets were reordered, so each
        /// sheet's part is the one its relationship names, not the one of its position.
        /// </summary>
        [Fact]
        public void Excel2007ReadsEachSheetAndASheetAgain()
        {
            string file = Path.Combine(folder, "book.xlsx");
            const string r = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";
            Zip(file, "xl/workbook.xml", "<workbook xmlns:r=\"" + r + "\"><sheets><sheet name=\"Sales\" r:id=\"rId2\"/><sheet name=\"Stock\" r:id=\"rId1\"/></sheets></workbook>",
                "xl/_rels/workbook.xml.rels", "<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"rId1\" Target=\"worksheets/sheet1.xml\"/>"
                + "<Relationship Id=\"rId2\" Target=\"/xl/worksheets/sheet2.xml\"/></Relationships>",
                "xl/styles.xml", "<styleSheet/>", "xl/worksheets/sheet1.xml", Sheet("Stock"), "xl/worksheets/sheet2.xml", Sheet("Sales"));

            var book = new cymetix.Data.Excel2007(file);
            Func<string, string> read = sheet =>
            {
                book.ReadTable(new cymetix.Data.ReaderConfiguration { TableName = sheet }, true);
                var values = new List<string> { book.Fields[0].Name };
                while (book.Read())
                    values.Add(book.Value(0).ToString());
                return string.Join("|", values);
            };

            Assert.Equal("SalesId|Sales 1", read("Sales"));
            Assert.Equal("StockId|Stock 1", read("Stock"));
            Assert.Equal("SalesId|Sales 1", read("Sales"));
            book.Disconnect();
        }

        /// <summary>
        /// An .xlsx source is read again with its saved fields, as loading the source does: a
        /// repeated header still matches, and a sheet whose columns changed is reported.
        /// </summary>
        [Fact]
        public void Excel2007ReportsASheetWhoseColumnsChanged()
        {
            string file = Path.Combine(folder, "book.xlsx");
            Action<string, string> write = (a, b) => Zip(file, "xl/workbook.xml", "<workbook><sheets><sheet name=\"Sales\"/></sheets></workbook>",
                "xl/styles.xml", "<styleSheet/>", "xl/worksheets/sheet1.xml", "<worksheet><dimension ref=\"A1:B2\"/><sheetData><row r=\"1\">"
                + "<c r=\"A1\" t=\"inlineStr\"><is><t>" + a + "</t></is></c><c r=\"B1\" t=\"inlineStr\"><is><t>" + b + "</t></is></c></row>"
                + "<row r=\"2\"><c r=\"A2\"><v>1</v></c><c r=\"B2\"><v>2</v></c></row></sheetData></worksheet>");
            write("Name", "Name");
            var book = new cymetix.Data.Excel2007(file);
            var configuration = new cymetix.Data.ReaderConfiguration { FileName = file, TableName = "Sales" };
            book.ReadTable(configuration, true);
            book.ReadTable(configuration, false);
            configuration = book.GetConfiguration();
            book.Disconnect();

            write("Name", "City");
            var reopened = (cymetix.Data.Excel2007)cymetix.Data.IReaderHelper.CreateReader(configuration);
            Assert.Throws<cymetix.Data.StructureException>(() => reopened.ReadTable(reopened.GetConfiguration(), false));
            reopened.Disconnect();
        }

        /// <summary>
        /// An ODBC source opened as the Data In screen does keeps its type, which a later
        /// re-import opens the source with.
        /// </summary>
        [Fact]
        public void OdbcSourceKeepsItsTypeForReimport()
        {
            IReader reader = DMController.GetReader(SourceDb.Odbc, "Driver={SQLite3};Database=shop.db");
            Assert.Equal(SourceDb.Odbc, reader.GetConfiguration().DataSourceType);
        }

        /// <summary>
        /// A source column typed as a telephone gives a cleaned phone column that the match
        /// definition screen's telephone key finds, and its state key does not.
        /// </summary>
        [Fact]
        public void CleanedPhoneColumnTakesTheTelephoneMatchKeyNotTheStateKey()
        {
            var table = new DataTable("People");
            table.Columns.Add("Phone", typeof(string));
            table.Rows.Add("(555) 123-4567");
            var project = new DataMatch.Project();
            var source = new cymetix.Data.DMDataSource(project) { Name = table.TableName };
            var reader = new cymetix.Data.DataTableGardeLioReader(table) { DataSourceId = DataMatch.Project.NonMasterDataSourceId };
            source.InputGardeLioReader = reader;
            source.DataFormatter = new cymetix.Data.Format.DataFormatter(project, source.FieldFormatMappersList, reader);
            project.Add(source);
            project.SetMasterDataSource(source);
            project.RefreshDataFormatters();
            source.DataFormatter.FieldFormatMappersList["Phone"].SpecType = cymetix.Data.Format.FieldFormatMapper.SpecTypes.Telephone;
            project.RefreshDataFormatters();
            project.FormatOutputFieldsMapper.Refresh();

            var phone = new cymetix.Data.MatchDefinition.TypedMatchKeys();
            phone.Add(cymetix.Data.Format.FieldFormatMapper.SpecTypes.Telephone);
            phone.AssociateFields(project.FormatOutputFieldsMapper);
            var state = new cymetix.Data.MatchDefinition.TypedMatchKeys();
            state.Add(cymetix.Data.Format.FieldFormatMapper.SpecTypes.State);
            Assert.Equal("Phone x Cleaned phone", phone.FieldsDescription);
            Assert.False(state.CheckIfCanApplyOnActiveMatchDefinitionAndMemorizeResult(project.FormatOutputFieldsMapper));
        }

        /// <summary>
        /// The fixed-width export dialog, opened with the export's name, closes with OK: it holds
        /// that file in the export folder.
        /// </summary>
        [Fact]
        public void FixedWidthExportDialogClosesWithOkOnItsNamedFile()
        {
            string name = "export-" + Guid.NewGuid().ToString("N");
            using (var form = new DataMatch.Connectors.FixedWidthFileConnectorForm(name) { ForExport = true })
            {
                form.GetType().GetMethod("ok_SimpleButton_Click", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
                if (form.FixedWidthFile != null)
                    form.FixedWidthFile.Dispose();
                File.Delete(Path.Combine(gardelio.App.Paths.Export, name + ".prn"));

                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
        }
    }

    /// <summary>
    /// The user dialogs, without a database.
    /// </summary>
    public class UserDialogTests
    {
        private static IEnumerable<Control> All(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }

        [Fact]
        public void NewUsersPasswordBoxesLeaveThePhoneFieldsFree()
        {
            using (var dialog = new AddNewUserDialog())
            {
                var userControl = All(dialog).OfType<EditUserControl>().Single();
                var fields = userControl.Controls.Cast<Control>().Select(c => c.Bounds).ToList();
                var passwords = All(dialog).Where(c => c.Name.EndsWith("PasswordTextEdit")).Select(c => c.Bounds).ToList();

                Assert.Equal(2, passwords.Count);
                Assert.DoesNotContain(passwords, p => fields.Any(f => f.IntersectsWith(p)));
            }
        }

        [Fact]
        public void OnlyAnAdministratorChangesTheRoleOfAnotherUser()
        {
            var before = Session.Current.User;
            try
            {
                Func<UserRoles, bool> roleBoxEnabled = role =>
                {
                    Session.Current.User = new UserInfo { Id = Guid.NewGuid(), Role = role };
                    using (var dialog = new EditUserDialog(new UserInfo { Id = Guid.NewGuid(), Role = UserRoles.Viewer }))
                    {
                        var userControl = All(dialog).OfType<EditUserControl>().Single();
                        userControl.Initialize();
                        return All(userControl).OfType<DevExpress.XtraEditors.ComboBoxEdit>().Single().Enabled;
                    }
                };

                Assert.True(roleBoxEnabled(UserRoles.Admin));
                Assert.False(roleBoxEnabled(UserRoles.User));
            }
            finally
            {
                Session.Current.User = before;
            }
        }
    }
}
