/*
 * Loads the approved-products table through the output column service and prepares it for display
 * in the task data's StandardizationTable. The outcome map is stored first so that the column sort
 * can re-key it in place. Columns are then reordered, and string columns holding only numbers are
 * converted to numeric types, with progress counted per column and per row.
 */
using System;
using BrivoRia.BusinessLayer.Entities;
using BrivoRia.BusinessLayer.Services;
using BrivoRia.Engine.Attributes;
using BrivoRia.Engine.Tasks;

namespace BrivoRia.ProcessingEngine.Tasks
{
    [EngineTaskAttribute("Reload table with Approved products")]
    public class ReloadApprovedProductsTableTask : BaseTask<ReloadApprovedProductsTableTaskData>
    {
        protected override TaskWorkResult Execute(ReloadApprovedProductsTableTaskData data)
        {
            DateTime tStart = DateTime.Now;
            Data.Stage = "Loading data from database...";

            OutputTable output;
            using (var outputColumnSvc = ServiceFactory.CreateOutputColumnService(true))
            {
                output = outputColumnSvc.GetApprovedProductsDataTable(data.InternalIdColumnName);
            }
            // This same outcome dictionary is passed to SortColumns below, which may rename its
            // keys when sequential tags are shown.
            data.StandardizationTable.Outcome = output.Outcome;

            Data.Stage = "Sorting columns...";
            output.DataTableOutput = ReloadStandardizationTableHelper.SortColumns(output.DataTableOutput, data.StandardizationTable.Outcome);

            Data.Stage = "Changing columns data type...";
            // ConvertColumnTypes calls the progress action once per column and once per row, so
            // this total matches the steps it takes.
            InitProgress(output.DataTableOutput.Columns.Count + output.DataTableOutput.Rows.Count);
            data.StandardizationTable.DataTableOutput = ReloadStandardizationTableHelper.ConvertColumnTypes(output.DataTableOutput, DoProgressStep);
            Data.Stage = "Standardization table formatting finished...";

            TimeSpan tQuery = DateTime.Now - tStart;
            int ms = tQuery.Milliseconds;


            return new TaskWorkResult();
        }

    }

    [EngineTaskDataAttribute("Reload table with Approved products")]
    public class ReloadApprovedProductsTableTaskData
    {
        public OutputTable StandardizationTable { get; }
        public string InternalIdColumnName { get; }

        public ReloadApprovedProductsTableTaskData(string internalIdColumnName)
        {
            StandardizationTable = new OutputTable();
            InternalIdColumnName = internalIdColumnName;
        }
    }
}
