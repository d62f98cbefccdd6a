/*
 * Builds a project's vocabulary and exports projects to XML. Vocabulary work reads the current
 * project's product items from the database in id-ordered pages and passes each page to
 * BulkCopyInBatches, split into parallel chunks when a page is large. The connection string and
 * project id for this work come from the shared Session.Current. Export loads a project's rows
 * into one DM_Storage object and serializes it to a file. When specific definitions are selected,
 * the export first widens the selection to every ancestor and then keeps only the dependent rows
 * that refer to the widened set.
 */
using BrivoRia.Core.Entities;
using BrivoRia.Core.Entities.Security;
using BrivoRia.Storage.MsSqlStorage;
using log4net;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Threading.Tasks;
using BrivoRia.Core.Extensions;
using Records;

namespace BrivoRia.BusinessLayer.Services
{
    /// <summary>
    /// The storage service implements all the methods related to the Storage functionality
    /// </summary>
    public partial class StorageService : BaseService
    {
        private ProgressChanged progressCallback;
        /// <summary>
        /// IsStateActive reads this flag as active only when it equals 1, so the default 0 and any
        /// other value count as inactive.
        /// </summary>
        private int migrationCancelFlag;

        public StorageService()
            : base(true)
        {

        }

        private bool IsStateActive()
        {
            return migrationCancelFlag == 1;
        }

        /// <summary>
        /// Adds to list the parent of each item whose id is already in list, and repeats until a
        /// full pass adds nothing, so list ends up holding every ancestor of its starting ids. With
        /// an empty or null input it returns without changing anything.
        /// </summary>
        private void CollectParentIds(List<Definition> items, List<Guid> list)
        {
            if (items == null || list == null || !items.Any() || list.Count == 0)
                return;

            var oldAmount = 0;
            foreach (var item in items)
            {
                // Find returns Guid.Empty when no element matches, so this test passes only for an
                // item that is in list and has a parent. The All check stops a parent from being
                // added twice.
                if (list.Find(l => l == item.Id && item.ParentId.HasValue) != Guid.Empty && list.All(l => l != item.ParentId))
                {
                    list.Add(item.ParentId.Value);
                    oldAmount++;
                }
            }
            // Each new parent can have a parent of its own, so the pass runs again. For example,
            // with items A→B, B→C and C having no parent, starting from {A} gives {A,B}, then
            // {A,B,C}, then a pass that adds nothing.
            if (oldAmount > 0)
            {
                CollectParentIds(items, list);
            }
        }

        private void CollectParentIdsToSet(List<Definition> items, HashSet<Guid> list)
        {
            if (items == null || list == null || !items.Any() || list.Count == 0)
                return;

            var oldAmount = 0;
            foreach (var item in items)
            {
                // An item with an empty id is skipped. Set membership replaces the list scans of
                // CollectParentIds, but the closure is the same: an empty starting set returns at
                // once and stays empty.
                if (item.ParentId.HasValue && item.Id != Guid.Empty && list.Contains(item.Id))
                {
                    if (!list.Contains(item.ParentId.Value))
                    {
                        list.Add(item.ParentId.Value);
                        oldAmount++;
                    }
                }
            }
            if (oldAmount > 0)
            {
                CollectParentIdsToSet(items, list);
            }
        }

        public Boolean IsProjectExists(String fileName, out Guid projectId)
        {
            // Only the first project in the parsed file is used, and a file with no project
            // throws.
            var data = ParseStorageXml(fileName);
            var projectData = ListHelpers.FirstItemOrDefault(data.Projects);
            if (projectData == null)
                throw new ApplicationException("Does not exist information about the project");

            // Soft-deleted projects do not count, so a project with the same id that is marked
            // deleted gives false. projectId is still set to the id from the file.
            var rows = DataContext.Projects.Where(r => r.IsDeleted == false && r.Id == projectData.Id).Count();                
            projectId = projectData.Id;
            return rows > 0;
		}       

        /// <summary>
        /// maps a data table into a SQL as a user define type (table type)
        /// </summary>
        /// <param name="item">data table using for regestring data for addition, modification and deletion</param>
        /// <param name="sqlcon">SQL connection</param>
        private void ExecuteVocabularyImport(DataTable item, SqlConnection sqlcon)
        {
            using (var cmd = new SqlCommand())
            {
                try
                {
                    cmd.Connection = sqlcon;
                    cmd.CommandText = "AddVocabularyChecks";
                    cmd.CommandType = CommandType.StoredProcedure;

                    // The whole DataTable goes to the stored procedure in one call as a structured
                    // parameter. Its columns must match the server table type named below.
                    var @params = cmd.Parameters.AddWithValue("@values", item);
                    @params.SqlDbType = SqlDbType.Structured;
                    @params.TypeName = "Checks";

                    // Session.Current.CurrentProject must be set before this call.
                    cmd.Parameters.AddWithValue("@ProjectId", Session.Current.CurrentProject.Id).SqlDbType = SqlDbType.UniqueIdentifier;

                    // A closed connection is opened here and left open afterwards, so the caller
                    // still owns it and must close it.
                    if (cmd.Connection.State != ConnectionState.Open)
                    {
                        cmd.Connection.Open();
                    }
                    cmd.ExecuteNonQuery();
                }
                finally
                {
                    if (cmd != null)
                        ((IDisposable)cmd).Dispose();
                }
            }
        }
        /// <summary>
        /// Generates the vocabulary for items that have changed after open operation.
        /// This methods works only imports operations have not been executed.
        /// </summary>
        /// <param name="dataSetId"></param>
        /// <param name="operation"></param>
        /// <param name="doProgressStep"></param>
        /// <param name="packageSize"></param>
        public void GenerateVocabulary(Guid dataSetId, CalculateAsync operation, DoProgressStep doProgressStep, int packageSize)
        {
            var index = 0;
            using (var ctx = new DMDataContext(Session.Current.Connection.ConnectionString))
            {
                do
                {
                    // Ordering by Id keeps Skip/Take pages stable between iterations. With
                    // packageSize 1000 and 2500 matching items, the loop reads 1000, 1000 and 500,
                    // and the fourth, empty page marks the operation complete.
                    var list = ctx.ProductItems.Where(p => p.ProjectId == Session.Current.CurrentProject.Id && p.DataSetId == dataSetId)
                            .OrderBy(p => p.Id)
                            .Select(p => new ImportItem
                            {
                                Id = p.Id,
                                Message = p.Data,
                                DataItemOrder = p.Order
                            }).Skip(index * packageSize).Take(packageSize).ToList();
                    // A packageSize of 0 makes every page empty, so the operation completes on the
                    // first pass without copying anything.
                    if (list.Count == 0)
                    {
                        operation.SetAsCompleted(true);
                    }
                    else
                    {
                        BulkCopyInBatches(operation, doProgressStep, list, packageSize);
                    }
                    index++;
                }
                while (!operation.IsCanceled && !operation.IsCompleted);
            }

        }

        /// <summary>
        /// Genertes the vocabulary for all records in the project and
        /// Marks BuildDictionary = as true for the dataset
        /// </summary>
        /// <param name="operation"></param>
        /// <param name="doProgressStep"></param>
        /// <param name="packageSize"></param>
        public void GenerateVocabulary(CalculateAsync operation, DoProgressStep doProgressStep, int packageSize)
        {
            var index = 0;
            List<ImportItem> list;
            using (var ctx = new DMDataContext(Session.Current.Connection.ConnectionString))
            {
                // The timeout is in seconds, so each command may run for up to an hour.
                ctx.CommandTimeout = 3600;
                // This runs once, before any page is read. The loop below only picks items whose
                // data set has BuildDictionary false.
                ctx.UpdateBuildDictionaryForProject(Session.Current.CurrentProject.Id, false);
                do
                {
                    list = ctx.ProductItems.Join(ctx.DataSets, p => p.DataSetId, d => d.Id, (p, ds) => new { p, ds })
                        .Where(r => r.p.ProjectId == Session.Current.CurrentProject.Id && !r.ds.BuildDictionary)
                        .OrderBy(p => p.p.Id)
                        .Select(p => new ImportItem
                        {
                            Id = p.p.Id,
                            Message = p.p.Data,
                            DataItemOrder = p.p.Order
                        }).Skip(index * packageSize).Take(packageSize).ToList();
                    // An empty page ends the loop. The operation is then marked complete below
                    // unless it was cancelled.
                    if (list.Count == 0) break;

                    // Pages of 25 items or fewer stay on one task. Larger pages get one chunk per
                    // processor.
                    var amountOfTaks = list.Count > 25? Environment.ProcessorCount : 1;
                    // Midpoint values round to the even neighbour. For example, 100 items on 8
                    // processors gives 12.5, which rounds to 12.
                    var chunkSize = (int)Math.Round((Double)list.Count / amountOfTaks, MidpointRounding.ToEven);
                    int oldChunkSize = 0;
                    var chunks = new List<ImportItem>[amountOfTaks];
                    for (var i = 0; i < amountOfTaks; i++)
                    {
                        chunks[i] = new List<ImportItem>();
                        if (list.Count > oldChunkSize)
                        {
                            // Each chunk takes chunkSize items, except the last one, which takes
                            // everything left, and any chunk where no more than chunkSize remain,
                            // which takes the remainder. 100 items on 8 processors gives seven
                            // chunks of 12 and a last chunk of 16. 30 items on 8 gives chunkSize
                            // 4, so six chunks of 4, then 4, then 2. With 26 items on 16
                            // processors, 13 chunks of 2 use up the list and the other chunks stay
                            // empty.
                            chunkSize = (list.Count - oldChunkSize - chunkSize > 0 ? (i == (amountOfTaks-1) ? list.Count - oldChunkSize : chunkSize) : list.Count - oldChunkSize);
                            chunks[i] = list.GetRange(oldChunkSize, chunkSize);
                            oldChunkSize = oldChunkSize + chunkSize;
                        }
                    }
                    if (amountOfTaks == 1)
                    {
                        BulkCopyInBatches(operation, doProgressStep, list, packageSize);
                    }
                    else
                    {
                        // All chunks share the same operation and doProgressStep, so
                        // BulkCopyInBatches works with them from several threads at once. Empty
                        // chunks are passed as well.
                        Parallel.For(0, amountOfTaks, d => BulkCopyInBatches(operation, doProgressStep, chunks[d], packageSize));
                    }
                    index++;
                }
                while (!operation.IsCanceled);
            }
            // A cancelled operation is not marked complete.
            if (!operation.IsCanceled)
                operation.SetAsCompleted(true);
        }

        private static DataTable CreateWordTable()
        {
            // AddWordRows fills these columns by name, so the two lists of names must stay in
            // step.
            return new DataTable
            {
                Columns =
                        {
                            new DataColumn("ProductItemId", typeof(Guid)),
                            new DataColumn("word", typeof(String)),
                            new DataColumn("order", typeof(Int32)),
                            new DataColumn("start", typeof(Int32)),
                            new DataColumn("finish", typeof(Int32))
                        }
            };
        }

        private void AddWordRows(string message, DataTable result, Guid id, char[] separators)
        {
            foreach (var w in message.SplitString(separators))
            {
                // Words longer than 256 characters are dropped and never become rows. Their order
                // values are not renumbered.
                if (w.Word.Length > 256) continue;                   
                var row = result.NewRow();
                row["ProductItemId"] = id;
                row["word"] = w.Word;
                row["order"] = w.Order;
                row["start"] = w.StartPos;
                row["finish"] = w.FinishPos;
                result.Rows.Add(row);
                    
            }
        }

        /// <summary>
        /// Writes the project with all its tables to an XML file that ImportFromXML reads.
        /// </summary>
        public void ExportToXML(string fileName, Guid projectId, ref int isCanceled)
        {
            // A null definition list means a full export, with every definition and all data sets.
            ExportToXML(fileName, projectId, null, ref isCanceled);
        }

        /// <summary>
        /// Writes the project to an XML file; with category ids ("Export rules"), only those
        /// categories and their parents go with it, with their attributes and rules, and no data
        /// sets. A non-zero isCanceled stops the export before the file is written.
        /// </summary>
        public void ExportToXML(string fileName, Guid projectId, List<Guid> definitions, ref int isCanceled)
        {
            var storage = new DM_Storage();
            using (var db = new DMDataContext(Session.Current.Connection.ConnectionString))
            {
                db.CommandTimeout = 3600;
                // The rows are only read for serialization, so change tracking is turned off.
                db.ObjectTrackingEnabled = false;

                storage.Projects.AddRange(db.Projects.Where(p => p.Id == projectId));
                storage.ProjectsUser.AddRange(db.ProjectUsers.Where(p => p.ProjectId == projectId));
                storage.ProjectSettings.AddRange(db.ProjectSettings.Where(p => p.ProjectId == projectId));
                // isCanceled is read again after each stage. A non-zero value returns before the
                // file is written.
                if (isCanceled != 0) return;

                var projectDefinitions = db.Definitions.Where(d => d.ProjectId == projectId).ToList();
                // With a selection, only selected ids that belong to this project are kept. An
                // empty selection leaves the set empty, so CollectParentIdsToSet adds nothing and
                // no definitions, property definitions, rules or related rows are exported.
                var definitionIds = new HashSet<Guid>(projectDefinitions.Select(d => d.Id).Where(id => definitions == null || definitions.Contains(id)));
                // The selection grows to every ancestor. For example, selecting C, where C's
                // parent is B and B's parent is A, exports A, B and C.
                CollectParentIdsToSet(projectDefinitions, definitionIds);
                storage.Definitions.AddRange(projectDefinitions.Where(d => definitionIds.Contains(d.Id)));
                var projectDefinitionIds = db.Definitions.Where(d => d.ProjectId == projectId).Select(d => d.Id);
                // The server query is limited to this project's definitions. The filter after
                // ToList then runs in memory against the local set, which keeps that set out of
                // the SQL query.
                var propertyDefinitions = db.PropertyDefinitions.Where(p => projectDefinitionIds.Contains(p.DefinitionId)).ToList()
                    .Where(p => definitionIds.Contains(p.DefinitionId)).ToList();
                storage.PropertyDefinitions.AddRange(propertyDefinitions);
                var propertyIds = new HashSet<Guid>(propertyDefinitions.Select(p => p.PropertyId));
                // In a full export every project property is kept. With a selection, only
                // properties that a kept property definition points to are kept.
                storage.Properties.AddRange(db.Properties.Where(p => p.ProjectId == projectId).ToList().Where(p => definitions == null || propertyIds.Contains(p.Id)));
                var propertyDefinitionIds = new HashSet<Guid>(propertyDefinitions.Select(p => p.Id));
                var projectPropertyDefinitionIds = db.PropertyDefinitions.Where(p => projectDefinitionIds.Contains(p.DefinitionId)).Select(p => p.Id);
                // A relation is kept only when both of its ends are among the kept property
                // definitions.
                storage.PropertyDefinitionRelations.AddRange(db.PropertyDefinitionRelations.Where(r => projectPropertyDefinitionIds.Contains(r.GeneralPropertyId)).ToList()
                    .Where(r => propertyDefinitionIds.Contains(r.GeneralPropertyId) && propertyDefinitionIds.Contains(r.DependentPropertyId)));
                if (isCanceled != 0) return;

                // wordIds stays an unexecuted query, so it is sent as a subquery inside the
                // variations query rather than loaded. Vocabulary, excludes, regexps, formats,
                // output columns and their descriptions are exported for the whole project
                // whatever the selection.
                var wordIds = db.VocabularyWords.Where(w => w.ProjectId == projectId).Select(w => w.Id);
                storage.VocabularyWords.AddRange(db.VocabularyWords.Where(w => w.ProjectId == projectId));
                storage.VocabularyWordVariations.AddRange(db.VocabularyWordVariations.Where(v => wordIds.Contains(v.VocabularyWordId)));
                storage.VocabularyExcludes.AddRange(db.VocabularyExcludes.Where(v => v.ProjectId == projectId));
                var regexpIds = db.Regexps.Where(r => r.ProjectId == projectId).Select(r => r.Id);
                storage.Regexps.AddRange(db.Regexps.Where(r => r.ProjectId == projectId));
                storage.RegexpRelations.AddRange(db.RegexpRelations.Where(r => regexpIds.Contains(r.ParentId.Value)));
                var rules = db.Rules.Where(r => r.ProjectId == projectId).ToList().Where(r => definitionIds.Contains(r.DefinitionId)).ToList();
                storage.Rules.AddRange(rules);
                if (isCanceled != 0) return;

                var formatIds = db.Formats.Where(f => f.ProjectId == projectId).Select(f => f.Id);
                storage.Formats.AddRange(db.Formats.Where(f => f.ProjectId == projectId));
                storage.FormatDefinitions.AddRange(db.Format_Definitions.Where(f => formatIds.Contains(f.FormatId)).ToList().Where(f => definitionIds.Contains(f.DefinitionId)));
                var columnIds = db.OutputColumns.Where(c => c.ProjectId == projectId).Select(c => c.Id);
                var ruleIds = new HashSet<Guid>(rules.Select(r => r.Id));
                storage.OutputColumns.AddRange(db.OutputColumns.Where(c => c.ProjectId == projectId));
                // Output column rules follow the rules kept above, so rules on definitions outside
                // the selection drop out.
                storage.OutputColumnRules.AddRange(db.OutputColumnRules.Where(r => columnIds.Contains(r.ColumnId)).ToList().Where(r => ruleIds.Contains(r.RuleId)));
                storage.OutputColumnDescriptions.AddRange(db.OutputColumn_Descriptions.Where(d => columnIds.Contains(d.OutputColumnId)));
                if (isCanceled != 0) return;

                // The local definitions check inside the query makes this set empty whenever a
                // selection is given. dataSetIds is then empty too, and so are every table
                // filtered by it and all product-item rows below.
                var dataSets = db.DataSets.Where(d => d.ProjectId == projectId && definitions == null);
                var dataSetIds = dataSets.Select(d => d.Id);
                storage.DataSets.AddRange(dataSets);
                storage.DataSetSelections.AddRange(db.DataSetSelections.Where(d => dataSetIds.Contains(d.DataSetId)));
                storage.Folders.AddRange(db.Folders.Where(f => f.ProjectId == projectId));
                storage.DataSetFolders.AddRange(db.DataSetFolders.Where(f => dataSetIds.Contains(f.DataSetId)));
                storage.MasterDatas.AddRange(db.MasterDatas.Where(m => m.ProjectId == projectId));
                storage.ProductItemImportFields.AddRange(db.ProductItem_ImportFields.Where(f => dataSetIds.Contains(f.DataSetId)));
                if (isCanceled != 0) return;

                // Each AddRange runs its query while the context is open. The serializer below
                // only uses what storage has already collected.
                var items = db.ProductItems.Where(p => p.ProjectId == projectId && dataSetIds.Contains(p.DataSetId));
                var itemIds = items.Select(p => p.Id);
                storage.ProductItems.AddRange(items);
                storage.ProductItemDefinitions.AddRange(db.ProductItemDefinitions.Where(p => itemIds.Contains(p.ProductItemId)));
                storage.ProductItemParts.AddRange(db.ProductItem_Parts.Where(p => itemIds.Contains(p.ProductItemId)));
                var outputDataIds = db.OutputDatas.Where(o => itemIds.Contains(o.ProductItemId)).Select(o => o.Id);
                storage.OutputDatas.AddRange(db.OutputDatas.Where(o => itemIds.Contains(o.ProductItemId)));
                storage.OutputDataColumns.AddRange(db.OutputDataColumns.Where(o => outputDataIds.Contains(o.OutputDataId)));
                if (isCanceled != 0) return;
            }

            var serializer = new System.Xml.Serialization.XmlSerializer(typeof(DM_Storage));
            // StreamWriter creates the file or overwrites an existing one. Once the last cancel
            // check has passed, the file is always written.
            using (var writer = new System.IO.StreamWriter(fileName))
                serializer.Serialize(writer, storage);
        }

        public partial class ImportItem
        {
            public Guid Id { get; set; }
            /// <summary>
            /// Holds the product item's Data column, which is the text the vocabulary is built
            /// from.
            /// </summary>
            public String Message { get; set; }
            /// <summary>
            /// Copied from the product item's Order column, so it is null wherever that column is
            /// null.
            /// </summary>
            public int? DataItemOrder { get; set; }
        }
    }    
}
