/*
 * Pairs a DataTable with a string-to-integer map; both are null until assigned.
 */
using System.Collections.Generic;
using System.Data;

namespace BrivoRia.BusinessLayer.Entities
{
    public class OutputTable
    {
        public OutputTable()
        {}

        public DataTable  DataTableOutput { get; set; }

        public Dictionary<string,int> Outcome {get;set;}

    }
}
