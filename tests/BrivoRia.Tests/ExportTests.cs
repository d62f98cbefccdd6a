extern alias exe;
using System;
using System.IO;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Threading;
using BrivoRia.Core.Entities.Data;
using cymetix.Data;
using cymetix.Data.Format;
using cymetix.Data.MatchControl;
using cymetix.FuzzyDups;
using DevExpress.XtraBars;
using Xunit;

namespace BrivoRia.Tests
{
    public class ExportTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "export-tests-" + Guid.NewGuid().ToString("N"));

        public ExportTests()
        {
            Directory.CreateDirectory(folder);
            VariableTypesTable.CommonPath = folder;
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// Matches a project of 7 people on the name (a group of 3, a group of 2, 2 alone) and
        /// hands the project and its results to the Final Export tab as the project screen does.
        /// </summary>
        private static void WithMatchedFinalExport(Action<FinalResultControl> use)
        {
            var table = new DataTable("People");
            table.Columns.Add("Name", typeof(string));
            foreach (string name in new[] { "John Smith", "Jon Smith", "Mary Johnson", "John Smyth", "Peter Parker", "Mary Jonson", "Alice Cooper" })
                table.Rows.Add(name);
            // The source as DMController.SendToDefinitionMatch adds it, named as LoadData names it;
            // not the master when added, since the master source builds the category matcher,
            // which reads the database.
            var project = new DataMatch.Project();
            var source = new DMDataSource(project) { Name = table.TableName };
            var reader = new DataTableGardeLioReader(table) { DataSourceId = DataMatch.Project.NonMasterDataSourceId };
            source.InputGardeLioReader = reader;
            source.DataFormatter = new DataFormatter(project, source.FieldFormatMappersList, reader);
            project.Add(source);
            project.SetMasterDataSource(source);
            project.RefreshDataFormatters();
            project.Fields["Name"].SelectedInActiveDefinition = true;
            project.Fields["Name"].Fuzzy = true;

            project.ExecuteReader(string.Empty, true);
            using (var indexer = new ResultIndexer(project, project.IndexMode, table.Rows.Count, 0.6f, 0.5f, project.MasterRecordAssignment, null))
            using (var export = new FinalExportControl { Project = project })
            {
                indexer.ReadData();
                indexer.DoIndex();
                indexer.DoMatch();
                Assert.Equal(2, indexer.GroupsCount);
                export.Indexer = indexer;
                export.RefreshControl();
                use(export.Controls.OfType<FinalResultControl>().Single());
            }
        }

        [Fact]
        public void PreviewKeepsTheDefaultNonDuplicatesAndMasterRecords()
        {
            WithMatchedFinalExport(result =>
            {
                Assert.True(result.Run());
                Assert.Equal(4, result.FilteredInput.RecordCount);
            });
        }

        [Fact]
        public void PreviewLeavesExportDisabledInTheTrial()
        {
            WithMatchedFinalExport(result =>
            {
                Assert.True(result.Run());
                Assert.False(result.BarManager.Items.Cast<BarItem>().Single(i => i.Caption == "Export").Enabled);
            });
        }

        /// <summary>
        /// Writes one row to a new .xlsx file as the export task does, under the given culture,
        /// and reads the first cell back with the same reader.
        /// </summary>
        private string ExportToExcel2007AndReadBack(string culture, Type type, object value)
        {
            string file = Path.Combine(folder, "export.xlsx");
            var fields = new[] { new exe::BrivoRia.Data.Field { Name = "Value", Type = type } }.ToList();
            CultureInfo old = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo(culture);
            try
            {
                var writer = exe::BrivoRia.DMController.GetReader(SourceDb.Excel2007, file);
                Assert.True(writer.CreateTable("dbo", "Sheet1", fields, true));
                writer.InsertValues("Sheet1", new[] { value }.ToList(), fields);
                writer.Disconnect();
                ((IDisposable)writer).Dispose();
                var reader = exe::BrivoRia.DMController.GetReader(SourceDb.Excel2007, file);
                reader.ReadTable(null, "Sheet1", true);
                Assert.True(reader.Read());
                var text = (string)reader.Value(0);
                ((IDisposable)reader).Dispose();
                return text;
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = old;
            }
        }

        [Fact]
        public void Excel2007ExportWritesADateAsIsoTextInACellTypeExcel2007Knows()
        {
            var date = new DateTime(2024, 3, 5, 14, 30, 0);
            Assert.Equal(date, DateTime.Parse(ExportToExcel2007AndReadBack("de-DE", typeof(DateTime), date), CultureInfo.InvariantCulture));
            using (var document = DocumentFormat.OpenXml.Packaging.SpreadsheetDocument.Open(Path.Combine(folder, "export.xlsx"), false))
                Assert.DoesNotContain(document.WorkbookPart.WorksheetParts.Single().Worksheet.Descendants<DocumentFormat.OpenXml.Spreadsheet.Cell>(),
                    c => c.DataType != null && c.DataType.Value == DocumentFormat.OpenXml.Spreadsheet.CellValues.Date);
        }

        [Fact]
        public void Excel2007ExportWritesNumbersAndBooleansAsExcelReadsThem()
        {
            Assert.Equal("1.5", ExportToExcel2007AndReadBack("de-DE", typeof(decimal), 1.5m));
            Assert.Equal("1", ExportToExcel2007AndReadBack("de-DE", typeof(bool), true));
        }
    }
}
