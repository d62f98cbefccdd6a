/*
 * Builds a map from each set of common column names to the plain column names used with it, for
 * one output standard in the current project. Rows are read in column-id order and split into runs
 * of consecutive rows sharing a product item. Each run is classed by the sorted names of its
 * "[CMN:" columns. Runs with the same class have their plain column sets merged.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices;
using System.Transactions;
using BrivoRia.BusinessLayer.Services;
using BrivoRia.Core.Entities.Security;
using BrivoRia.Storage.MsSqlStorage;

namespace BrivoRia.BusinessLayer.Services
{
    internal sealed partial class OutputColumnService : BaseService<OutputColumn,Guid>, IDisposable, IOutputColumnService
    {
        public Dictionary<string, HashSet<string>> GetStandardizationColumnsByCategory(Guid categoryStandardId)
        {
            var dictionary = new Dictionary<string, HashSet<string>>();

            // Rows are filtered to the requested standard and the current project's id. The osc.Id
            // ordering matters because the loop groups only adjacent rows.
            var columns = from os in DataContext.OutputStandards
                          join osc in DataContext.OutputStandardColumns
                              on os.Id equals osc.OutputStandardId
                          where os.Id == categoryStandardId && os.ProjectId == Session.Current.CurrentProject.Id
                          orderby osc.Id
                          select new
                          {
                              osc.OutputStandardId,
                              osc.ProductItemId,
                              osc.ColumnName,
                              osc.ColumnValue
                          };

            Guid? lastProductItemId = null;
            Dictionary<string, string> commonColumns = null;
            HashSet<string> columnsSet = null;
            foreach (var column in columns)
            {
                // A change of product item closes the previous run. Rows of one item separated by
                // another item's rows form two runs.
                if (lastProductItemId == null || column.ProductItemId != lastProductItemId)
                {
                    if (commonColumns != null && columnsSet != null)
                    {
                        // Only the names form the key, not the values. For example, common columns
                        // "[CMN:B]" and "[CMN:A]" give "[CMN:A]||[CMN:B]".
                        var key =
                            string.Join("||",
                                commonColumns
                                    .OrderBy(up => up.Key)
                                    .Select(up => up.Key));

                        // A run with no common columns gets its own fixed key.
                        if (string.IsNullOrWhiteSpace(key))
                            key = "<no groups>";

                        if (!dictionary.ContainsKey(key))
                        {
                            dictionary.Add(key, columnsSet);
                        }
                        else
                        {
                            // The first run's set is stored as is, so later runs with the same key
                            // are unioned into it.
                            dictionary[key].UnionWith(columnsSet);
                        }
                    }

                    commonColumns = new Dictionary<string, string>();
                    columnsSet = new HashSet<string>();
                }

                // Dictionary.Add throws if the same common column name appears twice in one run.
                if (column.ColumnName.Contains("[CMN:"))
                    commonColumns.Add(column.ColumnName, column.ColumnValue);
                else
                    columnsSet.Add(column.ColumnName);

                lastProductItemId = column.ProductItemId;
            }

            // Flushes the final run. With no rows both holders stay null, and an empty dictionary
            // is returned.
            if (commonColumns != null && columnsSet != null)
            {
                var lastKey =
                    string.Join("||",
                        commonColumns
                            .OrderBy(up => up.Key)
                            .Select(up => up.Key));

                if (string.IsNullOrWhiteSpace(lastKey))
                    lastKey = "<no groups>";

                if (!dictionary.ContainsKey(lastKey))
                    dictionary.Add(lastKey, columnsSet);
                else
                    dictionary[lastKey].UnionWith(columnsSet);
            }

            return dictionary;
        }
    }
}
