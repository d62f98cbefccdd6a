namespace cymetix.Data.MatchControl
{
    partial class ReportsXtraForm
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportsXtraForm));
            this.reportsXtraTabControl = new DevExpress.XtraTab.XtraTabControl();
            this.progressPanelControl = new DevExpress.XtraEditors.PanelControl();
            this.progressBarControl = new DevExpress.XtraEditors.ProgressBarControl();
            this.analyzerLabelControl = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.reportsXtraTabControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressPanelControl)).BeginInit();
            this.progressPanelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // reportsXtraTabControl
            // 
            this.reportsXtraTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.reportsXtraTabControl.Location = new System.Drawing.Point(0, 0);
            this.reportsXtraTabControl.Name = "reportsXtraTabControl";
            this.reportsXtraTabControl.Size = new System.Drawing.Size(1083, 723);
            this.reportsXtraTabControl.TabIndex = 0;
            // 
            // progressPanelControl
            // 
            this.progressPanelControl.Controls.Add(this.progressBarControl);
            this.progressPanelControl.Controls.Add(this.analyzerLabelControl);
            this.progressPanelControl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.progressPanelControl.Location = new System.Drawing.Point(0, 723);
            this.progressPanelControl.Name = "progressPanelControl";
            this.progressPanelControl.Size = new System.Drawing.Size(1083, 29);
            this.progressPanelControl.TabIndex = 1;
            this.progressPanelControl.Visible = false;
            // 
            // progressBarControl
            // 
            this.progressBarControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBarControl.Location = new System.Drawing.Point(223, 5);
            this.progressBarControl.Name = "progressBarControl";
            this.progressBarControl.Size = new System.Drawing.Size(854, 18);
            this.progressBarControl.TabIndex = 1;
            // 
            // analyzerLabelControl
            // 
            this.analyzerLabelControl.Location = new System.Drawing.Point(9, 5);
            this.analyzerLabelControl.Name = "analyzerLabelControl";
            this.analyzerLabelControl.Size = new System.Drawing.Size(8, 13);
            this.analyzerLabelControl.TabIndex = 0;
            this.analyzerLabelControl.Text = "..";
            // 
            // ReportsXtraForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1083, 752);
            this.Controls.Add(this.reportsXtraTabControl);
            this.Controls.Add(this.progressPanelControl);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ReportsXtraForm";
            this.Text = "Reports";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            ((System.ComponentModel.ISupportInitialize)(this.reportsXtraTabControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressPanelControl)).EndInit();
            this.progressPanelControl.ResumeLayout(false);
            this.progressPanelControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraTab.XtraTabControl reportsXtraTabControl;
        private DevExpress.XtraEditors.PanelControl progressPanelControl;
        private DevExpress.XtraEditors.ProgressBarControl progressBarControl;
        private DevExpress.XtraEditors.LabelControl analyzerLabelControl;
    }
}
