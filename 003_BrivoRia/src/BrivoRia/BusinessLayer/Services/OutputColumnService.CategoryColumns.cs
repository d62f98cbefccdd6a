/*
 * Builds two lookups for an output standard in the current session project, plus a recursive id
 * collector over regexp relations. GetColumnsForCategories reads the standard's column rows,
 * groups them by product and maps each "|"-joined path of "C-" column values to the distinct
 * non-system column names seen under it. ImportAttributeCharacteristicsForMatching runs a stored
 * procedure on the data context's connection and maps each row to a MatchingAttribute, turning
 * database nulls into null, zero or false. CollectDescendantIds walks RegexpRelations from a set
 * of ids, calling itself once per level.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using BrivoRia.BusinessLayer.GalbeRelMatching;
using BrivoRia.Core;
using BrivoRia.Core.DefinitionHierarchy;
using BrivoRia.Core.Entities.Data;
using BrivoRia.Core.Entities.Security;
using BrivoRia.Core.Settings;
using BrivoRia.Storage.Entities;
using BrivoRia.Storage.MsSqlStorage;
using log4net;
using OutputColumn = BrivoRia.Storage.MsSqlStorage.OutputColumn;

namespace BrivoRia.BusinessLayer.Services
{
    internal sealed partial class OutputColumnService : BaseService<OutputColumn, Guid>, IOutputColumnService
    {
        public Dictionary<string, List<string>> GetColumnsForCategories(Guid outputStandardId)
        {
            // The grouping loop below treats each run of consecutive rows with the same
            // ProductItemId as one product, so it relies on this ordering by column Id keeping a
            // product's rows together.
            var outputColumnsResult = DataContext.OutputStandards
                .Join(DataContext.OutputStandardColumns, outputStandard => outputStandard.Id, outputColumn => outputColumn.OutputStandardId, (outputStandard, outputStandardColumn) => new {outputStandard, outputStandardColumn})
                .Where(outputStandard => outputStandard.outputStandard.Id == outputStandardId && outputStandard.outputStandard.ProjectId == Session.Current.CurrentProject.Id)
                .OrderBy(outputStandard => outputStandard.outputStandardColumn.Id)
                .Select(outputStandardColumn => new { outputStandardColumn.outputStandardColumn.OutputStandardId, outputStandardColumn.outputStandardColumn.ProductItemId, outputStandardColumn.outputStandardColumn.ColumnName, outputStandardColumn.outputStandardColumn.ColumnValue }).ToList();

            var channelProduct = new Dictionary<string, List<string>>();
            Guid? previousProductId = null;
            var columnNames = new List<string>();
            var categories = new List<string>();
            string categoryPath = null;
            var generateAttributeForColumns = OutputSettings.Current.GenerateAttributeForColumns;

            foreach (var outputColumn in outputColumnsResult)
            {
                // A change of ProductItemId closes the previous product's group. For example, rows
                // P1 "C-1"=" Shoes ", P1 "C-2"="Men", P1 "Color", then P2 store "Color" under the
                // key "Shoes|Men" before P2's rows start.
                if (previousProductId != outputColumn.ProductItemId)
                {
                    // On the first row nothing has been collected yet, so there is nothing to
                    // store.
                    if (previousProductId != null)
                    {
                        categoryPath = string.Join("|", columnNames);
                        // Products with the same path share one entry, and their names are merged
                        // without duplicates.
                        if (!channelProduct.ContainsKey(categoryPath))
                        {
                            channelProduct.Add(categoryPath, new List<string>());
                        }
                        foreach (var category in categories)
                        {
                            if (!channelProduct[categoryPath].Contains(category))
                            {
                                channelProduct[categoryPath].Add(category);    
                            }                            
                        }
                    }
                    // Both buffers are reset at every product boundary so values never leak into
                    // the next product's path.
                    columnNames.Clear();
                    categories.Clear();
                }

                // Columns named with the "C-" prefix supply path segments in row order, trimmed;
                // every other column is a candidate attribute name.
                if (outputColumn.ColumnName.StartsWith("C-"))
                {
                    columnNames.Add(outputColumn.ColumnValue.Trim());
                }
                else
                {
                    // Names that MatchingAttribute.IsSystem accepts are left out of the attribute
                    // lists.
                    if (!MatchingAttribute.IsSystem(outputColumn.ColumnName))
                    {
                        categories.Add(outputColumn.ColumnName);
                    }
                }
                previousProductId = outputColumn.ProductItemId;
            }

            // The loop only flushes on a product change, so the last product is stored here; with
            // no rows at all previousProductId stays null and the result is empty.
            if (previousProductId != null)
            {
                categoryPath = string.Join("|", columnNames);
                if (!channelProduct.ContainsKey(categoryPath))
                {
                    channelProduct.Add(categoryPath, new List<string>());
                }
                foreach (var category in categories.Where(category => !channelProduct[categoryPath].Contains(category)))
                {
                    channelProduct[categoryPath].Add(category);
                }
            }

            // Keys are gathered first and removed afterwards because removing from a Dictionary
            // while enumerating its Keys throws.
            var removeCategoriesWithoutColumns = new List<string>();

            foreach (var pathInfo in channelProduct.Keys)
            {
                // An empty key comes from a product without "C-" columns; an empty list means all
                // of its other columns were system attributes.
                if (channelProduct[pathInfo].Count == 0 || string.IsNullOrEmpty(pathInfo))
                {
                    removeCategoriesWithoutColumns.Add(pathInfo);
                }
            }

            foreach (var pathInfo in removeCategoriesWithoutColumns)
            {
                channelProduct.Remove(pathInfo);   
            }

            return channelProduct;
        }

        public List<MatchingAttribute> ImportAttributeCharacteristicsForMatching(Guid outputStandardId)
        {
            var result = new List<MatchingAttribute>();

            using (var command = new SqlCommand())
            {
                // The command reuses the data context's connection; it is opened here if needed
                // but not closed by this method.
                command.Connection = (SqlConnection) DataContext.Connection;
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "ImportAttributeCharacteristicsForMatching";
                command.Parameters.AddWithValue("@IdProject", Session.Current.CurrentProject.Id).SqlDbType = SqlDbType.UniqueIdentifier;
                command.Parameters.AddWithValue("@OutputStandardId", outputStandardId).SqlDbType = SqlDbType.UniqueIdentifier;

                if (command.Connection.State != ConnectionState.Open)
                {
                    command.Connection.Open();
                }

                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Weight becomes Score and Priority becomes Treshold, read as decimal and
                        // converted to double; a null number gives 0 and a null flag gives false.
                        result.Add(new MatchingAttribute
                        {
                            CategoryName = reader["CategoryName"] == DBNull.Value ? null : (String) reader["CategoryName"],
                            Name = reader["Name"] == DBNull.Value ? null : (String) reader["Name"],
                            Score = reader["Weight"] == DBNull.Value ? 0 : (double) (decimal) reader["Weight"],
                            Treshold = reader["Priority"] == DBNull.Value ? 0 : (double) (decimal) reader["Priority"],
                            IsRequired = reader["IsRequired"] != DBNull.Value && (bool) reader["IsRequired"],
                            IgnoreEmptyValues = reader["IgnoreEmptyValues"] != DBNull.Value && (bool) reader["IgnoreEmptyValues"]
                        });
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Collects ids to delete starting from attributesSelectedForDelete; when
        /// childrenListLoaded is true the given ids are taken as final, otherwise each one is
        /// expanded through its relation's ChildId.
        /// </summary>
        private List<Guid> CollectDescendantIds(DMDataContext context, List<Guid> attributesSelectedForDelete, List<RegexpRelation> relations, Guid selectedAttributeId,
                                                    Guid outputStandardId, bool childrenListLoaded)
        {
            var attributesToDelete = new List<Guid>();
            // When the selected id is in the list, every other id goes straight to the result and
            // the list shrinks to the selected id alone; this changes the caller's list in place.
            if (attributesSelectedForDelete.Contains(selectedAttributeId))
            {

                attributesToDelete.AddRange(attributesSelectedForDelete.Where(attribute => attribute != selectedAttributeId));
                attributesSelectedForDelete.RemoveAll(attribute => attribute != selectedAttributeId);
            }
            foreach (var attributeSelectedForDelete in attributesSelectedForDelete)
            {
                if (childrenListLoaded)
                {
                    attributesToDelete.Add(attributeSelectedForDelete);
                }
                else
                {
                    // First throws if relations has no entry with this Id, and ChildId.Value
                    // throws if that relation has no child.
                    var parentId = relations.Where(relation => relation.Id == attributeSelectedForDelete).Select(relation => relation.ChildId.Value).First();
                    var childrenAttributes = context.RegexpRelations.Where(relation => relation.ParentId == parentId).Select(relation => relation.Id).ToList();
                    // Passing childrens as relations lets the next call look up each child's
                    // ChildId without querying again.
                    var childrens = context.RegexpRelations.Where(relation => relation.ParentId == parentId && relation.Id != selectedAttributeId).ToList();

                    // If the selected id is among the children, it is removed and the remaining
                    // children are added as they are (true); otherwise each child is expanded one
                    // level further (false).
                    if (childrenAttributes.Contains(selectedAttributeId))
                    {
                        childrenAttributes.Remove(selectedAttributeId);
                        attributesToDelete.AddRange(CollectDescendantIds(context, childrenAttributes, childrens, selectedAttributeId, outputStandardId, true));
                    }
                    else
                    {
                        attributesToDelete.AddRange(CollectDescendantIds(context, childrenAttributes, childrens, selectedAttributeId, outputStandardId, false));
                    }
                }
            }
            return attributesToDelete;
        }
    }
}
