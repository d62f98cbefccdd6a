using BrivoRia.Core.Entities;
using BrivoRia.Core.Entities.Data;
using BrivoRia.Core.Entities.Security;
using BrivoRia.Core.Licensing;
using BrivoRia.Core.Settings;
using BrivoRia.Core.Utils;
using BrivoRia.Core.Utils.Attributes;
using BrivoRia.Core.Utils.Attributes.Sorting;
using BrivoRia.Storage.MsSqlStorage;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Transactions;
using System.Web;
using System.Data.SqlClient;

namespace BrivoRia.BusinessLayer.Services
{
    internal sealed partial class DefinitionService : BaseService<Definition, Guid>, IDefinitionService
    {
        public DefinitionService(bool createContext = true)
            : base(createContext)
        {

        }
        public DefinitionService(DMDataContext dataContext)
            : base(dataContext)
        {
        }

        public BusinessList<RawData> List(ListAttributes listAttributes)
        {

            BusinessList<RawData> businessList = new BusinessList<RawData>();
            var query =
                DataContext.vwItemDefinitions.Where(
                    lk => lk.ProjectId == Session.Current.CurrentProject.Id).AsQueryable();

            // Paging needs a stable order, so Name is used when the caller gives no sort field.
            // This adds the field to the caller's own collection.
            if (listAttributes.SortExpression.Fields.Count == 0)
                listAttributes.SortExpression.Fields.Add(new SortField("Name"));

            // The total count is taken after filtering and sorting but before paging, so it
            // reports every matching row, not just the current page.
            var countBeforePaging = ListAttributesHelper.ApplyAttributesWithoutPaging(query, listAttributes);

            businessList.TotalCount = countBeforePaging.Count();

            var result = ListAttributesHelper.ApplyAllAttributes(query, listAttributes);

            businessList.List = result.Select(d => BasicConverter<RawData>.Convert(d)).ToList();

            foreach (RawData obj in businessList.List)
            {
                // Definitions text is stored HTML-encoded and is decoded here before it reaches
                // callers.
                obj.Definitions = HttpUtility.HtmlDecode(obj.Definitions);
            }
            return businessList;
        }

        public int GetIndexOfNextConflict(List<Guid> keys, int startItemIndex, SortFieldCollection sortFieldCollection)
        {
            var query = DataContext.vwItemDefinitions.Where(res => keys.Contains(res.DataSetId)).AsQueryable();
            var numberedList = ListAttributesHelper.SortingQuery(query, sortFieldCollection).ToList();

            // The search starts after startItemIndex, so the current row is never returned even
            // when it is itself a conflict.
            var foundRecords = (from p in numberedList.Skip(startItemIndex + 1)
                                where p.DefinitionCount != null && p.DefinitionCount > 1
                                select p).FirstOrDefault();

            // Returns -1 when no later row has more than one definition, since FirstOrDefault
            // yields null and IndexOf finds no null row. The whole filtered view is loaded into
            // memory to get positions in the sorted order.
            return numberedList.IndexOf(foundRecords);
        }

        public int GetIndexOfPrevConflict(List<Guid> keys, int startItemIndex, SortFieldCollection sortFieldCollection)
        {
            var query = DataContext.vwItemDefinitions.Where(res => keys.Contains(res.DataSetId)).AsQueryable();
            var numberedList = ListAttributesHelper.SortingQuery(query, sortFieldCollection).ToList();


            // Only rows before startItemIndex are searched, and LastOrDefault picks the closest
            // one. Returns -1 when none has more than one definition; a start index of zero or
            // less searches nothing.
            var foundRecords = (from p in numberedList.Take(startItemIndex)
                                where p.DefinitionCount != null && p.DefinitionCount > 1
                                select p).LastOrDefault();


            return numberedList.IndexOf(foundRecords);
        }

        public List<Definition> GetAllDefinitions()
        {
            var result = new List<Definition>();
            // With an expired licence only the first 100 definitions by name are returned.
            if (Registration.GlobalRegistrationInstance.Expired)
            {
                var query = (from c in DataContext.Definitions
                             where c.ProjectId == Session.Current.CurrentProject.Id
                             select c);

                result = query.OrderBy(g => g.Name).Take(100).ToList();
            }
            else
            {
                var query = (from c in DataContext.Definitions
                             where c.ProjectId == Session.Current.CurrentProject.Id
                             select c);

                result = query.OrderBy(g => g.Name).ToList();
            }

            return result;
        }

        public Definition GetDefinition(Guid id)
        {
            // Returns null when the id does not exist or belongs to another project.
            return DataContext.Definitions.SingleOrDefault(c => c.Id == id && c.ProjectId == Session.Current.CurrentProject.Id);
        }

        public int GetSubnodesCount(Guid id)
        {
            return DataContext.Definitions.Count(c => c.ParentId == id && c.ProjectId == Session.Current.CurrentProject.Id);
        }

        public Guid AddDefinition(Definition definition, bool isConflict = false)
        {
            // The id is filled in by the stored procedure through the ref parameter. Guid.Empty is
            // returned if it comes back null.
            Guid? id = Guid.Empty;

            DataContext.AddNewDefinition(
                definition.Name,
                definition.Description,
                definition.ParentId,
                isConflict,
                Session.Current.CurrentProject.Id,
                ImportSettings.Current.CreateSpecialAttribute,
                definition.AttributeCount,
                definition.RequiredCount,
                definition.AttributeCount,
                ref id);

            return id ?? Guid.Empty;
        }

        public void UpdateDefinition(Definition definition)
        {
            DataContext.UpdateDefinition(
                definition.Id,
                definition.Name,
                definition.Description,
                definition.ParentId,
                Session.Current.CurrentProject.Id);
        }

        public void DeleteDefinition(Guid id)
        {
            using (var dmDataContext = new DMDataContext(Session.Current.Connection.ConnectionString))
            {
                // A separate context is used so that this longer timeout for the delete procedure
                // leaves the shared context unchanged.
                dmDataContext.CommandTimeout = 1000;
                dmDataContext.DeleteDefinition(
                    id,
                    Session.Current.CurrentProject.Id);
            }
        }

        /// <summary>
        /// Return dictionary for "definition name" > "definition path" relation
        /// </summary>
        public Dictionary<string, string[]> GetDefinitionPaths(Guid id)
        {
            Dictionary<string, string[]> results = new Dictionary<string, string[]>();

            using (SqlCommand command = new SqlCommand("ListDefinitionUpTo"))
            {
                command.CommandType = CommandType.StoredProcedure;
                command.Connection = DataContext.Connection as SqlConnection;
                command.Parameters.AddWithValue("@id", id).SqlDbType = SqlDbType.UniqueIdentifier;
                command.Parameters.AddWithValue("@projectId", Session.Current.CurrentProject.Id).SqlDbType = SqlDbType.UniqueIdentifier;

                // The connection is shared with the data context and may already be open. It is
                // opened only when needed and left open afterwards.
                if (command.Connection.State != ConnectionState.Open)
                {
                    command.Connection.Open();
                }

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        string name = (string)reader["Name"];
                        // The path is stored HTML-encoded with " > " between levels. "A &gt; B"
                        // would not split until it is decoded, so HtmlDecode must come first.
                        // Empty segments are dropped.
                        string[] path = HttpUtility.HtmlDecode((string)reader["Path"]).Split(new string[] { " > " }, StringSplitOptions.RemoveEmptyEntries);
                        // Only the first row for a given name is kept, so a second definition with
                        // the same name and another path is ignored.
                        if (!results.ContainsKey(name))
                        {
                            results.Add(name, path);
                        }
                    }
                }
            }

            return results;
        }
    }
}
