using DevExpress.XtraCharts;

namespace BrivoRia.Statistic
{
    partial class ApprovePeriodStatisticControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            XYDiagram xyDiagram1 = new XYDiagram();
            Series series1 = new Series();
            LineSeriesView lineSeriesView1 = new LineSeriesView();
            Series series2 = new Series();
            LineSeriesView lineSeriesView2 = new LineSeriesView();
            Series series3 = new Series();
            LineSeriesView lineSeriesView3 = new LineSeriesView();
            LineSeriesView lineSeriesView4 = new LineSeriesView();
            ChartTitle chartTitle1 = new ChartTitle();
            this.StatisticModeRadioGroup = new DevExpress.XtraEditors.RadioGroup();
            this.PeriodApproveStatisticChart = new DevExpress.XtraCharts.ChartControl();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.StatisticModeRadioGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PeriodApproveStatisticChart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xyDiagram1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // StatisticModeRadioGroup
            // 
            this.StatisticModeRadioGroup.EditValue = 0;
            this.StatisticModeRadioGroup.Location = new System.Drawing.Point(5, 6);
            this.StatisticModeRadioGroup.Name = "StatisticModeRadioGroup";
            this.StatisticModeRadioGroup.Properties.Columns = 2;
            this.StatisticModeRadioGroup.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "Statistic for all users"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "Statistic only for current user")});
            this.StatisticModeRadioGroup.Size = new System.Drawing.Size(335, 25);
            this.StatisticModeRadioGroup.TabIndex = 0;
            this.StatisticModeRadioGroup.SelectedIndexChanged += new System.EventHandler(this.StatisticModeRadioGroup_SelectedIndexChanged);
            // 
            // PeriodApproveStatisticChart
            // 
            this.PeriodApproveStatisticChart.Cursor = System.Windows.Forms.Cursors.Default;
            xyDiagram1.AxisX.Title.Text = "Axis of arguments";
            xyDiagram1.AxisX.VisibleInPanesSerializable = "-1";
            xyDiagram1.AxisX.WholeRange.AutoSideMargins = false;
            xyDiagram1.AxisX.WholeRange.SideMarginsValue = 0D;
            xyDiagram1.AxisY.Title.Text = "Axis of values";
            xyDiagram1.AxisY.VisibleInPanesSerializable = "-1";
            xyDiagram1.EnableAxisXScrolling = true;
            xyDiagram1.EnableAxisXZooming = true;
            xyDiagram1.EnableAxisYScrolling = true;
            xyDiagram1.EnableAxisYZooming = true;
            this.PeriodApproveStatisticChart.Diagram = xyDiagram1;
            this.PeriodApproveStatisticChart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PeriodApproveStatisticChart.EmptyChartText.Text = "";
            this.PeriodApproveStatisticChart.Location = new System.Drawing.Point(0, 37);
            this.PeriodApproveStatisticChart.Name = "PeriodApproveStatisticChart";
            series1.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.DateTime;
            series1.Name = "New";
            series1.View = lineSeriesView1;
            series2.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.DateTime;
            series2.Name = "Modified";
            series2.View = lineSeriesView2;
            series3.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.DateTime;
            series3.Name = "Approved";
            series3.View = lineSeriesView3;
            this.PeriodApproveStatisticChart.SeriesSerializable = new DevExpress.XtraCharts.Series[] {
        series1,
        series2,
        series3};
            this.PeriodApproveStatisticChart.SeriesTemplate.View = lineSeriesView4;
            this.PeriodApproveStatisticChart.Size = new System.Drawing.Size(555, 403);
            this.PeriodApproveStatisticChart.SmallChartText.Text = "Increase the chart's size,\r\nto view its layout.\r\n    ";
            this.PeriodApproveStatisticChart.TabIndex = 4;
            chartTitle1.Font = new System.Drawing.Font("Tahoma", 12F);
            chartTitle1.Text = "";
            this.PeriodApproveStatisticChart.Titles.AddRange(new DevExpress.XtraCharts.ChartTitle[] {
            chartTitle1});
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.StatisticModeRadioGroup);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(555, 37);
            this.panelControl1.TabIndex = 5;
            // 
            // ApprovePeriodStatisticControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.PeriodApproveStatisticChart);
            this.Controls.Add(this.panelControl1);
            this.Name = "ApprovePeriodStatisticControl";
            this.Size = new System.Drawing.Size(555, 440);
            ((System.ComponentModel.ISupportInitialize)(this.StatisticModeRadioGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(xyDiagram1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PeriodApproveStatisticChart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.RadioGroup StatisticModeRadioGroup;
        private DevExpress.XtraCharts.ChartControl PeriodApproveStatisticChart;
        private DevExpress.XtraEditors.PanelControl panelControl1;
    }
}
