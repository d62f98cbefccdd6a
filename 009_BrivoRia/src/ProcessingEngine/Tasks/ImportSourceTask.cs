/*
 * Imports rows from an external table or custom SQL query into a newly created data set and stores
 * them as raw data items. Execute creates the data set record. Import then opens a read-only
 * reader, saves the text-matching fields and loops over DMController.Storage.ReadToDataSource,
 * which refills data.Source.Data. PreparingData turns each filled table into RawData and
 * SaveProductItem stores it. Cancel also stops any vocabulary calculation that SaveProductItem
 * started, reached through calculateAsync.
 */
using BrivoRia.Core;
using BrivoRia.Core.DataStorage;
using BrivoRia.Core.Entities;
using BrivoRia.Core.Entities.Data;
using BrivoRia.Core.Entities.Security;
using BrivoRia.Data;
using BrivoRia.Data.DataStorage;
using BrivoRia.BusinessLayer.Services;
using BrivoRia.Engine.Attributes;
using BrivoRia.Engine.Exceptions;
using BrivoRia.Engine.Tasks;
using ReaderConfiguration = BrivoRia.Data.ReaderConfiguration;
using System;
using System.Collections.Generic;
using System.Linq;
using BrivoRia.Core.Settings;
using BrivoRia.BusinessLayer.Entities;
using log4net;

namespace BrivoRia.ProcessingEngine.Tasks
{
    [EngineTask("Import Source")]
    public class ImportSourceTask : BaseTask<ImportSourceTaskData>
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(ImportSourceTask));

        /// <summary>
        /// Set each time SaveProductItem starts vocabulary generation, so Cancel can stop the run
        /// in progress; null before that.
        /// </summary>
        private CalculateAsync calculateAsync;

        protected override TaskWorkResult Execute(ImportSourceTaskData data)
        {
            Data.Stage = "Create data source..";
            ReportProgress(0);
            // This service instance is shared by CreateSource and Import and disposed when both
            // finish; SaveImportFields opens its own.
            using (var dataSourceService = ServiceFactory.CreateDataSourceService(true))
            {
                var source = CreateSource(data, dataSourceService);
            
                Data.Stage = "Import data..";
                if (log.IsInfoEnabled)
                {
                    log.InfoFormat("Started import data. Found {0} records", data.Source.Data.Rows.Count);
                }
                Import(source, data, dataSourceService);
            }
            log.Info("Data successfully imported.");

            return TaskWorkResult.Empty;
        }

        private void Import(DataSet source, ImportSourceTaskData data, IDataSourceService dataSourceService)
        {
            // itemId counts RawData items saved so far, not source rows, and also offsets the row
            // numbers in the debug log of PreparingData.
            var itemId = 0;
            IReader reader = null;

            var datas = new List<RawData>();

            var currentDate = DateTime.UtcNow;

            InitProgress(0);
            try
            {
                // A new read-only reader is opened on the source; data.Reader is used only for its
                // SELECT command.
                reader = DMController.CreateDataSource(data.Source.SourceDbType, data.Source.ConnectionString, SourceTargets.ForReadOnly);
                // "Custom SQL" as the table name selects the query path; the reader's
                // configuration is then relabelled with that name.
                if (data.Source.TableName == "Custom SQL")
                {
                    reader.ExecuteReader(data.Reader.GetConfiguration().SelectCmd, true);
                    var configuration = reader.GetConfiguration();
                    configuration.TableName = "Custom SQL";
                    reader.SetConfiguration(configuration);
                }
                else
                {
                    reader.ReadTable("", data.Source.TableName, true);
                }

                // Reset after the source is opened, so every item in this import shares one
                // CreateDate taken at that point.
                currentDate = DateTime.UtcNow;
                Data.Stage = "Import data..";

                SaveImportFields(data.Source, source.Id);
                var rowLimit = data.RowLimit;
                var rowsRead = 0;
                // rowsRead is the running total of rows loaded and is passed back with rowLimit on
                // each call; each pass leaves one batch in data.Source.Data.
                while (DMController.Storage.ReadToDataSource(reader, data.Source.Data, data.Source.Fields, 5000, rowLimit, rowsRead))
                {
                    rowsRead += data.Source.Data.Rows.Count;
                    datas = PreparingData(currentDate, data.Source, source, itemId);
                    // A cancel returns here, before the batch is saved, which skips the row count
                    // and folder updates; the finally still disposes the reader.
                    if (CancelationPending) return;

                    itemId += datas.Count;
                    SaveProductItem(datas, dataSourceService, source);

                    // Clearing matters: if no rows remain after the loop, DataSetRows below adds
                    // datas.Count, which must then be zero.
                    datas.Clear();
                    Data.Stage = "Import data..";
                }
            }
            finally
            {
                (reader as IDisposable)?.Dispose();
            }

            // Rows still in the table after the last read are prepared and saved once more, with
            // item ids continuing from itemId.
            if (data.Source.Data.Rows.Count > 0)
            {
                datas = PreparingData(currentDate, data.Source, source, itemId);
                SaveProductItem(datas, dataSourceService, source);
            }

            // Total items: two loop batches yielding 5000 and 4800 items, plus 1200 in the final
            // block, give 9800 + 1200 = 11000.
            source.DataSetRows = itemId + datas.Count;
            dataSourceService.UpdateSource(source);

            var folderList = new List<Guid>();
            if (source.FolderId != Guid.Empty) folderList.Add(source.FolderId);
            dataSourceService.PutDataSourceInFolder(source.Id, folderList);

            log.Debug("Data successfully posted to server");
        }

        /// <summary>
        /// Turns each row in data.Source.Data into at most one RawData; rowsCount is only the
        /// offset used for row numbers in debug logging.
        /// </summary>
        private List<RawData> PreparingData(DateTime currentDate, DataSource source, DataSet dataSet, int rowsCount)
        {
            var datas = new List<RawData>();
            for (int i = 0; i < source.Data.Rows.Count; i++)
            {
                string itemName = null;
                Dictionary<ImportField, string> importedDataColumns = new Dictionary<ImportField, string>();
                string picturePath = null;
                string hyperlink = null;
                string valueColumn = string.Empty;
                bool reassigned = false;

                foreach (ImportField field in source.Fields)
                {
                    // Link, picture, item name and value cells are read with "as string", so
                    // non-string cells give null; for the value column, null becomes empty.
                    if (field.IsHyperlink)
                    {
                        hyperlink = source.Data.Rows[i][field.FieldIndex] as string;
                    }

                    if (field.IsPictureLink)
                    {
                        picturePath = source.Data.Rows[i][field.FieldIndex] as string;
                    }

                    if (field.ItemName)
                    {
                        itemName = source.Data.Rows[i][field.FieldIndex] as string;
                    }

                    bool isMatchingColumn = field.TextForRowMatching
                                            || field.TitleForRawMatching
                                            || field.AttributesForRawMatching
                                            || field.DescriptionForRawMatching;
                    if (isMatchingColumn)
                    {
                        string cellValue = source.Data.Rows[i][field.FieldIndex] as string;
                        // Set for any matching column, even when its cell is empty, so the check
                        // below depends only on the fields and not on the data.
                        reassigned = true;
                        if (!string.IsNullOrEmpty(cellValue))
                        {
                            // A single Replace pass halves runs of spaces rather than collapsing
                            // them: "a    b" becomes "a  b". Trim then strips the ends.
                            cellValue = cellValue.Replace("  ", " ").Trim();
                            importedDataColumns.Add(field, cellValue);
                        }
                        else if (log.IsDebugEnabled)
                        {
                            log.DebugFormat("Empty string in column matched for text. RowID = {0}", rowsCount + i);
                        }
                    }
                    if (field.IsValueColumn)
                    {
                        valueColumn = source.Data.Rows[i][field.FieldIndex] as string ?? string.Empty;
                    }
                }

                // Only TextForRowMatching values form Data, joined by spaces: "Red shirt" and "XL"
                // give "Red shirt XL". Title, attribute and description values stay only in
                // ImportedDataColumns.
                var stringForRowMatching = string.Join(" ",
                                                        importedDataColumns.Where(f => f.Key.TextForRowMatching).Select(f => f.Value));

                // Rows whose text-matching cells are all empty or non-string produce no item, so
                // there can be fewer items than rows.
                if (stringForRowMatching.Length > 0)
                {
                    var datarow = new RawData
                                  {
                                      Hyperlink = hyperlink,
                                      PictureLink = picturePath,
                                      ItemName = itemName,
                                      Data = stringForRowMatching,
                                      SourceId = dataSet.Id,
                                      ProjectId = dataSet.ProjectId,
                                      CreateDate = currentDate,
                                      ImportedDataColumns = importedDataColumns,
                                      ProductType = (byte)ProductItemType.New,
                                      ProductTypeName = ProductItemType.New.ToString(),
                                      ValueColumn = valueColumn
                                  };
                    datas.Add(datarow);
                }

                var descriptionParts = importedDataColumns.Count(
                                                                    f => f.Key.TextForRowMatching || f.Key.DescriptionForRawMatching);
                if (descriptionParts == 0 && log.IsDebugEnabled)
                {
                    log.DebugFormat("descriptionParts.Count = {0}", descriptionParts);
                }

                // Because reassigned depends only on Fields, a field set with no matching column
                // throws on the first row; an empty table throws nothing.
                if (!reassigned)
                {
                    log.Debug("Not found any column for text matching");
                    throw new EngineException(GetType().Name, "Not found any column for text matching");
                }
            }
            return datas;
        }

        /// <summary>
        /// Stores one batch of items and their raw data parts. With EasyCategorization on, it then
        /// rebuilds the dictionary for the whole data set after every batch.
        /// </summary>
        private void SaveProductItem(List<RawData> datas, IDataSourceService dataSourceService, DataSet source)
        {
            Data.Stage = "Storing to database..";
            InitProgress(0);
            dataSourceService.AddProductItems(datas, DoProgressStep, 10000);

            dataSourceService.SaveRawDataParts(datas, DoProgressStep, 10000);

            if (AnalyseSettings.Current.EasyCategorization)
            {
                InitProgress(datas.Count);
                Data.Stage = "Generate a dictionary from Product Items..";

                dataSourceService.UpdateBuildDictionaryForDataSet(source.Id, false);
                var count = dataSourceService.GetRawDataCountForDataSet(source.Id);
                // Integer division: 25000 raw data rows give a step count of 2500.
                var stepCount = count / 10;
                InitProgress(stepCount, count);

                calculateAsync = new CalculateAsync();
                using (var storage = ServiceFactory.CreateStorageService())
                {
                    storage.GenerateVocabularyFromProductItems(source.Id, calculateAsync, DoProgressStep, 10);
                }

                // The project-wide dictionary flag is updated only when the vocabulary run was not
                // cancelled.
                if (!CancelationPending)
                {
                    dataSourceService.UpdateBuildDictionaryForProject(true);
                }
            }
        }

        /// <summary>
        /// Saves only fields with at least one matching flag, through a service instance of its
        /// own.
        /// </summary>
        public void SaveImportFields(DataSource source, Guid dataSetId)
        {
            var importFields = source.Fields.Where(f => f.TextForRowMatching
                                                        || f.TitleForRawMatching
                                                        || f.AttributesForRawMatching
                                                        || f.DescriptionForRawMatching).ToList();
            using (var dataSourceService = ServiceFactory.CreateDataSourceService(true))
            {
                dataSourceService.SaveImportFields(importFields, dataSetId);
            }
        }

        /// <summary>
        /// Creates and stores the data set record with a new id under the session's current
        /// project, which must be set.
        /// </summary>
        private DataSet CreateSource(ImportSourceTaskData data, IDataSourceService dataSourceService)
        {
            var source = new DataSet
            {
                Id = Guid.NewGuid(),
                ConnectionString = data.Source.ConnectionString,
                TableName = data.Source.TableName,
                SourceType = data.Source.SourceDbType,
                ProjectId = Session.Current.CurrentProject.Id,
                DataSetCaption = data.Source.DataSetCaption,
                DataSetDescription = data.Source.DataSetDescription,
                FolderId = data.Source.FolderId
            };

            dataSourceService.CreateSource(source);
            return source;
        }

        public override void Cancel()
        {
            base.Cancel();
            // calculateAsync is null until vocabulary generation first starts, hence the
            // null-conditional call.
            calculateAsync?.Cancel();
        }
    }
}
