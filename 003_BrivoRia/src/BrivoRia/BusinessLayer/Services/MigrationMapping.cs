/*
 * Converts rows of an older project database, read through the Storage.Migration types, into rows
 * of the current schema for one migration. EntityMapper holds the migration parameters and idMap,
 * which pairs each old table name and numeric id with the new Guid. Each Map method looks up its
 * ids there, so every referenced row must be registered before it is mapped. EntityMappings and
 * DataSetTracker use an EntityMapper for property definitions and product items, and
 * DataSetTracker also numbers items per data set in OrderCounters. Most rows that carry a project
 * take it from parameters.ProjectId, and their creator from the session user.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrivoRia.BusinessLayer.Entities;
using BrivoRia.Core.Common;
using BrivoRia.Core.Entities.Security;
using BrivoRia.Storage.MsSqlStorage;
using Old = BrivoRia.Storage.Migration;

namespace BrivoRia.BusinessLayer.Services
{
    /// <summary>
    /// Turns the rows of an older project database into rows of the current one: every old id is
    /// replaced by the Guid the migration registered for it in idMap under the old row's type name,
    /// and every row goes to the migration's project, created by the session user.
    /// </summary>
    internal sealed class EntityMapper
    {
        /// <summary>
        /// The migration's settings; only ProjectId is read here.
        /// </summary>
        public MigrationParameters parameters;
        /// <summary>
        /// Filled before mapping: the key is the old table name with the old id, and the value is
        /// the Guid the new row gets.
        /// </summary>
        public Dictionary<StorageService.TableKey, Guid> idMap;

        /// <summary>
        /// Used for ids that must exist: the indexer throws KeyNotFoundException when the pair was
        /// never registered.
        /// </summary>
        public Guid Key(string tableName, long id)
        {
            return idMap[new StorageService.TableKey(tableName, id)];
        }

        /// <summary>
        /// Used for optional references: a null id or an unregistered pair gives null, so a missing
        /// reference becomes no reference instead of an error.
        /// </summary>
        public Guid? Key(string tableName, long? id)
        {
            Guid key;
            if (id.HasValue && idMap.TryGetValue(new StorageService.TableKey(tableName, id.Value), out key))
                return key;
            return null;
        }

        /// <summary>
        /// Read on every call, so each row takes the user of the session at the time it is mapped.
        /// </summary>
        private static Guid UserId
        {
            get { return Session.Current.User.Id; }
        }

        public VocabularyWord MapVocabularyWord(Old.VocabularyWord item)
        {
            return new VocabularyWord
            {
                Id = Key("VocabularyWord", item.Id),
                Word = item.Word,
                Replacement = item.Replacement,
                Category = item.Category,
                Description = item.Description,
                ProjectId = parameters.ProjectId,
                CreatedBy = UserId
            };
        }

        /// <summary>
        /// The word reference goes through the VocabularyWord table key, so the parent word's id
        /// must be in idMap. A variation carries no project or creator of its own.
        /// </summary>
        public VocabularyWordVariation MapVocabularyWordVariation(Old.VocabularyWordVariation item)
        {
            return new VocabularyWordVariation
            {
                Id = Key("VocabularyWordVariation", item.Id),
                VocabularyWordId = Key("VocabularyWord", item.VocabularyWordId),
                Text = item.Text,
                WordCount = item.WordCount
            };
        }

        public VocabularyExclude MapVocabularyExclude(Old.VocabularyExclude item)
        {
            return new VocabularyExclude
            {
                Id = Key("VocabularyExclude", item.Id),
                Word = item.Word,
                ProjectId = parameters.ProjectId,
                CreatedBy = UserId
            };
        }

        public Property MapProperty(Old.Property item)
        {
            return new Property
            {
                Id = Key("Property", item.Id),
                Name = item.Name,
                Description = item.Description,
                ProjectId = parameters.ProjectId,
                CreatedBy = UserId
            };
        }

        /// <summary>
        /// Parent and child share the Definition table key, so a child can be mapped before its
        /// parent as long as both ids are in idMap.
        /// </summary>
        public Definition MapDefinition(Old.Definition item)
        {
            return new Definition
            {
                Id = Key("Definition", item.Id),
                ParentId = Key("Definition", item.ParentId),
                Name = item.Name,
                Description = item.Description,
                IsDeleted = item.IsDeleted,
                TotalWeight = item.TotalWeight,
                AttributeCount = item.AttributeCount,
                RequiredCount = item.RequiredCount,
                ProjectId = parameters.ProjectId,
                CreatedBy = UserId
            };
        }

        public Regexp MapRegexp(Old.Regexp item)
        {
            return new Regexp
            {
                Id = Key("Regexp", item.Id),
                Expression = item.Expression,
                MatchExample = item.MatchExample,
                CategoryName = item.CategoryName,
                ShowInUi = item.ShowInUi,
                UseForMatch = item.UseForMatch,
                Name = item.Name,
                Description = item.Description,
                ProjectId = parameters.ProjectId,
                CreatedBy = UserId
            };
        }

        /// <summary>
        /// Child and parent are both patterns, so both are looked up under the Regexp table key.
        /// </summary>
        public RegexpRelation MapRegexpRelation(Old.RegexpRelation item)
        {
            return new RegexpRelation
            {
                Id = Key("RegexpRelation", item.Id),
                ChildId = Key("Regexp", item.ChildId),
                ParentId = Key("Regexp", item.ParentId),
                IndexX = item.IndexX,
                IndexY = item.IndexY,
                Options = item.Options
            };
        }

        /// <summary>
        /// The rule's input is a word or, for a pattern or pattern-part rule, the pattern.
        /// </summary>
        public Rule MapRule(Old.Rule item)
        {
            // Only the VocabularyWord input type reads the VocabularyWord table key; every other
            // type, including values the enum does not name, is looked up under Regexp. For
            // example, an old rule of type VocabularyWord with InputId 12 gets the Guid filed as
            // (VocabularyWord, 12).
            string inputTable;
            switch ((InputTypes)item.Type)
            {
                case InputTypes.VocabularyWord:
                    inputTable = "VocabularyWord";
                    break;
                default:
                    inputTable = "Regexp";
                    break;
            }
            return new Rule
            {
                Id = Key("Rule", item.Id),
                DefinitionId = Key("Definition", item.DefinitionId),
                PropertyId = Key("Property", item.PropertyId),
                InputId = Key(inputTable, item.InputId),
                Type = item.Type,
                ProjectId = parameters.ProjectId,
                CreatedBy = UserId
            };
        }

        /// <summary>
        /// Unlike most rows here, a format takes no creator.
        /// </summary>
        public Format MapFormat(Old.Format item)
        {
            return new Format
            {
                Id = Key("Format", item.Id),
                Name = item.Name,
                Description = item.Description,
                IsDefault = item.IsDefault,
                ProjectId = parameters.ProjectId
            };
        }

        public OutputColumn MapOutputColumn(Old.OutputColumn item)
        {
            return new OutputColumn
            {
                Id = Key("OutputColumn", item.Id),
                Name = item.Name,
                FormatId = Key("Format", item.FormatId),
                Pos = item.Pos,
                Type = item.Type,
                ProjectId = parameters.ProjectId,
                CreatedBy = UserId
            };
        }

        public OutputColumnRule MapOutputColumnRule(Old.OutputColumnRule item)
        {
            return new OutputColumnRule
            {
                Id = Key("OutputColumnRule", item.Id),
                ColumnId = Key("OutputColumn", item.ColumnId),
                RuleId = Key("Rule", item.RuleId),
                Output = item.Output,
                Conversion = item.Conversion,
                CreatedBy = UserId
            };
        }

        /// <summary>
        /// The connection string, table name, creation date and row count are copied unchanged.
        /// </summary>
        public DataSet MapDataSet(Old.DataSet item)
        {
            return new DataSet
            {
                Id = Key("DataSet", item.Id),
                SourceType = item.SourceType,
                ConnString = item.ConnString,
                TableName = item.TableName,
                CreateDate = item.CreateDate,
                DataSetCaption = item.DataSetCaption,
                DataSetDescription = item.DataSetDescription,
                DataSetRows = item.DataSetRows,
                ProjectId = parameters.ProjectId,
                CreatedBy = UserId
            };
        }

        /// <summary>
        /// Nothing is read from idMap here: the selection gets a fresh Guid, and the data set
        /// passed in supplies both its data set id and its project.
        /// </summary>
        public DataSetSelection CreateDataSetSelection(DataSet dataSet)
        {
            return new DataSetSelection
            {
                Id = Guid.NewGuid(),
                DataSetId = dataSet.Id,
                ProjectId = dataSet.ProjectId
            };
        }

        public MasterData MapMasterData(Old.MasterData item)
        {
            return new MasterData
            {
                Id = Key("MasterData", item.Id),
                TableName = item.TableName,
                Fields = item.Fields,
                Data = item.Data,
                CreateDate = item.CreateDate,
                ProjectId = parameters.ProjectId,
                CreatedBy = UserId
            };
        }

        /// <summary>
        /// This row has no id of its own; it pairs a mapped product item with a mapped definition
        /// and keeps the score.
        /// </summary>
        public ProductItemDefinition MapProductItemDefinition(Old.ProductItemDefinition item)
        {
            return new ProductItemDefinition
            {
                ProductItemId = Key("ProductItem", item.ProductItemId),
                DefinitionId = Key("Definition", item.DefinitionId),
                Score = item.Score
            };
        }
    }

    /// <summary>
    /// Maps the property definitions, which take IsSpecial from their old property.
    /// </summary>
    internal sealed class EntityMappings
    {
        /// <summary>
        /// Supplies the idMap lookups for the new ids.
        /// </summary>
        public EntityMapper KeyMap;
        /// <summary>
        /// The old properties, searched by id to read IsSpecial.
        /// </summary>
        public List<Old.Property> SourceProperties;

        public PropertyDefinition ConvertPropertyDefinition(Old.PropertyDefinition item)
        {
            // A linear search runs on each call; an old property that is not in the list gives
            // IsSpecial false.
            var property = SourceProperties.FirstOrDefault(p => p.Id == item.PropertyId);
            return new PropertyDefinition
            {
                Id = KeyMap.Key("PropertyDefinition", item.Id),
                DefinitionId = KeyMap.Key("Definition", item.DefinitionId),
                PropertyId = KeyMap.Key("Property", item.PropertyId),
                Weight = item.Weight,
                IsRequired = item.IsRequired,
                IsVirtual = item.IsVirtual,
                IsInherited = item.IsInherited,
                IsExclude = item.IsExclude,
                DefaultValue = item.DefaultValue,
                IsSpecial = property != null && property.IsSpecial,
                CreatedBy = Session.Current.User.Id
            };
        }
    }

    /// <summary>
    /// Maps the product items, numbering them within their data set in the order they come.
    /// </summary>
    internal sealed class DataSetTracker
    {
        /// <summary>
        /// Supplies the idMap lookups and the migration's ProjectId.
        /// </summary>
        public EntityMapper MapContext;
        /// <summary>
        /// Holds the next order number per new data set Guid. It is shared by all calls, so the
        /// items of one data set are numbered in the order they are mapped.
        /// </summary>
        public Dictionary<Guid, int> OrderCounters;

        public ProductItem ToProductItemSimple(Old.ProductItem item)
        {
            var dataSetId = MapContext.Key("DataSet", item.DataSetId);
            int order;
            // TryGetValue leaves order at 0 for a data set not seen yet, so its first item gets
            // Order 0 and the counter becomes 1; the third item of that data set gets 2.
            OrderCounters.TryGetValue(dataSetId, out order);
            OrderCounters[dataSetId] = order + 1;
            return new ProductItem
            {
                Id = MapContext.Key("ProductItem", item.Id),
                Data = item.Data,
                Key = item.Key,
                DataSetId = dataSetId,
                Hyperlink = item.Hyperlink,
                PictureUrl = item.PictureUrl,
                Notes = item.Notes,
                OriginalRow = item.OriginalRow,
                Status = item.Status,
                ApproveBy = item.ApproveBy,
                ApproveDate = item.ApproveDate,
                OutputDataHash = item.OutputDataHash,
                ProjectId = MapContext.parameters.ProjectId,
                Order = order
            };
        }

        public ProductItem ToProductItemWithDefinitions(Old.ProductItem item)
        {
            // The plain item is built first, which also advances the data set's order counter, and
            // then the definition fields are added.
            var result = ToProductItemSimple(item);
            result.BestScore = item.BestScore;
            result.Definitions = item.Definitions;
            result.DefinitionCount = item.DefinitionCount;
            result.IsDefinitionActual = item.IsDefinitionActual;
            // The best, preferred and previous definitions are remapped through the Definition
            // table key.
            result.BestDefinitionId = MapContext.Key("Definition", item.BestDefinitionId);
            result.PrefferedDefinitionId = MapContext.Key("Definition", item.PrefferedDefinitionId);
            result.PrevDefinitionId = MapContext.Key("Definition", item.PrevDefinitionId);
            return result;
        }
    }
}
