/*
 * Fetches chart data by running each chart filler against one shared data source service. Each
 * result is stored in a dictionary keyed by the filler's runtime type, with one progress step per
 * filler.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using BrivoRia.BusinessLayer.Services;
using BrivoRia.DataGovernance.ChartFillers;
using BrivoRia.Core.Settings;
using BrivoRia.Engine.Attributes;
using BrivoRia.Engine.Tasks;


namespace BrivoRia.ProcessingEngine.Tasks
{
	[EngineTaskAttribute("Fetch data from database for chart drawing")]
	public class FetchDataGovernanceTask : BaseTask<FetchDataGovernanceTaskData>
	{
		protected override TaskWorkResult Execute(FetchDataGovernanceTaskData data)
		{
			DateTime tStart = DateTime.Now;

			InitProgress(data.ChartFillers.Count);

			using (var ds = ServiceFactory.CreateDataSourceService(true))
			{
				foreach (var chartFiller in data.ChartFillers)
				{
					// Each filler type must carry a DisplayNameAttribute, because its DisplayName
					// is read without a null check to build the stage text.
					Data.Stage = $"Fetching data for '{chartFiller.GetType().GetCustomAttribute<DisplayNameAttribute>().DisplayName}' chart...";
					// Results uses Add, so two fillers of the same type make this throw.
					data.Results.Add(chartFiller.GetType(), chartFiller.FetchData(ds));
					DoProgressStep();
				}
			}

			TimeSpan tQuery = DateTime.Now - tStart;
			int ms = tQuery.Milliseconds;

			return new TaskWorkResult();
		}
	}

	[EngineTaskDataAttribute("Fetch data from database for chart drawing")]
	public class FetchDataGovernanceTaskData
	{
		public List<ChartFiller> ChartFillers { get; }
		public Dictionary<Type, IDictionary<string, int>> Results { get; }

		public FetchDataGovernanceTaskData(params ChartFiller[] chartFillers)
		{
			ChartFillers = new List<ChartFiller>(chartFillers);
			Results = new Dictionary<Type, IDictionary<string, int>>(chartFillers.Length);
		}
	}
}
