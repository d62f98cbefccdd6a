/*
 * Copies the rows shown in a grid view into a new table, through a reader for the chosen source
 * type. Fields are built from the grid columns, all typed as string, and the table is created.
 * Each view row is then inserted on its own, with its values in the same column order as the
 * fields. Progress advances once per row.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using BrivoRia.Core.Entities.Data;
using BrivoRia.Data;
using BrivoRia.Engine.Attributes;
using BrivoRia.Engine.Exceptions;
using BrivoRia.Engine.Tasks;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace BrivoRia.ProcessingEngine.Tasks
{
    [EngineTask("Export match results")]
    public class ExportMatchResultsTask : BaseTask<ExportMatchResultsTaskData>
    {
        protected override TaskWorkResult Execute(ExportMatchResultsTaskData data)
        {
            // The reader is fetched and configured before Stage is set to the export text, so that
            // text replaces the stage GetReader sets.
            var reader = GetReader(data.SourceType, data.ConnString, data.TableName);

            Data.Stage = "Export data..";
            InitProgress(data.View.RowCount);

            var fields = new List<Field>();
            foreach (GridColumn column in data.View.Columns)
            {
                // Square brackets are stripped for the field name while MappedFieldName keeps the
                // column name as it is, so "[Price]" becomes "Price".
                var columnName = column.Name.Replace("]", "").Replace("[", "");
                var field = new Field { MappedFieldName = column.Name, Name = columnName, Type = typeof(string) };
                fields.Add(field);
            }

            reader.Connect();
            // Rows are written only when CreateTable returns true; otherwise no rows are inserted,
            // but the reader is still disconnected.
            if (reader.CreateTable(data.ConnString, data.TableName, fields, true))
            {
                for (int i = 0; i < data.View.RowCount; i++)
                {
                    var values = new List<object>();
                    foreach (GridColumn column in data.View.Columns)
                    {
                        // Values are read by row index over the same column order used to build
                        // fields, so each value lines up with its field.
                        values.Add(data.View.GetRowCellValue(i, column));
                    }
                    reader.InsertValues(data.TableName, values, fields);
                    DoProgressStep();
                }
                
            }
            reader.Disconnect();
            return TaskWorkResult.Empty;
        }

        private IReader GetReader(SourceDb sourceDbType, string connString, string tableName)
        {
            IReader reader = DMController.GetReader(sourceDbType, connString);
            // This changes the working directory of the whole process to the executable's folder.
            Directory.SetCurrentDirectory(Path.GetDirectoryName(Application.ExecutablePath));

            Data.Stage = "Executing reader..";
            if (reader == null)
            {
                // A null reader for the source type stops the task with an EngineException naming
                // this task.
                throw new EngineException(GetType().Name, string.Format("Can't get reader. DbSource [{0}]", sourceDbType));
            }
            ReaderConfiguration configuration = reader.GetConfiguration();

            // The configuration is read, given the target table name, and written back.
            configuration.TableName = tableName;
            reader.SetConfiguration(configuration);

            return reader;
        }
    }

    [EngineTaskData("Export match results")]
    public class ExportMatchResultsTaskData
    {
        public GridView View { get; private set; }
        public SourceDb SourceType { get; private set; }
        public string ConnString { get; private set; }
        public string TableName { get; private set; }
  

        public ExportMatchResultsTaskData(GridView results, SourceDb sourceType, string connString, string tableName)
        {
            View = results;
            SourceType = sourceType;
            ConnString = connString;
            TableName = tableName;
        }
    }
}
