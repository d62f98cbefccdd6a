/*
 * Gives role-gated access to regexp patterns and their trees, relations, variables and categories
 * by wrapping a single RegexpService. Every method except Dispose calls CheckAccess from the base
 * proxy with a list of roles, then passes its arguments unchanged to one RegexpService method and
 * returns that result as it is. The check always comes before the forwarded call, so the role list
 * in a method decides who reaches that operation. The wrapped instance is built in the
 * constructor, and it is the only state the class holds.
 */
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
using Variable = BrivoRia.Core.Entities.Variable;

#pragma warning disable 1591

namespace Records
{
    /// <summary>
    /// Wraps RegexpService so that every data call first passes CheckAccess with the roles allowed
    /// for it; only Dispose skips the check. Read calls admit Admin, User and Viewer, while
    /// calls that change or copy patterns drop Viewer.
    /// </summary>
    internal sealed class RegexpService2 : BaseServiceProxy, IBaseService<Regexp, Guid>, IDisposable, IRegexpService
    {
        /// <summary>
        /// Every method forwards to this one instance. It is assigned only in the constructor, and
        /// Dispose releases it.
        /// </summary>
        private RegexpService regexpService;
        /// <summary>
        /// useCache defaults to false and is handed straight to RegexpService. The wrapper keeps no
        /// copy of the flag and does no caching of its own.
        /// </summary>
        public RegexpService2(bool useCache = false)
        {
            regexpService = new RegexpService(useCache);
        }

        /// <summary>
        /// Both ids go to FindRegexpItems in the same order, regexpId first and projectId second.
        /// </summary>
        public List<RegexpItem> GetRegexpList(Guid regexpId, Guid projectId)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return regexpService.FindRegexpItems(regexpId, projectId);
        }

        /// <summary>
        /// This overload calls GetByName. The overload that also takes projectId calls
        /// GetByNameAndProject instead, so callers choose the service query by which overload they
        /// call.
        /// </summary>
        public Regexp GetRegexpByName(string name)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return regexpService.GetByName(name);
        }

        /// <summary>
        /// GetRegexpById calls GetById2, while the IBaseService member GetById below calls GetById.
        /// The two reach different service methods, although both admit the same roles.
        /// </summary>
        public Regexp GetRegexpById(Guid id)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return regexpService.GetById2(id);
        }

        public Regexp GetRegexpByName(string name, Guid projectId)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return regexpService.GetByNameAndProject(name, projectId);
        }

        /// <summary>
        /// The id is passed along with the name to ExistsWithNameExcludingId. The wrapper makes no
        /// comparison of its own.
        /// </summary>
        public bool ExistsAnotherRegexpWithName(string name, Guid id)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return regexpService.ExistsWithNameExcludingId(name, id);
        }

        /// <summary>
        /// Only UserRoles.Admin is admitted here, so a User or Viewer caller cannot create a
        /// system pattern through this gateway.
        /// </summary>
        public void MakeSystemRegexp(Guid id, string name)
        {
            CheckAccess(UserRoles.Admin);
            regexpService.CreateSystemRegexp(id, name);
        }

        public List<Regexp> GetAllRegexpes()
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return regexpService.GetAvailableRegexps();
        }

        /// <summary>
        /// This overload takes one parent id and returns a single RegexpTree from BuildRegexpTree.
        /// The overload taking a list of StandardizationRule returns a dictionary of trees from
        /// BuildRegexpTrees.
        /// </summary>
        public RegexpTree GetRegexpTreeForParentRegexp(Guid parentId)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return regexpService.BuildRegexpTree(parentId);
        }

        /// <summary>
        /// Like the overload taking a number, removing a pattern by id is limited to Admin and User.
        /// </summary>
        public void RemoveRegexp(Guid id)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User);
            regexpService.DeleteRegexp(id);
        }

        public List<Regexp> GetVisibleRegexpList(Guid projectId)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return regexpService.GetVisibleRegexps(projectId);
        }

        /// <summary>
        /// Deletion by number admits the same roles as RemoveRegexp(Guid) above and returns the bool
        /// result of the service.
        /// </summary>
        public bool RemoveRegexp(int number, Guid id)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User);
            return regexpService.DeleteRegexpByNumber(number, id);
        }

        /// <summary>
        /// saveRelations defaults to true and is forwarded as given. The wrapper does not split the
        /// regexp update from the relation save, because both go to UpdateWithRelations in one
        /// call.
        /// </summary>
        public void UpdateRegexpWithRelations(Regexp regexp, List<RegexpRelationItem> relations, bool saveRelations = true)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User);
            regexpService.UpdateWithRelations(regexp, relations, saveRelations);
        }

        public IEnumerable<DefinitionItem> GetDefinitionsAssociatedWithRegexp(Guid id)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return regexpService.GetAssociatedDefinitions(id);
        }

        public List<RegexpItem> GetRegexpsForInput(string input)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return regexpService.FindMatchingItems(input);
        }

        public Dictionary<Guid, RegexpTree> GetRegexpTrees()
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return regexpService.GetRegexpTrees();
        }

        public List<RegexpRelationItem> GetAllRegexpRelations()
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return regexpService.GetAllRelationItems();
        }

        /// <summary>
        /// Three read paths return relation items. This one by parent id uses GetRelationItems,
        /// GetRegexpRelations(Guid) uses LoadRelationItems, and
        /// GetRegexpRelations(List&lt;Guid&gt;) uses LoadRelationsByParentIds.
        /// </summary>
        public List<RegexpRelationItem> GetRegexpRelationsByParentId(Guid parentId)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return regexpService.GetRelationItems(parentId);
        }

        /// <summary>
        /// The result is a dictionary of relation lists, not a flat list. The shape comes straight
        /// from LoadRelationsByParentIds.
        /// </summary>
        public Dictionary<Guid, List<RegexpRelationItem>> GetRegexpRelations(List<Guid> parentIds)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return regexpService.LoadRelationsByParentIds(parentIds);
        }

        public List<RegexpRelationItem> GetRegexpRelations(Guid id)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return regexpService.LoadRelationItems(id);
        }

        /// <summary>
        /// Writing relations requires Admin or User, the same roles as
        /// UpdateRegexpWithRelations.
        /// </summary>
        public void AddRegexpRelations(Regexp regexp, IEnumerable<RegexpRelationItem> relations)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User);
            regexpService.SaveRelationItems(regexp, relations);
        }

        /// <summary>
        /// GetVariables takes a list of ids, and GetVariablesByParentId takes one parent.
        /// GetVariablesForAllParentIds takes nothing and returns a map from Guid to a list of
        /// variables, built by LoadVariableMap.
        /// </summary>
        public List<Variable> GetVariables(List<Guid> ids)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return regexpService.LoadVariables(ids);
        }

        public List<Variable> GetVariablesByParentId(Guid parentId)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return regexpService.LoadVariablesByParent(parentId);
        }

        public Dictionary<Guid, List<Variable>> GetVariablesForAllParentIds()
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return regexpService.LoadVariableMap();
        }

        /// <summary>
        /// The bool comes directly from HasRegexpRelation, with no further logic in the wrapper.
        /// </summary>
        public bool IsRegexpHasChilds(Guid id)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return regexpService.HasRegexpRelation(id);
        }

        /// <summary>
        /// This method returns RegexpRelation objects from GetRegexpRelations. The other relation
        /// reads return RegexpRelationItem objects.
        /// </summary>
        public List<RegexpRelation> GetRegexpRelationsByParentRegexp(Guid parentId)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return regexpService.GetRegexpRelations(parentId);
        }

        /// <summary>
        /// Listing a project's patterns excludes Viewer, although GetVisibleRegexpList with the same
        /// project id admits Viewer.
        /// </summary>
        public List<Regexp> GetProjectRegexps(Guid projectId)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User);
            return regexpService.GetRegexpsByProject(projectId);
        }

        /// <summary>
        /// Copying creates data, so Viewer is not admitted here. The Guid that CopyRegexp produces
        /// is returned unchanged.
        /// </summary>
        public Guid CopyToProject(Guid regexpId, string name, Guid projectId)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User);
            return regexpService.CopyRegexp(regexpId, name, projectId);
        }

        /// <summary>
        /// category defaults to default(string), which is null. That value, attributes and
        /// includeAll are all forwarded untouched to GetPatternListItems.
        /// </summary>
        public BusinessList<PatternListItem> GetPatternsByCategory(ListAttributes attributes, bool includeAll, string category = default(string))
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return regexpService.GetPatternListItems(attributes, includeAll, category);
        }

        public List<PatternCategory> GetPatternCategories()
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return regexpService.GetPatternCategories();
        }

        public Dictionary<Guid, RegexpTree> GetRegexpTreeForParentRegexp(List<StandardizationRule> rules)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return regexpService.BuildRegexpTrees(rules);
        }

        /// <summary>
        /// Dispose has no CheckAccess call, so any caller can release the wrapped service whatever
        /// its role.
        /// </summary>
        public void Dispose()
        {
            regexpService.Dispose();
        }

        /// <summary>
        /// IBaseService members follow below. Reads admit Viewer, and Update, Delete and Add admit
        /// only Admin and User.
        /// </summary>
        public Regexp GetById(Guid id)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return regexpService.GetById(id);
        }

        public void Update(Regexp regexp)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User);
            regexpService.Update(regexp);
        }

        /// <summary>
        /// The whole ids array is passed in one call. Delete admits the same roles as the
        /// RemoveRegexp overloads.
        /// </summary>
        public void Delete(Guid[] ids)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User);
            regexpService.Delete(ids);
        }

        public Guid Add(Regexp regexp)
        {
            CheckAccess(UserRoles.Admin, UserRoles.User);
            return regexpService.Add(regexp);
        }

        /// <summary>
        /// LoadPatterns forwards to LoadCompiledRegexps. GetRegexpForTestAttributeValues forwards
        /// to GetAllRegexps, and GetAllRegexpes forwards to GetAvailableRegexps, so these three
        /// list reads reach different service methods.
        /// </summary>
        public List<Regexp> LoadPatterns()
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return regexpService.LoadCompiledRegexps();
        }

        public List<Regexp> GetRegexpForTestAttributeValues()
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return regexpService.GetAllRegexps();
        }

        /// <summary>
        /// The set of names is returned exactly as the service builds it, with no filtering by the
        /// wrapper.
        /// </summary>
        public HashSet<string> GetAllRegexpNames()
        {
            CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
            return regexpService.GetRegexpNames();
        }
    }
}
