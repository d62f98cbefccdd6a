/*
 * Defines the import-side pieces of the partial StorageService, a nested ImportItem and a nested
 * DM_Storage. ImportItem's accessor pairs read and write its Id, Message and DataItemOrder
 * members, so callers can use it as a generic labelled entity with an optional count. DM_Storage
 * is a set of typed row lists, one per storage table type, and its constructor starts each list
 * empty. The shown code does not fill the lists or read them back.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Linq;
using BrivoRia.BusinessLayer.Entities;
using BrivoRia.Core;
using BrivoRia.Core.DefinitionHierarchy;
using BrivoRia.Core.Entities.Data;
using BrivoRia.Core.Extensions;

namespace BrivoRia.BusinessLayer.Services
{
    public partial class StorageService : BaseService
    {
        /// <summary>
        /// One imported entity reduced to its id, its label and an optional count: the accessors
        /// below read and write Id, Message and DataItemOrder.
        /// </summary>
        public partial class ImportItem
        {
            /// <summary>
            /// Returns Id unchanged, with no lookup or conversion, so it always matches the last
            /// value given to SetEntityId or set on Id directly.
            /// </summary>
            public Guid GetEntityId()
            {
                return Id;
            }

            /// <summary>
            /// Writes straight to Id with no check, so duplicate or empty Guids are stored exactly
            /// as given.
            /// </summary>
            public void SetEntityId(Guid value)
            {
                Id = value;
            }

            /// <summary>
            /// The label is the Message member itself, so writing Message anywhere else changes
            /// what this returns.
            /// </summary>
            public string GetLabel()
            {
                return Message;
            }

            /// <summary>
            /// Assigns Message as given, so a null or empty label is stored without complaint.
            /// </summary>
            public void SetLabel(string value)
            {
                Message = value;
            }

            /// <summary>
            /// The count is DataItemOrder passed through as a nullable int, so null means no count
            /// was set, not zero.
            /// </summary>
            public int? GetCount()
            {
                return DataItemOrder;
            }

            /// <summary>
            /// Passing null clears the count, and any int, including a negative one, is stored
            /// unchanged.
            /// </summary>
            public void SetCount(int? value)
            {
                DataItemOrder = value;
            }
        }

        #region DM_Storage

        public partial class DM_Storage
        {
            /// <summary>
            /// Declared without an initializer, and the constructor below does not assign this
            /// field by name.
            /// </summary>
            private List<Storage.MsSqlStorage.ProductItem_Part> productItemPartStore;

            /// <summary>
            /// Each list holds the in-memory rows of one storage table type. The setters are
            /// public, so a caller can swap in another list or set one to null after construction,
            /// and code reading these lists may then meet null.
            /// </summary>
            public List<Storage.MsSqlStorage.ProjectUser> ProjectsUser { get; set; }
            public List<Storage.MsSqlStorage.Project> Projects { get; set; }
            public List<Storage.MsSqlStorage.PropertyDefinition> PropertyDefinitions { get; set; }
            public List<Storage.MsSqlStorage.PropertyDefinitionRelation> PropertyDefinitionRelations { get; set; }
            public List<Storage.MsSqlStorage.Property> Properties { get; set; }
            public List<Storage.MsSqlStorage.Definition> Definitions { get; set; }
            public List<Storage.MsSqlStorage.VocabularyWord> VocabularyWords { get; set; }
            public List<Storage.MsSqlStorage.VocabularyWordVariation> VocabularyWordVariations { get; set; }
            public List<Storage.MsSqlStorage.Regexp> Regexps { get; set; }
            public List<Storage.MsSqlStorage.RegexpRelation> RegexpRelations { get; set; }
            public List<Storage.MsSqlStorage.VocabularyExclude> VocabularyExcludes { get; set; }
            public List<Storage.MsSqlStorage.Rule> Rules { get; set; }
            public List<Storage.MsSqlStorage.DataSet> DataSets { get; set; }
            public List<Storage.MsSqlStorage.DataSetSelection> DataSetSelections { get; set; }
            public List<Storage.MsSqlStorage.Folder> Folders { get; set; }
            public List<Storage.MsSqlStorage.DataSetFolder> DataSetFolders { get; set; }
            public List<Storage.MsSqlStorage.ProductItem> ProductItems { get; set; }
            public List<Storage.MsSqlStorage.ProductItemDefinition> ProductItemDefinitions { get; set; }
            public List<Storage.MsSqlStorage.ProjectSetting> ProjectSettings { get; set; }
            public List<Storage.MsSqlStorage.OutputColumn> OutputColumns { get; set; }
            public List<Storage.MsSqlStorage.OutputColumnRule> OutputColumnRules { get; set; }
            public List<Storage.MsSqlStorage.OutputColumn_Description> OutputColumnDescriptions { get; set; }
            public List<Storage.MsSqlStorage.MasterData> MasterDatas { get; set; }
            public List<Storage.MsSqlStorage.Format> Formats { get; set; }
            public List<Storage.MsSqlStorage.Format_Definition> FormatDefinitions { get; set; }
            public List<Storage.MsSqlStorage.OutputData> OutputDatas { get; set; }
            public List<Storage.MsSqlStorage.OutputDataColumn> OutputDataColumns { get; set; }
            public List<Storage.MsSqlStorage.ProductItem_ImportField> ProductItemImportFields { get; set; }
            /// <summary>
            /// Creates every list declared here as a new empty list, so a fresh DM_Storage holds no
            /// rows, and callers can Add to or enumerate any list without a null check. Each
            /// instance gets its own lists, so two DM_Storage objects never share rows through
            /// construction.
            /// </summary>
            public DM_Storage()
            {
                Projects = new List<Storage.MsSqlStorage.Project>();
                PropertyDefinitions = new List<Storage.MsSqlStorage.PropertyDefinition>();
                PropertyDefinitionRelations = new List<Storage.MsSqlStorage.PropertyDefinitionRelation>();
                Properties = new List<Storage.MsSqlStorage.Property>();
                Definitions = new List<Storage.MsSqlStorage.Definition>();
                VocabularyWords = new List<Storage.MsSqlStorage.VocabularyWord>();
                VocabularyWordVariations = new List<Storage.MsSqlStorage.VocabularyWordVariation>();
                Regexps = new List<Storage.MsSqlStorage.Regexp>();
                RegexpRelations = new List<Storage.MsSqlStorage.RegexpRelation>();
                VocabularyExcludes = new List<Storage.MsSqlStorage.VocabularyExclude>();
                Rules = new List<Storage.MsSqlStorage.Rule>();
                DataSets = new List<Storage.MsSqlStorage.DataSet>();
                DataSetSelections = new List<Storage.MsSqlStorage.DataSetSelection>();
                Folders = new List<Storage.MsSqlStorage.Folder>();
                DataSetFolders = new List<Storage.MsSqlStorage.DataSetFolder>();
                ProductItems = new List<Storage.MsSqlStorage.ProductItem>();
                ProductItemDefinitions = new List<Storage.MsSqlStorage.ProductItemDefinition>();
                ProjectSettings = new List<Storage.MsSqlStorage.ProjectSetting>();
                // The assignments do not follow the declaration order, for example
                // OutputColumnRules comes before OutputColumns. Order has no effect because each
                // assignment stands on its own.
                OutputColumnRules = new List<Storage.MsSqlStorage.OutputColumnRule>();
                OutputColumns = new List<Storage.MsSqlStorage.OutputColumn>();
                OutputColumnDescriptions = new List<Storage.MsSqlStorage.OutputColumn_Description>();
                MasterDatas = new List<Storage.MsSqlStorage.MasterData>();
                ProjectsUser = new List<Storage.MsSqlStorage.ProjectUser>();
                Formats = new List<Storage.MsSqlStorage.Format>();
                FormatDefinitions = new List<Storage.MsSqlStorage.Format_Definition>();
                OutputDatas = new List<Storage.MsSqlStorage.OutputData>();
                OutputDataColumns = new List<Storage.MsSqlStorage.OutputDataColumn>();
                ProductItemImportFields = new List<Storage.MsSqlStorage.ProductItem_ImportField>();
                // Item parts also start as an empty list, like the tables above.
                ProductItemParts = new List<Storage.MsSqlStorage.ProductItem_Part>();
            }
        }

        #endregion
    }
}
