/*
 * Turns a list of rules into an in-memory DataTable with one row per rule and eight typed columns.
 */
using System;
using System.Collections.Generic;
using System.Data;

using BrivoRia.Storage.MsSqlStorage;
using Rule = BrivoRia.Storage.MsSqlStorage.Rule;

namespace BrivoRia.BusinessLayer.Helper
{
	public static class TableCreator
	{
		public static DataTable CreateRulesTable(List<Rule> rules)
		{
			DataTable table = new DataTable();
			table.Columns.Add("IdRule", typeof(Guid));
			table.Columns.Add("IdHarmonizedFormatDefinition", typeof(Guid));
			table.Columns.Add("Type", typeof(Int32));
			table.Columns.Add("IdHarmonizedAttribute", typeof(Guid));
			table.Columns.Add("IdRawData", typeof(Guid));
			table.Columns.Add("IdCreatedByUser", typeof(Guid));
			table.Columns.Add("IdChangedByUser", typeof(Guid));
			table.Columns.Add("IdSyndicateProject", typeof(Guid));

			// An empty list yields a table with all columns but no rows.
			foreach (var item in rules)
			{
				// Values are positional, so their order must match the columns added above;
				// reordering either side puts ids into the wrong columns.
				table.Rows.Add(
					new object[] { 
						item.Id, 
						item.DefinitionId, 
						item.Type, 
						item.PropertyId, 
						item.InputId, 
						item.CreatedBy, 
						item.ChangedBy, 
						item.ProjectId});
			}

			return table;
		}
	}
}
