/*
 * Deletes a stored output standard and turns its saved column entries into a table, both limited
 * to the current session project. GetStandardizationList reads the standard's columns in column-Id
 * order, turns each run of entries for one product item into a row, and counts how many values
 * each column name received.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using BrivoRia.BusinessLayer.Entities;
using BrivoRia.Core.Entities.Security;
using BrivoRia.Core.Utils;
using System.ServiceModel;
using BrivoRia.Storage.Extensions;
using BrivoRia.Storage.MsSqlStorage;

namespace BrivoRia.BusinessLayer.Services
{
    internal sealed partial class OutputColumnService : BaseService<OutputColumn, Guid>, IOutputColumnService
    {

        #region IOutputColumnService Members

        public void DeleteStandard(Guid standardId)
        {
            // Because the project is also filtered on, an id from another project deletes nothing.
            DataContext.OutputStandards.DeleteBatch(o => o.ProjectId == Session.Current.CurrentProject.Id && o.Id == standardId);
        }

        public OutputTable GetStandardizationList(Guid standardId)
        {
            // Ordering by column Id decides the row grouping below; an unknown or foreign standard
            // gives an empty list and so an empty table.
            var standardColumns = (from aa in DataContext.OutputStandards
                join bb in DataContext.OutputStandardColumns on aa.Id equals bb.OutputStandardId
                where aa.Id == standardId && aa.ProjectId == Session.Current.CurrentProject.Id
                select new {outputStandard = aa, outputStandardColumn = bb}).OrderBy(o => o.outputStandardColumn.Id).Select(g => new {g.outputStandardColumn.ProductItemId, g.outputStandardColumn.ColumnName, g.outputStandardColumn.ColumnValue}).ToList();

            var dtOut = new DataTable();
            var dictOutcome = new Dictionary<string, int>();
            DataRow drOut = null;
            Guid? itmKey = null;
            foreach (var col in standardColumns)
            {
                string key = col.ColumnName;
                if (!dtOut.Columns.Contains(key))
                    dtOut.Columns.Add(key, key == "SourceId" ? typeof(int) : typeof(string));
                if (!dictOutcome.ContainsKey(key))
                    dictOutcome.Add(key, 0);
                // A new row starts whenever ProductItemId differs from the previous entry, so
                // items A,A,B,A give three rows.
                if (itmKey != col.ProductItemId)
                {
                    drOut = dtOut.NewRow();
                    dtOut.Rows.Add(drOut);
                    itmKey = col.ProductItemId;
                }
                // ReSharper disable once PossibleNullReferenceException
                drOut[key] = col.ColumnValue;
                // Outcome ends up holding the number of values written under each column name.
                dictOutcome[key]++;
            }

            return new OutputTable
            {
                DataTableOutput = dtOut,
                Outcome = dictOutcome
            };
        }

        #endregion
    }
}
