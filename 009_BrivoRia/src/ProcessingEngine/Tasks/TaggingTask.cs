/*
 * Adds a tag column to a data table using a table of filters, each with a Conditions expression
 * and a Value. Filtering picks an unused column name through UniqueName. OnlyDigit then decides
 * from the filter values whether the column is Double or String, and it may rewrite those values.
 * Each filter selects the matching rows with DataTable.Select and writes its Value into them, with
 * one progress step per filter. Execute itself only returns a new TaskWorkResult.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using BrivoRia.BusinessLayer;
using BrivoRia.Data.DataStorage;
using BrivoRia.Dialogs;
using BrivoRia.Engine.Attributes;
using BrivoRia.Engine.Tasks;
using BrivoRia.FuncExpression;
using log4net;

namespace BrivoRia.ProcessingEngine.Tasks
{
    [EngineTaskAttribute("Data filtering")]
    public class TaggingTask : BaseTask<TaggingTaskData>
    {
        protected override TaskWorkResult Execute(TaggingTaskData data)
        {

            return new TaskWorkResult();
        }

        private void Filtering(DataTable standardedData, DataTable filters, string name)
        {
            // Check for duplicate
            string uname = UniqueName(standardedData, name);
            bool onlyDigit = OnlyDigit(filters);
            standardedData.Columns.Add(uname, onlyDigit ? Type.GetType("System.Double") : Type.GetType("System.String"));
            Data.Stage = "Tagging..";
            InitProgress(filters.Rows.Count);
            foreach (DataRow filter in filters.Rows)
            {
                // The key is set again for every filter. Setting it requires ItemName values in
                // the table to be unique and non-null.
                standardedData.PrimaryKey = new DataColumn[] { standardedData.Columns["ItemName"] };
                List<DataRow> selectedRows;
                // If Select cannot parse or evaluate an expression, that filter matches no rows
                // and the task keeps going.
                try { selectedRows = standardedData.Select(filter["Conditions"].ToString()).ToList(); }
                catch (Exception) { selectedRows = new List<DataRow>(); }

                foreach (DataRow row in selectedRows)
                {
                    int index = standardedData.Rows.IndexOf(row);
                    // In a numeric column a later matching filter overwrites an earlier one. In a
                    // text column the values add up: filters "A" then "B" that both match give "A,
                    // B".
                    if (onlyDigit)
                        standardedData.Rows[index][uname] = filter["Value"];
                    else
                        standardedData.Rows[index][uname] = string.IsNullOrWhiteSpace(standardedData.Rows[index][uname].ToString()) ? filter["Value"] : standardedData.Rows[index][uname] + ", " + filter["Value"];
                }
                DoProgressStep();
            }
        }

        /// <summary>
        /// Example: if "Tag" is taken, this tries "Tag [2]", then "Tag [3]" and so on, because i is
        /// incremented before its first use.
        /// </summary>
        private string UniqueName(DataTable standardedData, string name)
        {
            string unigueName = name;
            int i = 1;
            while (standardedData.Columns.Contains(unigueName))
            {
                unigueName = string.Format("{0} [{1}]", name, ++i);
            }
            return unigueName;
        }

        /// <summary>
        /// Returns true when every trimmed Value is digits, optionally followed by one comma and
        /// more digits, such as "12" or "2,5". An empty filters table also gives true. When every
        /// value fits the dot form, such as "2.5", the dots are replaced by commas in the filters
        /// table itself.
        /// </summary>
        private bool OnlyDigit(DataTable filters)
        {
            bool isIntNumner;

            int countOfIntNumbers = 0;
            int countOfDoubleNumbers = 0;
            foreach (var item in filters.Rows)
            {
                var value = ((DataRow)item)["Value"].ToString().Trim();
                isIntNumner = Regex.IsMatch(value, @"^(\d)+((,)?)(\d)*$", RegexOptions.IgnoreCase);
                bool isDoubleNumber = Regex.IsMatch(value, @"^(\d)+((\.)?)(\d)*$", RegexOptions.IgnoreCase);
                if (isIntNumner == true)
                    countOfIntNumbers += 1;
                if (isDoubleNumber == true)
                    countOfDoubleNumbers += 1;
            }

            if (countOfDoubleNumbers == filters.Rows.Count)
            {
                foreach (DataRow item in filters.Rows)
                {
                    string value = item["Value"].ToString();
                    value = value.Replace('.', ',');
                    item["Value"] = value;
                }
            }

            // The counts come from the values as they were before the rewrite above, so "2.5"
            // makes this return false even though it is now stored as "2,5".
            if (countOfIntNumbers != filters.Rows.Count)
                return false;
            else return true;
        }
    }

    [EngineTaskDataAttribute("Data filtering")]
    public class TaggingTaskData
    {
        /// <summary>
        /// Holds the storage and the value filter that are handed to the task.
        /// </summary>
        public DataStorage Storage { get; set; }
        public Filter ValueFilter { get; set; }

        public TaggingTaskData(DataStorage storage, Filter valueFilter)
        {
            Storage = storage;
            ValueFilter = valueFilter;
        }
    }
}
