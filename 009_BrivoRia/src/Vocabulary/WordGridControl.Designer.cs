namespace BrivoRia.Vocabulary
{
    partial class WordGridControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WordGridControl));
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.MainToolStrip = new System.Windows.Forms.ToolStrip();
            this.AddButton = new System.Windows.Forms.ToolStripButton();
            this.AddExistingWord = new System.Windows.Forms.ToolStripButton();
            this.AddWordList = new System.Windows.Forms.ToolStripButton();
            this.RemoveAllWordsButton = new System.Windows.Forms.ToolStripButton();
            this.WordGrid = new DevExpress.XtraGrid.GridControl();
            this.WordView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.WordColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.WordNameLinkButton = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
            this.RemoveWordColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.RemoveWordLinkButton = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
            this.IsDisabledColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.IsDisabledCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.MainToolStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.WordGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.WordView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.WordNameLinkButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RemoveWordLinkButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.IsDisabledCheckEdit)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.MainToolStrip);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(431, 27);
            this.panelControl1.TabIndex = 1;
            // 
            // MainToolStrip
            // 
            this.MainToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.AddButton,
            this.AddExistingWord,
            this.AddWordList,
            this.RemoveAllWordsButton});
            this.MainToolStrip.Location = new System.Drawing.Point(2, 2);
            this.MainToolStrip.Name = "MainToolStrip";
            this.MainToolStrip.Size = new System.Drawing.Size(427, 25);
            this.MainToolStrip.TabIndex = 0;
            this.MainToolStrip.Text = "toolStrip1";
            // 
            // AddButton
            // 
            this.AddButton.Image = ((System.Drawing.Image)(resources.GetObject("AddButton.Image")));
            this.AddButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.AddButton.Name = "AddButton";
            this.AddButton.Size = new System.Drawing.Size(74, 22);
            this.AddButton.Text = "Add new";
            this.AddButton.Click += new System.EventHandler(this.AddButton_Click);
            // 
            // AddExistingWord
            // 
            this.AddExistingWord.Image = global::BrivoRia.Properties.Resources.add2;
            this.AddExistingWord.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.AddExistingWord.Name = "AddExistingWord";
            this.AddExistingWord.Size = new System.Drawing.Size(92, 22);
            this.AddExistingWord.Text = "Add existing";
            this.AddExistingWord.Click += new System.EventHandler(this.AddExistingWord_Click);
            // 
            // AddWordList
            // 
            this.AddWordList.Image = global::BrivoRia.Properties.Resources.copy;
            this.AddWordList.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.AddWordList.Name = "AddWordList";
            this.AddWordList.Size = new System.Drawing.Size(97, 22);
            this.AddWordList.Text = "Add word list";
            this.AddWordList.Click += new System.EventHandler(this.AddWordList_Click);
            // 
            // RemoveAllWordsButton
            // 
            this.RemoveAllWordsButton.Image = global::BrivoRia.Properties.Resources.delete_16;
            this.RemoveAllWordsButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.RemoveAllWordsButton.Name = "RemoveAllWordsButton";
            this.RemoveAllWordsButton.Size = new System.Drawing.Size(85, 22);
            this.RemoveAllWordsButton.Text = "Remove all";
            this.RemoveAllWordsButton.Click += new System.EventHandler(this.RemoveAllWordsButton_Click);
            // 
            // WordGrid
            // 
            this.WordGrid.Cursor = System.Windows.Forms.Cursors.Default;
            this.WordGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.WordGrid.Location = new System.Drawing.Point(0, 27);
            this.WordGrid.MainView = this.WordView;
            this.WordGrid.Name = "WordGrid";
            this.WordGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.WordNameLinkButton,
            this.RemoveWordLinkButton,
            this.IsDisabledCheckEdit});
            this.WordGrid.Size = new System.Drawing.Size(431, 232);
            this.WordGrid.TabIndex = 2;
            this.WordGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.WordView});
            this.WordGrid.MouseUp += new System.Windows.Forms.MouseEventHandler(this.WordGrid_MouseUp);
            this.WordGrid.MouseDown += new System.Windows.Forms.MouseEventHandler(this.WordGrid_MouseDown);
            // 
            // WordView
            // 
            this.WordView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.WordColumn,
            this.RemoveWordColumn,
            this.IsDisabledColumn});
            this.WordView.GridControl = this.WordGrid;
            this.WordView.Name = "WordView";
            this.WordView.OptionsBehavior.Editable = false;
            this.WordView.OptionsFind.FindDelay = 200;
            this.WordView.OptionsFind.FindFilterColumns = "Word";
            this.WordView.OptionsFind.FindMode = DevExpress.XtraEditors.FindMode.Always;
            this.WordView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.WordView.OptionsSelection.UseIndicatorForSelection = false;
            this.WordView.OptionsView.ShowDetailButtons = false;
            this.WordView.OptionsView.ShowGroupPanel = false;
            this.WordView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.WordColumn, DevExpress.Data.ColumnSortOrder.Ascending)});
            // 
            // WordColumn
            // 
            this.WordColumn.Caption = "Word";
            this.WordColumn.ColumnEdit = this.WordNameLinkButton;
            this.WordColumn.FieldName = "Word";
            this.WordColumn.MinWidth = 60;
            this.WordColumn.Name = "WordColumn";
            this.WordColumn.Visible = true;
            this.WordColumn.VisibleIndex = 0;
            this.WordColumn.Width = 175;
            // 
            // WordNameLinkButton
            // 
            this.WordNameLinkButton.AutoHeight = false;
            this.WordNameLinkButton.Name = "WordNameLinkButton";
            // 
            // RemoveWordColumn
            // 
            this.RemoveWordColumn.Caption = "Action";
            this.RemoveWordColumn.ColumnEdit = this.RemoveWordLinkButton;
            this.RemoveWordColumn.FieldName = "DeleteColumn";
            this.RemoveWordColumn.MinWidth = 60;
            this.RemoveWordColumn.Name = "RemoveWordColumn";
            this.RemoveWordColumn.Visible = true;
            this.RemoveWordColumn.VisibleIndex = 1;
            this.RemoveWordColumn.Width = 105;
            // 
            // RemoveWordLinkButton
            // 
            this.RemoveWordLinkButton.AutoHeight = false;
            this.RemoveWordLinkButton.Name = "RemoveWordLinkButton";
            // 
            // IsDisabledColumn
            // 
            this.IsDisabledColumn.Caption = "Disabled";
            this.IsDisabledColumn.ColumnEdit = this.IsDisabledCheckEdit;
            this.IsDisabledColumn.FieldName = "IsDisabled";
            this.IsDisabledColumn.Name = "IsDisabledColumn";
            this.IsDisabledColumn.Visible = true;
            this.IsDisabledColumn.VisibleIndex = 2;
            this.IsDisabledColumn.Width = 50;
            // 
            // IsDisabledCheckEdit
            // 
            this.IsDisabledCheckEdit.AutoHeight = false;
            this.IsDisabledCheckEdit.DisplayValueChecked = "true";
            this.IsDisabledCheckEdit.DisplayValueUnchecked = "false";
            this.IsDisabledCheckEdit.Name = "IsDisabledCheckEdit";
            // 
            // WordGridControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.WordGrid);
            this.Controls.Add(this.panelControl1);
            this.Name = "WordGridControl";
            this.Size = new System.Drawing.Size(431, 259);
            this.Load += new System.EventHandler(this.WordGridControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            this.MainToolStrip.ResumeLayout(false);
            this.MainToolStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.WordGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.WordView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.WordNameLinkButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RemoveWordLinkButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.IsDisabledCheckEdit)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ToolStrip MainToolStrip;
        private System.Windows.Forms.ToolStripButton AddButton;
        private DevExpress.XtraGrid.GridControl WordGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView WordView;
        private DevExpress.XtraGrid.Columns.GridColumn WordColumn;
        private DevExpress.XtraGrid.Columns.GridColumn RemoveWordColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit WordNameLinkButton;
        private DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit RemoveWordLinkButton;
        private System.Windows.Forms.ToolStripButton AddExistingWord;
        private DevExpress.XtraGrid.Columns.GridColumn IsDisabledColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit IsDisabledCheckEdit;
        private System.Windows.Forms.ToolStripButton AddWordList;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private System.Windows.Forms.ToolStripButton RemoveAllWordsButton;
    }
}
