/*
 * Builds definition hierarchies and links definitions to formats. The standard's hierarchy is
 * assembled from numbered ItemCategory_ output columns per product item, while the two definition
 * hierarchies are stitched from flat database rows by matching each row's parent key against the
 * other rows' ids. Format links are written through a stored procedure with a table-valued
 * parameter and read back from Format_Definitions. The project-scoped calls read
 * Session.Current.CurrentProject, so a project must be current first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using BrivoRia.BusinessLayer.Entities;
using BrivoRia.Core;
using BrivoRia.Core.DefinitionHierarchy;
using BrivoRia.Core.Entities;
using BrivoRia.Core.Entities.Security;
using BrivoRia.Storage.MsSqlStorage;

namespace BrivoRia.BusinessLayer.Services
{
  internal sealed partial class DefinitionService : BaseService<Definition, Guid>, IDefinitionService
  {
    #region Public Methods



    /// <summary>
    /// Returns a synthetic "Root" whose descendants are the distinct category paths of the
    /// standard's product items, ordered by column number.
    /// </summary>
    public HierarchyTreeListItem GetDefinitionHierarchyForStandard(Guid standardId)
    {
      var itemCategories = new Dictionary<Guid, List<ItemCategoryInfo>>();

      //get a dictionary from item id to a list of product item categories.
      var distinctValues = new Dictionary<Int32, string>();
      var uniqueColumnValuesPerLevel = new Dictionary<int, Dictionary<int, string>>();
      // Only columns named with the ItemCategory_ prefix take part; rows are grouped per product
      // item here.
      foreach (
        var item in
          DataContext.OutputStandardColumns.Where(osc => osc.OutputStandardId == standardId && osc.ColumnName.StartsWith("ItemCategory_"))
            .Select(osc => new ItemCategoryInfo(osc.ProductItemId, osc.ColumnName, osc.ColumnValue)))
      {
        if (!itemCategories.ContainsKey(item.ProductItemId))
          itemCategories.Add(item.ProductItemId, new List<ItemCategoryInfo>());

        itemCategories[item.ProductItemId].Add(new ItemCategoryInfo(item.ProductItemId, item.ColumnName, item.ColumnValue));
      }

      //create a dictionary from string key to a dictionary of indexed column names and value
      foreach (var itemCategory in itemCategories.Values)
      {
        var columnValues = new Dictionary<int, string>();

        var isProper = true;
        foreach (var column in itemCategory)
        {
          var index = -1;
          // The prefix "ItemCategory_" is 13 characters, so "ItemCategory_3" yields index 3.
          isProper = Int32.TryParse(column.ColumnName.Substring(13, column.ColumnName.Length - 13).Trim(), out index);
          // One non-numeric suffix drops the whole product item, not just that column.
          if (!isProper)
            break;

          // A repeated index within one item makes Add throw.
          columnValues.Add(index, column.ColumnValue.Trim());
        }

        if (!isProper)
          continue;

        //create a string key from this dictionary.
        var key = String.Join("⇒", columnValues.OrderBy(kp => kp.Key).Select(kp => kp.Value));
        // For indexes 1 → "Apparel" and 2 → "Shirts" the key is "Apparel⇒Shirts"; items sharing
        // that key are kept once.
        var hash = key.GetHashCode();
        if (!distinctValues.ContainsKey(hash))
        {
          distinctValues.Add(hash, key);
          uniqueColumnValuesPerLevel.Add(hash, columnValues);
        }
      }

      // Root only groups the top level and carries no category value itself.
      var root = new HierarchyTreeListItem { Name = "Root" };
      foreach (var cols in uniqueColumnValuesPerLevel.Values)
      {
        var current = root;
        // Ascending index order makes column 1 the top level and each higher number one level
        // deeper.
        foreach (var col in cols.OrderBy(aux => aux.Key).Select(aux => aux.Value))
        {
          if (current.Children == null)
            current.Children = new List<HierarchyTreeListItem>();
          // Reusing a child with the same name merges paths with a common prefix, so "A⇒B" and
          // "A⇒C" share node A.
          var child = current.Children.FirstOrDefault(item => item.Name == col);
          if (child == null)
          {
            child = new HierarchyTreeListItem { Name = col };
            current.Children.Add(child);
          }

          current = child;
        }
      }

      return root;
    }

    public HierarchyTreeListItem GetHierarchyForDefinition(Guid? definitionId)
    {
      // A null DefinitionId becomes Guid.Empty, so such a row can be matched as a parent by a row
      // whose ParentID is Guid.Empty.
      var list = DataContext.GetHierarchyForDefinition(Session.Current.CurrentProject.Id, definitionId)
        .Select(h =>
          new HierarchyTreeListItem
          {
            ID = h.DefinitionId ?? Guid.Empty,
            RealId = h.DefinitionId ?? Guid.Empty,
            Name = h.DefinitionName,
            ParentID = h.ParentId,
            ItemType = NodeType.Definition
          }).ToList();

      // Each node is compared with every other node, so the linking cost grows with the square of
      // the row count.
      foreach (var node in list)
        if (node.ParentID != null)
          foreach (var parent in list.Where(nd => node.ParentID == nd.ID))
          {
            node.Parent = parent;
            if (parent.Children == null)
              parent.Children = new List<HierarchyTreeListItem>();

            parent.Children.Add(node);
          }


      // Returns the only node without children, from which callers climb through Parent; none
      // gives null and more than one makes SingleOrDefault throw.
      return list.SingleOrDefault(fs => fs.Children == null || fs.Children.Count == 0) ;
    }

    public List<DefinitionNode> GetChildHierarchyForDefinition(Guid? definitionId)
    {
      var list = DataContext.GetChildHierarchyForDefinition(Session.Current.CurrentProject.Id, definitionId)
        .Select(h => new DefinitionNode(h.DefinitionName) { DbId = h.DefinitionId ?? Guid.Empty, DbParentNodeId = h.ParentId }).ToList();

      // Unlike the method above, the whole flat list is returned and children are keyed by name.
      foreach (var node in list)
        if (node.DbParentNodeId != null)
          foreach (var parent in list.Where(nd => node.DbParentNodeId == nd.DbId))
          {
            node.Parent = parent;
            if (parent.ChildNodes == null)
              parent.ChildNodes = new SortedDictionary<string, IHierarchyNode>();

            // A second child with the same name is not added under the parent, though its Parent
            // still points there.
            if (!parent.ChildNodes.ContainsKey(node.Name))
              parent.ChildNodes.Add(node.Name, node);
          }

      return list;
    }

    public void AddFormatDefinition(Guid formatId, IEnumerable<Guid> definitionsId, bool allDefinitions, bool checkedDefinition)
    {
      using (var sp = new SqlCommand())
      {
        // The command reuses the DataContext's connection, which is cast to SqlConnection.
        sp.Connection = (SqlConnection)DataContext.Connection;
        sp.CommandType = CommandType.StoredProcedure;
        sp.CommandText = "AddDefinitionsToFormat";

        var dtbl = new DataTable();
        dtbl.Columns.Add(new DataColumn("DefinitionID", typeof(Guid)));

        foreach (Guid l in definitionsId)
        {
          DataRow dr = dtbl.NewRow();
          dr["DefinitionID"] = l;
          dtbl.Rows.Add(dr);
        }

        // The list goes to the procedure as a structured parameter of type tblUniqueKey with one
        // DefinitionID column per row.
        var sDtbl = sp.Parameters.AddWithValue("@DefinitionList", dtbl);

        sDtbl.SqlDbType = SqlDbType.Structured;
        sDtbl.TypeName = "tblUniqueKey";

        sp.Parameters.AddWithValue("@TransformationId", formatId).SqlDbType = SqlDbType.UniqueIdentifier;
        sp.Parameters.AddWithValue("@ProjectID", Session.Current.CurrentProject.Id).SqlDbType = SqlDbType.UniqueIdentifier;
        sp.Parameters.AddWithValue("@AdoptOriginalName", allDefinitions).SqlDbType = SqlDbType.Bit;
        sp.Parameters.AddWithValue("@KeepChild", checkedDefinition).SqlDbType = SqlDbType.Bit;

        // The connection is opened only when needed, so a connection the DataContext already
        // opened is reused as is.
        if (sp.Connection.State != ConnectionState.Open)
          sp.Connection.Open();

        sp.ExecuteNonQuery();
      }
    }

    public List<Guid> GetSelectedDefinitions(Guid formatId)
    {
      // Filtering also on the current project keeps links of the same format in other projects
      // out.
      return DataContext.Format_Definitions.Where(fd => fd.FormatId == formatId && fd.ProjectId == Session.Current.CurrentProject.Id).Select(fd => fd.DefinitionId).ToList();
    }
    #endregion
  }
}
