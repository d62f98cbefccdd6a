/*
 * Wraps one OutputColumnService behind a role check, covering output formats, output columns and
 * their rules, category attributes, approval of matched data and standardization runs. Each public
 * member except Dispose first calls the inherited CheckAccess with the roles it admits, then
 * passes its arguments unchanged to the same-named service method and returns that result as is.
 * The proxy holds no state besides the service it creates in its constructor, and Dispose hands
 * disposal on to that service. Two role sets are used: Admin and User, or Admin, User and Viewer.
 */
using System;
using System.Collections.Generic;
using System.Data;
using BrivoRia.BusinessLayer;
using BrivoRia.BusinessLayer.GalbeRelMatching;
using BrivoRia.BusinessLayer.Services;
using BrivoRia.Core;
using BrivoRia.Core.DefinitionHierarchy;
using Core = BrivoRia.Core;
using BrivoRia.Core.Entities.Data;
using BrivoRia.Core.Entities.Security;
using BrivoRia.Storage.Entities;
using Format = BrivoRia.Core.Entities.Data.Format;
using BrivoRia.Storage.MsSqlStorage;
using BrivoRia.BusinessLayer.Entities;
using OutputColumnRule = BrivoRia.Storage.MsSqlStorage.OutputColumnRule;

namespace Records
{
    /// <summary>
    /// Implementing IOutputColumnService lets callers use the proxy wherever the service interface
    /// is expected. Every interface member here forwards to the wrapped service's method of the
    /// same name with the same arguments.
    /// </summary>
    internal sealed class OutputColumnServiceProxy : BaseServiceProxy, IDisposable, IOutputColumnService
    {
        /// <summary>
        /// Set once in the constructor and shared by every member. Nothing replaces it, so all
        /// calls made through one proxy reach the same service instance.
        /// </summary>
        private readonly OutputColumnService outputColumnService;
        /// <summary>
        /// The flag goes straight to the service constructor. The proxy does not read it again, so
        /// any effect it has comes from the service.
        /// </summary>
        public OutputColumnServiceProxy(bool inverseAccesOrder)
        {
            outputColumnService = new OutputColumnService(inverseAccesOrder);
        }

        public void SetOutputFormat(Guid formatId, Guid itemCategoryId, string name, string standardName)
        {
            // Changes to formats, columns, rules, conversions and category attributes need
            // Admin or User. Read-only hierarchy and lookup calls also admit
            // Viewer. Keep this split when adding members.
            CheckAccess(UserRoles.Admin, UserRoles.User);
            // Forwarding comes after the role check, so the service call is reached only once
            // CheckAccess has returned.
            outputColumnService.SetOutputFormat(formatId, itemCategoryId, name, standardName);
        }


        /// <summary>
        /// Unlike SetOutputFormat, this takes a tier id and a regular expression instead of a
        /// standard name. It still needs Admin or User.
        /// </summary>
        public void SetOutputFormatForRegexpOrWord(Guid formatId, Guid itemCategoryId, Guid tierId, string name, string regularExpression)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User);
            outputColumnService.SetOutputFormatForRegexpOrWord(formatId, itemCategoryId, tierId, name, regularExpression);
        }

        /// <summary>
        /// OutputColumnRule resolves to the storage-layer type through the using alias at the top,
        /// so both overloads return storage entities. This overload filters by tiers, a standard
        /// item and a definition.
        /// </summary>
        public List<OutputColumnRule> GetOutputColumnRules(Guid outputFormatId, List<Guid> tierIds, Guid standardItemId, Guid definitionId)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User);
            return outputColumnService.GetOutputColumnRules(outputFormatId, tierIds, standardItemId, definitionId);
        }

        /// <summary>
        /// This second overload selects rules by an input type from Core.Common, reached through
        /// the Core namespace alias.
        /// </summary>
        public List<OutputColumnRule> GetOutputColumnRules(Guid outputFormatId, Core.Common.InputTypes inputType)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User);
            return outputColumnService.GetOutputColumnRules(outputFormatId, inputType);
        }
		
        /// <summary>
        /// ResetColumns and RemoveEmptyColumns both change a format's columns, so they keep the
        /// Admin/User set.
        /// </summary>
        public void ResetColumns(Guid formatId)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User);
            outputColumnService.ResetColumns(formatId);
        }

        public void RemoveEmptyColumns(Guid formatId)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User);
            outputColumnService.RemoveEmptyColumns(formatId);
        }

        /// <summary>
        /// The hierarchy reads admit Viewer. The result is a SortedDictionary, so enumeration
        /// follows the ordering of its string keys.
        /// </summary>
        public SortedDictionary<string, ColumnNode> GetOutputColumnsHierarchy(List<Guid> tierIds)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return outputColumnService.GetOutputColumnsHierarchy(tierIds);
        }

        public SortedDictionary<string, ColumnNode> GetOutputColumnsHierarchyForFormat(Guid formatId)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return outputColumnService.GetOutputColumnsHierarchyForFormat(formatId);
        }

        public SortedDictionary<string, ColumnNode> GetOutputColumnsForFormat(Guid formatId)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return outputColumnService.GetOutputColumnsForFormat(formatId);
        }

        /// <summary>
        /// The nullable tierId is forwarded as is, null included. Any meaning of a missing tier is
        /// decided by the service.
        /// </summary>
        public List<IHierarchyNode> GetPropertiesForColumn(Guid formatId, Guid? tierId, ColumnNode columnNode)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return outputColumnService.GetPropertiesForColumn(formatId, tierId, columnNode);
        }

        public List<IHierarchyNode> GetRulesForProperty(Guid formatId, Guid? tierId, PropertyNode propertyNode)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return outputColumnService.GetRulesForProperty(formatId, tierId, propertyNode);
        }

        public List<string> GetColumNamesForStandardByCategory(Guid standardItemId, string category)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return outputColumnService.GetColumNamesForStandardByCategory(standardItemId, category);
        }

        /// <summary>
        /// When definitionId is omitted, the default null is what reaches the service. This read
        /// admits Viewer, while UpdateConversion below, which writes conversions, does not.
        /// </summary>
        public List<string> GetConversionsForColumn(string name, List<Guid> tierIds, Guid standardItemId, Guid? definitionId = null)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return outputColumnService.GetConversionsForColumn(name, tierIds, standardItemId, definitionId);
        }

        /// <summary>
        /// When type is omitted, AttributeColumn is sent. The return type is the Core.Entities.Data
        /// OutputColumn, not the storage type returned by GetOutputColumnByName.
        /// </summary>
        public Core.Entities.Data.OutputColumn AddOutputColumn(string col, Guid standardItemId, OutputColumnType type = OutputColumnType.AttributeColumn)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User);
            return outputColumnService.AddOutputColumn(col, standardItemId, type);
        }

        /// <summary>
        /// Removing a column needs the column id and the standard it belongs to. Both are forwarded
        /// without any check by the proxy.
        /// </summary>
        public void RemoveColumn(Guid columnId, Guid standardId)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User);
            outputColumnService.RemoveColumn(columnId, standardId);
        }

        /// <summary>
        /// These description-column reads are limited to Admin and User, even
        /// though they only read data.
        /// </summary>
        public List<OutputColumnForDescription> GetOutputColumnsForDescription(Guid standardItemId, bool displayHiddenColumns, OutputColumnType type)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User);
            return outputColumnService.GetOutputColumnsForDescription(standardItemId, displayHiddenColumns, type);
        }

        public List<OutputColumnForDescription> GetItemCategoryColumns(Guid formatId, short positionRuleType)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User);
            return outputColumnService.GetItemCategoryColumns(formatId, positionRuleType);
        }

        /// <summary>
        /// Saving description columns is a write and keeps the same Admin/User set as the reads
        /// above it.
        /// </summary>
        public void SaveOutputColumnsForDescription(Guid standardItemId, List<OutputColumnForDescription> columns)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User);
            outputColumnService.SaveOutputColumnsForDescription(standardItemId, columns);
        }

        public void RemoveProperty(Guid standardItemId, Guid propertyId, Guid columnId)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User);
            outputColumnService.RemoveProperty(standardItemId, propertyId, columnId);
        }

        /// <summary>
        /// Renaming works by old and new name within one standard, not by column id. Any rule about
        /// name collisions belongs to the service.
        /// </summary>
        public void RenameColumn(string oldName, string newName, Guid standardId)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User);
            outputColumnService.RenameColumn(oldName, newName, standardId);
        }

        /// <summary>
        /// All six arguments, including the rwbm flag and the rule data sequence, are passed on
        /// unchanged. The sequence is not enumerated here, so any deferred evaluation happens
        /// inside the service.
        /// </summary>
        public void SetOutputColumnForRegexpPart(string condition, string propertyName, IEnumerable<RuleData> outputColumnRuleData, bool rwbm, Guid standardItemId, Guid formatId)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User);
            outputColumnService.SetOutputColumnForRegexpPart(condition, propertyName, outputColumnRuleData, rwbm, standardItemId, formatId);
        }

        /// <summary>
        /// This is the column-name counterpart of SetOutputColumnForRegexpPart. It takes no format
        /// id, and rwbm and the rule data are passed on the same way.
        /// </summary>
        public void SetOutputColumn(string columnName, string condition, IEnumerable<RuleData> outputColumnRuleData, bool rwbm, Guid standardItemId)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User);
            outputColumnService.SetOutputColumn(columnName, condition, outputColumnRuleData, rwbm, standardItemId);
        }

        /// <summary>
        /// This changes the conversion looked up by GetConversionsForColumn for the same name,
        /// tiers and standard item, so it excludes Viewer.
        /// </summary>
        public void UpdateConversion(string name, List<Guid> tierIds, Guid standardItemId, string conversion)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User);
            outputColumnService.UpdateConversion(name, tierIds, standardItemId, conversion);
        }

        /// <summary>
        /// Rules not yet assigned are grouped by string key. This read admits Viewer.
        /// </summary>
        public Dictionary<string, List<RuleData>> GetNotAssignedRules(Guid standardItemId)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return outputColumnService.GetNotAssignedRules(standardItemId);
        }

        /// <summary>
        /// This lookup needs Admin or User, and Viewer is refused. It returns the
        /// storage-layer OutputColumn, while AddOutputColumn returns the Core.Entities.Data type of
        /// the same name.
        /// </summary>
        public BrivoRia.Storage.MsSqlStorage.OutputColumn GetOutputColumnByName(string columnHeader)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User);
            return outputColumnService.GetOutputColumnByName(columnHeader);
        }

        /// <summary>
        /// NodeType is written fully qualified, and all seven arguments go on in the same order.
        /// Keep that order in step with the service signature when editing.
        /// </summary>
        public void MoveItemToAnotherColumn(BrivoRia.Core.DefinitionHierarchy.NodeType type, Guid propertyId, Guid standardItemId, Guid columnId, Guid oldColumnId, bool replace, Guid secondPropertyId)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User);
            outputColumnService.MoveItemToAnotherColumn(type, propertyId, standardItemId, columnId, oldColumnId, replace, secondPropertyId);
        }

        /// <summary>
        /// This check needs Admin or User. Viewers are refused even though it
        /// changes nothing.
        /// </summary>
        public bool HasReqularExpression(IHierarchyNode node)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User);
            return outputColumnService.HasReqularExpression(node);
        }

        /// <summary>
        /// This existence check admits Viewer, unlike HasReqularExpression above.
        /// </summary>
        public bool IsOutputColumnsExists(Guid standardItemId)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return outputColumnService.IsOutputColumnsExists(standardItemId);
        }

        /// <summary>
        /// Category attribute lookups need Admin or User. Viewer is refused here,
        /// unlike most other read calls in this class.
        /// </summary>
        public List<MatchingAttribute> GetAttributesForCategory(string category)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User);
            return outputColumnService.GetAttributesForCategory(category);
        }

        /// <summary>
        /// Here the attribute lists are keyed by category name. The single-category lookup above
        /// returns one such list.
        /// </summary>
        public Dictionary<string, List<MatchingAttribute>> GetAttributesForCategories()
        {
            CheckAccess(UserRoles.Admin, UserRoles.User);
            return outputColumnService.GetAttributesForCategories();
        }

        /// <summary>
        /// Replacing a category's attributes is a write and keeps the Admin/User set, as does
        /// reading them here.
        /// </summary>
        public void UpdateAttributesForCategory(string category, List<MatchingAttribute> attributes)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User);
            outputColumnService.UpdateAttributesForCategory(category, attributes);
        }

        /// <summary>
        /// Format is the Core.Entities.Data type through the using alias. Here the item category id
        /// is a string, whereas SetOutputFormat takes a Guid.
        /// </summary>
        public Format AddFormat(string itemCategoryId, string name)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User);
            return outputColumnService.AddFormat(itemCategoryId, name);
        }

        /// <summary>
        /// The whole Format object is handed over. Which of its fields are saved is up to the
        /// service.
        /// </summary>
        public void EditFormat(Format format)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User);
            outputColumnService.EditFormat(format);
        }

        /// <summary>
        /// Viewers may approve data to output and save matched attributes, though they cannot
        /// edit columns, rules or formats. The cancel delegate is passed through unchanged. When it
        /// is left null, any handling of a missing delegate is up to the service.
        /// </summary>
        public void ApproveToOutput(Dictionary<RawData, DataTable> dataSet, Func<bool> cancel = null)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            outputColumnService.ApproveToOutput(dataSet, cancel);
        }

        /// <summary>
        /// This shares ApproveToOutput's role set and cancel handling. The data set dictionary is
        /// passed by reference, unchanged.
        /// </summary>
        public void SaveMatchedAttributes(Dictionary<RawData, DataTable> dataSet, Func<bool> cancel = null)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            outputColumnService.SaveMatchedAttributes(dataSet, cancel);
        }

        /// <summary>
        /// Matched attributes are read for one raw data id and category. Viewer is admitted,
        /// matching the calls that save this data.
        /// </summary>
        public OutputTable GetMatchedAttributesDataTable(Guid rawDataId, string category)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return outputColumnService.GetMatchedAttributesDataTable(rawDataId, category);
        }

        /// <summary>
        /// The approved-product read takes only a category, with no raw data id or format.
        /// </summary>
        public OutputTable GetApprovedProductsDataTable(string category)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return outputColumnService.GetApprovedProductsDataTable(category);
        }

        /// <summary>
        /// Every standardization call, including DeleteStandard and SaveStandards, admits Viewer
        /// as well as Admin and User.
        /// </summary>
        public Guid BeginStandardization(Guid formatId)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return outputColumnService.BeginStandardization(formatId);
        }

        /// <summary>
        /// The standards table is passed by reference, and any reading of its contents happens in
        /// the service.
        /// </summary>
        public void SaveStandards(Guid formatId, DataTable standards)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            outputColumnService.SaveStandards(formatId, standards);
        }

        public List<StandardizationHistoryInfo> GetOutputStandards()
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return outputColumnService.GetOutputStandards();
        }

        /// <summary>
        /// Deletion is by history id, the kind of entry that GetOutputStandards lists.
        /// </summary>
        public void DeleteStandard(Guid historyId)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            outputColumnService.DeleteStandard(historyId);
        }

        public OutputTable GetStandardizationList(Guid formatId)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return outputColumnService.GetStandardizationList(formatId);
        }

        /// <summary>
        /// This returns a plain DataTable, while GetStandardizationList returns an OutputTable for
        /// the same format id.
        /// </summary>
        public DataTable GetStandardizationDataTable(Guid formatId)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return outputColumnService.GetStandardizationDataTable(formatId);
        }

        /// <summary>
        /// Each category maps to a HashSet, so a column name appears at most once per category.
        /// GetColumnsForCategories below returns Lists instead.
        /// </summary>
        public Dictionary<string, HashSet<string>> GetStandardizationColumnsByCategory(Guid formatId)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return outputColumnService.GetStandardizationColumnsByCategory(formatId);
        }
        public Dictionary<string, List<string>> GetColumnsForCategories(Guid formatId)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return outputColumnService.GetColumnsForCategories(formatId);
        }

        /// <summary>
        /// Cloning and removing formats need Admin or User. Both format ids are
        /// forwarded unchecked.
        /// </summary>
        public void CloneFormat(Guid sourceFormatId, Guid targetFormatId)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User);
            outputColumnService.CloneFormat(sourceFormatId, targetFormatId);
        }

        /// <summary>
        /// RemoveFormat pairs with CloneFormat and needs the same roles.
        /// </summary>
        public void RemoveFormat(Guid outputFormatId)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User);
            outputColumnService.RemoveFormat(outputFormatId);
        }

        /// <summary>
        /// Importing matching attributes for a project needs Admin or User. The
        /// result comes straight from the service.
        /// </summary>
        public List<MatchingAttribute> ImportAttributeCharacteristicsForMatching(Guid projectId)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User);
            return outputColumnService.ImportAttributeCharacteristicsForMatching(projectId);
        }

        /// <summary>
        /// Dispose runs without a role check, so any holder can release the wrapped service. Each
        /// call is passed straight on to the service's Dispose.
        /// </summary>
        public void Dispose()
        {
            outputColumnService.Dispose();
        }
    }
}
