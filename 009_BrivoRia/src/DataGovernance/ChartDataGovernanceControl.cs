/*
 * Shows four DevExpress charts and a categorization progress bar on a data governance tab, each
 * chart drawn by a ChartFiller keyed by its own type. A reload builds a
 * FetchDataGovernanceTaskData naming the fillers to refresh, queues it, and hands it to the
 * engine. The engine reports back through EngineNotification, where an end-state fetch dequeues
 * the oldest request. RedrawCharts then updates the progress bar and lets each named filler draw,
 * on the UI thread. Reloads come from ReloadData, rule hash changes, finished categorization or
 * rule-reload tasks, and settings changes mapped to particular fillers.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using BrivoRia.BusinessLayer.Entities;
using BrivoRia.BusinessLayer.Services;
using BrivoRia.Core.Entities;
using BrivoRia.Core.Entities.Security;
using BrivoRia.Core.Settings;
using BrivoRia.DataGovernance.ChartFillers;
using BrivoRia.ProcessingEngine.Tasks;
using DevExpress.XtraBars;
using ProductMatch.Common.UI.Controls;
using ProductMatch.Common.UI.Help;
using Engine = BrivoRia.Engine;

namespace BrivoRia.DataGovernance
{
	/// <summary>
	/// Contains charts for data governance tab
	/// </summary>
	/// <seealso cref="BaseUserControl" />
	/// <seealso cref="ProductMatch.Common.UI.Contracts.IEngineNotified" />
	/// <seealso cref="ProductMatch.Common.UI.Help.IControlHelp" />
	internal partial class ChartDataGovernanceControl : BaseUserControl, ProductMatch.Common.UI.Contracts.IEngineNotified, IControlHelp, IDeactivatable
	{
		/// <summary>
		/// Set by Activated and cleared by Deactivate; while false, reloads, settings reactions and
		/// redraws are skipped.
		/// </summary>
		private bool m_isActivated;
		
		/// <summary>
		/// Pairs a settings property name with a filler type whose chart depends on it. One
		/// property can map to several fillers (DescriptionLengthThreshold to two), and one filler
		/// to several properties (ProductsByTypeChartFiller to two).
		/// </summary>
		private static readonly List<Tuple<string, Type>> m_settingsFillerMapping = new List<Tuple<string, Type>>()
		{
			new Tuple<string, Type>(nameof(DataGovernanaceSettings.DescriptionLengthThreshold), typeof(ProductsByMethodChartFiller)),
			new Tuple<string, Type>(nameof(DataGovernanaceSettings.DescriptionLengthThreshold), typeof(ProductsByTypeChartFiller)),
			new Tuple<string, Type>(nameof(DataGovernanaceSettings.CategorizationThreshold), typeof(ProductsByTypeChartFiller)),
			new Tuple<string, Type>(nameof(DataGovernanaceSettings.AttributeAmmountInFocus), typeof(ProductsByAttributeChartFiller)),
			new Tuple<string, Type>(nameof(DataGovernanaceSettings.CategoryAmmountInFocus), typeof(ProductsByCategoryChartFiller))
		};

		/// <summary>
		/// Requests waiting for their fetch to end, in submission order; each end-state fetch
		/// notification removes the oldest one, so requests and notifications are matched only by
		/// order.
		/// </summary>
		private readonly ConcurrentQueue<FetchDataGovernanceTaskData> m_fetchDataQueue = new ConcurrentQueue<FetchDataGovernanceTaskData>();

		public bool IsOpenedAtm { private get; set; }

		/// <summary>
		/// True while the "Calculate categories" task is in a non-terminal state; decides whether
		/// the Categorize button starts or cancels.
		/// </summary>
		private bool IsNowCalculating { get; set; }
		
		public ChartDataGovernanceControl()
		{
			// Must run first, because the fillers below take the chart controls it creates.
			InitializeComponent();

		    m_isActivated = false;

		    // Each filler wraps one chart control; keying by its own type lets the settings
		    // mapping and the axis-label handler find it.
		    m_chartFillers = new Dictionary<Type, ChartFiller>()
		    {
			    [typeof(ProductsByCategoryChartFiller)] = new ProductsByCategoryChartFiller(m_productsByCategoryChartControl),
			    [typeof(ProductsByMethodChartFiller)] = new ProductsByMethodChartFiller(m_productsByMethodChartControl),
			    [typeof(ProductsByTypeChartFiller)] = new ProductsByTypeChartFiller(m_productsByTypeChartControl),
			    [typeof(ProductsByAttributeChartFiller)] = new ProductsByAttributeChartFiller(m_productsByAttributesChartControl)
		    };

		    // Layout captions are taken from each filler type's DisplayNameAttribute, so every
		    // filler type must carry that attribute or these lines throw.
		    m_dataSummaryLayoutControlItem.CustomizationFormText = typeof(ProductsByTypeChartFiller).GetCustomAttribute<DisplayNameAttribute>().DisplayName;
		    m_dataSummaryLayoutControlItem.Text = typeof(ProductsByTypeChartFiller).GetCustomAttribute<DisplayNameAttribute>().DisplayName;
		    
		    m_productsByMethodLayoutControlItem.CustomizationFormText = typeof(ProductsByMethodChartFiller).GetCustomAttribute<DisplayNameAttribute>().DisplayName;
		    m_productsByMethodLayoutControlItem.Text = typeof(ProductsByMethodChartFiller).GetCustomAttribute<DisplayNameAttribute>().DisplayName;
		    
		    m_productsByAttributeLayoutControlItem.CustomizationFormText = typeof(ProductsByAttributeChartFiller).GetCustomAttribute<DisplayNameAttribute>().DisplayName;
		    m_productsByAttributeLayoutControlItem.Text = typeof(ProductsByAttributeChartFiller).GetCustomAttribute<DisplayNameAttribute>().DisplayName;
		    
		    m_productsByCategoryLayoutControlItem.CustomizationFormText = typeof(ProductsByCategoryChartFiller).GetCustomAttribute<DisplayNameAttribute>().DisplayName;
		    m_productsByCategoryLayoutControlItem.Text = typeof(ProductsByCategoryChartFiller).GetCustomAttribute<DisplayNameAttribute>().DisplayName;

			// The handler checks activation itself, so subscribing once here is enough.
			DataGovernanaceSettings.Current.PropertyChanged += CurrentSettingsPropertyChanged;
		}
		
		public override void RefreshCommandState(string commandName, out CommandFlag flag)
		{
			// No command is enabled for this tab, whatever its name.
			flag = CommandFlag.None;
		}

		/// <summary>
		/// Notification about switching to this tab.
		/// </summary>
		public override void Activated()
		{
			m_isActivated = true;
		}

		/// <summary>
		/// This is refreshing method. Called from base.
		/// It must use same code, as for a first loading.
		/// </summary>
		public override void ReloadData()
		{
			if (!m_isActivated)
			{
				return;
			}
			
			// Without loaded rules, only a rule reload is requested; its "Reload rules"
			// notification calls ReloadData again.
			if (Session.Current.RuleHash == null || DMController.AnalyzeRules == null)
			{
				DMController.Engine.ReloadRulesTask(new ReloadRulesTaskData());
				return;
			}

			// No arguments, so all four fillers are fetched.
			ReloadDataWithParam();
			// Removing before adding leaves exactly one subscription however often ReloadData
			// runs; removing a handler that is not attached does nothing.
			Session.Current.PropertyChanged -= CurrentSessionPropertyChanged;
			Session.Current.PropertyChanged += CurrentSessionPropertyChanged;
		}

		public override void Closing()
		{
			
		}

		public void Deactivate()
		{
			m_isActivated = false;
		}

		public void EngineNotification(Engine.EngineNotification notification)
		{
			// A fetch that ends while the tab is inactive must still leave the queue.
			if (!m_isActivated && notification.TaskName != TaskNames.FetchDataGovernanceTask)
			{
				return;
			}
			
			switch (notification.TaskName)
			{
				case "Calculate categories":
				{
					// Executed, Canceled or Error give false; any other state, such as a running
					// task, gives true.
					IsNowCalculating = notification.TaskState != Engine.Tasks.TaskState.Executed && notification.TaskState != Engine.Tasks.TaskState.Canceled && notification.TaskState != Engine.Tasks.TaskState.Error;
					if (notification.TaskState == Engine.Tasks.TaskState.Executed)
					{
						// Finished categorization changes the statistics, so every chart is
						// fetched again.
						ReloadData();
					}
				}
					break;
				case "Reload rules":
					if (notification.TaskState == Engine.Tasks.TaskState.Executed)
					{
						ReloadData();
						Session.Current.PropertyChanged -= CurrentSessionPropertyChanged;
						Session.Current.PropertyChanged += CurrentSessionPropertyChanged;
					}
					break;
				case "Fetch data from database for chart drawing":
				{
					FetchDataGovernanceTaskData taskData;
					// Every end state takes its request off the queue; only a finished fetch on
					// the active tab redraws. An inactive tab fetches again when activated.
					if ((notification.TaskState == Engine.Tasks.TaskState.Executed || notification.TaskState == Engine.Tasks.TaskState.Canceled || notification.TaskState == Engine.Tasks.TaskState.Error) &&
					    !m_fetchDataQueue.IsEmpty && m_fetchDataQueue.TryDequeue(out taskData) &&
					    m_isActivated && notification.TaskState == Engine.Tasks.TaskState.Executed)
					{
						// taskData is the oldest request, and its filler list decides which charts
						// are redrawn.
						RedrawCharts(taskData);
					}
				}
					break;
			}
		}
		
		/// <summary>
		/// Help topic opened for this control.
		/// </summary>
		public string TopicId => "charts.html";
		
		private void CategorizeBarButton_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (!IsNowCalculating)
			{
				DMController.CalculateStatistics();
			}
			else
			{
				DMController.CancelStatisticCalculation();
			}
		}

		private void CurrentSessionPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Only a RuleHash change on the current session triggers a full reload.
			if (m_isActivated && sender == Session.Current && e.PropertyName == nameof(Session.RuleHash))
			{
				ReloadDataWithParam();
			}
		}

		private void CurrentSettingsPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (sender != DataGovernanaceSettings.Current || !m_isActivated)
			{
				return;
			}

			// DescriptionLengthThreshold yields ProductsByMethodChartFiller and
			// ProductsByTypeChartFiller; a property not in the mapping yields nothing and no fetch
			// starts.
			var fillersToReload = m_settingsFillerMapping.Where(pair => pair.Item1 == e.PropertyName).Select(pair => pair.Item2).ToArray();
			if (fillersToReload.Any())
			{
				ReloadDataWithParam(fillersToReload);
			}
		}

		/// <summary>
		/// Fetch data from database in another thread
		/// </summary>
		private void ReloadDataWithParam(params Type[] targetTypes)
		{
			// Fillers are matched by exact runtime type. For example, targetTypes
			// {ProductsByTypeChartFiller} selects only the filler of the type chart.
			var taskData =
				new FetchDataGovernanceTaskData(targetTypes.Length == 0 ? m_chartFillers.Values.ToArray() : m_chartFillers.Values
					.Where(filler => targetTypes.Contains(filler.GetType())).ToArray());
			// Queued before the engine task starts, so a quick completion finds its request
			// already waiting.
			m_fetchDataQueue.Enqueue(taskData);
			DMController.Engine.FetchDataGovernanceDataTask(taskData);
		}

		private void RedrawCharts(FetchDataGovernanceTaskData taskData)
		{
			// Touches controls, so it must run on the UI thread.
			Action action = () =>
			{
				// A fresh service is opened for each redraw and disposed once the statistics are
				// read.
				using (var dataSourceService = ServiceFactory.CreateDataSourceService(true))
				{
					SetCategorizationActualityValue(dataSourceService);
				}
				
				WorkWithChart(taskData);
			};
			
			if (InvokeRequired)
			{
				Invoke(new System.Windows.Forms.MethodInvoker(action));
			}
			else
			{
				action();
			}
		}

		private bool SetCategorizationActualityValue(IDataSourceService dataSourceService)
		{
			var statChart = dataSourceService.GetHarmonizedStatistic(AnalyseSettings.Current.MinimumHarmonizationScore);
			m_categorizationActualityBarEditItem.EditValue = statChart.GetProcessedRowInPercent();

			// The last tooltip item is the text item added after the title in the designer. Its
			// text is rewritten on each redraw, for example "Already processed 30 of 120
			// products".
			var tipItems = m_categorizationActualityBarEditItem.SuperTip.Items;
			((DevExpress.Utils.ToolTipItem)tipItems[tipItems.Count - 1]).Text = $"Already processed {statChart.ProcessedlRows} of {statChart.TotalRows} products";
			return statChart.ProcessedlRows > 0;
		}

		private void WorkWithChart(FetchDataGovernanceTaskData taskData)
		{
			// Each selected filler receives the whole request and draws only its own chart.
			taskData.ChartFillers.ForEach(filler => filler.FillInChart(taskData));
		}
		
		private readonly Dictionary<Type, ChartFiller> m_chartFillers;

		private void m_productsByCategoryChartControl_CustomDrawAxisLabel(object sender, DevExpress.XtraCharts.CustomDrawAxisLabelEventArgs e)
		{
			// Only the category chart is wired to this handler. If its filler were missing or of
			// another type, the ?. would set the label to null.
			if ((sender as DevExpress.XtraCharts.ChartControl) == m_productsByCategoryChartControl)
			{
				e.Item.Text = (m_chartFillers[typeof(ProductsByCategoryChartFiller)] as ProductsByCategoryChartFiller)?.AxisLabelConverter(e.Item.Text);
			}
		}
	}
}
