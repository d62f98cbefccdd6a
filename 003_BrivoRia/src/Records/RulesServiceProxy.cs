/*
 * Exposes rule reading and editing through a proxy that wraps one RuleService, created in the
 * constructor and owned until Dispose. Every method except the constructor and Dispose first calls
 * the inherited CheckAccess with the roles allowed for that operation. The service is reached only
 * after CheckAccess returns, and arguments and results pass through unchanged. Many proxy methods
 * call service methods with different names, so the service call, not the proxy method's name,
 * determines what each one does.
 */
using System;
using System.Collections.Generic;
using System.Data;
using BrivoRia.BusinessLayer;
using BrivoRia.BusinessLayer.Services;
using BrivoRia.Core;
using BrivoRia.Core.Common;
using BrivoRia.Core.Dictionary;
using BrivoRia.Core.Entities;
using BrivoRia.Core.Entities.Data;
using BrivoRia.Core.Entities.Security;
using BrivoRia.Storage.Entities;
using BrivoRia.Storage.MsSqlStorage;

namespace Records
{
    /// <summary>
    /// Role-checking wrapper over RuleService. Each call first runs CheckAccess with the roles
    /// allowed for that operation and only then delegates. Read methods also admit Viewer,
    /// while most write methods do not.
    /// </summary>
    internal sealed class RulesServiceProxy : BaseServiceProxy, System.IDisposable, BrivoRia.BusinessLayer.Services.IRulesService
    {
        /// <summary>
        /// The single wrapped service instance. Each proxy creates its own, and disposing the proxy
        /// disposes it.
        /// </summary>
        private readonly RuleService _instance;

        /// <summary>
        /// disableAi is forwarded unchanged to the RuleService constructor. It is false when the
        /// caller passes nothing.
        /// </summary>
        public RulesServiceProxy(bool disableAi = false)
        {
            _instance = new RuleService(disableAi);
        }

        public List<BrivoRia.Storage.Entities.RuleData> GetRuleDataForDefinitions(List<System.Guid> definitionIds)
        {
            // Only the Admin role is allowed here. This is narrower than the other rule
            // readers.
            CheckAccess(new UserRoles[1] { UserRoles.Admin });
            // The list goes as-is to the service's GetRuleDataByInputIds, and its result is
            // returned directly.
            return _instance.GetRuleDataByInputIds(definitionIds);
        }

        /// <summary>
        /// Admin only, like GetRuleDataForDefinitions. The three dictionaries are passed by
        /// reference, so any changes the service makes to them are visible to the caller; the proxy
        /// returns nothing itself.
        /// </summary>
        public void FillRulesForColumns(System.Guid definitionId, Dictionary<string, BrivoRia.Storage.Entities.Column2Output> allColumns, Dictionary<System.Guid, List<BrivoRia.Storage.Entities.Column2Output>> rules, Dictionary<System.Guid, List<BrivoRia.Storage.Entities.Column2Output>> outputs)
        {
            CheckAccess(new UserRoles[1] { UserRoles.Admin });
            _instance.FillRulesForColumns(definitionId, allColumns, rules, outputs);
        }

        /// <summary>
        /// From here through EnableOrDisableRule, every method admits Admin and User but not
        /// Viewer, including the two read methods in that range.
        /// </summary>
        public void AddRule(BrivoRia.Storage.MsSqlStorage.Rule objectToAdd)
        {
            CheckAccess(new UserRoles[] { UserRoles.Admin, UserRoles.User });
            _instance.AddRule(objectToAdd);
        }

        public void RemoveRule(System.Guid propertyId, System.Guid projectId, System.Guid inputId, BrivoRia.Core.Common.InputTypes type)
        {
            CheckAccess(new UserRoles[] { UserRoles.Admin, UserRoles.User });
            _instance.RemoveRule(propertyId, projectId, inputId, type);
        }

        public void CreateRule(System.Guid propertyId, System.Guid projectId, System.Guid inputId, BrivoRia.Core.Common.InputTypes type)
        {
            CheckAccess(new UserRoles[] { UserRoles.Admin, UserRoles.User });
            _instance.CreateRule(propertyId, projectId, inputId, type);
        }

        public void CopyRulesFromPropertyDefinition(System.Guid sourceDefinitionId, System.Guid targetDefinitionId, List<System.Guid> propertyIds, List<BrivoRia.Storage.MsSqlStorage.Rule> toSkip)
        {
            CheckAccess(new UserRoles[] { UserRoles.Admin, UserRoles.User });
            _instance.CopyRulesFromPropertyDefinition(sourceDefinitionId, targetDefinitionId, propertyIds, toSkip);
        }

        /// <summary>
        /// Both tables go to ExecuteBulkRuleInsert in a single call. Their column layout must match
        /// what that service method reads.
        /// </summary>
        public void AddRulesForDefinitions(System.Data.DataTable propDefPairs, System.Data.DataTable toSkip)
        {
            CheckAccess(new UserRoles[] { UserRoles.Admin, UserRoles.User });
            _instance.ExecuteBulkRuleInsert(propDefPairs, toSkip);
        }

        /// <summary>
        /// Forwards to ReplaceRulesForDefinition with the arguments in the same order, including
        /// the toSkip list.
        /// </summary>
        public void AddExistingRegexp(System.Guid propId, System.Guid dsId, List<System.Guid> regexpIds, List<System.Guid> toSkip)
        {
            CheckAccess(new UserRoles[] { UserRoles.Admin, UserRoles.User });
            _instance.ReplaceRulesForDefinition(propId, dsId, regexpIds, toSkip);
        }

        /// <summary>
        /// Forwards to DeleteRulesByInputTable with the table, project id and removeFromDsId, in
        /// that order.
        /// </summary>
        public void RemoveVocabularyWords(System.Data.DataTable propDefCatPairs, System.Guid projectId, System.Guid removeFromDsId)
        {
            CheckAccess(new UserRoles[] { UserRoles.Admin, UserRoles.User });
            _instance.DeleteRulesByInputTable(propDefCatPairs, projectId, removeFromDsId);
        }

        /// <summary>
        /// Forwards to InsertRuleInputBatch. inputId may be null and is passed on as a nullable
        /// value.
        /// </summary>
        public void RemoveRulesForDefinitions(System.Data.DataTable propDefPairs, System.Guid propertyId, System.Nullable<System.Guid> inputId, BrivoRia.Core.Common.InputTypes inputType)
        {
            CheckAccess(new UserRoles[] { UserRoles.Admin, UserRoles.User });
            _instance.InsertRuleInputBatch(propDefPairs, propertyId, inputId, inputType);
        }

        /// <summary>
        /// Forwards value unchanged to the service's SetBulkMode.
        /// </summary>
        public void SetUpdateRuleTrigger(bool value)
        {
            CheckAccess(new UserRoles[] { UserRoles.Admin, UserRoles.User });
            _instance.SetBulkMode(value);
        }

        public List<BrivoRia.Storage.MsSqlStorage.Rule> GetRulesByPropertyAndDefinition(System.Guid propId, System.Guid defId)
        {
            CheckAccess(new UserRoles[] { UserRoles.Admin, UserRoles.User });
            return _instance.GetRulesByPropertyAndDefinition(propId, defId);
        }

        public List<BrivoRia.Storage.MsSqlStorage.Rule> GetRulesByPropertyDefinitionInputIdAndType(System.Guid propertyId, System.Guid inputId, System.Guid definitionId, BrivoRia.Core.Common.InputTypes type)
        {
            CheckAccess(new UserRoles[] { UserRoles.Admin, UserRoles.User });
            return _instance.GetRulesByPropertyDefinitionInputIdAndType(propertyId, inputId, definitionId, type);
        }

        /// <summary>
        /// Passes the table of definition ids and the isEnabled flag together to
        /// InsertRuleInputsFlagged.
        /// </summary>
        public void EnableOrDisableRule(System.Data.DataTable defIds, System.Guid propertyId, System.Guid inputId, BrivoRia.Core.Common.InputTypes type, bool isEnabled)
        {
            CheckAccess(new UserRoles[] { UserRoles.Admin, UserRoles.User });
            _instance.InsertRuleInputsFlagged(defIds, propertyId, inputId, type, isEnabled);
        }

        /// <summary>
        /// From here through GetRule, the readers also admit Viewer. A null propertyId, which is
        /// the default, is passed on unchanged, and the service decides what an absent filter
        /// returns.
        /// </summary>
        public List<StandardizationRule> GetRegexpRules(System.Nullable<System.Guid> propertyId = default(System.Nullable<System.Guid>))
        {
            CheckAccess(new UserRoles[] { UserRoles.Admin, UserRoles.User, UserRoles.Viewer });
            return _instance.GetRegexpStandardizationRules(propertyId);
        }

        public List<StandardizationRule> GetExactRules(System.Nullable<System.Guid> propertyId = default(System.Nullable<System.Guid>))
        {
            CheckAccess(new UserRoles[] { UserRoles.Admin, UserRoles.User, UserRoles.Viewer });
            return _instance.GetOrderedStandardizationRules(propertyId);
        }

        /// <summary>
        /// propertyIds defaults to null and is forwarded as-is to GetSpecialRules.
        /// </summary>
        public List<StandardizationRule> GetSpecialRules(List<System.Guid> propertyIds = null)
        {
            CheckAccess(new UserRoles[] { UserRoles.Admin, UserRoles.User, UserRoles.Viewer });
            return _instance.GetSpecialRules(propertyIds);
        }

        public List<StandardizationRule> GetSpecialRulesForFormat(System.Nullable<System.Guid> propertyId)
        {
            CheckAccess(new UserRoles[] { UserRoles.Admin, UserRoles.User, UserRoles.Viewer });
            return _instance.GetProjectStandardizationRules(propertyId);
        }

        /// <summary>
        /// definitionId may be null. Both it and includeHierarchy go unchanged to
        /// GetRulesByDefinitionAndFlag.
        /// </summary>
        public List<StandardizationRule> GetExactRulesForStandardization(System.Nullable<System.Guid> definitionId, bool includeHierarchy)
        {
            CheckAccess(new UserRoles[] { UserRoles.Admin, UserRoles.User, UserRoles.Viewer });
            return _instance.GetRulesByDefinitionAndFlag(definitionId, includeHierarchy);
        }

        public List<StandardizationRule> GetExactRulesForApproval(List<System.Guid> definitionIds)
        {
            CheckAccess(new UserRoles[] { UserRoles.Admin, UserRoles.User, UserRoles.Viewer });
            return _instance.GetRulesForDefinitions(definitionIds);
        }

        /// <summary>
        /// The service builds the string-keyed dictionary from the given rules and categories.
        /// replaceGalbeRel is forwarded without being interpreted here.
        /// </summary>
        public Dictionary<System.String, RulesElementForDictionary> GetRulesDictionary(List<StandardizationRule> rules, Dictionary<System.Guid, CategoryInfo> categories, bool replaceGalbeRel)
        {
            CheckAccess(new UserRoles[] { UserRoles.Admin, UserRoles.User, UserRoles.Viewer });
            return _instance.BuildRulesDictionary(rules, categories, replaceGalbeRel);
        }

        public List<StandardizationRule> GetRegexpRulesForStandardization(System.Nullable<System.Guid> definitionId, bool includeHierarchy)
        {
            CheckAccess(new UserRoles[] { UserRoles.Admin, UserRoles.User, UserRoles.Viewer });
            return _instance.GetRegexpRules(definitionId, includeHierarchy);
        }

        public List<StandardizationRule> GetRegexpRulesForApproval(List<System.Guid> definitionIds)
        {
            CheckAccess(new UserRoles[] { UserRoles.Admin, UserRoles.User, UserRoles.Viewer });
            return _instance.GetOrderedRulesForDefinitions(definitionIds);
        }

        /// <summary>
        /// Looks up a single rule by id through the service's GetById.
        /// </summary>
        public BrivoRia.Storage.MsSqlStorage.Rule GetRule(System.Guid id)
        {
            CheckAccess(new UserRoles[] { UserRoles.Admin, UserRoles.User, UserRoles.Viewer });
            return _instance.GetById(id);
        }

        /// <summary>
        /// Update and delete return to the Admin and User role set.
        /// </summary>
        public void UpdateRule(BrivoRia.Storage.MsSqlStorage.Rule updatedObject)
        {
            CheckAccess(new UserRoles[] { UserRoles.Admin, UserRoles.User });
            _instance.Update(updatedObject);
        }

        /// <summary>
        /// The whole id array goes to the service's Delete in one call.
        /// </summary>
        public void DeleteRules(System.Guid[] idsToRemove)
        {
            CheckAccess(new UserRoles[] { UserRoles.Admin, UserRoles.User });
            _instance.Delete(idsToRemove);
        }

        /// <summary>
        /// This role set differs from the other write methods: Viewer may insert here, but
        /// User is not listed. The new id comes from the service.
        /// </summary>
        public System.Guid InsertRule(BrivoRia.Storage.MsSqlStorage.Rule objectToAdd)
        {
            CheckAccess(new UserRoles[] { UserRoles.Admin, UserRoles.Viewer });
            
            return _instance.Add(objectToAdd);
        }

        /// <summary>
        /// Disposes the wrapped RuleService. No role check runs here.
        /// </summary>
        public void Dispose()
        {
            _instance.Dispose();
        }
    }
}
