/*
 * Puts a role check in front of the definition service's operations. The proxy owns one
 * DefinitionService, built in the constructor. Apart from Dispose and
 * ReleasePropertyDefinitionLocks, each method calls CheckAccess from BaseServiceProxy with two or
 * three roles. Only after that call returns does it forward its arguments to the matching service
 * method and return the service's result. Nothing is cached, reordered or converted on the way, so
 * the role list chosen for each method is the only behaviour the proxy adds. The wrapped service
 * is the only state, and Dispose releases it.
 */
using System.Collections.Generic;
using BrivoRia.BusinessLayer;
using BrivoRia.BusinessLayer.Entities;
using BrivoRia.BusinessLayer.Services;
using System;
using BrivoRia.Core.Entities.Data;
using BrivoRia.Core.Utils.Attributes;
using BrivoRia.Core.Utils.Attributes.Sorting;
using BrivoRia.Core.Entities;
using BrivoRia.Core.DefinitionHierarchy;
using BrivoRia.Core.Entities.Security;
using BrivoRia.Core.DataStorage;
using Core = BrivoRia.Core;
using Storage = BrivoRia.Storage;
using Services = BrivoRia.BusinessLayer.Services;

namespace Records
{
    /// <summary>
    /// Role gate in front of the category service. Every member runs CheckAccess with the roles
    /// allowed for that operation before it hands the call, with its arguments unchanged, to the
    /// wrapped DefinitionService. Read operations admit Admin, User and Viewer. Most
    /// operations that create, change or delete definitions, properties, rules or hierarchy admit
    /// only Admin and User.
    /// </summary>
    internal sealed class DefinitionServiceProxy : BaseServiceProxy, Services.IDefinitionService
    {
        /// <summary>
        /// The single service instance that every forwarded call uses. It is assigned once in the
        /// constructor and never replaced, so all calls through one proxy share whatever state that
        /// service holds until Dispose runs.
        /// </summary>
        Services.DefinitionService _service;

        /// <summary>
        /// The proxy keeps no copy of writingLog; the flag only configures the wrapped service at
        /// construction.
        /// </summary>
        public DefinitionServiceProxy(bool writingLog)
        {
            _service = new Services.DefinitionService(writingLog);
        }

        #region IDefinitionService Members

        public BusinessList<RawData> List(ListAttributes lattr)
        {
            // The service call sits after CheckAccess, so any storage work in List happens only
            // once the role check has returned. The paging and sort settings in lattr are not
            // inspected here.
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return _service.List(lattr);
        }

        /// <summary>
        /// The proxy does no bounds check on i and does not look into ids or sort. With an empty
        /// list or an out-of-range index, the caller gets whatever the service does with them.
        /// </summary>
        public int GetIndexOfNextConflict(List<Guid> ids, int i, SortFieldCollection sort)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return _service.GetIndexOfNextConflict(ids, i, sort);
        }

        /// <summary>
        /// This is the backward counterpart of the next-conflict lookup. It takes the same three
        /// arguments and admits the same three roles.
        /// </summary>
        public int GetIndexOfPrevConflict(List<Guid> ids, int i, SortFieldCollection sort)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return _service.GetIndexOfPrevConflict(ids, i, sort);
        }

        public List<Storage.MsSqlStorage.Definition> GetAllDefinitions()
        {
            // A caller holding only the Viewer role passes this gate, just as it does for the
            // single-definition lookup below.
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return _service.GetAllDefinitions();
        }

        public Storage.MsSqlStorage.Definition GetDefinition(Guid id)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return _service.GetDefinition(id);
        }

        #endregion

        #region IDefinitionService Members

        /// <summary>
        /// This is a read-only count, open to all three roles.
        /// </summary>
        public int GetSubnodesCount(Guid id)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return _service.GetSubnodesCount(id);
        }

        /// <summary>
        /// changeIfExists is an optional parameter. C# fills in optional defaults at the call site
        /// from the declared type. A caller typed as DefinitionServiceProxy therefore gets false
        /// when it omits the value, while a caller typed as the interface gets the interface's
        /// default. Either way the value is forwarded explicitly.
        /// </summary>
        public Guid AddDefinition(Storage.MsSqlStorage.Definition definition, bool changeIfExists = false)
        {
            // This is the write gate. A caller whose only role is Viewer can list and read
            // definitions but stops at this check.
            CheckAccess(UserRoles.Admin, UserRoles.User);
            return _service.AddDefinition(definition, changeIfExists);
        }

        public void UpdateDefinition(Storage.MsSqlStorage.Definition definition)
        {
            // The definition object is passed through by reference. The proxy neither validates
            // nor clones it before the service updates it.
            CheckAccess(UserRoles.Admin, UserRoles.User);
            _service.UpdateDefinition(definition);
        }

        public void DeleteDefinition(Guid id)
        {
            // This deletes one definition by id. The bulk form under a root is
            // DeleteAllDefinitions further down.
            CheckAccess(UserRoles.Admin, UserRoles.User);
            _service.DeleteDefinition(id);
        }

        public Dictionary<string, string[]> GetDefinitionPaths(Guid id)
        {
            // The dictionary built by the service is returned directly; the proxy does not filter
            // paths by role.
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return _service.GetDefinitionPaths(id);
        }

        public Dictionary<Guid, CategoryInfo> GetDefinitionsInfo()
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return _service.GetDefinitionsInfo();
        }
        #endregion

        #region IDefinitionService Members

        public List<HierarchyTreeListItem> GetPropertyDefinitionList()
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return _service.GetPropertyDefinitionList();
        }

        /// <summary>
        /// This is the single-id counterpart of GetDefinitionsInfo above, with the same three
        /// roles.
        /// </summary>
        public CategoryInfo GetDefinitionInfo(Guid id)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return _service.GetDefinitionInfo(id);
        }

        /// <summary>
        /// All three arguments are Guids, so swapping defId, propDefId or newDefId at a call site
        /// still compiles. They are forwarded in the declared order.
        /// </summary>
        public void UpdatePropDefRelation(Guid defId, Guid propDefId, Guid newDefId)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User);
            _service.UpdatePropDefRelation(defId, propDefId, newDefId);
        }

        /// <summary>
        /// This takes the same arguments and the same two roles as UpdatePropDefRelation, but it
        /// reaches a different service method.
        /// </summary>
        public void UpdateRuleForPropDef(Guid defId, Guid propDefId, Guid newDefId)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User);
            _service.UpdateRuleForPropDef(defId, propDefId, newDefId);
        }

        public void AddPropDefRelation(Guid defId, Guid propDefId, int attributeId, bool isExtended, bool isCalculated, bool isAutoAdd, bool isUniqueAttribute)
        {
            // Viewer is in this list as well as Admin and User.
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            // Seven values go through in declared order. The four flags are all bool, so their
            // order at a call site is not checked by the compiler.
            _service.AddPropDefRelation(defId, propDefId, attributeId, isExtended, isCalculated, isAutoAdd, isUniqueAttribute);
        }

        /// <summary>
        /// Both parameters default to null and are forwarded even when null. How "no filter" or "no
        /// definition" is read is decided by the service.
        /// </summary>
        public List<HierarchyTreeListItem> GetPropDefHierarchy(string filter = null, Guid? defId = null)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return _service.GetPropDefHierarchy(filter, defId);
        }

        /// <summary>
        /// This has the same signature and defaults as GetPropDefHierarchy, but it reaches the
        /// service's definition filter instead.
        /// </summary>
        public List<HierarchyTreeListItem> GetDefinitionFilter(string filter = null, Guid? defId = null)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return _service.GetDefinitionFilter(filter, defId);
        }
        #endregion

        #region IDefinitionService Members

        public List<Core.Entities.PropertyInfo> GetPropertyListForDefinition(Guid defId)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return _service.GetPropertyListForDefinition(defId);
        }

        public List<Core.Entities.PropertyInfo> GetDefinitionListForProperty(Guid propId)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return _service.GetDefinitionListForProperty(propId);
        }

        /// <summary>
        /// This overload picks the property by a string version name. The next one takes a Guid;
        /// otherwise the two are gated alike.
        /// </summary>
        public Core.Entities.PropertyInfo GetPropertyInfo(Guid defId, string propVerName)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return _service.GetPropertyInfo(defId, propVerName);
        }

        public Core.Entities.PropertyInfo GetPropertyInfo(Guid defId, Guid propDefId)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return _service.GetPropertyInfo(defId, propDefId);
        }

        public DefinitionItem FindDefinitionWithVirtualProperty(Guid defId, Guid propDefId)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return _service.FindDefinitionWithVirtualProperty(defId, propDefId);
        }

        public List<DefinitionItem> GetLeafDefinitions()
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return _service.GetLeafDefinitions();
        }

        /// <summary>
        /// Unlike the parameterless overload above, this one passes a parent id, so the service can
        /// narrow the leaf search.
        /// </summary>
        public List<DefinitionItem> GetLeafDefinitions(Guid parentId)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return _service.GetLeafDefinitions(parentId);
        }

        /// <summary>
        /// All three roles may read subdefinitions. Both ids are forwarded as given.
        /// </summary>
        public List<DefinitionItem> GetAllSubdefinitions(Guid parentId, Guid propDefId)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return _service.GetAllSubdefinitions(parentId, propDefId);
        }

        public List<Guid> GetChildDefinitionsForPropertyDefinition(Guid parentId, Guid propDefId)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return _service.GetChildDefinitionsForPropertyDefinition(parentId, propDefId);
        }

        public void RemovePropDefRelation(Guid defId, Guid propDefId)
        {
            // Removing a relation needs Admin or User.
            CheckAccess(UserRoles.Admin, UserRoles.User);
            _service.RemovePropDefRelation(defId, propDefId);
        }

        public Storage.MsSqlStorage.Definition GetDefinitionForSpecialProperty(string attrName)
        {
            // This lookup only returns a definition, yet its role list is Admin and User, so a
            // Viewer caller is stopped here.
            CheckAccess(UserRoles.Admin, UserRoles.User);
            return _service.GetDefinitionForSpecialProperty(attrName);
        }
        #endregion

        #region IDefinitionService Members

        public List<Storage.MsSqlStorage.Property> GetOrdinaryProperties()
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return _service.GetOrdinaryProperties();
        }

        public Storage.MsSqlStorage.Property GetPropertyById(Guid id)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return _service.GetPropertyById(id);
        }

        public Storage.MsSqlStorage.Property GetPropertyByName(string name)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return _service.GetPropertyByName(name);
        }

        /// <summary>
        /// When omitted, propertyType is 1, the three flags are false, and actions and action are
        /// null. All nine values reach the service in declared order, including those defaults.
        /// </summary>
        public Guid AddProperty(Storage.MsSqlStorage.Property prop, Guid defId, int attributeId, int propertyType = 1, bool isExtended = false, bool isCalculated = false, bool isAutoAdd = false, List<string> actions = null, string action = null)
        {
            // Adding a property requires Admin or User. The Guid returned by the service is handed
            // back unchanged.
            CheckAccess(UserRoles.Admin, UserRoles.User);
            return _service.AddProperty(prop, defId, attributeId, propertyType, isExtended, isCalculated, isAutoAdd, actions, action);
        }

        /// <summary>
        /// Restricted to Admin and User. All twelve values, including the nullable validity
        /// bounds, go to the service in the same order they arrive.
        /// </summary>
        public void UpdateProperty(Storage.MsSqlStorage.Property prop, Guid defId, Guid propDefId, int attributeId
            , bool isExtended, bool isCalculated, bool isAutoAdd, string ver, double? validBefore, double? validAfter
            , bool doMaterialize, string restriction)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User);
            _service.UpdateProperty(prop, defId, propDefId, attributeId, isExtended, isCalculated, isAutoAdd, ver, validBefore, validAfter, doMaterialize, restriction);
        }

        /// <summary>
        /// Attributes travel as Property objects, so UpdateAttribute and AddAttribute share the
        /// type used by the property methods.
        /// </summary>
        public void UpdateAttribute(Storage.MsSqlStorage.Property prop)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User);
            _service.UpdateAttribute(prop);
        }

        /// <summary>
        /// This is the attribute counterpart of AddProperty, with the same two roles and the
        /// service's Guid returned unchanged.
        /// </summary>
        public Guid AddAttribute(Storage.MsSqlStorage.Property prop)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User);
            return _service.AddAttribute(prop);
        }

        public void DeleteProperty(Guid defId, Guid propDefId)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User);
            _service.DeleteProperty(defId, propDefId);
        }

        /// <summary>
        /// Four Guids go through in the order received. Because they share one type, a call site
        /// that reorders them still compiles.
        /// </summary>
        public void CopyProperty(Guid vDefId, Guid vPropDefId, Guid propDefId, Guid guid)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User);
            _service.CopyProperty(vDefId, vPropDefId, propDefId, guid);
        }

        public bool IsRulesForSpecialPropertyExists()
        {
            // This only returns a bool, yet it sits behind the Admin and User gate like the delete
            // that follows.
            CheckAccess(UserRoles.Admin, UserRoles.User);
            return _service.IsRulesForSpecialPropertyExists();
        }

        public void DeleteRulesForSpecialProperties()
        {
            CheckAccess(UserRoles.Admin, UserRoles.User);
            _service.DeleteRulesForSpecialProperties();
        }

        #endregion

        #region IDefinitionService Members

        /// <summary>
        /// Building a hierarchy from a data source's elements is limited to Admin and User. The
        /// sorted dictionary comes back from the service as it is.
        /// </summary>
        public SortedDictionary<string, IHierarchyNode> GenerateHierarchy(DataSource ds, List<SourceElement> elements)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User);
            return _service.GenerateHierarchy(ds, elements);
        }

        /// <summary>
        /// This forwards straight to the service; no role list is passed here.
        /// </summary>
        public void ReleasePropertyDefinitionLocks()
        {
            _service.ReleasePropertyDefinitionLocks();
        }

        #endregion

        #region IDefinitionService Members

        /// <summary>
        /// One of two GetDefinitionScores overloads. This one selects by a hierarchy string; the
        /// later one selects by product id.
        /// </summary>
        public List<Storage.Entities.DefinitionScore> GetDefinitionScores(string hierarchy)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return _service.GetDefinitionScores(hierarchy);
        }

        /// <summary>
        /// productId and version are nullable and go to the service as they are, null included. The
        /// RawData the service returns is passed back to the caller.
        /// </summary>
        public RawData UpdateDefinitionScoreForItem(Guid definitionId, Guid? productId, int? version, List<CategoryScore> categoriesScore, decimal recognizingIndex)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return _service.UpdateDefinitionScoreForItem(definitionId, productId, version, categoriesScore, recognizingIndex);
        }

        /// <summary>
        /// Batch score updates admit Viewer as well as Admin and User, the same roles as the
        /// single-item form above.
        /// </summary>
        public void UpdateDefinitionScoreForItems(List<RawData> items)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            _service.UpdateDefinitionScoreForItems(items);
        }

        /// <summary>
        /// The same roles and the same list-of-RawData argument as the definition-score batch, but
        /// it forwards to the category-score method.
        /// </summary>
        public void UpdateCategoryScoreForItems(List<RawData> items)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            _service.UpdateCategoryScoreForItems(items);
        }
        #endregion

        #region IDefinitionService Members

        /// <summary>
        /// The product-id overload of GetDefinitionScores, gated the same way as the
        /// hierarchy-string form.
        /// </summary>
        public List<Storage.Entities.DefinitionScore> GetDefinitionScores(Guid productId)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return _service.GetDefinitionScores(productId);
        }

        public List<PropertyItem> GetAllProperties()
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return _service.GetAllProperties();
        }

        /// <summary>
        /// defId defaults to null and is forwarded even when null. The nested dictionary comes back
        /// from the service as built.
        /// </summary>
        public Dictionary<Guid, Dictionary<Guid, PropertyInfo>> GetAllPropertyInfo(Guid? defId = null)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return _service.GetAllPropertyInfo(defId);
        }

        public List<PropertyItem> GetNonSpecialProperties()
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return _service.GetNonSpecialProperties();
        }
        #endregion

        #region IDefinitionService Members

        public List<RawData> MarkProcessedProductItems(List<RawData> items)
        {
            // The list is handed to the service, and the list the service returns is passed back.
            // The proxy does not compare the two.
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return _service.MarkProcessedProductItems(items);
        }

        #endregion

        #region IDefinitionService Members

        public void UpdateDefinitionCalculationFields(Guid defId)
        {
            // Recalculating a definition's computed fields needs Admin or User.
            CheckAccess(UserRoles.Admin, UserRoles.User);
            _service.UpdateDefinitionCalculationFields(defId);
        }

        #endregion

        #region IDefinitionService Members

        /// <summary>
        /// Normalising from a root is restricted to Admin and User, and so is the overload that
        /// takes an old and a new definition id.
        /// </summary>
        public void NormalizeHierarchy(Guid rootId)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User);
            _service.NormalizeHierarchy(rootId);
        }

        /// <summary>
        /// oldDefId may be null and reaches the service unchanged. The rootId overload above takes
        /// no old id at all.
        /// </summary>
        public void NormalizeHierarchy(Guid? oldDefId, Guid newDefId)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User);
            _service.NormalizeHierarchy(oldDefId, newDefId);
        }

        public void NormalizeInheritance(Guid oldDefId, Guid newDefId)
        {
            // This is gated like the hierarchy normalisation. Both ids are required Guids here.
            CheckAccess(UserRoles.Admin, UserRoles.User);
            _service.NormalizeInheritance(oldDefId, newDefId);
        }
        #endregion

        #region IDefinitionService Members

        /// <summary>
        /// A null defId is forwarded as is. Clearing the preference outright goes through
        /// RemovePrefferedDefinition instead.
        /// </summary>
        public void SetPrefferedDefinition(Guid propDefId, Guid? defId)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User);
            _service.SetPrefferedDefinition(propDefId, defId);
        }

        public void RemovePrefferedDefinition(Guid propDefId)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User);
            _service.RemovePrefferedDefinition(propDefId);
        }
        #endregion

        #region IDefinitionService Members

        public void UpdateProductItemStatus(Guid itemId, int status)
        {
            // status is an int, forwarded with no range check by the proxy. All three roles may
            // set it.
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            _service.UpdateProductItemStatus(itemId, status);
        }
        #endregion

        #region IDefinitionService Members

        public void AddFormatDefinition(Guid productId, IEnumerable<Guid> definitions, bool withHierarchy, bool autoChange)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            // The proxy does not enumerate definitions. A lazy sequence is therefore evaluated
            // only by the service, if at all.
            _service.AddFormatDefinition(productId, definitions, withHierarchy, autoChange);
        }

        #endregion

        #region IDefinitionService Members

        /// <summary>
        /// A read of one product's chosen definitions, with the same three roles as the other
        /// reads.
        /// </summary>
        public List<Guid> GetSelectedDefinitions(Guid productId)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return _service.GetSelectedDefinitions(productId);
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            // There is no role check here; disposing the proxy disposes the service it created.
            _service.Dispose();
        }

        #endregion



        #region IBaseService<Definition,Guid> Members

        /// <summary>
        /// These members take the place of the generic base-service members, with the same split:
        /// Admin, User and Viewer for reads, and Admin and User for writes.
        /// </summary>
        public Storage.MsSqlStorage.Definition GetById(Guid id)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            // This is the base-service read. It is open to Viewer, like GetDefinition above.
            return _service.GetById(id);
        }

        public void Update(Storage.MsSqlStorage.Definition obj)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User);
            _service.Update(obj);
        }

        /// <summary>
        /// The whole id array is forwarded in one call after a single role check. The proxy adds no
        /// per-id check and no empty-array check.
        /// </summary>
        public void Delete(Guid[] ids)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User);
            _service.Delete(ids);
        }

        /// <summary>
        /// The base-service insert needs Admin or User and returns the service's Guid unchanged.
        /// </summary>
        public Guid Add(Storage.MsSqlStorage.Definition obj)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User);
            return _service.Add(obj);
        }
        #endregion

        #region IDefinitionService Members

        public bool IsRulesForPropertyDefinitionExists(Guid defId, Guid propDefId)
        {
            // Although it only reports whether rules exist, this check admits just Admin and User.
            CheckAccess(UserRoles.Admin, UserRoles.User);
            return _service.IsRulesForPropertyDefinitionExists(defId, propDefId);
        }

        /// <summary>
        /// Deleting every definition under a root requires Admin or User.
        /// </summary>
        public void DeleteAllDefinitions(Guid rootId)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User);
            _service.DeleteAllDefinitions(rootId);
        }

        public void SetAttributeAsNotInherited(Guid defId, Guid propDefId)
        {
            // Both ids go to the service in order. Only Admin and User pass.
            CheckAccess(UserRoles.Admin, UserRoles.User);
            _service.SetAttributeAsNotInherited(defId, propDefId);
        }

        public int GetSelectedSources()
        {
            // An int read that all three roles may call. The proxy returns the number unchanged.
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return _service.GetSelectedSources();
        }

        /// <summary>
        /// Changing a definition's disabled state admits Viewer as well as Admin and User.
        /// </summary>
        public void ChangeDefinitionDisabledState(Guid defId, bool isDisabled)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            _service.ChangeDefinitionDisabledState(defId, isDisabled);
        }
        #endregion

        #region IDefinitionService Members


        public List<DefinitionScoringInfo> GetDefinitionStatistic()
        {
            // The statistics list is passed straight back. The proxy applies no per-role
            // filtering.
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return _service.GetDefinitionStatistic();
        }
        #endregion

        #region IDefinitionService Members


        public HierarchyTreeListItem GetDefinitionHierarchyForStandard(Guid standardId)
        {
            // A read by standard id, with the same three roles as the other hierarchy reads.
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return _service.GetDefinitionHierarchyForStandard(standardId);
        }
        #endregion

        #region IDefinitionService Members

        public void UpdateMatchingLog(int itemId, int successCount, int totalCount)
        {
            // The counts are forwarded without any check; the proxy does not require successCount
            // to be no greater than totalCount.
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            _service.UpdateMatchingLog(itemId, successCount, totalCount);
        }

        public void UpdateMatchingLogForDataSource(DateTime beginTime, Guid definitionId, Dictionary<Guid, ProcessedStatistic> statistics)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            // statistics is passed by reference, not copied, so the service sees the caller's
            // dictionary itself.
            _service.UpdateMatchingLogForDataSource(beginTime, definitionId, statistics);
        }

        #endregion

        #region IDefinitionService Members

        public HierarchyTreeListItem GetHierarchyForDefinition(Guid? defintionId)
        {
            // A null id is forwarded as is. How null is read is left to the service.
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return _service.GetHierarchyForDefinition(defintionId);
        }

        public List<DefinitionNode> GetChildHierarchyForDefinition(Guid? defintionId)
        {
            // This takes the same nullable id as GetHierarchyForDefinition but returns the child
            // nodes as a list.
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return _service.GetChildHierarchyForDefinition(defintionId);
        }

        #endregion

        #region IDefinitionService Members


        public List<Storage.Entities.AttributeDefaultValue> GetAttributeDefaultValues(Guid attrId)
        {
            // A read of an attribute's default values, open to all three roles.
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return _service.GetAttributeDefaultValues(attrId);
        }

        /// <summary>
        /// Seven values are forwarded in declared order. isPluralize defaults to false when
        /// omitted, and the three nullable Guids may each be null.
        /// </summary>
        public ProductItemBestDefinition GetBestDefinition(Guid productId, Guid? productVersion, Guid? hierarchyId, Guid? curDefId,
                                    List<ProductDefinitionScore> definitions, bool onlyLeaves, bool isPluralize = false)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return _service.GetBestDefinition(productId, productVersion, hierarchyId, curDefId, definitions, onlyLeaves, isPluralize);
        }

        public void UpdatePropertiesForStandardization(Guid defId, Guid propDefId, double? validBerofe, double? validAfter,
                                            bool mayMaterialize, bool mustMaterialize)
        {
            // The parameter names are used as they stand. The validity bounds may be null and the
            // two bool flags are forwarded as given.
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            _service.UpdatePropertiesForStandardization(defId, propDefId, validBerofe, validAfter, mayMaterialize, mustMaterialize);
        }

        /// <summary>
        /// This batch overload takes the property list itself rather than separate ids and bounds,
        /// and it is gated the same way.
        /// </summary>
        public void UpdatePropertiesForStandardization(IList<Core.Entities.PropertyInfo> props)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            _service.UpdatePropertiesForStandardization(props);
        }

        public short GetMaxNestingLevel()
        {
            // The short result from the service is returned unchanged.
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return _service.GetMaxNestingLevel();
        }

        #endregion

        #region IDefinitionService Members

        public void UpdatePropertyDefinbitionDependents(Guid propdefid, List<Guid> dependents)
        {
            // The dependents list is forwarded by reference. The proxy does not copy it, remove
            // duplicates or check for an empty list.
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            _service.UpdatePropertyDefinbitionDependents(propdefid, dependents);
        }

        #endregion
    }
}
