/*
 * Reads and writes links from a parent regular expression to its child expressions, and turns
 * those links into numbered variables. LoadRelationItems reads the raw link rows for one parent
 * with a plain SQL command. SaveRelationItems inserts a new expression and its links in one
 * transaction. The two variable loaders join links to child expressions and name each child $1, $2
 * and so on in link order. Each method opens its own connection or data context from the current
 * session's connection string.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Transactions;
using BrivoRia.Core;
using BrivoRia.Core.Entities;
using BrivoRia.Storage.MsSqlStorage;
using BrivoRia.Core.Entities.Security;
using BrivoRia.Core.Extensions;
using BrivoRia.BusinessLayer.RegularExpression;

namespace BrivoRia.BusinessLayer.Services
{
	internal sealed partial class RegexpService:BaseService<Regexp, Guid>
	{
		public List<RegexpRelationItem> LoadRelationItems(Guid parentId)
		{
			var result = new List<RegexpRelationItem>();
			using (var connection = new SqlConnection(Session.Current.Connection.ConnectionString))
			{
				connection.Open();
				using (var cmd = connection.CreateCommand())
				{
					// The IN list holds a single parameter, so this matches rows whose ParentId
					// equals parentId.
					cmd.CommandText = "SELECT * FROM RegexpRelation WHERE ParentId IN (@parentId)";
					cmd.Parameters.AddWithValue("@parentId", parentId);
					using (var reader = cmd.ExecuteReader())
					{
						while (reader.Read())
						{
							// A null ChildId column fails the Guid? cast and becomes Guid.Empty.
							var item = new RegexpRelationItem
								{
									ChildId = reader["ChildId"] as Guid? ?? Guid.Empty,
									IndexX = Convert.ToInt32(reader["IndexX"]),
									Options = reader["Options"].ToString(),
								};
							result.Add(item);
						}
					}
				}
			}
			return result;
		}

		public void SaveRelationItems(Regexp regexp, IEnumerable<RegexpRelationItem> relations)
		{
			using (var scope = new TransactionScope())
			{
				using (var context = new DMDataContext(Session.Current.Connection.ConnectionString))
				{
					context.Regexps.InsertOnSubmit(regexp);
					// This pass writes the new parent id back onto the caller's items.
					foreach (var item in relations)
					{
						item.ParentId = regexp.Id;
					}
					foreach (var item in relations)
					{
						var storageItem = new RegexpRelation();
						storageItem.Assign(item);
						// Id and ParentId are set after Assign, so these values replace whatever
						// Assign copied.
						storageItem.Id = item.Id;
						storageItem.ParentId = regexp.Id;
						context.RegexpRelations.InsertOnSubmit(storageItem);
					}
					// The expression and all its links are sent in one submit.
					context.SubmitChanges();
				}
				// Without Complete, disposing the scope rolls back the inserts.
				scope.Complete();
			}
		}

		public List<Variable> LoadVariablesByParent(Guid parentId)
		{
			var result = new List<Variable>();
			// Numbering follows IndexX order. For example, links with IndexX 5, 2 and 9 sort to 2,
			// 5, 9 and become $1, $2 and $3.
			int index = 1;
			using (var context = new DMDataContext(Session.Current.Connection.ConnectionString))
			{
				var query = from relation in context.RegexpRelations                          
				            join baseItem in context.Regexps on relation.ChildId equals baseItem.Id
							where relation.ParentId == parentId
							orderby relation.IndexX
				            select
				            	new
				            		{
				            			RelationId = relation.Id,
				            			baseItem.Name
				            		};
				var elements = query.ToList();
				// AddRange enumerates the Select at once, so index advances exactly once per
				// element.
				result.AddRange(elements.Select(item => new Variable
				                                        	{
				                                        		Name = item.Name,
				                                        		RelationId = item.RelationId,
				                                        		VariableName = String.Format("$" + "{0}", index++)
				                                        	}));
			}
			return result;
		}

		public Dictionary<Guid, List<Variable>> LoadVariableMap()
		{
			var result = new Dictionary<Guid, List<Variable>>();
			int index = 1;
			using (var context = new DMDataContext(Session.Current.Connection.ConnectionString))
			{
				var query = from relation in context.RegexpRelations
				            join baseItem in context.Regexps on relation.ChildId equals baseItem.Id
				            orderby relation.ParentId, relation.IndexX, relation.IndexY
				            select
				            	new
				            		{
										relation.Id,
										relation.ParentId,
				            			relation.IndexX,
				            			relation.IndexY,
				            			RelationId = relation.Id,
				            			baseItem.Name
				            		};
				var elements = query.ToList();
				foreach (var item in elements)
				{
					// Links without a parent have no key to group under and are dropped.
					if (!item.ParentId.HasValue) continue;
					if (!result.ContainsKey(item.ParentId.Value))
					{
						result.Add(item.ParentId.Value, new List<Variable>());
						// The rows are sorted by ParentId first, so each parent's links arrive
						// together and numbering restarts at $1 for each parent. For example,
						// parent A with two links gets $1 and $2, then parent B gets $1.
						index = 1;
					}
					result[item.ParentId.Value].Add(new Variable
						{
							Name = item.Name,
							RelationId = item.RelationId,
							VariableName = String.Format("$" + "{0}", index++)
						});
				}
			}
			return result;
		}
	}
}
