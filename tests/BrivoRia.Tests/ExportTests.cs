using System;
using System.IO;
using System.Data;
using System.Linq;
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
    }
}
