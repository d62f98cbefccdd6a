namespace BrivoRia.Output
{
    partial class MainStandardizationControl
    {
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
            this.StandardizationControl = new BrivoRia.Output.StandardizationControl();
            this.ShowModeTab = new DevExpress.XtraTab.XtraTabControl();
            this.HistoryStandardizationTab = new DevExpress.XtraTab.XtraTabPage();
            this.CurrentStandardizationTab = new DevExpress.XtraTab.XtraTabPage();
            this.CurrentOutputFormatLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ShowModeTab)).BeginInit();
            this.ShowModeTab.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelControl1.Controls.Add(this.StandardizationControl);
            this.panelControl1.Controls.Add(this.ShowModeTab);
            this.panelControl1.Location = new System.Drawing.Point(0, 28);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(912, 644);
            this.panelControl1.TabIndex = 15;
            // 
            // StandardizationControl
            // 
            this.StandardizationControl.CurrentResultMode = true;
            this.StandardizationControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.StandardizationControl.Location = new System.Drawing.Point(2, 29);
            this.StandardizationControl.Name = "StandardizationControl";
            this.StandardizationControl.Size = new System.Drawing.Size(908, 613);
            this.StandardizationControl.TabIndex = 16;
            // 
            // ShowModeTab
            // 
            this.ShowModeTab.Dock = System.Windows.Forms.DockStyle.Top;
            this.ShowModeTab.Location = new System.Drawing.Point(2, 2);
            this.ShowModeTab.Name = "ShowModeTab";
            this.ShowModeTab.SelectedTabPage = this.HistoryStandardizationTab;
            this.ShowModeTab.Size = new System.Drawing.Size(908, 27);
            this.ShowModeTab.TabIndex = 15;
            this.ShowModeTab.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.HistoryStandardizationTab,
            this.CurrentStandardizationTab});
            this.ShowModeTab.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.ShowModeTab_SelectedPageChanged);
            // 
            // HistoryStandardizationTab
            // 
            this.HistoryStandardizationTab.Name = "HistoryStandardizationTab";
            this.HistoryStandardizationTab.Size = new System.Drawing.Size(902, 0);
            this.HistoryStandardizationTab.Text = "Current results";
            // 
            // CurrentStandardizationTab
            // 
            this.CurrentStandardizationTab.Name = "CurrentStandardizationTab";
            this.CurrentStandardizationTab.Size = new System.Drawing.Size(902, 0);
            this.CurrentStandardizationTab.Text = "Results History";
            // 
            // CurrentOutputFormatLabel
            // 
            this.CurrentOutputFormatLabel.AutoSize = true;
            this.CurrentOutputFormatLabel.Location = new System.Drawing.Point(3, 8);
            this.CurrentOutputFormatLabel.Name = "CurrentOutputFormatLabel";
            this.CurrentOutputFormatLabel.Size = new System.Drawing.Size(0, 13);
            this.CurrentOutputFormatLabel.TabIndex = 16;
            // 
            // MainStandardizationControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.CurrentOutputFormatLabel);
            this.Controls.Add(this.panelControl1);
            this.Name = "MainStandardizationControl";
            this.Size = new System.Drawing.Size(912, 672);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ShowModeTab)).EndInit();
            this.ShowModeTab.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraTab.XtraTabControl ShowModeTab;
        private DevExpress.XtraTab.XtraTabPage HistoryStandardizationTab;
        private DevExpress.XtraTab.XtraTabPage CurrentStandardizationTab;
        private StandardizationControl StandardizationControl;
        private System.Windows.Forms.Label CurrentOutputFormatLabel;
    }
}
