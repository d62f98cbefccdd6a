/*
 * Saves per-column description settings and renames output columns, both limited to the session's
 * current project and to columns whose FormatId equals the given descriptionId. The save method
 * loads the matching description rows once, updates the ones already present and queues inserts
 * for the rest, then commits everything in one SubmitChanges call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrivoRia.Core.Entities.Data;
using BrivoRia.Core.Entities.Security;
using BrivoRia.Storage.MsSqlStorage;
using OutputColumn = BrivoRia.Storage.MsSqlStorage.OutputColumn;

#pragma warning disable 1591

namespace BrivoRia.BusinessLayer.Services
{
    internal sealed partial class OutputColumnService : BaseService<OutputColumn, Guid>, IOutputColumnService
    {
        public void SaveOutputColumnsForDescription(Guid descriptionId, List<OutputColumnForDescription> descriptions)
        {
            // All description rows are loaded into memory once, so each incoming item is matched
            // without a query per loop.
            var outputColumnDescriptionsAll = (from ocd in DataContext.OutputColumn_Descriptions
                                               join oc in DataContext.OutputColumns
                                                   on ocd.OutputColumnId equals oc.Id
                                               where oc.ProjectId == Session.Current.CurrentProject.Id && oc.FormatId == descriptionId
                                               select ocd).ToList();

            foreach (var item in descriptions)
            {
                // If several stored rows share an OutputColumnId, only the first is updated.
                var descrForInsert = outputColumnDescriptionsAll.FirstOrDefault(z => z.OutputColumnId == item.OutputColumnId);

                if (descrForInsert != null)
                {
                    descrForInsert.UseInDescription = item.UseInDescription;
                    descrForInsert.OrderInDescription = (int)item.OrderInDescription;
                }
                else
                {
                    DataContext.OutputColumn_Descriptions.InsertOnSubmit(new OutputColumn_Description
                    {
                        Id = Guid.NewGuid(),
                        OutputColumnId = item.OutputColumnId,
                        OrderInDescription = (int)item.OrderInDescription,
                        UseInDescription = item.UseInDescription
                    });
                }
            }

            // Updates to tracked rows and the queued inserts are committed together here.
            DataContext.SubmitChanges();
        }

        public void RenameColumn(string newName, string oldName, Guid descriptionId)
        {
            // When the names are equal, the lookup and the database write are both skipped.
            if (oldName == newName)
            {
                return;
            }

            // First throws if no column matches; if several match, only the first is renamed.
            var oc = DataContext.OutputColumns.First(z => z.Name == oldName && z.FormatId == descriptionId && z.ProjectId == Session.Current.CurrentProject.Id);

            oc.Name = newName;

            DataContext.SubmitChanges();
        }
    }
}
