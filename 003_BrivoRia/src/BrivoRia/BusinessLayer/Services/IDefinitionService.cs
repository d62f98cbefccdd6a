/*
 * Declares the service contracts a caller uses for definitions and their properties, output
 * columns and formats, projects, patterns, rules, users, statistics and storage. All eight
 * interfaces extend IDisposable, so an instance should be released with using or Dispose once a
 * call sequence ends. The contracts connect through shared types. GenerateHierarchy returns the
 * same SortedDictionary<string, IHierarchyNode> that SaveGeneretedHierarchy accepts.
 * GetDefinitionsInfo returns the Dictionary<Guid, CategoryInfo> that GetRulesDictionary takes.
 * Rule lists from IRulesService feed GetRegexpTreeForParentRegexp. GetMaxNestingLevel returns the
 * short that GetItemCategoryColumns expects. Nearly every entity is addressed by a Guid.
 */
using System;
using System.Data;
using System.Windows.Forms;
using BrivoRia.Core;
using BrivoRia.Core.Common;
using BrivoRia.Core.Entities;
using BrivoRia.Core.Entities.Data;
using BrivoRia.Core.Helpers;
using BrivoRia.Core.Utils.Attributes;
using BrivoRia.Storage.MsSqlStorage;
using System.Collections.Generic;
using BrivoRia.Core.Entities.Security;
using BrivoRia.Storage;
using BrivoRia.Core.Utils.Attributes.Sorting;
using BrivoRia.Core.DefinitionHierarchy;
using System.Linq;
using BrivoRia.Storage.Entities;
using System.Transactions;
using BrivoRia.BusinessLayer.RegularExpression;
using BrivoRia.BusinessLayer.Entities;
using BrivoRia.Core.DataStorage;
using BrivoRia.Core.Trees;
using BrivoRia.Core.Dictionary;
using Format = BrivoRia.Core.Entities.Data.Format;
using OutputColumnRule = BrivoRia.Storage.MsSqlStorage.OutputColumnRule;
using Project = BrivoRia.Core.Entities.Security.Project;
using Rule = BrivoRia.Storage.MsSqlStorage.Rule;
using Variable = BrivoRia.Core.Entities.Variable;

namespace BrivoRia.BusinessLayer.Services
{
    /// <summary>
    /// Inherits its basic entity operations from IBaseService with Definition as the entity and
    /// Guid as the key, and adds the definition, property, scoring and hierarchy operations below.
    /// </summary>
    public interface IDefinitionService : IBaseService<Definition, Guid>, IDisposable
    {
        /// <summary>
        /// Returns one BusinessList of RawData rows shaped by the paging and sorting carried in
        /// ListAttributes.
        /// </summary>
        BusinessList<RawData> List(ListAttributes listAttributes);

        /// <summary>
        /// Both conflict lookups return an int position rather than an id, computed from a page
        /// boundary and a SortFieldCollection. Pass the same dataSetIds and sort used for the
        /// listed page so the returned position and the page indexes refer to one ordering.
        /// </summary>
        int GetIndexOfNextConflict(List<Guid> dataSetIds, int pageEndIndex, SortFieldCollection sort);
        int GetIndexOfPrevConflict(List<Guid> dataSetIds, int pageStartIndex, SortFieldCollection sort);

        List<Definition> GetAllDefinitions();
        Definition GetDefinition(Guid definitionId);
        int GetSubnodesCount(Guid definitionId);
        /// <summary>
        /// isLocked defaults to false, so a plain call adds an unlocked definition. The new
        /// definition's Guid is returned.
        /// </summary>
        Guid AddDefinition(Definition definition, bool isLocked = false);
        void UpdateDefinition(Definition definition);
        void DeleteDefinition(Guid definitionId);

        /// <summary>
        /// Scoped to one format. Each string key maps to an array of strings rather than a single
        /// path.
        /// </summary>
        Dictionary<string, string[]> GetDefinitionPaths(Guid formatId);
        Dictionary<Guid, CategoryInfo> GetDefinitionsInfo();


        List<HierarchyTreeListItem> GetPropertyDefinitionList();

        CategoryInfo GetDefinitionInfo(Guid definitionId);
        void UpdatePropDefRelation(Guid oldProperyId, Guid newPropertyId, Guid definitionId);
        void UpdateRuleForPropDef(Guid oldProperyId, Guid newPropertyId, Guid definitionId);
        /// <summary>
        /// Five bool flags follow the weight in a fixed order. The compiler cannot catch two
        /// swapped arguments of the same type, so named arguments are the careful way to call this.
        /// </summary>
        void AddPropDefRelation(Guid propId, Guid defId, int weight, bool isRequaered, bool isVirtual, bool isInherited, bool isExclude);
        /// <summary>
        /// Both filters are optional and default to null, so a call with no arguments asks for the
        /// whole hierarchy without a keyword.
        /// </summary>
        List<HierarchyTreeListItem> GetPropDefHierarchy(string searchKeyword = null, Guid? rootDefinitionId = null);
        List<HierarchyTreeListItem> GetDefinitionFilter(string searchKeyword = null, Guid? rootDefinitionId = null);
        List<PropertyInfo> GetPropertyListForDefinition(Guid definitionId);
        List<PropertyInfo> GetDefinitionListForProperty(Guid properyId);
        /// <summary>
        /// Overloaded: one looks the property up by name within a definition, the other by the two
        /// Guids.
        /// </summary>
        PropertyInfo GetPropertyInfo(Guid definitionId, string propName);        
        PropertyInfo GetPropertyInfo(Guid defId, Guid propId);
        DefinitionItem FindDefinitionWithVirtualProperty(Guid parentId, Guid propertyId);
        List<DefinitionItem> GetLeafDefinitions();
        List<DefinitionItem> GetLeafDefinitions(Guid definitionId);
        List<DefinitionItem> GetAllSubdefinitions(Guid definitionId, Guid propertyId);
        List<Guid> GetChildDefinitionsForPropertyDefinition(Guid definitionId, Guid propertyId);
        void RemovePropDefRelation(Guid propId, Guid defId);
        /// <summary>
        /// Takes only a property name and returns a single Definition.
        /// </summary>
        Definition GetDefinitionForSpecialProperty(string propName);
        /// <summary>
        /// Adds format links for a set of definition ids, with two flags: allDefinitions and
        /// checkedDefinition.
        /// </summary>
        void AddFormatDefinition(Guid formatId, IEnumerable<Guid> definitionsId, bool allDefinitions, bool checkedDefinition);
        List<Guid> GetSelectedDefinitions(Guid formatId);
        void SetAttributeAsNotInherited(Guid propertyId, Guid definitionId);
        List<Property> GetOrdinaryProperties();
        Property GetPropertyById(Guid propertyId);
        Property GetPropertyByName(string propertyName);
        /// <summary>
        /// Only the property, definitionId and order are required. Weight defaults to 1, the three
        /// flags default to false, and vocabularyWords and defaultValue default to null. The new
        /// property's Guid is returned.
        /// </summary>
        Guid AddProperty(Property property, Guid definitionId, int order, int weight = 1, bool isRequired = false, bool isExclude = false, bool isLocked = false, List<string> vocabularyWords = null, string defaultValue = null);
        /// <summary>
        /// Takes both the old and the new definition id, so it can be called with a property that
        /// moves between definitions. minValue and maxValue are nullable, so either bound may be
        /// passed as null.
        /// </summary>
        void UpdateProperty(Property property, Guid oldDefinitionId, Guid newDefinitionId, int weight, bool isRequired, bool isExclude, bool updateChildProperties, string attributeDefaultValue, double? minValue, double? maxValue, bool isDisabled, string searchOrderInfo);
        Guid AddAttribute(Property attribute);
        void UpdateAttribute(Property attribute);
        void DeleteProperty(Guid propertyId, Guid definitionId);
        /// <summary>
        /// Source and destination are each given as a property id plus a definition id.
        /// </summary>
        void CopyProperty(Guid sourcePropertyId, Guid destPropertyId, Guid sourceDefinitionId, Guid destDefinitionId);

        bool IsRulesForSpecialPropertyExists();
        void DeleteRulesForSpecialProperties();
        /// <summary>
        /// The returned tree is the type that IStorageService.SaveGeneretedHierarchy accepts as
        /// definitionTree.
        /// </summary>
        SortedDictionary<string, IHierarchyNode> GenerateHierarchy(DataSource dataSource, List<SourceElement> gridSource);

        void ReleasePropertyDefinitionLocks();

        List<AttributeDefaultValue> GetAttributeDefaultValues(Guid formatId);

        void UpdatePropertyDefinbitionDependents(Guid propertyDefinitionId, List<Guid> dependentAttributes);

        /// <summary>
        /// Overloaded with the Guid version further down: this one scores a raw string, the other
        /// scores a stored product item.
        /// </summary>
        List<DefinitionScore> GetDefinitionScores(string strForAnalyse);

        /// <summary>
        /// bestDefinitionId and bestScore may be null when an item has no best match.
        /// galbeRelBestScore is a non-nullable decimal, so it always carries a value.
        /// </summary>
        RawData UpdateDefinitionScoreForItem(Guid productItemId, Guid? bestDefinitionId, Int32? bestScore, List<CategoryScore> productDefinitions, decimal galbeRelBestScore);
        /// <summary>
        /// Batch forms that take many RawData rows per call. The single-item form above returns one
        /// RawData.
        /// </summary>
        void UpdateDefinitionScoreForItems(List<RawData> updateRows);
        void UpdateCategoryScoreForItems(List<RawData> updateRows);

        List<DefinitionScore> GetDefinitionScores(Guid productItemId);

        List<PropertyItem> GetAllProperties();

        /// <summary>
        /// Nested map from Guid to Guid to PropertyInfo. definitionId defaults to null, so it can
        /// be omitted.
        /// </summary>
        Dictionary<Guid, Dictionary<Guid, PropertyInfo>> GetAllPropertyInfo(Guid? definitionId = null);

        List<PropertyItem> GetNonSpecialProperties();

        /// <summary>
        /// Takes a list of RawData and returns a list of RawData.
        /// </summary>
        List<RawData> MarkProcessedProductItems(List<RawData> rawDatas);

        void UpdateDefinitionCalculationFields(Guid projectId);

        /// <summary>
        /// Overloaded with the next method, which adds a nullable definitionId that may be passed
        /// as null.
        /// </summary>
        void NormalizeHierarchy(Guid propertyId);

        void NormalizeHierarchy(Guid? definitionId, Guid propertyId);

        void NormalizeInheritance(Guid definitionId, Guid propertyId);

        /// <summary>
        /// definitionId is nullable here, while RemovePrefferedDefinition is a separate method that
        /// takes only the item id.
        /// </summary>
        void SetPrefferedDefinition(Guid productItemId, Guid? definitionId);

        void RemovePrefferedDefinition(Guid productItemId);
        void UpdateProductItemStatus(Guid productItemId, int status);

        bool IsRulesForPropertyDefinitionExists(Guid propertyId, Guid definitionId);

        void DeleteAllDefinitions(Guid projectId);

        int GetSelectedSources();

        void ChangeDefinitionDisabledState(Guid definitionId, bool isDisabled);
        List<DefinitionScoringInfo> GetDefinitionStatistic();

        HierarchyTreeListItem GetDefinitionHierarchyForStandard(Guid standardId);

        void UpdateMatchingLog(int matchedRowsCount, int nonMatchedRowsCount, int badMatchedRowsCount);

        void UpdateMatchingLogForDataSource(DateTime recordingTime, Guid dataSetId, Dictionary<Guid, ProcessedStatistic> processedStatistic);

        /// <summary>
        /// Three of the identifying ids are nullable, so a caller passes null for any that is not
        /// known. updateBestDefinition must be given explicitly, and returnMatches defaults to
        /// false.
        /// </summary>
        ProductItemBestDefinition GetBestDefinition(Guid productItemId, Guid? prefferedDefinitionId, Guid? currentDefinitionId, Guid? formatId, List<ProductDefinitionScore> appliedPatterns, bool updateBestDefinition, bool returnMatches = false);
        HierarchyTreeListItem GetHierarchyForDefinition(Guid? definitionId);
        List<DefinitionNode> GetChildHierarchyForDefinition(Guid? definitionId);

        /// <summary>
        /// Single-pair form with nullable score and treshold. The overload below takes an IList of
        /// PropertyInfo for a batch.
        /// </summary>
        void UpdatePropertiesForStandardization(Guid definitionId, Guid propertyId, double? score, double? treshold, bool isPrimary, bool isIgnoreEmptyValue);

        void UpdatePropertiesForStandardization(IList<PropertyInfo> propertyInfos);

        /// <summary>
        /// Returns a short, the same type that IOutputColumnService.GetItemCategoryColumns takes as
        /// maxNestingLevel.
        /// </summary>
        short GetMaxNestingLevel();
    }

    /// <summary>
    /// Contract for output columns, their rules and conversions, formats, standards and approval
    /// output.
    /// </summary>
    public interface IOutputColumnService : IDisposable
    {
        void SetOutputFormat(Guid outputColumnId, Guid ruleId, string formatExpression, string conversion);
        /// <summary>
        /// Same shape as SetOutputFormat but with an extra formatId argument.
        /// </summary>
        void SetOutputFormatForRegexpOrWord(Guid outputColumnId, Guid ruleId, Guid formatId, string formatExpression, string conversion);
        /// <summary>
        /// OutputColumnRule here is the storage-layer type selected by the alias in the using
        /// block. One overload filters by item, definitions, column and format; the other filters
        /// by format and input type.
        /// </summary>
        List<OutputColumnRule> GetOutputColumnRules(Guid itemId, List<Guid> definitionIds, Guid columnId, Guid currentFormatId);
        List<OutputColumnRule> GetOutputColumnRules(Guid formatId, Core.Common.InputTypes regularExpression);

        void ResetColumns(Guid currentFormatId);

        void RemoveEmptyColumns(Guid currentFormatId);
        /// <summary>
        /// Hierarchy results are SortedDictionary instances keyed by string, so callers enumerate
        /// them in ordinal key order.
        /// </summary>
        SortedDictionary<string, ColumnNode> GetOutputColumnsHierarchy(List<Guid> definitionIds);

        SortedDictionary<string, ColumnNode> GetOutputColumnsHierarchyForFormat(Guid formatId);

        SortedDictionary<string, ColumnNode> GetOutputColumnsForFormat(Guid formatId);

        List<IHierarchyNode> GetPropertiesForColumn(Guid formatId, Guid? columnId, ColumnNode columnNode);

        List<IHierarchyNode> GetRulesForProperty(Guid formatId, Guid? columnId, PropertyNode propertyNode);

        List<string> GetColumNamesForStandardByCategory(Guid standardId, string categoryPath);

        List<string> GetConversionsForColumn(string columnName, List<Guid> definitionsIds, Guid currentFormatId, Guid? ruleId = null);

        /// <summary>
        /// Fully qualified because two types named OutputColumn are in scope through the imported
        /// namespaces, and an unqualified name would be ambiguous. columnType defaults to
        /// AttributeColumn.
        /// </summary>
        BrivoRia.Core.Entities.Data.OutputColumn AddOutputColumn(string columnName, Guid currentFormatId, OutputColumnType columnType = OutputColumnType.AttributeColumn);
        void RemoveColumn(Guid columnId, Guid currentFormatId);

        List<OutputColumnForDescription> GetOutputColumnsForDescription(Guid formatId, bool onlySelected, OutputColumnType columnType);

        /// <summary>
        /// Takes the nesting depth as an argument; IDefinitionService.GetMaxNestingLevel supplies a
        /// value of the matching type.
        /// </summary>
        List<OutputColumnForDescription> GetItemCategoryColumns(Guid formatId, short maxNestingLevel);
        void SaveOutputColumnsForDescription(Guid formatId, List<OutputColumnForDescription> columns);

        void RemoveProperty(Guid columnId, Guid propertyId, Guid currentFormatId);

        void RenameColumn(string columnName, string oldName, Guid currentFormatID);

        /// <summary>
        /// Both setters take the previous column name and an isCopyAction flag. The regexp-part
        /// form also takes a relationId.
        /// </summary>
        void SetOutputColumnForRegexpPart(string columnName, string oldColumnName, IEnumerable<RuleData> rules,
            bool isCopyAction, Guid relationId, Guid currentFormat);

        void SetOutputColumn(string columnName, string oldColumnName, IEnumerable<RuleData> rules,
            bool isCopyAction, Guid currentFormat);

        void UpdateConversion(string column, List<Guid> definitionsIds, Guid currentFormatId, string conversion);

        /// <summary>
        /// Groups RuleData lists under string keys for one format.
        /// </summary>
        Dictionary<string, List<RuleData>> GetNotAssignedRules(Guid formatId);

        /// <summary>
        /// Returns the storage-layer OutputColumn, unlike AddOutputColumn, which returns the Core
        /// entity of the same simple name.
        /// </summary>
        BrivoRia.Storage.MsSqlStorage.OutputColumn GetOutputColumnByName(string columnName);

        /// <summary>
        /// The seven arguments identify the item, its type, both columns, its rule and its
        /// property. isCopyAction selects copying over moving.
        /// </summary>
        void MoveItemToAnotherColumn(NodeType itemType, Guid sourceColumnId, Guid destColumnId, Guid ruleId, Guid propertyId, bool isCopyAction, Guid itemId);

        bool HasReqularExpression(IHierarchyNode nodeUnderMouse);

        bool IsOutputColumnsExists(Guid formatId);

        List<GalbeRelMatching.MatchingAttribute> GetAttributesForCategory(string categoryName);
        
        Dictionary<string, List<GalbeRelMatching.MatchingAttribute>> GetAttributesForCategories();

        void UpdateAttributesForCategory(string categoryName, List<GalbeRelMatching.MatchingAttribute> attributesToUpdate);
        /// <summary>
        /// doProgressStep defaults to null, so callers without progress reporting can omit it. It
        /// is a Func&lt;bool&gt;, so each call hands back a bool to the implementation.
        /// </summary>
        void ApproveToOutput(Dictionary<RawData, DataTable> data, Func<bool> doProgressStep = null);

        void SaveMatchedAttributes(Dictionary<RawData, DataTable> data, Func<bool> doProgressStep = null);

        OutputTable GetMatchedAttributesDataTable(Guid bestDefinitionId, string innerIdColumnName);

        OutputTable GetApprovedProductsDataTable(string innerIdColumnName);

        /// <summary>
        /// AddFormat returns the created Format. CloneFormat takes both the old and the new format
        /// id from the caller.
        /// </summary>
        Format AddFormat(string name, string description);

        void EditFormat(Format format);

        void CloneFormat(Guid oldFormatId, Guid newFormatId);

        void RemoveFormat(Guid formatId);

        /// <summary>
        /// Returns a Guid. The standard-related methods that follow take Guid ids named
        /// outputStandardId or standardId.
        /// </summary>
        Guid BeginStandardization(Guid formatId);

        void SaveStandards(Guid outputStandardId, DataTable data);

        void DeleteStandard(Guid standardId);

        OutputTable GetStandardizationList(Guid standardId);

        DataTable GetStandardizationDataTable(Guid standardId);

        Dictionary<string, HashSet<string>> GetStandardizationColumnsByCategory(Guid standardId);

        Dictionary<string, List<string>> GetColumnsForCategories(Guid standardId);

        List<StandardizationHistoryInfo> GetOutputStandards();

        List<GalbeRelMatching.MatchingAttribute> ImportAttributeCharacteristicsForMatching(Guid standardId);
    }
    /// <summary>
    /// Contract for projects. Deleting, purging and restoring are three separate operations on a
    /// project id.
    /// </summary>
    public interface IProjectService : IDisposable
    {
        List<Project> GetAvailableProjects();
        Project GetById(Guid projectId);
        Guid AddProject(string name, string description);
        void DeleteProject(Guid projectId);
        void PurgeProject(Guid projectId);
        Project GetProjectByName(string projectName);
        void UpdateProject(Project project);
        void RestoreProject(Guid projectId);
        bool IsVocabularyBuiltForProject();
        void UpdateProjectState(ProjectState state);
        /// <summary>
        /// Returns a string for one project id.
        /// </summary>
        string GetProjectRuleHash(Guid projectId);

    }

    /// <summary>
    /// Like IDefinitionService, inherits its basic operations from IBaseService with Regexp as the
    /// entity and Guid as the key.
    /// </summary>
    public interface IRegexpService : IBaseService<Regexp, Guid>, IDisposable
    {
        List<RegexpItem> GetRegexpList(Guid definitionId, Guid propertyId);
        /// <summary>
        /// Overloaded: the second form also takes an explicit projectId.
        /// </summary>
        Regexp GetRegexpByName(string regexpName);
        Regexp GetRegexpByName(string regexpName, Guid projectId);
        Regexp GetRegexpById(Guid regexpId);
        bool ExistsAnotherRegexpWithName(string regexpName, Guid currentId);
        void MakeSystemRegexp(Guid regexpId, string regexpName);
        List<Regexp> GetAllRegexpes();
        RegexpTree GetRegexpTreeForParentRegexp(Guid regexpId);
        /// <summary>
        /// Overloaded removal: by regexp id with no result, or by an int index under a parent
        /// regexp, returning a bool.
        /// </summary>
        void RemoveRegexp(Guid regexpId);
        List<Regexp> GetVisibleRegexpList(Guid excludeRegexpId);
        bool RemoveRegexp(int indexXRegexp, Guid parentRegexpId);
        /// <summary>
        /// updateParent defaults to true, so it must be passed as false explicitly to opt out.
        /// </summary>
        void UpdateRegexpWithRelations(Regexp regexp, List<RegexpRelationItem> relations, bool updateParent = true);
        IEnumerable<DefinitionItem> GetDefinitionsAssociatedWithRegexp(Guid regexpId);
        List<RegexpItem> GetRegexpsForInput(string input);
        Dictionary<Guid, RegexpTree> GetRegexpTrees();
        List<RegexpRelationItem> GetAllRegexpRelations();
        List<RegexpRelationItem> GetRegexpRelationsByParentId(Guid parentId);
        Dictionary<Guid, List<RegexpRelationItem>> GetRegexpRelations(List<Guid> definitionIds);
        List<RegexpRelationItem> GetRegexpRelations(Guid parentId);
        void AddRegexpRelations(Regexp pattern, IEnumerable<RegexpRelationItem> relations);
        List<Variable> GetVariables(List<Guid> regexpRelations);

        List<Variable> GetVariablesByParentId(Guid regexpId);

        Dictionary<Guid, List<Variable>> GetVariablesForAllParentIds();

        bool IsRegexpHasChilds(Guid regexpId);

        List<RegexpRelation> GetRegexpRelationsByParentRegexp(Guid regexpId);

        List<Regexp> GetProjectRegexps(Guid regexpId);

        Guid CopyToProject(Guid sourceRegexpId, string patternName, Guid projectId);

        /// <summary>
        /// categoryName defaults to null and comes after the isAllCategories flag.
        /// </summary>
        BusinessList<BusinessLayer.Entities.PatternListItem> GetPatternsByCategory(ListAttributes listAttributes,
            bool isAllCategories, string categoryName = null);

        List<BusinessLayer.Entities.PatternCategory> GetPatternCategories();

        /// <summary>
        /// Overload of the single-id method that takes StandardizationRule lists, such as those
        /// returned by IRulesService, and returns one tree per Guid key.
        /// </summary>
        Dictionary<Guid, RegexpTree> GetRegexpTreeForParentRegexp(List<StandardizationRule> regexpRules);

        List<Regexp> LoadPatterns();

        List<Regexp> GetRegexpForTestAttributeValues();

        HashSet<string> GetAllRegexpNames();
    }

    /// <summary>
    /// Contract for rules that tie definitions and properties to inputs, and for producing rule
    /// sets for standardization and approval.
    /// </summary>
    public interface IRulesService : IDisposable
    {
        List<RuleData> GetRuleDataForDefinitions(List<Guid> definitionsIds);
        /// <summary>
        /// Returns void, so its results reach the caller only through the three dictionaries passed
        /// in, which the caller creates before the call.
        /// </summary>
        void FillRulesForColumns(Guid formatId, Dictionary<string, Column2Output> ruleColumnDict, 
            Dictionary<Guid, List<Column2Output>> ruleDict, Dictionary<Guid, List<Column2Output>> columnsGroupedByColumn);
        void AddRule(Rule rule);
        /// <summary>
        /// Removal identifies a rule by definition, property, item id and item type. CreateRule
        /// below takes the same kind of four-part key.
        /// </summary>
        void RemoveRule(Guid definitionId, Guid propertyId, Guid itemId, Core.Common.InputTypes itemType);

        void CreateRule(Guid definitionId, Guid propertyId, Guid inputId, Core.Common.InputTypes inputType);

        void CopyRulesFromPropertyDefinition(Guid sourcePropertyId, Guid sourceDefinitionId, List<Guid> newDefinitionIds, List<Rule> parentRules);

        void AddRulesForDefinitions(DataTable definitions, DataTable rules);

        void AddExistingRegexp(Guid propertyId, Guid definitionId, List<Guid> regexpsToAddIds, List<Guid> regexpsToRemoveIds);
        void RemoveVocabularyWords(DataTable definitions, Guid propertyId, Guid itemId);
        /// <summary>
        /// itemId is nullable here, unlike in RemoveVocabularyWords, so a caller may pass null.
        /// </summary>
        void RemoveRulesForDefinitions(DataTable definitions, Guid propertyId, Guid? itemId, Core.Common.InputTypes itemType);

        void SetUpdateRuleTrigger(bool enable);
        List<Rule> GetRulesByPropertyAndDefinition(Guid definitionId, Guid propertyId);

        List<Rule> GetRulesByPropertyDefinitionInputIdAndType(Guid definitionId, Guid propertyId, Guid inputId, Core.Common.InputTypes type);

        void EnableOrDisableRule(DataTable definitions, Guid propertyId, Guid inputId, Core.Common.InputTypes inputType, bool isDisabled);

        /// <summary>
        /// Each definitionId or definitionIds filter defaults to null, so it may be omitted.
        /// </summary>
        List<StandardizationRule> GetRegexpRules(Guid? definitionId = null);

        List<StandardizationRule> GetExactRules(Guid? definitionId = null);
        List<StandardizationRule> GetSpecialRules(List<Guid> definitionIds = null);
        List<StandardizationRule> GetSpecialRulesForFormat(Guid? formatId);

        /// <summary>
        /// Standardization variants take a nullable formatId plus an isUseAllRules flag. Approval
        /// variants take a list of definition ids instead.
        /// </summary>
        List<StandardizationRule> GetExactRulesForStandardization(Guid? formatId, bool isUseAllRules);
        List<StandardizationRule> GetExactRulesForApproval(List<Guid> definitionIds);

        List<StandardizationRule> GetRegexpRulesForStandardization(Guid? formatId, bool isUseAllRules);
        List<StandardizationRule> GetRegexpRulesForApproval(List<Guid> definitionIds);

        /// <summary>
        /// definitionsInfo has the type returned by IDefinitionService.GetDefinitionsInfo. makeHash
        /// is passed as a flag.
        /// </summary>
        Dictionary<string, RulesElementForDictionary> GetRulesDictionary(List<StandardizationRule> rulesForAnalyze,
            Dictionary<Guid, CategoryInfo> definitionsInfo, bool makeHash);
    }

    /// <summary>
    /// Contract for logins, users, project membership and UI access.
    /// </summary>
    public interface ISecurityService : IDisposable
    {
        /// <summary>
        /// Returns void and receives the Session object to act on.
        /// </summary>
        void Login(string login, string password, Session session);
        bool IsAnyUserExists();
        void UpdateUserPassword(Guid userId, string oldPassword, string password);
        void UpdateUser(UserInfo user);
        Guid AddUser(UserInfo user, string password);
        void AddProjectUser(Guid userId, Guid projectId);
        bool IsCurrentUserHasAccessToProject(Guid projectId);
        void DeleteUser(Guid userId);
        void DeleteProjectUser(Guid userId, Guid projectId);
        
        UserInfo GetUser(Guid userId);
        UserInfo GetUserByLogin(string login);
        List<UserInfo> GetAllUsers();
        List<vwProjectsUser> GetProjectsByUser(Guid userId);
        /// <summary>
        /// Three levels of string keys map to a CommandFlag.
        /// </summary>
        Dictionary<string, Dictionary<string, Dictionary<string, CommandFlag>>> GetUIAccessList();

        List<vwDeletedProject> GetDeletedProjects();
    }

    /// <summary>
    /// Gets some statistic from project.
    /// </summary>
    public interface IStatisticService : IDisposable
    {
        MatchingStatisticInfo GetMatchingStatistic();
        ProjectStatisticInfo GetProjectStatistic();
        ApproveStatisticInfo GetApproveStatistic();
        /// <summary>
        /// Both all-data and all-definitions flags default to false, so by default only the given
        /// dataSources and definitions lists are used.
        /// </summary>
        Entities.PeriodMatchingStatisticInfo GetPeriodMatchingStatistic(List<Guid> dataSources, List<Guid> definitions, bool getForAllDataSets = false, bool GetForAllDefinitions = false);
        Entities.PeriodApproveStatisticInfo GetPeriodApproveStatistic(bool showStatisticOnlyForCurrentUser);
    }

    /// <summary>
    /// Contains methods for business logic requests for storage.
    /// </summary>
    public interface IStorageService : IDisposable
    {
        /// <summary>
        /// isCanceled is passed by ref, so the method works on the caller's own int variable rather
        /// than a copy.
        /// </summary>
        void ExportToXML(string fileName, Guid projectId, ref int isCanceled);
        void ExportToXML(string fileName, Guid projectId, List<Guid> definitions, ref int isCanceled);

        /// <summary>
        /// The project id is returned through the out parameter alongside the bool.
        /// </summary>
        bool IsProjectExists(string fileName, out Guid projectId);
        /// <summary>
        /// overwriteExisted is a required argument. isCanceled is again the caller's variable
        /// passed by ref, and the resulting project Guid is returned.
        /// </summary>
        Guid ImportFromXML(string fileName, bool overwriteExisted, ref int isCanceled);

        /// <summary>
        /// Progress is reported through the two delegates passed in. Cancelling uses the separate
        /// CancelMigrationFromPM2_7 method.
        /// </summary>
        void MigrateDataFromPM2_7(Entities.MigrationParameters migrationParams, ProgressChanged ProgressChanged, CurrentProgressChanged currentProgressChanged);
        void CancelMigrationFromPM2_7();

        /// <summary>
        /// Work is split by the int packageSize. The overload adds a dataSetId.
        /// </summary>
        void GenerateVocabularyFromProductItems(CalculateAsync operation, DoProgressStep doProgressStep, int packageSize);
        void GenerateVocabularyFromProductItems(Guid dataSetId, CalculateAsync operation, DoProgressStep doProgressStep, int packageSize);

        /// <summary>
        /// definitionTree has the type returned by IDefinitionService.GenerateHierarchy. Three
        /// delegates carry the operation, progress steps and step initialisation.
        /// </summary>
        void SaveGeneretedHierarchy(SortedDictionary<string, IHierarchyNode> definitionTree, List<string> constStringValue, CalculateAsync operation,
            DoProgressStep doProgressStep, InitProgressStepDelegate initNextStep);
    }

    
}
