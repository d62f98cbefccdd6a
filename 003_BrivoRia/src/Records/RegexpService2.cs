using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using BrivoRia.BusinessLayer;
using BrivoRia.BusinessLayer.Entities;
using BrivoRia.BusinessLayer.RegularExpression;
using BrivoRia.BusinessLayer.Services;
using BrivoRia.Core.DefinitionHierarchy;
using BrivoRia.Core.Entities;
using BrivoRia.Core.Entities.Data;
using BrivoRia.Core.Entities.Security;
using BrivoRia.Core.Trees;
using BrivoRia.Core.Utils.Attributes;
using BrivoRia.Storage;
using BrivoRia.Storage.MsSqlStorage;

#pragma warning disable 1591

namespace Records
{
    /// <summary>
    /// Wraps RegexpService so that every data call first passes CheckAccess with the roles allowed
    /// for it; only Dispose skips the check. Read calls admit None, Administrator and User, while
    /// calls that change or copy patterns drop User.
    /// </summary>
    internal sealed class RegexpService2 : BaseServiceProxy, IBaseService<Regexp, Guid>, IDisposable, IRegexpService
    {
        private RegexpService regexpService;
        /// <summary>
        /// useCache is handed unchanged to the wrapped RegexpService, and this proxy keeps no cache
        /// of its own.
        /// </summary>
        public RegexpService2(bool useCache = false)
        {
            regexpService = new RegexpService(useCache);
        }

        public List<RegexpItem> GetRegexpList(Guid regexpId, Guid projectId)
        {
            CheckAccess(UserRoles.None, UserRoles.Administrator, UserRoles.User);
            return regexpService.FindRegexpItems(regexpId, projectId);
        }

        public Regexp GetRegexpByName(string name)
        {
            CheckAccess(UserRoles.None, UserRoles.Administrator, UserRoles.User);
            return regexpService.GetByName(name);
        }

        public Regexp GetRegexpById(Guid id)
        {
            CheckAccess(UserRoles.None, UserRoles.Administrator, UserRoles.User);
            return regexpService.GetById2(id);
        }

        public Regexp GetRegexpByName(string name, Guid projectId)
        {
            CheckAccess(UserRoles.None, UserRoles.Administrator, UserRoles.User);
            return regexpService.GetByNameAndProject(name, projectId);
        }

        public bool ExistsAnotherRegexpWithName(string name, Guid id)
        {
            CheckAccess(UserRoles.None, UserRoles.Administrator, UserRoles.User);
            return regexpService.ExistsWithNameExcludingId(name, id);
        }

        /// <summary>
        /// Only UserRoles.None is admitted here, so an Administrator or User caller cannot create a
        /// system pattern through this gateway.
        /// </summary>
        public void MakeSystemRegexp(Guid id, string name)
        {
            CheckAccess(UserRoles.None);
            regexpService.CreateSystemRegexp(id, name);
        }

        public List<Regexp> GetAllRegexpes()
        {
            CheckAccess(UserRoles.None, UserRoles.Administrator, UserRoles.User);
            return regexpService.GetAvailableRegexps();
        }

        public RegexpTree GetRegexpTreeForParentRegexp(Guid parentId)
        {
            CheckAccess(UserRoles.None, UserRoles.Administrator, UserRoles.User);
            return regexpService.BuildRegexpTree(parentId);
        }

        /// <summary>
        /// This overload lets User remove a pattern by id, while the overload taking a number is
        /// limited to None and Administrator. Changing either role list changes who can delete.
        /// </summary>
        public void RemoveRegexp(Guid id)
        {
            CheckAccess(UserRoles.None, UserRoles.Administrator, UserRoles.User);
            regexpService.DeleteRegexp(id);
        }

        public List<Regexp> GetVisibleRegexpList(Guid projectId)
        {
            CheckAccess(UserRoles.None, UserRoles.Administrator, UserRoles.User);
            return regexpService.GetVisibleRegexps(projectId);
        }

        /// <summary>
        /// Deletion by number is narrower than RemoveRegexp(Guid) above and returns the bool result
        /// of the service.
        /// </summary>
        public bool RemoveRegexp(int number, Guid id)
        {
            CheckAccess(UserRoles.None, UserRoles.Administrator);
            return regexpService.DeleteRegexpByNumber(number, id);
        }

        /// <summary>
        /// saveRelations defaults to true, so callers that omit it also pass the relation list on
        /// to be saved.
        /// </summary>
        public void UpdateRegexpWithRelations(Regexp regexp, List<RegexpRelationItem> relations, bool saveRelations = true)
        {
            CheckAccess(UserRoles.None, UserRoles.Administrator);
            regexpService.UpdateWithRelations(regexp, relations, saveRelations);
        }

        public IEnumerable<DefinitionItem> GetDefinitionsAssociatedWithRegexp(Guid id)
        {
            CheckAccess(UserRoles.None, UserRoles.Administrator, UserRoles.User);
            return regexpService.GetAssociatedDefinitions(id);
        }

        public List<RegexpItem> GetRegexpsForInput(string input)
        {
            CheckAccess(UserRoles.None, UserRoles.Administrator, UserRoles.User);
            return regexpService.FindMatchingItems(input);
        }

        public Dictionary<Guid, RegexpTree> GetRegexpTrees()
        {
            CheckAccess(UserRoles.None, UserRoles.Administrator, UserRoles.User);
            return regexpService.GetRegexpTrees();
        }

        public List<RegexpRelationItem> GetAllRegexpRelations()
        {
            CheckAccess(UserRoles.None, UserRoles.Administrator, UserRoles.User);
            return regexpService.GetAllRelationItems();
        }

        public List<RegexpRelationItem> GetRegexpRelationsByParentId(Guid parentId)
        {
            CheckAccess(UserRoles.None, UserRoles.Administrator, UserRoles.User);
            return regexpService.GetRelationItems(parentId);
        }

        public Dictionary<Guid, List<RegexpRelationItem>> GetRegexpRelations(List<Guid> parentIds)
        {
            CheckAccess(UserRoles.None, UserRoles.Administrator, UserRoles.User);
            return regexpService.LoadRelationsByParentIds(parentIds);
        }

        public List<RegexpRelationItem> GetRegexpRelations(Guid id)
        {
            CheckAccess(UserRoles.None, UserRoles.Administrator, UserRoles.User);
            return regexpService.LoadRelationItems(id);
        }

        /// <summary>
        /// Writing relations requires None or Administrator, the same roles as
        /// UpdateRegexpWithRelations.
        /// </summary>
        public void AddRegexpRelations(Regexp regexp, IEnumerable<RegexpRelationItem> relations)
        {
            CheckAccess(UserRoles.None, UserRoles.Administrator);
            regexpService.SaveRelationItems(regexp, relations);
        }

        public List<Variable> GetVariables(List<Guid> ids)
        {
            CheckAccess(UserRoles.None, UserRoles.Administrator, UserRoles.User);
            return regexpService.LoadVariables(ids);
        }

        public List<Variable> GetVariablesByParentId(Guid parentId)
        {
            CheckAccess(UserRoles.None, UserRoles.Administrator, UserRoles.User);
            return regexpService.LoadVariablesByParent(parentId);
        }

        public Dictionary<Guid, List<Variable>> GetVariablesForAllParentIds()
        {
            CheckAccess(UserRoles.None, UserRoles.Administrator, UserRoles.User);
            return regexpService.LoadVariableMap();
        }

        public bool IsRegexpHasChilds(Guid id)
        {
            CheckAccess(UserRoles.None, UserRoles.Administrator, UserRoles.User);
            return regexpService.HasRegexpRelation(id);
        }

        public List<RegexpRelation> GetRegexpRelationsByParentRegexp(Guid parentId)
        {
            CheckAccess(UserRoles.None, UserRoles.Administrator, UserRoles.User);
            return regexpService.GetRegexpRelations(parentId);
        }

        /// <summary>
        /// Listing a project's patterns excludes User, although GetVisibleRegexpList with the same
        /// project id admits User.
        /// </summary>
        public List<Regexp> GetProjectRegexps(Guid projectId)
        {
            CheckAccess(UserRoles.None, UserRoles.Administrator);
            return regexpService.GetRegexpsByProject(projectId);
        }

        public Guid CopyToProject(Guid regexpId, string name, Guid projectId)
        {
            CheckAccess(UserRoles.None, UserRoles.Administrator);
            return regexpService.CopyRegexp(regexpId, name, projectId);
        }

        /// <summary>
        /// When category is not given it is passed on as null.
        /// </summary>
        public BusinessList<PatternListItem> GetPatternsByCategory(ListAttributes attributes, bool includeAll, string category = default(string))
        {
            CheckAccess(UserRoles.None, UserRoles.Administrator, UserRoles.User);
            return regexpService.GetPatternListItems(attributes, includeAll, category);
        }

        public List<PatternCategory> GetPatternCategories()
        {
            CheckAccess(UserRoles.None, UserRoles.Administrator, UserRoles.User);
            return regexpService.GetPatternCategories();
        }

        /// <summary>
        /// Despite the shared name, this overload builds one tree per key from the rules, not a
        /// single tree for one parent.
        /// </summary>
        public Dictionary<Guid, RegexpTree> GetRegexpTreeForParentRegexp(List<StandardizationRule> rules)
        {
            CheckAccess(UserRoles.None, UserRoles.Administrator, UserRoles.User);
            return regexpService.BuildRegexpTrees(rules);
        }

        /// <summary>
        /// Dispose performs no access check, so cleanup is never blocked by the caller's role.
        /// </summary>
        public void Dispose()
        {
            regexpService.Dispose();
        }

        /// <summary>
        /// IBaseService members follow below. Reads admit User, and Update, Delete and Add admit
        /// only None and Administrator.
        /// </summary>
        public Regexp GetById(Guid id)
        {
            CheckAccess(UserRoles.None, UserRoles.Administrator, UserRoles.User);
            return regexpService.GetById(id);
        }

        public void Update(Regexp regexp)
        {
            CheckAccess(UserRoles.None, UserRoles.Administrator);
            regexpService.Update(regexp);
        }

        public void Delete(Guid[] ids)
        {
            CheckAccess(UserRoles.None, UserRoles.Administrator);
            regexpService.Delete(ids);
        }

        public Guid Add(Regexp regexp)
        {
            CheckAccess(UserRoles.None, UserRoles.Administrator);
            return regexpService.Add(regexp);
        }

        public List<Regexp> LoadPatterns()
        {
            CheckAccess(UserRoles.None, UserRoles.Administrator, UserRoles.User);
            return regexpService.LoadCompiledRegexps();
        }

        /// <summary>
        /// Any role that may read can get the full pattern list through this call.
        /// </summary>
        public List<Regexp> GetRegexpForTestAttributeValues()
        {
            CheckAccess(UserRoles.None, UserRoles.Administrator, UserRoles.User);
            return regexpService.GetAllRegexps();
        }

        public HashSet<string> GetAllRegexpNames()
        {
            CheckAccess(UserRoles.None, UserRoles.Administrator, UserRoles.User);
            return regexpService.GetRegexpNames();
        }
    }
}
