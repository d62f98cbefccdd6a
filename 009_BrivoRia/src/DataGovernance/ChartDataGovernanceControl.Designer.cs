namespace BrivoRia.DataGovernance
{
    partial class ChartDataGovernanceControl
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
            this.components = new System.ComponentModel.Container();
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.m_categorizationActualityBarEditItem = new DevExpress.XtraBars.BarEditItem();
            this.m_actualityRateProgressBar = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.m_categorizeBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.m_productsByCategoryChartControl = new DevExpress.XtraCharts.ChartControl();
            this.m_productsByAttributesChartControl = new DevExpress.XtraCharts.ChartControl();
            this.m_productsByMethodChartControl = new DevExpress.XtraCharts.ChartControl();
            this.m_productsByTypeChartControl = new DevExpress.XtraCharts.ChartControl();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.m_dataSummaryLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.m_productsByMethodLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.m_productsByAttributeLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.m_productsByCategoryLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_actualityRateProgressBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_productsByCategoryChartControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_productsByAttributesChartControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_productsByMethodChartControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_productsByTypeChartControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_dataSummaryLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_productsByMethodLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_productsByAttributeLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_productsByCategoryLayoutControlItem)).BeginInit();
            this.SuspendLayout();
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar2});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.m_categorizationActualityBarEditItem,
            this.m_categorizeBarButtonItem});
            this.barManager1.MainMenu = this.bar2;
            this.barManager1.MaxItemId = 2;
            this.barManager1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.m_actualityRateProgressBar});
            // 
            // bar2
            // 
            this.bar2.BarName = "Custom 3";
            this.bar2.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Top;
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar2.FloatSize = new System.Drawing.Size(0, 32);
            this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.m_categorizationActualityBarEditItem, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_categorizeBarButtonItem)});
            this.bar2.OptionsBar.AllowQuickCustomization = false;
            this.bar2.OptionsBar.DisableClose = true;
            this.bar2.OptionsBar.DisableCustomization = true;
            this.bar2.OptionsBar.DrawBorder = false;
            this.bar2.OptionsBar.DrawDragBorder = false;
            this.bar2.OptionsBar.DrawSizeGrip = true;
            this.bar2.OptionsBar.UseWholeRow = true;
            this.bar2.Text = "Custom 3";
            // 
            // m_categorizationActualityBarEditItem
            // 
            this.m_categorizationActualityBarEditItem.Caption = "Categorized: ";
            this.m_categorizationActualityBarEditItem.Edit = this.m_actualityRateProgressBar;
            this.m_categorizationActualityBarEditItem.Id = 0;
            this.m_categorizationActualityBarEditItem.Name = "m_categorizationActualityBarEditItem";
            toolTipTitleItem1.Text = "Degree of harmonization";
            toolTipItem1.LeftIndent = 6;
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            this.m_categorizationActualityBarEditItem.SuperTip = superToolTip1;
            this.m_categorizationActualityBarEditItem.Width = 200;
            // 
            // m_actualityRateProgressBar
            // 
            this.m_actualityRateProgressBar.Name = "m_actualityRateProgressBar";
            this.m_actualityRateProgressBar.ShowTitle = true;
            // 
            // m_categorizeBarButtonItem
            // 
            this.m_categorizeBarButtonItem.Caption = "Categorize";
            this.m_categorizeBarButtonItem.Id = 1;
            this.m_categorizeBarButtonItem.Name = "m_categorizeBarButtonItem";
            toolTipTitleItem2.Text = "Categorization button";
            toolTipItem2.LeftIndent = 6;
            toolTipItem2.Text = "Allows to run categorization process from Data Governance tab.\r\nUseful if actual p" +
                "roducts count is small.";
            superToolTip2.Items.Add(toolTipTitleItem2);
            superToolTip2.Items.Add(toolTipItem2);
            this.m_categorizeBarButtonItem.SuperTip = superToolTip2;
            this.m_categorizeBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.CategorizeBarButton_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(912, 20);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 672);
            this.barDockControlBottom.Size = new System.Drawing.Size(912, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 20);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 652);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(912, 20);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 652);
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.m_productsByCategoryChartControl);
            this.layoutControl1.Controls.Add(this.m_productsByAttributesChartControl);
            this.layoutControl1.Controls.Add(this.m_productsByMethodChartControl);
            this.layoutControl1.Controls.Add(this.m_productsByTypeChartControl);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 20);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1008, 465, 250, 350);
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(912, 652);
            this.layoutControl1.TabIndex = 9;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // m_productsByCategoryChartControl
            // 
            this.m_productsByCategoryChartControl.EmptyChartText.Text = "";
            this.m_productsByCategoryChartControl.Location = new System.Drawing.Point(458, 344);
            this.m_productsByCategoryChartControl.Name = "m_productsByCategoryChartControl";
            this.m_productsByCategoryChartControl.SeriesSerializable = new DevExpress.XtraCharts.Series[0];
            this.m_productsByCategoryChartControl.Size = new System.Drawing.Size(442, 296);
            this.m_productsByCategoryChartControl.SmallChartText.Text = "Increase the chart\'s size,\r\nto view its layout.\r\n    ";
            this.m_productsByCategoryChartControl.TabIndex = 7;
            this.m_productsByCategoryChartControl.CustomDrawAxisLabel += new DevExpress.XtraCharts.CustomDrawAxisLabelEventHandler(this.m_productsByCategoryChartControl_CustomDrawAxisLabel);
            // 
            // m_productsByAttributesChartControl
            // 
            this.m_productsByAttributesChartControl.EmptyChartText.Text = "";
            this.m_productsByAttributesChartControl.Location = new System.Drawing.Point(12, 344);
            this.m_productsByAttributesChartControl.Name = "m_productsByAttributesChartControl";
            this.m_productsByAttributesChartControl.SeriesSerializable = new DevExpress.XtraCharts.Series[0];
            this.m_productsByAttributesChartControl.Size = new System.Drawing.Size(442, 296);
            this.m_productsByAttributesChartControl.SmallChartText.Text = "Increase the chart\'s size,\r\nto view its layout.\r\n    ";
            this.m_productsByAttributesChartControl.TabIndex = 6;
            // 
            // m_productsByMethodChartControl
            // 
            this.m_productsByMethodChartControl.EmptyChartText.Text = "";
            this.m_productsByMethodChartControl.Location = new System.Drawing.Point(458, 28);
            this.m_productsByMethodChartControl.Name = "m_productsByMethodChartControl";
            this.m_productsByMethodChartControl.SeriesSerializable = new DevExpress.XtraCharts.Series[0];
            this.m_productsByMethodChartControl.Size = new System.Drawing.Size(442, 296);
            this.m_productsByMethodChartControl.SmallChartText.Text = "Increase the chart\'s size,\r\nto view its layout.\r\n    ";
            this.m_productsByMethodChartControl.TabIndex = 5;
            // 
            // m_productsByTypeChartControl
            // 
            this.m_productsByTypeChartControl.EmptyChartText.Text = "";
            this.m_productsByTypeChartControl.Location = new System.Drawing.Point(12, 28);
            this.m_productsByTypeChartControl.Name = "m_productsByTypeChartControl";
            this.m_productsByTypeChartControl.SeriesSerializable = new DevExpress.XtraCharts.Series[0];
            this.m_productsByTypeChartControl.Size = new System.Drawing.Size(442, 296);
            this.m_productsByTypeChartControl.SmallChartText.Text = "Increase the chart\'s size,\r\nto view its layout.\r\n    ";
            this.m_productsByTypeChartControl.TabIndex = 4;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.m_dataSummaryLayoutControlItem,
            this.m_productsByMethodLayoutControlItem,
            this.m_productsByAttributeLayoutControlItem,
            this.m_productsByCategoryLayoutControlItem});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(912, 652);
            this.layoutControlGroup1.Text = "layoutControlGroup1";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // m_dataSummaryLayoutControlItem
            // 
            this.m_dataSummaryLayoutControlItem.Control = this.m_productsByTypeChartControl;
            this.m_dataSummaryLayoutControlItem.CustomizationFormText = "Data Classification Summary";
            this.m_dataSummaryLayoutControlItem.Location = new System.Drawing.Point(0, 0);
            this.m_dataSummaryLayoutControlItem.Name = "m_dataSummaryLayoutControlItem";
            this.m_dataSummaryLayoutControlItem.Size = new System.Drawing.Size(446, 316);
            this.m_dataSummaryLayoutControlItem.Text = "Data Classification Summary";
            this.m_dataSummaryLayoutControlItem.TextLocation = DevExpress.Utils.Locations.Top;
            this.m_dataSummaryLayoutControlItem.TextSize = new System.Drawing.Size(135, 13);
            // 
            // m_productsByMethodLayoutControlItem
            // 
            this.m_productsByMethodLayoutControlItem.Control = this.m_productsByMethodChartControl;
            this.m_productsByMethodLayoutControlItem.CustomizationFormText = "Results By Method";
            this.m_productsByMethodLayoutControlItem.Location = new System.Drawing.Point(446, 0);
            this.m_productsByMethodLayoutControlItem.Name = "m_productsByMethodLayoutControlItem";
            this.m_productsByMethodLayoutControlItem.Size = new System.Drawing.Size(446, 316);
            this.m_productsByMethodLayoutControlItem.Text = "Results By Method";
            this.m_productsByMethodLayoutControlItem.TextLocation = DevExpress.Utils.Locations.Top;
            this.m_productsByMethodLayoutControlItem.TextSize = new System.Drawing.Size(135, 13);
            // 
            // m_productsByAttributeLayoutControlItem
            // 
            this.m_productsByAttributeLayoutControlItem.Control = this.m_productsByAttributesChartControl;
            this.m_productsByAttributeLayoutControlItem.CustomizationFormText = "Attribute Popularity";
            this.m_productsByAttributeLayoutControlItem.Location = new System.Drawing.Point(0, 316);
            this.m_productsByAttributeLayoutControlItem.Name = "m_productsByAttributeLayoutControlItem";
            this.m_productsByAttributeLayoutControlItem.Size = new System.Drawing.Size(446, 316);
            this.m_productsByAttributeLayoutControlItem.Text = "Attribute Popularity";
            this.m_productsByAttributeLayoutControlItem.TextLocation = DevExpress.Utils.Locations.Top;
            this.m_productsByAttributeLayoutControlItem.TextSize = new System.Drawing.Size(135, 13);
            // 
            // m_productsByCategoryLayoutControlItem
            // 
            this.m_productsByCategoryLayoutControlItem.Control = this.m_productsByCategoryChartControl;
            this.m_productsByCategoryLayoutControlItem.CustomizationFormText = "Categorization Details";
            this.m_productsByCategoryLayoutControlItem.Location = new System.Drawing.Point(446, 316);
            this.m_productsByCategoryLayoutControlItem.Name = "m_productsByCategoryLayoutControlItem";
            this.m_productsByCategoryLayoutControlItem.Size = new System.Drawing.Size(446, 316);
            this.m_productsByCategoryLayoutControlItem.Text = "Categorization Details";
            this.m_productsByCategoryLayoutControlItem.TextLocation = DevExpress.Utils.Locations.Top;
            this.m_productsByCategoryLayoutControlItem.TextSize = new System.Drawing.Size(135, 13);
            // 
            // ChartDataGovernanceControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "ChartDataGovernanceControl";
            this.Size = new System.Drawing.Size(912, 672);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_actualityRateProgressBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_productsByCategoryChartControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_productsByAttributesChartControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_productsByMethodChartControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_productsByTypeChartControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_dataSummaryLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_productsByMethodLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_productsByAttributeLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_productsByCategoryLayoutControlItem)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private DevExpress.XtraBars.BarEditItem m_categorizationActualityBarEditItem;
        private DevExpress.XtraBars.BarButtonItem m_categorizeBarButtonItem;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar m_actualityRateProgressBar;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar2;
        private DevExpress.XtraCharts.ChartControl m_productsByCategoryChartControl;
        private DevExpress.XtraCharts.ChartControl m_productsByAttributesChartControl;
        private DevExpress.XtraCharts.ChartControl m_productsByMethodChartControl;
        private DevExpress.XtraCharts.ChartControl m_productsByTypeChartControl;
        private DevExpress.XtraLayout.LayoutControlItem m_dataSummaryLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem m_productsByMethodLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem m_productsByAttributeLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem m_productsByCategoryLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
    }
}
