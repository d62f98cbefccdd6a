namespace BrivoRia.DataGovernance
{
    partial class MainDataGovernanceControl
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
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.m_xtraTabControl = new DevExpress.XtraTab.XtraTabControl();
            this.m_categoryStatsTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.m_chartsTab = new DevExpress.XtraTab.XtraTabPage();
            this.m_chartDataGovernanceControl = new BrivoRia.DataGovernance.ChartDataGovernanceControl();
            this.m_standardizedProductsTab = new DevExpress.XtraTab.XtraTabPage();
            this.m_standardizedProductsControl = new BrivoRia.DataGovernance.StandardizedProductsControl();
            this.m_approvedProductsTab = new DevExpress.XtraTab.XtraTabPage();
            this.m_approvedProductsControl = new BrivoRia.DataGovernance.ApprovedProductsControl();
            this.m_duplicatesTab = new DevExpress.XtraTab.XtraTabPage();
            this.m_productDuplicatesControl = new BrivoRia.DataGovernance.ProductDuplicatesDataGovernanceControl();
            this.m_similarProdutsTab = new DevExpress.XtraTab.XtraTabPage();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_xtraTabControl)).BeginInit();
            this.m_xtraTabControl.SuspendLayout();
            this.m_chartsTab.SuspendLayout();
            this.m_standardizedProductsTab.SuspendLayout();
            this.m_approvedProductsTab.SuspendLayout();
            this.m_duplicatesTab.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelControl1.Controls.Add(this.m_xtraTabControl);
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(912, 672);
            this.panelControl1.TabIndex = 15;
            // 
            // m_xtraTabControl
            // 
            this.m_xtraTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_xtraTabControl.Location = new System.Drawing.Point(2, 2);
            this.m_xtraTabControl.Name = "m_xtraTabControl";
            this.m_xtraTabControl.SelectedTabPage = this.m_categoryStatsTabPage;
            this.m_xtraTabControl.Size = new System.Drawing.Size(908, 668);
            this.m_xtraTabControl.TabIndex = 1;
            this.m_xtraTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.m_categoryStatsTabPage,
            this.m_chartsTab,
            this.m_standardizedProductsTab,
            this.m_approvedProductsTab,
            this.m_duplicatesTab,
            this.m_similarProdutsTab});
            this.m_xtraTabControl.SelectedPageChanging += new DevExpress.XtraTab.TabPageChangingEventHandler(this.xtraTabControl1_SelectedPageChanging);
            // 
            // m_categoryStatsTabPage
            // 
            this.m_categoryStatsTabPage.Name = "m_categoryStatsTabPage";
            this.m_categoryStatsTabPage.PageVisible = false;
            this.m_categoryStatsTabPage.Size = new System.Drawing.Size(902, 640);
            // 
            // m_chartsTab
            // 
            this.m_chartsTab.Controls.Add(this.m_chartDataGovernanceControl);
            this.m_chartsTab.Name = "m_chartsTab";
            this.m_chartsTab.Size = new System.Drawing.Size(902, 640);
            this.m_chartsTab.Text = "Charts";
            // 
            // m_chartDataGovernanceControl
            // 
            this.m_chartDataGovernanceControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_chartDataGovernanceControl.Location = new System.Drawing.Point(0, 0);
            this.m_chartDataGovernanceControl.Name = "m_chartDataGovernanceControl";
            this.m_chartDataGovernanceControl.Size = new System.Drawing.Size(902, 640);
            this.m_chartDataGovernanceControl.TabIndex = 0;
            // 
            // m_standardizedProductsTab
            // 
            this.m_standardizedProductsTab.Controls.Add(this.m_standardizedProductsControl);
            this.m_standardizedProductsTab.Name = "m_standardizedProductsTab";
            this.m_standardizedProductsTab.Size = new System.Drawing.Size(902, 640);
            this.m_standardizedProductsTab.Text = "Standardized Products";
            // 
            // m_standardizedProductsControl
            // 
            this.m_standardizedProductsControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_standardizedProductsControl.Location = new System.Drawing.Point(0, 0);
            this.m_standardizedProductsControl.Name = "m_standardizedProductsControl";
            this.m_standardizedProductsControl.Size = new System.Drawing.Size(902, 640);
            this.m_standardizedProductsControl.TabIndex = 0;
            // 
            // m_approvedProductsTab
            // 
            this.m_approvedProductsTab.Controls.Add(this.m_approvedProductsControl);
            this.m_approvedProductsTab.Name = "m_approvedProductsTab";
            this.m_approvedProductsTab.Size = new System.Drawing.Size(902, 640);
            this.m_approvedProductsTab.Text = "Approved Products";
            // 
            // m_approvedProductsControl
            // 
            this.m_approvedProductsControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_approvedProductsControl.Location = new System.Drawing.Point(0, 0);
            this.m_approvedProductsControl.Name = "m_approvedProductsControl";
            this.m_approvedProductsControl.Size = new System.Drawing.Size(902, 640);
            this.m_approvedProductsControl.TabIndex = 0;
            // 
            // m_duplicatesTab
            // 
            this.m_duplicatesTab.Controls.Add(this.m_productDuplicatesControl);
            this.m_duplicatesTab.Name = "m_duplicatesTab";
            this.m_duplicatesTab.Size = new System.Drawing.Size(902, 640);
            this.m_duplicatesTab.Text = "Duplicates";
            // 
            // m_productDuplicatesControl
            // 
            this.m_productDuplicatesControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_productDuplicatesControl.Location = new System.Drawing.Point(0, 0);
            this.m_productDuplicatesControl.Name = "m_productDuplicatesControl";
            this.m_productDuplicatesControl.Size = new System.Drawing.Size(902, 640);
            this.m_productDuplicatesControl.TabIndex = 0;
            // 
            // m_similarProdutsTab
            // 
            this.m_similarProdutsTab.Name = "m_similarProdutsTab";
            this.m_similarProdutsTab.Size = new System.Drawing.Size(902, 640);
            this.m_similarProdutsTab.Text = "Similar Products";
            // 
            // MainDataGovernanceControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelControl1);
            this.Name = "MainDataGovernanceControl";
            this.Size = new System.Drawing.Size(912, 672);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_xtraTabControl)).EndInit();
            this.m_xtraTabControl.ResumeLayout(false);
            this.m_chartsTab.ResumeLayout(false);
            this.m_standardizedProductsTab.ResumeLayout(false);
            this.m_approvedProductsTab.ResumeLayout(false);
            this.m_duplicatesTab.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraTab.XtraTabControl m_xtraTabControl;
        private DevExpress.XtraTab.XtraTabPage m_chartsTab;
        private ChartDataGovernanceControl m_chartDataGovernanceControl;
        private DevExpress.XtraTab.XtraTabPage m_duplicatesTab;
        private ProductDuplicatesDataGovernanceControl m_productDuplicatesControl;
        private DevExpress.XtraTab.XtraTabPage m_similarProdutsTab;
        private DevExpress.XtraTab.XtraTabPage m_standardizedProductsTab;
        private StandardizedProductsControl m_standardizedProductsControl;
        private DevExpress.XtraTab.XtraTabPage m_approvedProductsTab;
        private ApprovedProductsControl m_approvedProductsControl;
        private DevExpress.XtraTab.XtraTabPage m_categoryStatsTabPage;
    }
}
