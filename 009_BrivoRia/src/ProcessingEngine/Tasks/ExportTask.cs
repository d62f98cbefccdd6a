/*
 * Writes a task's StandardedData or CompressedData table to an XML file, a JSON file or a database
 * table. Execute(ExportTaskData) stores the target settings in fields that the private helpers
 * read, so it must run first. File targets are written directly. Any other target goes through a
 * reader: the parameterless Execute configures it, and WriteData fills it row by row while
 * reporting progress and checking for cancellation.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using System.Xml;
using BrivoRia.Core.Entities.Data;
using BrivoRia.Core.Licensing;
using BrivoRia.Data;
using BrivoRia.Engine.Attributes;
using BrivoRia.Engine.Exceptions;
using BrivoRia.Engine.Tasks;

namespace BrivoRia.ProcessingEngine.Tasks
{
    [EngineTask("Processing export")]
    public class ExportTask : BaseTask<ExportTaskData>
    {
        private readonly TaskWorkResult taskResult;
        private SourceDb sourceDbType;
        private string tableName;
        private string connString;
        private DataTable dataToExport;
        /// <summary>
        /// Raises the serializer's MaxJsonLength to 2^30 characters; longer output makes Serialize
        /// throw.
        /// </summary>
        private const int JsonStringLengthLimit = 1073741824;

        public ExportTask()
        {
            taskResult = new TaskWorkResult();
        }

        protected override TaskWorkResult Execute(ExportTaskData data)
        {
            sourceDbType = data.DBType;
            tableName = data.TableName;
            connString = data.ConnectionString;
            // CompressedData is exported whenever any compression option exists; an empty
            // CompressOptions list selects StandardedData.
            dataToExport = data.Storage.CompressOptions.Count == 0 ? data.Storage.StandardedData : data.Storage.CompressedData;
            Data.Stage = "Getting data..";

            // For XML and JSON targets the connection string is the output file path, which is
            // created or overwritten.
            if (sourceDbType == SourceDb.XML)
            {
                using (var xw = XmlWriter.Create(connString))
                {
                    dataToExport.WriteXml(xw);
                }
                return taskResult;
            }

            if (sourceDbType == SourceDb.JSON)
            {
                ExportTableToJson(dataToExport);
                return taskResult;
            }

            Execute();

            return taskResult;
        }

        /// <summary>
        /// Configures the reader for tableName and passes it to WriteData; the finally disposes the
        /// reader even when writing throws.
        /// </summary>
        private void Execute()
        {
            var _iReader = DMController.GetReader(sourceDbType, connString);
            try
            {

                // Changes the working directory of the whole process to the executable's folder,
                // so relative paths used afterwards resolve there.
                Directory.SetCurrentDirectory(Path.GetDirectoryName(Application.ExecutablePath));

                Data.Stage = "Executing reader..";

                if (_iReader == null)
                {
                    throw new EngineException(GetType().Name,
                                              string.Format("Can't get reader. DbSource [{0}], ConnString[{1}]",
                                                            sourceDbType, connString));
                }

                var conf = _iReader.GetConfiguration();
                conf.TableName = tableName;
                _iReader.SetConfiguration(conf);

                WriteData(_iReader);
            }
            finally
            {
                (_iReader as IDisposable)?.Dispose();
            }
        }

        private void WriteData(IReader iReader)
        {
            Data.Stage = "Export data..";

            var tempFields = new List<Field>();

            var percent = 0;
            iReader.Connect();
            foreach (DataColumn column in dataToExport.Columns)
            {
                var field = new Field
                            {
                                MappedFieldName = column.ColumnName,
                                Name = column.ColumnName,
                                Type = column.DataType,
                                MaxLength = column.MaxLength
                            };
                tempFields.Add(field);
            }

            // When table creation fails, the reader is disconnected and the task ends without
            // inserting rows or raising an error.
            if (!iReader.CreateTable("dbo", tableName, tempFields, true))
            {
                iReader.Disconnect();
                return;
            }

            // Unregistered copies stop at the demo limit: 12000 rows with a limit of 500 insert
            // only 500.
            var rowsCount = Registration.Registered
                                ? dataToExport.Rows.Count
                                : Math.Min(dataToExport.Rows.Count, Registration.DemoRowsLimit());

            try
            {
                for (var i = 0; i < rowsCount; i++)
                {
                    var datas = new List<object>();
                    for (var j = 0; j < dataToExport.Columns.Count; j++)
                    {
                        datas.Add(dataToExport.Rows[i][j]);
                    }

                    iReader.InsertValues(tableName, datas, tempFields);

                    // Cancellation is checked after each insert, so rows already written stay in
                    // the target.
                    if (rowsCount == 0 || CancelationPending) break;
                    // Percent uses the zero-based index: with 200 rows, i = 2 gives 1 and the last
                    // row gives 99, and a report is sent only when the whole number changes.
                    var nextPercent = (int)((float)i / rowsCount * 100);
                    if (percent != nextPercent)
                    {
                        percent = nextPercent;
                        ReportProgress(nextPercent);
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            // Skipped when an insert throws; the reader is then left to the finally in Execute.
            iReader.Disconnect();
        }

        /// <summary>
        /// Serializes one column-name-to-value dictionary per row as a JSON array, for example
        /// [{"Id":1,"Name":"x"}], with no demo row limit and no progress reporting.
        /// </summary>
        private void ExportTableToJson(DataTable dataTable)
        {
            var serializer = new JavaScriptSerializer();
            var rows = new List<Dictionary<string, object>>();
            Dictionary<string, object> row;
            foreach (DataRow dr in dataTable.Rows)
            {
                row = new Dictionary<string, object>();
                foreach (DataColumn col in dataTable.Columns)
                {
                    row.Add(col.ColumnName, dr[col]);
                }
                rows.Add(row);
            }
            serializer.MaxJsonLength = JsonStringLengthLimit;
            var serializedRow = serializer.Serialize(rows);
            File.WriteAllText(connString, serializedRow);
        }
    }
}
