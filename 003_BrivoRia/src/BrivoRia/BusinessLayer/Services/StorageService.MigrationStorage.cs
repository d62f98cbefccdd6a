/*
 * Loads a DM_Storage object graph from an XML file, writes its tables into the current database
 * for one project, and filters incoming regular expressions against stored ones.
 * ExportStorageTables first calls ImportRegexpsForProject. It then turns each storage list into a
 * DataTable with BuildDataTable and hands it to CopyTableToCurrentDatabase, fixing derived counts,
 * defaults, orders and a default format along the way. A few tables are copied at once and the
 * rest are queued and copied at the end. A nonzero projectStatus stops the work between stages.
 * CancelMigrationFromPM2_7 sets the shared migrationCancelFlag.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using BrivoRia.Core.Entities;
using BrivoRia.Core.Entities.Security;
using BrivoRia.Core.Extensions;
using BrivoRia.Core.Helpers;
using BrivoRia.Storage;
using BrivoRia.Storage.MsSqlStorage;
using Rule = BrivoRia.Storage.MsSqlStorage.Rule;
using DataSet = BrivoRia.Storage.MsSqlStorage.DataSet;
using Project = BrivoRia.Storage.MsSqlStorage.Project;
using PropertyDefinitionRelation = BrivoRia.Storage.MsSqlStorage.PropertyDefinitionRelation;

namespace BrivoRia.BusinessLayer.Services
{
    // ReSharper disable once InconsistentNaming
    public partial class StorageService : BaseService
    {
        /// <summary>
        /// Atomically stores 1 in migrationCancelFlag with Interlocked.Exchange, so the write needs
        /// no lock and is visible to other threads; repeated calls leave the flag at 1, and nothing
        /// in this method resets it.
        /// </summary>
        public void CancelMigrationFromPM2_7()
        {
            Interlocked.Exchange(ref migrationCancelFlag, 1);
        }

        /// <summary>
        /// Deserializes the whole file at filePath into a DM_Storage with XmlSerializer; if the
        /// file is missing or its XML does not match the DM_Storage shape, the call throws, and the
        /// using block still disposes the reader.
        /// </summary>
        private DM_Storage ParseStorageXml(string filePath)
        {
            DM_Storage storage;

            var xSer = new System.Xml.Serialization.XmlSerializer(typeof(DM_Storage));
            using (var reader = new System.Xml.XmlTextReader(filePath))
            {
                // With no resolver, the reader does not fetch external DTDs or entities that the
                // file references.
                reader.XmlResolver = null;
                // Turning normalization off keeps whitespace and attribute values as written and
                // skips the character range check, so numeric references to characters outside the
                // valid XML range do not stop deserialization.
                reader.Normalization = false; // 3.3.41.1
                storage = (DM_Storage)xSer.Deserialize(reader);
            }

            return storage;
        }

        /// <summary>
        /// Writes the storage graph for projectId to the database in a fixed sequence.
        /// projectStatus is only read here: each check returns when it is nonzero and leaves tables
        /// already copied in place. Several storage lists, and the caller's projectUsers, are
        /// changed in place before they become tables.
        /// </summary>
        private void ExportStorageTables(DM_Storage storage, Guid projectId, List<ProjectUser> projectUsers, ref int projectStatus)
        {
            // Regexps are handled before any table is built; the regexps, regexpRelations and
            // rules tables built later come from the same storage lists, after this call.
            ImportRegexpsForProject(storage.Regexps, storage.RegexpRelations, storage.Rules, projectId);

            // collections to save/update in database
            var dtCollections = new List<DataTable>();

            var projects = BuildDataTable<IQueryable<Project>, Project>(storage.Projects.AsQueryable());
            CopyTableToCurrentDatabase(projects, projects.TableName);

            // add current user to project
            if (projectUsers.FirstOrDefault(p => p.UserId == Session.Current.User.Id) == null)
            {
                // The session user is added once, and only when no entry has that UserId; the
                // caller's list then becomes storage.ProjectsUser and is written right after the
                // projects.
                projectUsers.Add(new ProjectUser
                {
                    ProjectId = projectId,
                    UserId = Session.Current.User.Id
                });
            }
            storage.ProjectsUser = projectUsers;

            var projectsUsers = BuildDataTable<IQueryable<ProjectUser>, ProjectUser>(storage.ProjectsUser.AsQueryable());
            CopyTableToCurrentDatabase(projectsUsers, projectsUsers.TableName);
            Definition definition;

            // ToDictionary throws if two definitions share an Id; the dictionary holds the same
            // objects as storage.Definitions, so counts set through it appear in the definitions
            // table built later.
            var definitionsDic = storage.Definitions.ToDictionary(d => d.Id);

            // Counts are reset so that they are rebuilt only from this storage's property
            // definitions.
            foreach (var storedDefinition in definitionsDic.Values)
            {
                storedDefinition.AttributeCount = 0;
                storedDefinition.RequiredCount = 0;
                storedDefinition.TotalWeight = 0;
            }

            storage.Properties.ToDictionary(p => p.Id);

            // Keyed by setting code, so two settings with the same code make ToDictionary throw.
            var projectSettingsDictionary = storage.ProjectSettings.ToDictionary(p => p.Setting, p => p);

            var isSpecialExists = false;
            // Check if Special Definition is exists in Project Settings
            if (projectSettingsDictionary.ContainsKey(BrivoRia.Core.DataStorage.PMDataContext.PMProjectSettingCodes.IS_SPECIAL_EXISTS))
            {
                // bool.Parse accepts only True or False, ignoring case and surrounding whitespace;
                // any other stored value throws FormatException.
                isSpecialExists = bool.Parse(projectSettingsDictionary[BrivoRia.Core.DataStorage.PMDataContext.PMProjectSettingCodes.IS_SPECIAL_EXISTS].Value);
            }

            // Property definitions whose DefinitionId is not among the definitions are skipped
            // here but still go into the property definitions table. Example with isSpecialExists
            // false and three links to one definition: a required plain one of weight 2, a
            // required special one of weight 3 and an optional plain one of weight 1 give
            // AttributeCount 2, RequiredCount 1 and TotalWeight 6.
            foreach (var property in storage.PropertyDefinitions)
            {
                if (definitionsDic.ContainsKey(property.DefinitionId))
                {
                    definition = definitionsDic[property.DefinitionId];

                    if (definition.AttributeCount == null) // 3.3.28.1
                    {
                        definition.AttributeCount = 0;
                    }
                    if (!property.IsSpecial || (isSpecialExists && property.IsSpecial)) // Increment Attribute Count only for definitions, that are not Special or the Special ones, but only if Special Definition is Exists in Project Settings
                    {
                        definition.AttributeCount = definition.AttributeCount + 1; // 3.3.28.1
                    }
                    if (definition.RequiredCount == null) // 3.3.28.1
                    {
                        definition.RequiredCount = 0;
                    }
                    if (property.IsRequired)
                    {
                        if (!property.IsSpecial || (isSpecialExists && property.IsSpecial)) // Increment Required Attribute Count only for required definitions, that are not Special or the Special ones, but only if Special Definition is Exists in Project Settings
                        {
                            definition.RequiredCount = definition.RequiredCount + 1; // 3.3.28.1
                        }
                    }
                    if (definition.TotalWeight == null) // 3.3.28.3
                    {
                        definition.TotalWeight = 0;
                    }
                    // Missing flags and values on the property definition are filled with false,
                    // empty text or zero before its table row is built.
                    if (property.IsDisabled == null)
                    {
                        property.IsDisabled = false;
                    }
                    if (property.SearchOrderInfo == null)
                    {
                        property.SearchOrderInfo = string.Empty;
                    }
                    if (property.Score == null)
                    {
                        property.Score = 0;
                    }
                    if (property.Treshold == null)
                    {
                        property.Treshold = 0;
                    }
                    if (property.IsPrimary == null)
                    {
                        property.IsPrimary = false;
                    }
                    if (property.IsIgnoreEmptyValue == null)
                    {
                        property.IsIgnoreEmptyValue = false;
                    }
                    // Weight is added for every linked property, special or not, unlike the two
                    // counts above.
                    definition.TotalWeight = definition.TotalWeight + property.Weight;
                }
            }

            var definitions = BuildDataTable<IQueryable<Definition>, Definition>(storage.Definitions.AsQueryable());
            dtCollections.Add(definitions);

            var propertiesDt = BuildDataTable<IQueryable<Property>, Property>(storage.Properties.AsQueryable());
            dtCollections.Add(propertiesDt);

            var propertiesRelations = BuildDataTable<IQueryable<PropertyDefinitionRelation>, PropertyDefinitionRelation>(storage.PropertyDefinitionRelations.AsQueryable());
            dtCollections.Add(propertiesRelations);

            // Each status check stops before the next group is built or copied; because queued
            // tables are copied only in the final loop, returning here has written nothing beyond
            // the projects and their users.
            if (projectStatus != 0) return;

            var propertyDefinitions = BuildDataTable<IQueryable<PropertyDefinition>, PropertyDefinition>(storage.PropertyDefinitions.AsQueryable());
            dtCollections.Add(propertyDefinitions);

            var regexps = BuildDataTable<IQueryable<Regexp>, Regexp>(storage.Regexps.AsQueryable());
            dtCollections.Add(regexps);

            var regexpRelations = BuildDataTable<IQueryable<RegexpRelation>, RegexpRelation>(storage.RegexpRelations.AsQueryable());
            dtCollections.Add(regexpRelations);

            if (projectStatus != 0) return;

            var vocabularyWords = BuildDataTable<IQueryable<VocabularyWord>, VocabularyWord>(storage.VocabularyWords.AsQueryable());
            dtCollections.Add(vocabularyWords);

            foreach (var vocabularyWordVariation in storage.VocabularyWordVariations) // NOTE: Already existing in PM 2.7.x
            {
                // Only missing counts are filled, and only for nonempty text: the count is the
                // number of pieces split on single spaces, so "red car" gives 2 and "red  car"
                // with two spaces gives 3.
                if (vocabularyWordVariation.WordCount == null && !String.IsNullOrEmpty(vocabularyWordVariation.Text))
                {
                    vocabularyWordVariation.WordCount = vocabularyWordVariation.Text.Split(' ').Length;
                }
            }

            var vocabularyWordVariations = BuildDataTable<IQueryable<VocabularyWordVariation>, VocabularyWordVariation>(storage.VocabularyWordVariations.AsQueryable());
            dtCollections.Add(vocabularyWordVariations);

            if (projectStatus != 0) return;

            var vocabularyExcludes = BuildDataTable<IQueryable<VocabularyExclude>, VocabularyExclude>(storage.VocabularyExcludes.AsQueryable());
            dtCollections.Add(vocabularyExcludes);

            var rules = BuildDataTable<IQueryable<Rule>, Rule>(storage.Rules.AsQueryable());
            dtCollections.Add(rules);

            var datasets = BuildDataTable<IQueryable<DataSet>, DataSet>(storage.DataSets.AsQueryable());
            dtCollections.Add(datasets);

            if (projectStatus != 0) return;

            var datasetSelections = BuildDataTable<IQueryable<DataSetSelection>, DataSetSelection>(storage.DataSetSelections.AsQueryable());
            // Data set selections are written now, ahead of every queued table, including the data
            // sets table.
            CopyTableToCurrentDatabase(datasetSelections, datasetSelections.TableName);
            if (projectStatus != 0) return;

            // 3.3.34.0
            var productItemDict = new Dictionary<Guid, List<ProductItem>>();
            // Order becomes each item's 1-based position among the items with the same DataSetId,
            // in list order; items with data sets A, B, A get orders 1, 1, 2.
            for (int i = 0; i < storage.ProductItems.Count; i++)
            {
                var productItem = storage.ProductItems[i];
                List<ProductItem> productItemList;
                if (!productItemDict.ContainsKey(productItem.DataSetId))
                {
                    productItemList = new List<ProductItem>();
                    productItemDict.Add(productItem.DataSetId, productItemList);
                }
                else { productItemList = productItemDict[productItem.DataSetId]; }
                productItemList.Add(productItem);
                productItem.Order = productItemList.Count;
            }
            if (projectStatus != 0) return;

            var productItems = BuildDataTable<IQueryable<ProductItem>, ProductItem>(storage.ProductItems.AsQueryable());
            // Product items are written now, after their Order values are set and before the
            // queued tables.
            CopyTableToCurrentDatabase(productItems, productItems.TableName);

            var productItemDefinitions = BuildDataTable<IQueryable<ProductItemDefinition>, ProductItemDefinition>(storage.ProductItemDefinitions.AsQueryable());
            dtCollections.Add(productItemDefinitions);

            var projectSettings = BuildDataTable<IQueryable<ProjectSetting>, ProjectSetting>(storage.ProjectSettings.AsQueryable());
            dtCollections.Add(projectSettings);

            var outputColumns = BuildDataTable<IQueryable<OutputColumn>, OutputColumn>(storage.OutputColumns.AsQueryable());
            dtCollections.Add(outputColumns);

            var outputColumnRules = BuildDataTable<IQueryable<OutputColumnRule>, OutputColumnRule>(storage.OutputColumnRules.AsQueryable());
            dtCollections.Add(outputColumnRules);

            var outputColumnDescriptions = BuildDataTable<IQueryable<OutputColumn_Description>, OutputColumn_Description>(storage.OutputColumnDescriptions.AsQueryable());
            dtCollections.Add(outputColumnDescriptions);

            if (projectStatus != 0) return;

            var masterDatas = BuildDataTable<IQueryable<MasterData>, MasterData>(storage.MasterDatas.AsQueryable());
            dtCollections.Add(masterDatas);

            // Folders
            var folders = BuildDataTable<IQueryable<BrivoRia.Storage.MsSqlStorage.Folder>, BrivoRia.Storage.MsSqlStorage.Folder>(storage.Folders.AsQueryable());
            dtCollections.Add(folders);

            var datasetFolders = BuildDataTable<IQueryable<DataSetFolder>, DataSetFolder>(storage.DataSetFolders.AsQueryable());
            dtCollections.Add(datasetFolders);

            // Format
            var formats = storage.Formats.Count > 0 ? storage.Formats : new List<Format>
            {
                new Format {Id = Guid.NewGuid(), Name = "General", ProjectId = projectId}
            };

            // With no formats in storage, a single General format with a fresh Id is used for the
            // project. If no format is marked default, the first format that is not deleted
            // becomes default, or else the first format; when the storage list is used, its
            // objects are changed in place.
            if (formats.All(f => !f.IsDefault))
            {
                var format = formats.FirstOrDefault(f => !f.IsDeleted) ?? formats.FirstOrDefault();
                if (format != null)
                {
                    format.IsDefault = true;
                }
            }

            var formatsDt = BuildDataTable<IQueryable<Format>, Format>(formats.AsQueryable());
            dtCollections.Add(formatsDt);
            var formatDefinitions = BuildDataTable<IQueryable<Format_Definition>, Format_Definition>(storage.FormatDefinitions.AsQueryable());
            dtCollections.Add(formatDefinitions);

            if (projectStatus != 0) return;

            var outputData = BuildDataTable<IQueryable<OutputData>, OutputData>(storage.OutputDatas.AsQueryable());
            dtCollections.Add(outputData);
            var outputDataColumn = BuildDataTable<IQueryable<OutputDataColumn>, OutputDataColumn>(storage.OutputDataColumns.AsQueryable());
            dtCollections.Add(outputDataColumn);

            // Import Fields
            var productItemImportFieldsDt = BuildDataTable<IQueryable<ProductItem_ImportField>, ProductItem_ImportField>(storage.ProductItemImportFields.AsQueryable());
            dtCollections.Add(productItemImportFieldsDt);

            // Is Edited
            var productItemPartsDt = BuildDataTable<IQueryable<ProductItem_Part>, ProductItem_Part>(storage.ProductItemParts.AsQueryable());
            dtCollections.Add(productItemPartsDt);

            // Copies the queued tables in the order they were added, checking projectStatus before
            // each one, as the earlier stages do.
            foreach (var dataTable in dtCollections)
            {
                if (projectStatus != 0) return;
                CopyTableToCurrentDatabase(dataTable, dataTable.TableName);
            }
        }

        // 3.2.91.0 - 2015.03.02 - Optimizations
        // 3.2.93.0 - 2015.03.03 - Optimized and checked
        private List<Regexp> FilterNewRegexps(
            List<Regexp> regexps,
            List<RegexpRelation> regexpRelations,
            List<Rule> rules)
        {
            // Returns only the incoming regexps that have no stored regexp with the same
            // Expression and ProjectId, keeping their order. For a match, the incoming Id and the
            // stored Id go to ReplaceRegexpReferences with the relations and rules, and the
            // incoming regexp is left out; each unmatched one also goes through
            // RenameDuplicateRegexp before it is returned.
            var origRegexps = new List<Regexp>();
            foreach (var regexp in regexps)
            {
                // DataContext is queried once per incoming regexp; matching uses exact Expression
                // text within the same ProjectId, and the first match found is used if there are
                // several.
                var origRegexp = DataContext.Regexps.FirstOrDefault(
                        r => r.Expression == regexp.Expression && r.ProjectId == regexp.ProjectId);
                if (origRegexp != null)
                {
                    ReplaceRegexpReferences(regexpRelations, rules, regexp.Id, origRegexp.Id);
                }
                else
                {
                    origRegexps.Add(regexp);
                    RenameDuplicateRegexp(regexp);
                }
            }

            return origRegexps;
        }
    }
}
