/*
 * Shows a full stacked bar chart of product harmonization counts, filtered by the data sets and
 * definitions chosen in a caption bar above the chart. Each change in the caption copies its value
 * into one of four private filter properties and calls ReloadData. ReloadData asks the data source
 * service for statistics and passes them to ShowStatistic on the UI thread. A finished "Calculate
 * categories" engine task also triggers a reload, and a session change refreshes the caption's
 * source list. Without a current project the chart is cleared instead.
 */
using BrivoRia.Engine;
using BrivoRia.Engine.Tasks;
using ProductMatch.Common.UI.Contracts;

namespace BrivoRia.Statistic
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.Linq;
	using System.Windows.Forms;

    using DevExpress.XtraCharts;

    using BusinessLayer.Services;
    using ProductMatch.Common.UI.Controls;
    using Core.Entities.Security;

    using ProductMatch.Common.UI.Help;

    /// <summary>
    /// Control for display statistic of categorization processing
    /// </summary>
    public class MatchingStatisticControl : BaseUserControl, IEngineNotified, IControlHelp
    {
        #region Fields

        /// <summary>
        /// Holds three series that ShowStatistic reads by position: 0 with primary, 1 without
        /// primary, 2 not harmonized, in the order set in InitializeComponent.
        /// </summary>
        private ChartControl MatchingStatisticChart;
        /// <summary>
        /// Caption bar holding the data set and definition selectors; its events drive every filter
        /// change in this control.
        /// </summary>
        private StatisticWindowCaption statisticWindowCaption1;
        private DevExpress.XtraLayout.Converter.LayoutConverter layoutConverter1;
        private IContainer components;
        private DevExpress.XtraLayout.LayoutControl MatchingStatisticControlConvertedLayout;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="MatchingStatisticControl"/> class.
        /// </summary>
        public MatchingStatisticControl()
        {
            this.InitializeComponent();

            this.DataSources = new List<Guid>();
            this.Definitions = new List<Guid>();

            this.UseAllDataSets = true;
            this.UseAllDefinitions = true;

            // Each handler copies one caption value into the matching filter property and then
            // reloads, so the chart follows every selection change.
            this.statisticWindowCaption1.DataSourceSelectionChanged += this.SelectDataSourceControl_SelectionChanged;
            this.statisticWindowCaption1.DefinitionsSelectionChanged += this.SelectDefinitionsControl_SelectionChanged;
            this.statisticWindowCaption1.UseAllDataSetsSelectionChanged += this.CheckEditUseAllDataSets_CheckedChanged;
            this.statisticWindowCaption1.UseAllDefinitionsSelectionChanged += this.CheckEditUseAllDefinitions_CheckedChanged;
            // Forwards this control's Load to the caption, so the caption handles its load step
            // when its parent loads.
            this.Load += this.statisticWindowCaption1.ParentControl_Load;

            var session = Session.Current;
            session.SessionChanging += this.Session_SessionChanging;
            // The lambda uses the captured session, so the handler is removed from the same
            // instance it was added to, even if Session.Current changes later.
            this.Disposed += (obj, args) => session.SessionChanging -= this.Session_SessionChanging;
        }

        private void Session_SessionChanging(object sender, Guid e)
        {
            // Refreshes only the caption's source list; the chart keeps its data until a later
            // selection change or engine notification.
            this.statisticWindowCaption1.RefreshSourcesList();
        }

        #endregion

        #region Properties
        
        /// <summary>
        /// Filter state passed to GetHarmonizedStatisticForDashboard; the lists start empty and
        /// both UseAll flags start true until the caption raises a change.
        /// </summary>
        private List<Guid> DataSources { get; set; }

        private List<Guid> Definitions { get; set; }

		private bool UseAllDataSets { get; set; }

        private bool UseAllDefinitions { get; set; }

        #endregion

        #region Public Methods
        
        /// <summary>
        /// Reload graph with current filter values
        /// </summary>
        public override void ReloadData()
		{
            using (IDataSourceService sourceService = ServiceFactory.CreateDataSourceService(true))
            {
                if (Session.Current.CurrentProject != null)
                {
                    var processedStatistic = sourceService.GetHarmonizedStatisticForDashboard(this.DataSources,
                                                                                                   this.Definitions, 
                                                                                                   this.UseAllDataSets, 
                                                                                                   this.UseAllDefinitions);
                    // The statistics are fetched on the calling thread, and only the chart update
                    // is marshalled to the UI thread; the return stops ShowStatistic from running
                    // a second time.
                    if (this.InvokeRequired)
                    {
                        this.Invoke(new MethodInvoker(() => this.ShowStatistic(processedStatistic)));
                        return;
                    }

                    this.ShowStatistic(processedStatistic);
                }
                else
                {
                    // With no current project the points are removed and the legends go back to
                    // plain labels with no counts.
                    MethodInvoker clear = () =>
                                                 {
                                                     MatchingStatisticChart.Series[0].Points.Clear();
                                                     MatchingStatisticChart.Series[1].Points.Clear();
                                                     MatchingStatisticChart.Series[2].Points.Clear();
                                                        
                                                     MatchingStatisticChart.Series[0].LegendText = "With Primary";
                                                     MatchingStatisticChart.Series[1].LegendText = "Without Primary";
                                                     MatchingStatisticChart.Series[2].LegendText = "Not Harmonized";
                                                 };
                    if (InvokeRequired) Invoke(clear); else clear();
                }
            }
        }

        public void RefreshSourcesList()
        {
            this.statisticWindowCaption1.RefreshSourcesList();
        }

        private void ShowStatistic(BrivoRia.BusinessLayer.Entities.ProcessedStatistic processedStatistic)
        {
            MatchingStatisticChart.Series[0].Points.Clear();
            MatchingStatisticChart.Series[1].Points.Clear();
            MatchingStatisticChart.Series[2].Points.Clear();

            MatchingStatisticChart.Series[0].Points.Add(new SeriesPoint("Number of Products", processedStatistic.CountMIGoodScore));
            // Products harmonized but without a good score; for example 100 harmonized with 60
            // good gives 60 in series 0 and 40 here.
            MatchingStatisticChart.Series[1].Points.Add(new SeriesPoint("Number of Products", processedStatistic.CountHarmonizationProduct - processedStatistic.CountMIGoodScore));
            // This point and the legend below use the same field, so the bar segment matches the
            // legend count.
            MatchingStatisticChart.Series[2].Points.Add(new SeriesPoint("Number of Products", processedStatistic.CountNonHarmonizedProduct));

            // With the example above and 25 not harmonized, the legends read 60, 40 and 25, and
            // the {VP:0%} labels show 48%, 32% and 20% of the 125 total.
            MatchingStatisticChart.Series[0].LegendText = string.Format("With Primary: {0}", processedStatistic.CountMIGoodScore);
            MatchingStatisticChart.Series[1].LegendText = string.Format("Without Primary: {0}", processedStatistic.CountHarmonizationProduct - processedStatistic.CountMIGoodScore);
            MatchingStatisticChart.Series[2].LegendText = string.Format("Not Harmonized: {0}", processedStatistic.CountNonHarmonizedProduct);
        }

        #endregion

        #region Methods

        /// <summary>
        ///  Event from parent control on checked changed for select definitions for build statistic
        /// </summary>
        private void SelectDefinitionsControl_SelectionChanged(object sender, EventArgs e)
        {
                // Takes the caption's checked definitions, not a selected list as the data set
                // handler does.
                this.Definitions = this.statisticWindowCaption1.CheckedDefinitions;
            this.ReloadData();
        }

        /// <summary>
        ///  Event from parent control on selection changed for select data sets for build statistic
        /// </summary>
        private void SelectDataSourceControl_SelectionChanged(object sender, EventArgs e)
        {
            this.DataSources = this.statisticWindowCaption1.SelectedDataSets;
            this.ReloadData();
        }

        private void CheckEditUseAllDataSets_CheckedChanged(object sender, EventArgs e)
        {
            // Each UseAll flag is sent to the service together with its list on the next reload.
            this.UseAllDataSets = this.statisticWindowCaption1.UseAllDataSetsChecked;

            this.ReloadData();
        }

        private void CheckEditUseAllDefinitions_CheckedChanged(object sender, EventArgs e)
        {
            this.UseAllDefinitions = this.statisticWindowCaption1.UseAllDefinitionsChecked;

            this.ReloadData();
        }

        /// <summary>
        /// Builds an XYDiagram with three full stacked bar series coloured green, orange and red in
        /// that order. It places the caption in a fixed 37-pixel row above the chart. BeginInit is
        /// called on each component before any setting and EndInit after all of them, so the
        /// settings are applied together.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            XYDiagram diagram = new XYDiagram();
            Series seriesWithRequired = new Series();
            FullStackedBarSeriesLabel labelWithRequired = new FullStackedBarSeriesLabel();
            FullStackedBarSeriesView viewWithRequired = new FullStackedBarSeriesView();
            Series seriesWithoutRequired = new Series();
            FullStackedBarSeriesLabel labelWithoutRequired = new FullStackedBarSeriesLabel();
            FullStackedBarSeriesView viewWithoutRequired = new FullStackedBarSeriesView();
            Series seriesNonCategorized = new Series();
            FullStackedBarSeriesLabel labelNonCategorized = new FullStackedBarSeriesLabel();
            FullStackedBarSeriesView viewNonCategorized = new FullStackedBarSeriesView();
            Pie3DSeriesView templateView = new Pie3DSeriesView();
            ChartTitle chartTitle = new ChartTitle();
            this.MatchingStatisticChart = new ChartControl();
            this.statisticWindowCaption1 = new StatisticWindowCaption();
            this.layoutConverter1 = new DevExpress.XtraLayout.Converter.LayoutConverter(this.components);
            this.MatchingStatisticControlConvertedLayout = new DevExpress.XtraLayout.LayoutControl();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            ((ISupportInitialize)this.MatchingStatisticChart).BeginInit();
            ((ISupportInitialize)diagram).BeginInit();
            ((ISupportInitialize)seriesWithRequired).BeginInit();
            ((ISupportInitialize)labelWithRequired).BeginInit();
            ((ISupportInitialize)viewWithRequired).BeginInit();
            ((ISupportInitialize)seriesWithoutRequired).BeginInit();
            ((ISupportInitialize)labelWithoutRequired).BeginInit();
            ((ISupportInitialize)viewWithoutRequired).BeginInit();
            ((ISupportInitialize)seriesNonCategorized).BeginInit();
            ((ISupportInitialize)labelNonCategorized).BeginInit();
            ((ISupportInitialize)viewNonCategorized).BeginInit();
            ((ISupportInitialize)templateView).BeginInit();
            ((ISupportInitialize)this.MatchingStatisticControlConvertedLayout).BeginInit();
            this.MatchingStatisticControlConvertedLayout.SuspendLayout();
            ((ISupportInitialize)this.layoutControlGroup1).BeginInit();
            ((ISupportInitialize)this.layoutControlItem1).BeginInit();
            ((ISupportInitialize)this.layoutControlItem2).BeginInit();
            this.SuspendLayout();
            // 
            // MatchingStatisticChart
            // 
            this.MatchingStatisticChart.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.MatchingStatisticChart.Cursor = Cursors.Default;
            diagram.AxisX.Title.Text = "Axis of arguments";
            diagram.AxisX.VisibleInPanesSerializable = "-1";
            diagram.AxisY.Title.Text = "Axis of values";
            diagram.AxisY.VisibleInPanesSerializable = "-1";
            this.MatchingStatisticChart.Diagram = diagram;
            this.MatchingStatisticChart.EmptyChartText.Text = "";
            this.MatchingStatisticChart.Legend.AlignmentVertical = LegendAlignmentVertical.Center;
            this.MatchingStatisticChart.Location = new Point(2, 39);
            this.MatchingStatisticChart.Name = "MatchingStatisticChart";
            this.MatchingStatisticChart.PaletteName = "MatchingStatisticPalette";
            this.MatchingStatisticChart.PaletteRepository.Add("MatchingStatisticPalette", new Palette("MatchingStatisticPalette", PaletteScaleMode.Repeat, new PaletteEntry[]
            {
                new PaletteEntry(Color.ForestGreen, Color.ForestGreen),
                new PaletteEntry(Color.Orange, Color.Orange),
                new PaletteEntry(Color.Red, Color.Red)
            }));
            labelWithRequired.Antialiasing = true;
            labelWithRequired.TextPattern = "{VP:0%}";
            seriesWithRequired.Label = labelWithRequired;
            seriesWithRequired.LabelsVisibility = DevExpress.Utils.DefaultBoolean.True;
            seriesWithRequired.LegendTextPattern = "{A}: {V:N0}";
            seriesWithRequired.Name = "With Required";
            seriesWithRequired.View = viewWithRequired;
            labelWithoutRequired.TextPattern = "{VP:0%}";
            seriesWithoutRequired.Label = labelWithoutRequired;
            seriesWithoutRequired.LabelsVisibility = DevExpress.Utils.DefaultBoolean.True;
            seriesWithoutRequired.LegendTextPattern = "{A}: {V:N0}";
            seriesWithoutRequired.Name = "Without Required";
            seriesWithoutRequired.View = viewWithoutRequired;
            labelNonCategorized.TextPattern = "{VP:0%}";
            seriesNonCategorized.Label = labelNonCategorized;
            seriesNonCategorized.LabelsVisibility = DevExpress.Utils.DefaultBoolean.True;
            seriesNonCategorized.LegendTextPattern = "{A}: {V:N0}";
            seriesNonCategorized.Name = "Non Categorized";
            seriesNonCategorized.View = viewNonCategorized;
            this.MatchingStatisticChart.SeriesSerializable = new Series[] { seriesWithRequired, seriesWithoutRequired, seriesNonCategorized };
            templateView.SizeAsPercentage = 100D;
            templateView.SweepDirection = PieSweepDirection.Counterclockwise;
            this.MatchingStatisticChart.SeriesTemplate.View = templateView;
            this.MatchingStatisticChart.Size = new Size(715, 402);
            this.MatchingStatisticChart.SmallChartText.Text = "Increase the chart's size,\r\nto view its layout.\r\n    ";
            this.MatchingStatisticChart.TabIndex = 1;
            chartTitle.Font = new Font("Tahoma", 12F);
            chartTitle.Text = "";
            this.MatchingStatisticChart.Titles.AddRange(new ChartTitle[] { chartTitle });
            // 
            // statisticWindowCaption1
            // 
            this.statisticWindowCaption1.Location = new Point(2, 2);
            this.statisticWindowCaption1.Name = "statisticWindowCaption1";
            this.statisticWindowCaption1.Size = new Size(715, 33);
            this.statisticWindowCaption1.TabIndex = 3;
            // 
            // MatchingStatisticControlConvertedLayout
            // 
            this.MatchingStatisticControlConvertedLayout.Controls.Add(this.statisticWindowCaption1);
            this.MatchingStatisticControlConvertedLayout.Controls.Add(this.MatchingStatisticChart);
            this.MatchingStatisticControlConvertedLayout.Dock = DockStyle.Fill;
            this.MatchingStatisticControlConvertedLayout.Location = new Point(0, 0);
            this.MatchingStatisticControlConvertedLayout.Name = "MatchingStatisticControlConvertedLayout";
            this.MatchingStatisticControlConvertedLayout.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(889, 469, 471, 461);
            this.MatchingStatisticControlConvertedLayout.Root = this.layoutControlGroup1;
            this.MatchingStatisticControlConvertedLayout.Size = new Size(719, 443);
            this.MatchingStatisticControlConvertedLayout.TabIndex = 4;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { this.layoutControlItem1, this.layoutControlItem2 });
            this.layoutControlGroup1.Location = new Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Size = new Size(719, 443);
            this.layoutControlGroup1.Text = "layoutControlGroup1";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.statisticWindowCaption1;
            this.layoutControlItem1.CustomizationFormText = "StatisticWindowCaptionitem";
            this.layoutControlItem1.Location = new Point(0, 0);
            this.layoutControlItem1.MaxSize = new Size(0, 37);
            this.layoutControlItem1.MinSize = new Size(104, 37);
            this.layoutControlItem1.Name = "StatisticWindowCaptionitem";
            this.layoutControlItem1.Size = new Size(719, 37);
            this.layoutControlItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem1.Text = "StatisticWindowCaptionitem";
            this.layoutControlItem1.TextSize = new Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.MatchingStatisticChart;
            this.layoutControlItem2.CustomizationFormText = "MatchingStatisticChartitem";
            this.layoutControlItem2.Location = new Point(0, 37);
            this.layoutControlItem2.Name = "MatchingStatisticChartitem";
            this.layoutControlItem2.Size = new Size(719, 406);
            this.layoutControlItem2.Text = "MatchingStatisticChartitem";
            this.layoutControlItem2.TextSize = new Size(0, 0);
            this.layoutControlItem2.TextToControlDistance = 0;
            this.layoutControlItem2.TextVisible = false;
            // 
            // MatchingStatisticControl
            // 
            this.Controls.Add(this.MatchingStatisticControlConvertedLayout);
            this.Name = "MatchingStatisticControl";
            this.Size = new Size(719, 443);
            ((ISupportInitialize)diagram).EndInit();
            ((ISupportInitialize)labelWithRequired).EndInit();
            ((ISupportInitialize)viewWithRequired).EndInit();
            ((ISupportInitialize)seriesWithRequired).EndInit();
            ((ISupportInitialize)labelWithoutRequired).EndInit();
            ((ISupportInitialize)viewWithoutRequired).EndInit();
            ((ISupportInitialize)seriesWithoutRequired).EndInit();
            ((ISupportInitialize)labelNonCategorized).EndInit();
            ((ISupportInitialize)viewNonCategorized).EndInit();
            ((ISupportInitialize)seriesNonCategorized).EndInit();
            ((ISupportInitialize)templateView).EndInit();
            ((ISupportInitialize)this.MatchingStatisticChart).EndInit();
            ((ISupportInitialize)this.MatchingStatisticControlConvertedLayout).EndInit();
            this.MatchingStatisticControlConvertedLayout.ResumeLayout(false);
            ((ISupportInitialize)this.layoutControlGroup1).EndInit();
            ((ISupportInitialize)this.layoutControlItem1).EndInit();
            ((ISupportInitialize)this.layoutControlItem2).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        #region IEngineNotified

        /// <summary>
        /// ReloadData marshals its chart update itself, so this handler can run on any thread.
        /// </summary>
        public void EngineNotification(Engine.EngineNotification notification)
        {
            TaskState state = notification.TaskState;
            // Only the Executed state of a task with this exact name triggers a reload; all other
            // tasks and states are ignored.
            if (state == TaskState.Executed && notification.TaskName == "Calculate categories")
                this.ReloadData();
        }

        #endregion

        /// <summary>
        /// Help topic returned through IControlHelp for this control.
        /// </summary>
        public string TopicId
        {
            get { return @"categorization-statistic.html"; }
        }
    }
}
