namespace BrivoRia.Hierarchy {
    partial class ScoreStatisticsControl {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.ScoreStatisticsGridControl = new DevExpress.XtraGrid.GridControl();
            this.ScoreStatisticsGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.AttributeNameColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.AttributeScoreColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.AttributeMatchedColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.ScoreStatisticsGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ScoreStatisticsGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // ScoreStatisticsGridControl
            // 
            this.ScoreStatisticsGridControl.Cursor = System.Windows.Forms.Cursors.Default;
            this.ScoreStatisticsGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ScoreStatisticsGridControl.Location = new System.Drawing.Point(0, 0);
            this.ScoreStatisticsGridControl.MainView = this.ScoreStatisticsGridView;
            this.ScoreStatisticsGridControl.Name = "ScoreStatisticsGridControl";
            this.ScoreStatisticsGridControl.Size = new System.Drawing.Size(553, 391);
            this.ScoreStatisticsGridControl.TabIndex = 0;
            this.ScoreStatisticsGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.ScoreStatisticsGridView});
            // 
            // ScoreStatisticsGridView
            // 
            this.ScoreStatisticsGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.AttributeNameColumn,
            this.AttributeScoreColumn,
            this.AttributeMatchedColumn});
            this.ScoreStatisticsGridView.GridControl = this.ScoreStatisticsGridControl;
            this.ScoreStatisticsGridView.Name = "ScoreStatisticsGridView";
            this.ScoreStatisticsGridView.OptionsBehavior.ReadOnly = true;
            this.ScoreStatisticsGridView.OptionsView.ShowFooter = true;
            this.ScoreStatisticsGridView.OptionsView.ShowGroupPanel = false;
            this.ScoreStatisticsGridView.CustomDrawFooterCell += new DevExpress.XtraGrid.Views.Grid.FooterCellCustomDrawEventHandler(this.ScoreStatisticsGridView_CustomDrawFooterCell);
            // 
            // AttributeNameColumn
            // 
            this.AttributeNameColumn.Caption = "Attribute Name";
            this.AttributeNameColumn.FieldName = "PropertyName";
            this.AttributeNameColumn.Name = "AttributeNameColumn";
            this.AttributeNameColumn.Visible = true;
            this.AttributeNameColumn.VisibleIndex = 0;
            // 
            // AttributeScoreColumn
            // 
            this.AttributeScoreColumn.Caption = "Attribute Score";
            this.AttributeScoreColumn.FieldName = "AttributeScore";
            this.AttributeScoreColumn.Name = "AttributeScoreColumn";
            this.AttributeScoreColumn.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Custom, "AttributeScore", "Total Score = {0}")});
            this.AttributeScoreColumn.Visible = true;
            this.AttributeScoreColumn.VisibleIndex = 1;
            // 
            // AttributeMatchedColumn
            // 
            this.AttributeMatchedColumn.Caption = "Matched";
            this.AttributeMatchedColumn.FieldName = "IsMatched";
            this.AttributeMatchedColumn.Name = "AttributeMatchedColumn";
            this.AttributeMatchedColumn.Visible = true;
            this.AttributeMatchedColumn.VisibleIndex = 2;
            // 
            // ScoreStatisticsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ScoreStatisticsGridControl);
            this.Name = "ScoreStatisticsControl";
            this.Size = new System.Drawing.Size(553, 391);
            ((System.ComponentModel.ISupportInitialize)(this.ScoreStatisticsGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ScoreStatisticsGridView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraGrid.GridControl ScoreStatisticsGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView ScoreStatisticsGridView;
        private DevExpress.XtraGrid.Columns.GridColumn AttributeNameColumn;
        private DevExpress.XtraGrid.Columns.GridColumn AttributeScoreColumn;
        private DevExpress.XtraGrid.Columns.GridColumn AttributeMatchedColumn;
    }
}
