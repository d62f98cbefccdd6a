namespace BrivoRia.Statistic
{
    partial class DefinitionScoringStatisticControl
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
            this.MatchedItemsProgressBar = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.DefinitionGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.DefinitionNameColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.DefinitionScoreColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ScoreProgressBar = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.AttributeScoreColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.MIScoreProgressBar = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.MatchedItemsPercentColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.MatchedItemsCountColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.DefinitionGridControl = new DevExpress.XtraGrid.GridControl();
            ((System.ComponentModel.ISupportInitialize)(this.MatchedItemsProgressBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DefinitionGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ScoreProgressBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MIScoreProgressBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DefinitionGridControl)).BeginInit();
            this.SuspendLayout();
            // 
            // MatchedItemsProgressBar
            // 
            this.MatchedItemsProgressBar.EndColor = System.Drawing.Color.ForestGreen;
            this.MatchedItemsProgressBar.Name = "MatchedItemsProgressBar";
            this.MatchedItemsProgressBar.NullText = "0";
            this.MatchedItemsProgressBar.ShowTitle = true;
            this.MatchedItemsProgressBar.StartColor = System.Drawing.Color.ForestGreen;
            this.MatchedItemsProgressBar.Step = 1;
            // 
            // DefinitionGridView
            // 
            this.DefinitionGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.DefinitionNameColumn,
            this.DefinitionScoreColumn,
            this.AttributeScoreColumn,
            this.MatchedItemsPercentColumn,
            this.MatchedItemsCountColumn});
            this.DefinitionGridView.GridControl = this.DefinitionGridControl;
            this.DefinitionGridView.Name = "DefinitionGridView";
            this.DefinitionGridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
            this.DefinitionGridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
            this.DefinitionGridView.OptionsBehavior.Editable = false;
            this.DefinitionGridView.OptionsBehavior.ReadOnly = true;
            this.DefinitionGridView.OptionsView.ShowGroupExpandCollapseButtons = false;
            this.DefinitionGridView.OptionsView.ShowGroupPanel = false;
            this.DefinitionGridView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.DefinitionNameColumn, DevExpress.Data.ColumnSortOrder.Ascending)});
            // 
            // DefinitionNameColumn
            // 
            this.DefinitionNameColumn.Caption = "Category";
            this.DefinitionNameColumn.FieldName = "Name";
            this.DefinitionNameColumn.Name = "DefinitionNameColumn";
            this.DefinitionNameColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
            this.DefinitionNameColumn.Visible = true;
            this.DefinitionNameColumn.VisibleIndex = 0;
            this.DefinitionNameColumn.Width = 131;
            // 
            // DefinitionScoreColumn
            // 
            this.DefinitionScoreColumn.Caption = "Average Score";
            this.DefinitionScoreColumn.ColumnEdit = this.ScoreProgressBar;
            this.DefinitionScoreColumn.FieldName = "Score";
            this.DefinitionScoreColumn.Name = "DefinitionScoreColumn";
            this.DefinitionScoreColumn.Visible = true;
            this.DefinitionScoreColumn.VisibleIndex = 1;
            this.DefinitionScoreColumn.Width = 88;
            // 
            // ScoreProgressBar
            // 
            this.ScoreProgressBar.EndColor = System.Drawing.Color.ForestGreen;
            this.ScoreProgressBar.Name = "ScoreProgressBar";
            this.ScoreProgressBar.NullText = "0";
            this.ScoreProgressBar.ShowTitle = true;
            this.ScoreProgressBar.StartColor = System.Drawing.Color.Red;
            this.ScoreProgressBar.Step = 1;
            // 
            // AttributeScoreColumn
            // 
            this.AttributeScoreColumn.Caption = "Avarage Attr Score";
            this.AttributeScoreColumn.ColumnEdit = this.MIScoreProgressBar;
            this.AttributeScoreColumn.FieldName = "GalbeRelScore";
            this.AttributeScoreColumn.Name = "AttributeScoreColumn";
            this.AttributeScoreColumn.Visible = true;
            this.AttributeScoreColumn.VisibleIndex = 2;
            this.AttributeScoreColumn.Width = 88;
            // 
            // MIScoreProgressBar
            // 
            this.MIScoreProgressBar.EndColor = System.Drawing.Color.ForestGreen;
            this.MIScoreProgressBar.Name = "MIScoreProgressBar";
            this.MIScoreProgressBar.ShowTitle = true;
            this.MIScoreProgressBar.StartColor = System.Drawing.Color.Red;
            this.MIScoreProgressBar.Step = 1;
            // 
            // MatchedItemsPercentColumn
            // 
            this.MatchedItemsPercentColumn.Caption = "Matched Items, %";
            this.MatchedItemsPercentColumn.ColumnEdit = this.MatchedItemsProgressBar;
            this.MatchedItemsPercentColumn.FieldName = "RowsMatchedPercent";
            this.MatchedItemsPercentColumn.Name = "MatchedItemsPercentColumn";
            this.MatchedItemsPercentColumn.Visible = true;
            this.MatchedItemsPercentColumn.VisibleIndex = 3;
            this.MatchedItemsPercentColumn.Width = 88;
            // 
            // MatchedItemsCountColumn
            // 
            this.MatchedItemsCountColumn.Caption = "Matched Items, count";
            this.MatchedItemsCountColumn.FieldName = "MatchedItems";
            this.MatchedItemsCountColumn.Name = "MatchedItemsCountColumn";
            this.MatchedItemsCountColumn.Visible = true;
            this.MatchedItemsCountColumn.VisibleIndex = 4;
            this.MatchedItemsCountColumn.Width = 116;
            // 
            // DefinitionGridControl
            // 
            this.DefinitionGridControl.Cursor = System.Windows.Forms.Cursors.Default;
            this.DefinitionGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DefinitionGridControl.Location = new System.Drawing.Point(0, 0);
            this.DefinitionGridControl.MainView = this.DefinitionGridView;
            this.DefinitionGridControl.Name = "DefinitionGridControl";
            this.DefinitionGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.MatchedItemsProgressBar,
            this.ScoreProgressBar,
            this.MIScoreProgressBar});
            this.DefinitionGridControl.Size = new System.Drawing.Size(477, 417);
            this.DefinitionGridControl.TabIndex = 4;
            this.DefinitionGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.DefinitionGridView});
            // 
            // DefinitionScoringStatisticControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.DefinitionGridControl);
            this.Name = "DefinitionScoringStatisticControl";
            this.Size = new System.Drawing.Size(477, 417);
            ((System.ComponentModel.ISupportInitialize)(this.MatchedItemsProgressBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DefinitionGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ScoreProgressBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MIScoreProgressBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DefinitionGridControl)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar MatchedItemsProgressBar;
        private DevExpress.XtraGrid.Views.Grid.GridView DefinitionGridView;
        private DevExpress.XtraGrid.Columns.GridColumn DefinitionNameColumn;
        private DevExpress.XtraGrid.Columns.GridColumn DefinitionScoreColumn;
        private DevExpress.XtraGrid.Columns.GridColumn MatchedItemsPercentColumn;
        private DevExpress.XtraGrid.GridControl DefinitionGridControl;
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar ScoreProgressBar;
        private DevExpress.XtraGrid.Columns.GridColumn MatchedItemsCountColumn;
        private DevExpress.XtraGrid.Columns.GridColumn AttributeScoreColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar MIScoreProgressBar;
    }
}
