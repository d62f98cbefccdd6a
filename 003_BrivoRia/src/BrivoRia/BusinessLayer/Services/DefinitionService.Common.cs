/*
 * Maintains the definition tree and its links through the shared data context. A recursive walk
 * collects descendant definitions that pass an inheritance check. A removal queues deletes for a
 * property–definition link, its rules and their output column rules, then submits them in one
 * call. A count and a stored-procedure call both act on the session's current project.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrivoRia.Core;
using BrivoRia.Core.Entities.Data;
using BrivoRia.Core.Entities.Security;
using BrivoRia.Core.Extensions;
using BrivoRia.Storage.MsSqlStorage;

namespace BrivoRia.BusinessLayer.Services
{
    sealed internal partial class DefinitionService : BaseService<Definition, Guid>, IDefinitionService
    {
        #region Common
        /// <summary>
        /// Walks depth-first, adding each child that passes IsPropertyInherited; a failing non-leaf
        /// child is skipped with its whole subtree, so results keep parent-before-descendant order.
        /// </summary>
        public List<DefinitionItem> GetChildDefinitionItems(Guid id, Guid sourceTypeId)
        {
            var results = new List<DefinitionItem>();
            var definitions = DataContext.Definitions.Where(m => m.ParentId == id).ToList();
            foreach (var definition in definitions)
            {
                // A definition is a leaf when no definition names it as parent; this costs one
                // extra query per child.
                if (!DataContext.Definitions.Any(m => m.ParentId == definition.Id))
                {
                    var leafItem = new DefinitionItem();
                    leafItem.Assign(definition, false);
                    if (IsPropertyInherited(leafItem, sourceTypeId))
                    {
                        results.Add(leafItem);
                    }
                }

                else
                {
                    var parentItem = new DefinitionItem();
                    parentItem.Assign(definition, false);
                    if (IsPropertyInherited(parentItem, sourceTypeId))
                    {
                        results.Add(parentItem);
                        var children = GetChildDefinitionItems(definition.Id, sourceTypeId);
                        if (children != null)
                        {
                            results.AddRange(children);
                        }
                    }
                }
            }

            return results;
        }

        public void RemovePropDefRelation(Guid propId, Guid defId)
        {
            // Each rule tying the property to the definition has its output column rules queued
            // for deletion before the rule itself.
            foreach (var rule in DataContext.Rules.Where(m => m.PropertyId == propId && m.DefinitionId == defId))
            {
                var columnRules = DataContext.OutputColumnRules.Where(m => m.RuleId == rule.Id);
                foreach (var columnRule in columnRules)
                {
                    DataContext.OutputColumnRules.DeleteOnSubmit(columnRule);
                    // The count runs against the database, where the queued delete is not yet
                    // applied, so one remaining link means this rule held the column's last link.
                    // For example, a column with a single link counts 1 and is deleted.
                    if (DataContext.OutputColumnRules.Count(m => m.ColumnId == columnRule.ColumnId) <= 1)
                    {
                       DataContext.OutputColumns.DeleteAllOnSubmit(DataContext.OutputColumns.Where(m => m.Id == columnRule.ColumnId));
                    }
                }

                DataContext.Rules.DeleteOnSubmit(rule);
            }

            var propertyDefinition =
                DataContext.PropertyDefinitions.FirstOrDefault(m => m.PropertyId == propId && m.DefinitionId == defId);
            if (propertyDefinition != null)
            {
                DataContext.PropertyDefinitions.DeleteOnSubmit(propertyDefinition);
            }

            // All queued deletions are sent together here; nothing changes in storage before this
            // call.
            DataContext.SubmitChanges();
        }

        public int GetSelectedSources()
        {
            // Requires Session.Current.CurrentProject to be set.
            return DataContext.vwItemDefinitions.Count(m => m.ProjectId == Session.Current.CurrentProject.Id);
        }

        public void ChangeDefinitionDisabledState(Guid defId, bool state)
        {
            // Serializes use of the context's connection with other code locking the same object.
            lock (BaseService.lock_object)
            {
                var command = new System.Data.SqlClient.SqlCommand("usp_ChangeDefinitionDisabledState");
                try
                {
                    command.CommandType = System.Data.CommandType.StoredProcedure;
                    command.Connection = (System.Data.SqlClient.SqlConnection)DataContext.Connection;
                    command.Parameters.AddWithValue("@Project_Id", Session.Current.CurrentProject.Id).SqlDbType =
                        System.Data.SqlDbType.UniqueIdentifier;
                    command.Parameters.AddWithValue("@Definition_Id", defId).SqlDbType =
                        System.Data.SqlDbType.UniqueIdentifier;
                    command.Parameters.AddWithValue("@State", state).SqlDbType = System.Data.SqlDbType.Bit;
                    // The connection is opened only if needed and is left open afterwards.
                    if (command.Connection.State != System.Data.ConnectionState.Open)
                    {
                        command.Connection.Open();
                    }

                    command.ExecuteNonQuery();
                }
                finally
                {
                    // Disposing the command leaves the shared connection open.
                    command.Dispose();
                }
            }
        }
        #endregion
    }
}
