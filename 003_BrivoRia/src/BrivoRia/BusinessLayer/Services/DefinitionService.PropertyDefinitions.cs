/*
 * Reads the definition (category) hierarchy of the current project from SQL Server and shapes it
 * into CategoryInfo records or flat HierarchyTreeListItem rows that carry ParentID links for a
 * tree view, and edits the rows linking properties to definitions. Reads go through a raw
 * stored-procedure call on the shared DataContext connection or through DataContext query methods,
 * and most of them are scoped by Session.Current.CurrentProject.Id. Writes change tracked entities
 * and commit them with SubmitChanges.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using BrivoRia.BusinessLayer.Entities;
using BrivoRia.Core;
using BrivoRia.Core.DefinitionHierarchy;
using BrivoRia.Core.Entities;
using BrivoRia.Core.Entities.Data;
using BrivoRia.Core.Entities.Security;
using BrivoRia.Core.Licensing;
using BrivoRia.Core.Settings;
using BrivoRia.Storage;
using BrivoRia.Storage.MsSqlStorage;
using System.Data.SqlClient;
using System.Data;

namespace BrivoRia.BusinessLayer.Services
{
    internal sealed partial class DefinitionService : BaseService<Definition, Guid>, IDefinitionService
    {
        /// <summary>
        /// Builds one CategoryInfo per row of sp_GetCategoryHierarchy for the current project and
        /// attaches the property info that GetAllPropertyInfo returns for that category's id. The
        /// result is keyed by category id.
        /// </summary>
        public Dictionary<Guid, CategoryInfo> GetDefinitionsInfo()
        {
            var definitionsInfo = new Dictionary<Guid, CategoryInfo>();
            // Fetched once before the reader loop and then looked up by category id for each row.
            var allAttributes = GetAllPropertyInfo();
            
            using (SqlCommand cmd = new SqlCommand("sp_GetCategoryHierarchy"))
            {
                cmd.CommandType = CommandType.StoredProcedure;
                // Uses the data context's own connection, so the command runs on the same
                // connection as the other DataContext calls.
                cmd.Connection = (SqlConnection)DataContext.Connection;
                cmd.CommandTimeout = 300;
                cmd.Parameters.AddWithValue("@ProjectId", Session.Current.CurrentProject.Id).SqlDbType = SqlDbType.UniqueIdentifier;


                // Opening a connection that is already open throws, so Open is called only when it
                // is needed.
                if (cmd.Connection.State != ConnectionState.Open)
                {
                    cmd.Connection.Open();
                }
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var categoryInfo = new CategoryInfo();
                        categoryInfo.DefinitionId = (Guid)reader["CategoryId"];
                        // Null database columns come back as DBNull.Value rather than null, so
                        // they are mapped by hand to a null parent, which marks a root category.
                        categoryInfo.ParentDefinitionId = reader["CategoryParentId"] != DBNull.Value ? (Guid?)reader["CategoryParentId"] : null;
                        categoryInfo.DefinitionName = (string)reader["Name"];
                        categoryInfo.IsDisabled = (reader["IsDisabled"] != DBNull.Value) ? (bool)reader["IsDisabled"] : false;
                        // Turns the path separators into backslashes, e.g. "A/B/C" becomes
                        // "A\B\C".
                        categoryInfo.CategoryPath = ((string)reader["CategoryPath"]).Replace("/", "\\"); ;
                        // The column holds a boxed int. Unboxing it straight to short would throw,
                        // so it is unboxed as int first and then narrowed.
                        categoryInfo.RequiredAttributesCount = (short)(int)reader["RequiredCount"];
                        categoryInfo.TotalAttributesCount = (short)(int)reader["AttributeCount"];
                        categoryInfo.TotalCategoryWeight = (short)(int)reader["TotalWeight"];
                        categoryInfo.PrimaryAttributesCount = (short)(int)reader["PrimaryAttributesCount"];

                        // A category with no entry in the lookup keeps whatever Attributes value
                        // CategoryInfo starts with.
                        if (allAttributes.ContainsKey(categoryInfo.DefinitionId))
                        {
                            categoryInfo.Attributes = allAttributes[categoryInfo.DefinitionId];
                        }

                        // If the procedure returns the same CategoryId more than once, only the
                        // first row is kept.
                        if (!definitionsInfo.ContainsKey(categoryInfo.DefinitionId))
                        {
                            definitionsInfo.Add(categoryInfo.DefinitionId, categoryInfo);
                        }
                    }
                }
            }
            return definitionsInfo;
        }

        /// <summary>
        /// Maps every definition of the current project to a tree item. Root definitions have a
        /// null ParentId, which becomes Guid.Empty in RealParentId.
        /// </summary>
        public List<HierarchyTreeListItem> GetPropertyDefinitionList()
        {
            var result = new List<HierarchyTreeListItem>();

            var definitions = DataContext.Definitions.Where(n => n.ProjectId == Session.Current.CurrentProject.Id);
            foreach (var definitionsItem in definitions)
            {
                var item = new HierarchyTreeListItem()
                {
                    ID = definitionsItem.Id,
                    ParentID = definitionsItem.ParentId,
                    RealId = definitionsItem.Id,
                    ItemType = NodeType.PropertyDefinition,
                    Name = definitionsItem.Name,
                    RealParentId = definitionsItem.ParentId ?? Guid.Empty,
                    IsDisabled = false
                };
                result.Add(item);
            }
            return result;
        }

        /// <summary>
        /// Builds the CategoryInfo for one definition. If no definition has that id, it returns an
        /// empty CategoryInfo rather than null.
        /// </summary>
        public CategoryInfo GetDefinitionInfo(Guid definitionId)
        {
            var definitionInfo = new CategoryInfo();

            var definition = GetById(definitionId);
            if (definition != null)
            {
                var attributes = GetAllPropertyInfo(definitionId);

                definitionInfo.CategoryPath = DataContext.GetDefinitionPath(definitionId, Session.Current.CurrentProject.Id).Replace("/", "\\");
                definitionInfo.DefinitionId = definitionId;
                definitionInfo.DefinitionName = definition.Name;
                definitionInfo.ParentDefinitionId = definition.ParentId;
                definitionInfo.IsDisabled = definition.IsDisabled ?? false;
                // The stored counts are nullable. Calling .Value on a null count throws
                // InvalidOperationException, so these fields must be filled for any definition
                // read here.
                definitionInfo.RequiredAttributesCount = (short)definition.RequiredCount.Value;
                definitionInfo.TotalAttributesCount = (short)definition.AttributeCount.Value;
                definitionInfo.TotalCategoryWeight = (short)definition.TotalWeight.Value;
                definitionInfo.PrimaryAttributesCount = (short)definition.PrimaryAttributesCount.Value;

                // GetAllPropertyInfo is called with this one id, but the result is still a lookup
                // keyed by definition id.
                if (attributes.ContainsKey(definitionInfo.DefinitionId))
                {
                    definitionInfo.Attributes = attributes[definitionInfo.DefinitionId];
                }
            }
            return definitionInfo;
        }

        /// <summary>
        /// Moves the property-definition link from oldPropertyId to newPropertyId and commits at
        /// once. First throws when no link matches. When several links match, only the first one
        /// changes.
        /// </summary>
        public void UpdatePropDefRelation(Guid oldPropertyId, Guid newPropertyId, Guid definitionId)
        {
            var propertyDefinition = DataContext.PropertyDefinitions
                .First(n => n.PropertyId == oldPropertyId && n.DefinitionId == definitionId);

            propertyDefinition.PropertyId = newPropertyId;

            DataContext.SubmitChanges();
        }

        /// <summary>
        /// Same pattern as UpdatePropDefRelation, applied to the rule row for the property and
        /// definition pair.
        /// </summary>
        public void UpdateRuleForPropDef(Guid oldPropertyId, Guid newPropertyId, Guid definitionId)
        {
            var rule = DataContext.Rules
                .First(n => n.PropertyId == oldPropertyId && n.DefinitionId == definitionId);

            rule.PropertyId = newPropertyId;

            DataContext.SubmitChanges();
        }

        /// <summary>
        /// Replaces the link between the property and the definition. Any existing rows for the
        /// pair are queued for deletion, the new row is queued for insert, and one SubmitChanges
        /// sends both, so the pair is left with a single row that has the given flags.
        /// </summary>
        public void AddPropDefRelation(Guid propertyId, Guid definitionId, int weight, bool isRequired, bool isVirtual, bool isInherited, bool isExclude)
        {
            DataContext.PropertyDefinitions.DeleteAllOnSubmit(DataContext.PropertyDefinitions
                .Where(n => n.PropertyId == propertyId && n.DefinitionId == definitionId));

            var item = new PropertyDefinition
            {
                DefinitionId = definitionId,
                PropertyId = propertyId,
                Weight = weight,
                IsRequired = isRequired,
                IsVirtual = isVirtual,
                IsInherited = isInherited,
                IsExclude = isExclude
            };
            DataContext.PropertyDefinitions.InsertOnSubmit(item);

            DataContext.SubmitChanges();
        }

        /// <summary>
        /// Returns the property and definition hierarchy as flat tree rows, optionally narrowed by
        /// a name filter and a definition id.
        /// </summary>
        public List<HierarchyTreeListItem> GetPropDefHierarchy(string filter = null, Guid? definitionId = null)
        {
            if (!string.IsNullOrEmpty(filter))
            {
                // A filter such as " Pump " becomes "Pump%", a trailing % wildcard. A
                // whitespace-only filter trims to an empty string and gets no wildcard.
                filter = filter.Trim();
                if (filter.Length > 0 && filter[filter.Length - 1] != '%')
                {
                    filter += "%";
                }
            }

            // Sorted by Path first, so rows stay grouped by their place in the hierarchy. The
            // secondary keys below must be ThenBy calls so that this primary order is kept.
            var items = DataContext.GetPropDefHierarchy(ImportSettings.Current.CreateSpecialAttribute, filter, Session.Current.CurrentProject.Id, definitionId)
                .OrderBy(n => n.Path);
            // When ordered matching is on, properties under the same path follow their stored
            // Order before they are sorted by name.
            if (AnalyseSettings.Current.UseOrderedMatching)
            {
                items = items.ThenBy(p => p.Order);
            }
            items = items.ThenBy(t => t.PropertyName);
            return items.Select(n => new HierarchyTreeListItem
            {
                ID = n.Id,
                ParentID = n.ParentId,
                RealId = n.RealId,
                ItemType = n.ItemType == null
                        ? NodeType.None
                        : (NodeType)n.ItemType,
                Name = n.PropertyName,
                RealParentId = n.RealParentId ?? Guid.Empty,
                IsDisabled = n.IsDisabled ?? false,
                OwnerId = n.OwnerId,
            }).ToList();
        }

        /// <summary>
        /// Returns definition rows that match the filter, normalized the same way as in
        /// GetPropDefHierarchy, as flat tree items.
        /// </summary>
        public List<HierarchyTreeListItem> GetDefinitionFilter(string filter = null, Guid? definitionId = null)
        {
            if (!string.IsNullOrEmpty(filter))
            {
                filter = filter.Trim();
                if (filter.Length > 0 && filter[filter.Length - 1] != '%')
                {
                    filter += "%";
                }
            }
            // While the registration is expired, only the first 100 rows returned by the query are
            // mapped. Otherwise every row is returned.
            if (Registration.GlobalRegistrationInstance.Expired)
            {
                return DataContext.GetDefinitionFilter(filter, Session.Current.CurrentProject.Id, definitionId)
                        .Take(100)
                        .Select(n => new HierarchyTreeListItem
                        {
                            ID = n.Id,
                            ParentID = n.ParentId,
                            RealId = n.RealId,
                            ItemType = n.ItemType == null ? NodeType.None : (NodeType)n.ItemType,
                            Name = n.CategoryName,
                            RealParentId = n.RealParentId ?? Guid.Empty,
                            IsDisabled = n.IsDisabled ?? false,
                            IsRoot = n.IsRoot
                        }).ToList();
            }
            // The mapping is the same as in the expired branch above, without the row limit.
            return DataContext.GetDefinitionFilter(filter, Session.Current.CurrentProject.Id, definitionId)
                    .Select(n => new HierarchyTreeListItem
                    {
                        ID = n.Id,
                        ParentID = n.ParentId,
                        RealId = n.RealId,
                        ItemType = n.ItemType == null ? NodeType.None : (NodeType)n.ItemType,
                        Name = n.CategoryName,
                        RealParentId = n.RealParentId ?? Guid.Empty,
                        IsDisabled = n.IsDisabled ?? false,
                        IsRoot = n.IsRoot
                    }).ToList();
        }
    }

}
