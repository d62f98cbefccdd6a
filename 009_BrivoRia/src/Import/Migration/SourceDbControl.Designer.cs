namespace BrivoRia.Import.Migration
{
    partial class SourceDbControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.DbInfoPanel = new DevExpress.XtraEditors.PanelControl();
            this.StatisticMemo = new DevExpress.XtraEditors.MemoEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.DbChangedTimer = new System.Windows.Forms.Timer(this.components);
            this.SqlConnectionControl = new BrivoRia.Options.SQLConnectionControl();
            ((System.ComponentModel.ISupportInitialize)(this.DbInfoPanel)).BeginInit();
            this.DbInfoPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.StatisticMemo.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // DbInfoPanel
            // 
            this.DbInfoPanel.Controls.Add(this.StatisticMemo);
            this.DbInfoPanel.Controls.Add(this.labelControl2);
            this.DbInfoPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DbInfoPanel.Location = new System.Drawing.Point(229, 0);
            this.DbInfoPanel.Name = "DbInfoPanel";
            this.DbInfoPanel.Size = new System.Drawing.Size(438, 382);
            this.DbInfoPanel.TabIndex = 1;
            // 
            // StatisticMemo
            // 
            this.StatisticMemo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.StatisticMemo.Location = new System.Drawing.Point(54, 5);
            this.StatisticMemo.Name = "StatisticMemo";
            this.StatisticMemo.Properties.ReadOnly = true;
            this.StatisticMemo.Properties.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.StatisticMemo.Size = new System.Drawing.Size(379, 372);
            this.StatisticMemo.TabIndex = 3;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(6, 5);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(42, 13);
            this.labelControl2.TabIndex = 2;
            this.labelControl2.Text = "Statistic:";
            // 
            // DbChangedTimer
            // 
            this.DbChangedTimer.Interval = 500;
            this.DbChangedTimer.Tick += new System.EventHandler(this.DbChangedTimer_Tick);
            // 
            // SqlConnectionControl
            // 
            this.SqlConnectionControl.ApplyUpdatesForNewDb = true;
            this.SqlConnectionControl.ConnectionString = "Data Source=;Initial Catalog=;Integrated Security=True";
            this.SqlConnectionControl.DatabaseName = "";
            this.SqlConnectionControl.DisableCreateNewDatabase = true;
            this.SqlConnectionControl.Dock = System.Windows.Forms.DockStyle.Left;
            this.SqlConnectionControl.Location = new System.Drawing.Point(0, 0);
            this.SqlConnectionControl.Name = "SqlConnectionControl";
            this.SqlConnectionControl.Password = "";
            this.SqlConnectionControl.ServerName = "";
            this.SqlConnectionControl.Size = new System.Drawing.Size(229, 382);
            this.SqlConnectionControl.TabIndex = 0;
            this.SqlConnectionControl.UserName = "";
            this.SqlConnectionControl.WindowsAuthentication = true;
            this.SqlConnectionControl.TestConnectionPressed += new System.EventHandler(this.SqlConnectionControl_TestConnectionPressed);
            this.SqlConnectionControl.OnModified += new System.EventHandler(this.SqlConnectionControl_OnModified);
            // 
            // SourceDbControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.DbInfoPanel);
            this.Controls.Add(this.SqlConnectionControl);
            this.Name = "SourceDbControl";
            this.Size = new System.Drawing.Size(667, 382);
            ((System.ComponentModel.ISupportInitialize)(this.DbInfoPanel)).EndInit();
            this.DbInfoPanel.ResumeLayout(false);
            this.DbInfoPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.StatisticMemo.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private BrivoRia.Options.SQLConnectionControl SqlConnectionControl;
        private DevExpress.XtraEditors.PanelControl DbInfoPanel;
        private DevExpress.XtraEditors.MemoEdit StatisticMemo;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private System.Windows.Forms.Timer DbChangedTimer;
    }
}
