/*
 * Copies one project's data from a source database, opened through OldDMDataContext, into the
 * database of the current session, table by table, and gives every copied row a new Guid. Two
 * option flags choose what is copied. One is the hierarchy group: vocabulary, properties,
 * definitions, regexps, rules, formats and output columns. The other is the source-data group:
 * data sets, master data and product items. Product item definitions are copied only when both
 * flags are set. For each table, the rows are loaded in full, each old id is registered in one
 * shared dictionary, the rows are mapped to new entities and written through
 * CopyEntitiesToDatabase. After each table, progress is reported out of 17 and the run can stop
 * early; at the end, three project-wide updates run and the source context is disposed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrivoRia.BusinessLayer.Entities;
using BrivoRia.Core.Entities;
using BrivoRia.Core.Entities.Security;
using BrivoRia.Storage.MsSqlStorage;
using OldDMDataContext = BrivoRia.Storage.Migration.OldDMDataContext;

namespace BrivoRia.BusinessLayer.Services
{
    public partial class StorageService : BaseService
    {
        /// <summary>
        /// Preconditions: Session.Current must hold a connection to the target database, and
        /// parameters must carry the source connection string, the option flags and the ProjectId
        /// used by the format fix and the final updates. The method returns normally both when it
        /// finishes and when it stops early.
        /// </summary>
        public void MigrateDataFromPM2_7(MigrationParameters parameters, ProgressChanged progressChangedAction, CurrentProgressChanged currentProgressChangedAction)
        {
            // Starts at 1 and is pre-incremented before each report, so the first report is 2 of
            // 17. With both flags set there are 16 reports (12 hierarchy, 3 source data, 1
            // combined), ending at 17 of 17.
            int currentIndex = 1;
            // Shared id map: the key is the source row's runtime type name plus its old Id, and
            // the value is the new Guid. Dictionary.Add throws on a repeated key, so a duplicate
            // Id within one table aborts the run.
            Dictionary<TableKey, Guid> guids = new Dictionary<TableKey, Guid>();
            EntityMapper mapper = new EntityMapper();
            mapper.parameters = parameters;
            // The mapper keeps a reference to this same dictionary, so keys added further down are
            // visible to it without reassigning.
            mapper.idMap = guids;
            // Created before the try so the finally block can dispose it; if this constructor
            // throws, there is nothing to dispose yet.
            OldDMDataContext oldConnection = new OldDMDataContext(parameters.SourceConnectionString);

            // Stored in the class field before the first ReportProgress call.
            progressCallback = progressChangedAction;
            try
            {
                // Target context on the session's connection string, used directly for the format
                // default fix and the data set selections. CopyEntitiesToDatabase is given the
                // connection string, not this context.
                using (var dmConnection = new DMDataContext(Session.Current.Connection.ConnectionString))
                {
                    if (parameters.options.isHaveHierarchy == true)
                    {
                        // Wraps the mapper for property definitions, which also need the source
                        // property list assigned further down.
                        EntityMappings mappings = new EntityMappings();
                        mappings.KeyMap = mapper;

                        // Select(item => item).ToList() loads the whole source table into memory;
                        // the key loop and the mapping both run over this list.
                        var vocabularyWord = oldConnection.VocabularyWords.Select(item => item).ToList();

                        foreach (var item in vocabularyWord)
                        {
                            // Example: a VocabularyWord with Id 5 gets the key ("VocabularyWord",
                            // 5), while a Property with Id 5 gets a separate key, so equal ids in
                            // different tables do not clash.
                            TableKey key = new TableKey(item.GetType().Name, item.Id);
                            guids.Add(key, Guid.NewGuid());
                        }
                        // Mapping comes after the key loop, so each row's new Guid is already in
                        // the shared map when the mapper runs.
                        var mappedVocabularyWords = vocabularyWord.Select(mapper.MapVocabularyWord).ToList();

                        CopyEntitiesToDatabase<VocabularyWord>(Session.Current.Connection.ConnectionString, mappedVocabularyWords.AsQueryable(), currentProgressChangedAction);

                        // Reports step 2 of 17. Every later table repeats this report-then-check
                        // pair, so a stop takes effect only between tables, never in the middle of
                        // a copy.
                        ReportProgress(++currentIndex, 17);
                        // A true result ends the method here. Rows copied so far stay in the
                        // target, and the final project updates are skipped.
                        if (IsStateActive())
                            return;

                        var vocabularyWordVariations = oldConnection.VocabularyWordVariations.Select(item => item).ToList();

                        foreach (var item in vocabularyWordVariations)
                        {
                            TableKey key = new TableKey(item.GetType().Name, item.Id);
                            guids.Add(key, Guid.NewGuid());
                        }
                        var mappedWordVariation = vocabularyWordVariations.Select(mapper.MapVocabularyWordVariation).ToList();
                        CopyEntitiesToDatabase<VocabularyWordVariation>(Session.Current.Connection.ConnectionString, mappedWordVariation.AsQueryable(), currentProgressChangedAction);

                        ReportProgress(++currentIndex, 17);
                        if (IsStateActive())
                            return;

                        var vocabularyExludes = oldConnection.VocabularyExcludes.Select(item => item).ToList();

                        foreach (var item in vocabularyExludes)
                        {
                            TableKey key = new TableKey(item.GetType().Name, item.Id);
                            guids.Add(key, Guid.NewGuid());
                        }
                        var mappedVocabularyExcludes = vocabularyExludes.Select(mapper.MapVocabularyExclude).ToList();
                        CopyEntitiesToDatabase<VocabularyExclude>(Session.Current.Connection.ConnectionString, mappedVocabularyExcludes.AsQueryable(), currentProgressChangedAction);
                        ReportProgress(++currentIndex, 17);
                        if (IsStateActive())
                            return;


                        var properties = oldConnection.Properties.Select(item => item).ToList();
                        // Must be assigned before ConvertPropertyDefinition runs at the property
                        // definition step; this is the only place mappings receives the source
                        // list.
                        mappings.SourceProperties = properties;
                        foreach (var item in properties)
                        {
                            TableKey key = new TableKey(item.GetType().Name, item.Id);
                            guids.Add(key, Guid.NewGuid());
                        }

                        var mappedProperties = properties.Select(mapper.MapProperty).ToList();
                        CopyEntitiesToDatabase<Property>(Session.Current.Connection.ConnectionString, mappedProperties.AsQueryable(), currentProgressChangedAction);

                        ReportProgress(++currentIndex, 17);
                        if (IsStateActive())
                            return;


                        var definitions = oldConnection.Definitions.Select(item => item).ToList();

                        foreach (var item in definitions)
                        {
                            TableKey key = new TableKey(item.GetType().Name, item.Id);
                            guids.Add(key, Guid.NewGuid());
                        }
                        // By this point the keys for the vocabulary tables and the properties are
                        // already registered when MapDefinition runs.
                        var mappedDefinition = definitions.Select(mapper.MapDefinition).ToList();

                        CopyEntitiesToDatabase<Definition>(Session.Current.Connection.ConnectionString, mappedDefinition.AsQueryable(), currentProgressChangedAction);

                        ReportProgress(++currentIndex, 17);
                        if (IsStateActive())
                            return;

                        var propertyDefinitions = oldConnection.PropertyDefinitions.Select(item => item).ToList();

                        foreach (var item in propertyDefinitions)
                        {
                            TableKey key = new TableKey(item.GetType().Name, item.Id);
                            guids.Add(key, Guid.NewGuid());
                        }
                        // This is the one table converted through EntityMappings rather than
                        // directly through the mapper.
                        var mappedPropertyDefinition = propertyDefinitions.Select(mappings.ConvertPropertyDefinition).ToList();
                        CopyEntitiesToDatabase<PropertyDefinition>(Session.Current.Connection.ConnectionString, mappedPropertyDefinition.AsQueryable(), currentProgressChangedAction);

                        ReportProgress(++currentIndex, 17);
                        if (IsStateActive())
                            return;

                        var regexps = oldConnection.Regexps.Select(item => item).ToList();

                        foreach (var item in regexps)
                        {
                            TableKey key = new TableKey(item.GetType().Name, item.Id);
                            guids.Add(key, Guid.NewGuid());
                        }

                        // Regexps are mapped now but written later, because FilterNewRegexps needs
                        // the mapped relations and rules as well.
                        var mappedRegexp = regexps.Select(mapper.MapRegexp).ToList();

                        ReportProgress(++currentIndex, 17);
                        if (IsStateActive())
                            return;

                        var regexpRelations = oldConnection.RegexpRelations.Select(item => item).ToList();
                        foreach (var item in regexpRelations)
                        {
                            TableKey key = new TableKey(item.GetType().Name, item.Id);
                            guids.Add(key, Guid.NewGuid());
                        }
                        // Relations are mapped after the regexp keys exist but are held back with
                        // the regexps until the rules are mapped.
                        var mappedRegexpRelation = regexpRelations.Select(mapper.MapRegexpRelation).ToList();

                        ReportProgress(++currentIndex, 17);
                        if (IsStateActive())
                            return;

                        var rules = oldConnection.Rules.Select(item => item).ToList();

                        foreach (var item in rules)
                        {
                            TableKey key = new TableKey(item.GetType().Name, item.Id);
                            guids.Add(key, Guid.NewGuid());
                        }
                        var mappedRules = rules.Select(mapper.MapRule).ToList();
                        // The filtered list replaces mappedRegexp, so only what it returns is
                        // copied. Regexps, their relations and the rules are then written in that
                        // order.
                        mappedRegexp = FilterNewRegexps(mappedRegexp, mappedRegexpRelation, mappedRules);
                        CopyEntitiesToDatabase<Regexp>(Session.Current.Connection.ConnectionString, mappedRegexp.AsQueryable(), currentProgressChangedAction);
                        CopyEntitiesToDatabase<RegexpRelation>(Session.Current.Connection.ConnectionString, mappedRegexpRelation.AsQueryable(), currentProgressChangedAction);
                        CopyEntitiesToDatabase<Rule>(Session.Current.Connection.ConnectionString, mappedRules.AsQueryable(), currentProgressChangedAction);

                        ReportProgress(++currentIndex, 17);
                        if (IsStateActive())
                            return;

                        var formats = oldConnection.Formats.Select(item => item).ToList();

                        foreach (var item in formats)
                        {
                            TableKey key = new TableKey(item.GetType().Name, item.Id);
                            guids.Add(key, Guid.NewGuid());
                        }
                        var mappedFormats = formats.Select(mapper.MapFormat).ToList();
                        // The new project came with the default format "General"; a 2.7 default
                        // takes its place, so the project keeps one default.
                        if (mappedFormats.Any(f => f.IsDefault))
                        {
                            // Done only when at least one migrated format is marked default. The
                            // change is submitted through the tracked target context before the
                            // copy, so the project does not end up with two defaults.
                            foreach (var format in dmConnection.Formats.Where(f => f.ProjectId == parameters.ProjectId && f.IsDefault))
                                format.IsDefault = false;
                            dmConnection.SubmitChanges();
                        }
                        CopyEntitiesToDatabase<Format>(Session.Current.Connection.ConnectionString, mappedFormats.AsQueryable(), currentProgressChangedAction);

                        ReportProgress(++currentIndex, 17);
                        if (IsStateActive())
                            return;

                        var outputColumns = oldConnection.OutputColumns.Select(item => item).ToList();
                        foreach (var item in outputColumns)
                        {
                            TableKey key = new TableKey(item.GetType().Name, item.Id);
                            guids.Add(key, Guid.NewGuid());
                        }
                        // Output columns are copied before output column rules, whose mapping runs
                        // after both the column keys and the rule keys are registered.
                        var mappedOutputColumns = outputColumns.Select(mapper.MapOutputColumn).ToList();
                        CopyEntitiesToDatabase<OutputColumn>(Session.Current.Connection.ConnectionString, mappedOutputColumns.AsQueryable(), currentProgressChangedAction);

                        ReportProgress(++currentIndex, 17);
                        if (IsStateActive())
                            return;

                        var outputColumnRules = oldConnection.OutputColumnRules.Select(item => item).ToList();

                        foreach (var item in outputColumnRules)
                        {
                            TableKey key = new TableKey(item.GetType().Name, item.Id);
                            guids.Add(key, Guid.NewGuid());
                        }

                        var mappedOutputColumnRules = outputColumnRules.Select(mapper.MapOutputColumnRule).ToList();
                        CopyEntitiesToDatabase<OutputColumnRule>(Session.Current.Connection.ConnectionString, mappedOutputColumnRules.AsQueryable(), currentProgressChangedAction);

                        ReportProgress(++currentIndex, 17);
                        if (IsStateActive())
                            return;
                    }


                    if (parameters.options.isHaveSourceData == true)
                    {
                        // The tracker shares the mapper and, further down, the per-data-set
                        // counter dictionary; it maps the product items later in this block.
                        DataSetTracker tracker = new DataSetTracker();
                        tracker.MapContext = mapper;

                        var dataSets = oldConnection.DataSets.Select(item => item).ToList();

                        foreach (var item in dataSets)
                        {
                            TableKey key = new TableKey(item.GetType().Name, item.Id);
                            guids.Add(key, Guid.NewGuid());
                        }

                        var mappedDataSets = dataSets.Select(mapper.MapDataSet).ToList();

                        // One counter per new data set Guid, each starting at 0. It is handed to
                        // the tracker before it is filled, which works because the tracker holds
                        // the same dictionary object.
                        var dataSetsIDs = new Dictionary<Guid, int>();
                        tracker.OrderCounters = dataSetsIDs;
                        foreach (var dataSet in mappedDataSets)
                        {
                            // ContainsKey guards Add against two mapped data sets with the same
                            // Id, which would otherwise throw.
                            if (!dataSetsIDs.ContainsKey(dataSet.Id))
                            {
                                dataSetsIDs.Add(dataSet.Id, 0);
                            }
                        }

                        CopyEntitiesToDatabase<DataSet>(Session.Current.Connection.ConnectionString, mappedDataSets.AsQueryable(), currentProgressChangedAction);

                        // Selections are built from the mapped data sets and inserted via LINQ to
                        // SQL only after the data sets are copied, so the data set rows already
                        // exist when SubmitChanges writes them.
                        var mappedDataSetSelections = mappedDataSets.Select(mapper.CreateDataSetSelection).ToList();
                        dmConnection.DataSetSelections.InsertAllOnSubmit(mappedDataSetSelections);

                        dmConnection.SubmitChanges();


                        ReportProgress(++currentIndex, 17);
                        if (IsStateActive())
                            return;

                        var masterData = oldConnection.MasterDatas.Select(item => item).ToList();

                        foreach (var item in masterData)
                        {
                            TableKey key = new TableKey(item.GetType().Name, item.Id);
                            guids.Add(key, Guid.NewGuid());
                        }
                        var mappedMasterData= masterData.Select(mapper.MapMasterData).ToList();
                        
                        // Master data is written after the data sets, and its keys are registered
                        // before the product items are mapped.
                        CopyEntitiesToDatabase<MasterData>(Session.Current.Connection.ConnectionString, mappedMasterData.AsQueryable(), currentProgressChangedAction);
                        ReportProgress(++currentIndex, 17);
                        if (IsStateActive())
                            return;

                        var productItems = oldConnection.ProductItems.Select(item => item).ToList();

                        foreach (var item in productItems)
                        {
                            TableKey key = new TableKey(item.GetType().Name, item.Id);
                            guids.Add(key, Guid.NewGuid());
                        }


                        List<ProductItem> mappedProductItems;
                        // Without the hierarchy flag, no definitions are migrated in this run, so
                        // the simple mapping is used; otherwise, the mapping that takes
                        // definitions is used.
                        if (parameters.options.isHaveHierarchy == false)
                            mappedProductItems = productItems.Select(tracker.ToProductItemSimple).ToList();
                        else
                            mappedProductItems = productItems.Select(tracker.ToProductItemWithDefinitions).ToList();
                        CopyEntitiesToDatabase<ProductItem>(Session.Current.Connection.ConnectionString, mappedProductItems.AsQueryable(), currentProgressChangedAction);
                        ReportProgress(++currentIndex, 17);
                        if (IsStateActive())
                            return;
                    }

                        // Reached only when both flags are set; in that case this is the 17th and
                        // last report.
                        if ((parameters.options.isHaveHierarchy == true) && (parameters.options.isHaveSourceData==true))
                        {
                            // The ToList before the mapper Select materializes the source rows, so
                            // MapProductItemDefinition runs in memory rather than inside the LINQ
                            // to SQL query. No keys are registered for this table.
                            var productItemDefinitions = oldConnection.ProductItemDefinitions.Select(item => item).ToList().Select(mapper.MapProductItemDefinition).ToList();
                            CopyEntitiesToDatabase<ProductItemDefinition>(Session.Current.Connection.ConnectionString, productItemDefinitions.AsQueryable(), currentProgressChangedAction);
                            ReportProgress(++currentIndex, 17);
                            if (IsStateActive())
                                return;
                        }

                    // These project-wide updates run after every copy, including when neither flag
                    // is set; an early return above skips all three.
                    DataContext.UpdateDefaultValueAfterImportProject(parameters.ProjectId);
                    DataContext.UpdateDefinitionCalculationFields(parameters.ProjectId);
                    DataContext.UpdateDataSetRowsCount(parameters.ProjectId);
                }
            }
            finally
            {
                // Only the source context is disposed here; the target context is closed by its
                // using block. An exception thrown in the try still propagates after this
                // disposal.
                oldConnection.Dispose();
            }
        }

    }
}
