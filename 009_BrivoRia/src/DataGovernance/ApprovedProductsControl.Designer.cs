namespace BrivoRia.DataGovernance
{
    partial class ApprovedProductsControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_topPanelControl = new DevExpress.XtraEditors.PanelControl();
            this.m_mainPanelControl = new DevExpress.XtraEditors.PanelControl();
            this.m_approvedProductsGridControl = new DevExpress.XtraGrid.GridControl();
            this.m_approvedProductsGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.m_topPanelControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_mainPanelControl)).BeginInit();
            this.m_mainPanelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_approvedProductsGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_approvedProductsGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // m_topPanelControl
            // 
            this.m_topPanelControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_topPanelControl.Location = new System.Drawing.Point(0, 0);
            this.m_topPanelControl.Name = "m_topPanelControl";
            this.m_topPanelControl.Size = new System.Drawing.Size(904, 29);
            this.m_topPanelControl.TabIndex = 0;
            // 
            // m_mainPanelControl
            // 
            this.m_mainPanelControl.Controls.Add(this.m_approvedProductsGridControl);
            this.m_mainPanelControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_mainPanelControl.Location = new System.Drawing.Point(0, 29);
            this.m_mainPanelControl.Name = "m_mainPanelControl";
            this.m_mainPanelControl.Size = new System.Drawing.Size(904, 516);
            this.m_mainPanelControl.TabIndex = 1;
            // 
            // m_approvedProductsGridControl
            // 
            this.m_approvedProductsGridControl.Cursor = System.Windows.Forms.Cursors.Default;
            this.m_approvedProductsGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_approvedProductsGridControl.Location = new System.Drawing.Point(2, 2);
            this.m_approvedProductsGridControl.MainView = this.m_approvedProductsGridView;
            this.m_approvedProductsGridControl.Name = "m_approvedProductsGridControl";
            this.m_approvedProductsGridControl.Size = new System.Drawing.Size(900, 512);
            this.m_approvedProductsGridControl.TabIndex = 0;
            this.m_approvedProductsGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.m_approvedProductsGridView});
            // 
            // m_approvedProductsGridView
            // 
            this.m_approvedProductsGridView.GridControl = this.m_approvedProductsGridControl;
            this.m_approvedProductsGridView.Name = "m_approvedProductsGridView";
            // 
            // ApprovedProductsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_mainPanelControl);
            this.Controls.Add(this.m_topPanelControl);
            this.Name = "ApprovedProductsControl";
            this.Size = new System.Drawing.Size(904, 545);
            ((System.ComponentModel.ISupportInitialize)(this.m_topPanelControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_mainPanelControl)).EndInit();
            this.m_mainPanelControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_approvedProductsGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_approvedProductsGridView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.PanelControl m_topPanelControl;
        private DevExpress.XtraEditors.PanelControl m_mainPanelControl;
        private DevExpress.XtraGrid.GridControl m_approvedProductsGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView m_approvedProductsGridView;

    }
}
