namespace BrivoRia.Dictionaries
{
    partial class CreateEditDictionaryDialog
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            this.DescriptionGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.DescriptionEdit = new DevExpress.XtraEditors.MemoEdit();
            this.WarningPanel = new System.Windows.Forms.Panel();
            this.WarningImage = new System.Windows.Forms.PictureBox();
            this.WarningLabel = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.NameEdit = new DevExpress.XtraEditors.TextEdit();
            this.DictionarySettingsButton = new DevExpress.XtraEditors.SimpleButton();
            this.SelectingDataSetsGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.DataSetGrid = new DevExpress.XtraGrid.GridControl();
            this.DataSetGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.FolderGrid = new DevExpress.XtraGrid.Columns.GridColumn();
            this.CaptionColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.CheckColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.SelectItemCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.TableColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.RowsNumberColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.DictionaryTypeComboBox = new DevExpress.XtraEditors.ComboBoxEdit();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DescriptionGroupControl)).BeginInit();
            this.DescriptionGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DescriptionEdit.Properties)).BeginInit();
            this.WarningPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.WarningImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NameEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SelectingDataSetsGroupControl)).BeginInit();
            this.SelectingDataSetsGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DataSetGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DataSetGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SelectItemCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DictionaryTypeComboBox.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // OkButton
            // 
            this.OkButton.Location = new System.Drawing.Point(430, 526);
            // 
            // CancelButton
            // 
            this.CancelButton.Location = new System.Drawing.Point(504, 526);
            // 
            // DescriptionGroupControl
            // 
            this.DescriptionGroupControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.DescriptionGroupControl.Controls.Add(this.DescriptionEdit);
            this.DescriptionGroupControl.Location = new System.Drawing.Point(12, 69);
            this.DescriptionGroupControl.Name = "DescriptionGroupControl";
            this.DescriptionGroupControl.Size = new System.Drawing.Size(560, 88);
            this.DescriptionGroupControl.TabIndex = 4;
            this.DescriptionGroupControl.Text = "Description";
            // 
            // DescriptionEdit
            // 
            this.DescriptionEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DescriptionEdit.Location = new System.Drawing.Point(2, 20);
            this.DescriptionEdit.Name = "DescriptionEdit";
            this.DescriptionEdit.Size = new System.Drawing.Size(556, 66);
            this.DescriptionEdit.TabIndex = 0;
            // 
            // WarningPanel
            // 
            this.WarningPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.WarningPanel.Controls.Add(this.WarningImage);
            this.WarningPanel.Controls.Add(this.WarningLabel);
            this.WarningPanel.Font = new System.Drawing.Font("Tahoma", 7F);
            this.WarningPanel.Location = new System.Drawing.Point(4, 509);
            this.WarningPanel.Name = "WarningPanel";
            this.WarningPanel.Size = new System.Drawing.Size(259, 51);
            this.WarningPanel.TabIndex = 23;
            this.WarningPanel.Visible = false;
            // 
            // WarningImage
            // 
            this.WarningImage.Image = global::BrivoRia.Properties.Resources.info2;
            this.WarningImage.Location = new System.Drawing.Point(0, 3);
            this.WarningImage.Name = "WarningImage";
            this.WarningImage.Size = new System.Drawing.Size(24, 24);
            this.WarningImage.TabIndex = 23;
            this.WarningImage.TabStop = false;
            // 
            // WarningLabel
            // 
            this.WarningLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.WarningLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 7F);
            this.WarningLabel.Appearance.Options.UseFont = true;
            this.WarningLabel.Appearance.Options.UseTextOptions = true;
            this.WarningLabel.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.WarningLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.WarningLabel.Location = new System.Drawing.Point(30, 3);
            this.WarningLabel.Name = "WarningLabel";
            this.WarningLabel.Size = new System.Drawing.Size(226, 11);
            this.WarningLabel.TabIndex = 22;
            this.WarningLabel.Text = "Warning";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(12, 12);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(78, 13);
            this.labelControl3.TabIndex = 25;
            this.labelControl3.Text = "Dictionary Name";
            // 
            // NameEdit
            // 
            this.NameEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.NameEdit.Location = new System.Drawing.Point(102, 9);
            this.NameEdit.Name = "NameEdit";
            this.NameEdit.Size = new System.Drawing.Size(447, 20);
            this.NameEdit.TabIndex = 24;
            // 
            // DictionarySettingsButton
            // 
            this.DictionarySettingsButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.DictionarySettingsButton.Appearance.Image = global::BrivoRia.Properties.Resources.configure;
            this.DictionarySettingsButton.Appearance.Options.UseImage = true;
            this.DictionarySettingsButton.Image = global::BrivoRia.Properties.Resources.settings;
            this.DictionarySettingsButton.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.DictionarySettingsButton.Location = new System.Drawing.Point(552, 9);
            this.DictionarySettingsButton.Margin = new System.Windows.Forms.Padding(1);
            this.DictionarySettingsButton.Name = "DictionarySettingsButton";
            this.DictionarySettingsButton.Size = new System.Drawing.Size(20, 20);
            toolTipTitleItem1.Text = "Settings";
            superToolTip1.Items.Add(toolTipTitleItem1);
            this.DictionarySettingsButton.SuperTip = superToolTip1;
            this.DictionarySettingsButton.TabIndex = 26;
            this.DictionarySettingsButton.Click += new System.EventHandler(this.DictionarySettingsButton_Click);
            // 
            // SelectingDataSetsGroupControl
            // 
            this.SelectingDataSetsGroupControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.SelectingDataSetsGroupControl.Controls.Add(this.DataSetGrid);
            this.SelectingDataSetsGroupControl.Location = new System.Drawing.Point(14, 163);
            this.SelectingDataSetsGroupControl.Name = "SelectingDataSetsGroupControl";
            this.SelectingDataSetsGroupControl.Size = new System.Drawing.Size(560, 343);
            this.SelectingDataSetsGroupControl.TabIndex = 4;
            this.SelectingDataSetsGroupControl.Text = "Select Data Set";
            // 
            // DataSetGrid
            // 
            this.DataSetGrid.Cursor = System.Windows.Forms.Cursors.Default;
            this.DataSetGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DataSetGrid.Location = new System.Drawing.Point(2, 20);
            this.DataSetGrid.MainView = this.DataSetGridView;
            this.DataSetGrid.Name = "DataSetGrid";
            this.DataSetGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.SelectItemCheckEdit});
            this.DataSetGrid.Size = new System.Drawing.Size(556, 321);
            this.DataSetGrid.TabIndex = 28;
            this.DataSetGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.DataSetGridView});
            // 
            // DataSetGridView
            // 
            this.DataSetGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.FolderGrid,
            this.CaptionColumn,
            this.CheckColumn,
            this.TableColumn,
            this.RowsNumberColumn});
            this.DataSetGridView.GridControl = this.DataSetGrid;
            this.DataSetGridView.GroupCount = 1;
            this.DataSetGridView.Name = "DataSetGridView";
            this.DataSetGridView.OptionsCustomization.AllowFilter = false;
            this.DataSetGridView.OptionsCustomization.AllowGroup = false;
            this.DataSetGridView.OptionsDetail.EnableMasterViewMode = false;
            this.DataSetGridView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.FolderGrid, DevExpress.Data.ColumnSortOrder.Ascending)});
            // 
            // FolderGrid
            // 
            this.FolderGrid.Caption = "Folder";
            this.FolderGrid.FieldName = "FolderName";
            this.FolderGrid.Name = "FolderGrid";
            this.FolderGrid.Visible = true;
            this.FolderGrid.VisibleIndex = 0;
            // 
            // CaptionColumn
            // 
            this.CaptionColumn.Caption = "Caption";
            this.CaptionColumn.FieldName = "DataSetCaption";
            this.CaptionColumn.Name = "CaptionColumn";
            this.CaptionColumn.Visible = true;
            this.CaptionColumn.VisibleIndex = 1;
            this.CaptionColumn.Width = 150;
            // 
            // CheckColumn
            // 
            this.CheckColumn.ColumnEdit = this.SelectItemCheckEdit;
            this.CheckColumn.FieldName = "IsSelected";
            this.CheckColumn.Name = "CheckColumn";
            this.CheckColumn.Visible = true;
            this.CheckColumn.VisibleIndex = 0;
            this.CheckColumn.Width = 53;
            // 
            // SelectItemCheckEdit
            // 
            this.SelectItemCheckEdit.AutoHeight = false;
            this.SelectItemCheckEdit.Name = "SelectItemCheckEdit";
            // 
            // TableColumn
            // 
            this.TableColumn.Caption = "Table";
            this.TableColumn.FieldName = "TableName";
            this.TableColumn.Name = "TableColumn";
            this.TableColumn.Visible = true;
            this.TableColumn.VisibleIndex = 3;
            this.TableColumn.Width = 260;
            // 
            // RowsNumberColumn
            // 
            this.RowsNumberColumn.Caption = "Rows number";
            this.RowsNumberColumn.FieldName = "DataSetRows";
            this.RowsNumberColumn.Name = "RowsNumberColumn";
            this.RowsNumberColumn.Visible = true;
            this.RowsNumberColumn.VisibleIndex = 2;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(12, 40);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(75, 13);
            this.labelControl1.TabIndex = 25;
            this.labelControl1.Text = "Dictionary Type";
            // 
            // DictionaryTypeComboBox
            // 
            this.DictionaryTypeComboBox.Location = new System.Drawing.Point(102, 37);
            this.DictionaryTypeComboBox.Name = "DictionaryTypeComboBox";
            this.DictionaryTypeComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.DictionaryTypeComboBox.Size = new System.Drawing.Size(447, 20);
            this.DictionaryTypeComboBox.TabIndex = 28;
            // 
            // CreateEditDictionaryDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 561);
            this.Controls.Add(this.DictionaryTypeComboBox);
            this.Controls.Add(this.DictionarySettingsButton);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.NameEdit);
            this.Controls.Add(this.WarningPanel);
            this.Controls.Add(this.SelectingDataSetsGroupControl);
            this.Controls.Add(this.DescriptionGroupControl);
            this.MinimumSize = new System.Drawing.Size(206, 104);
            this.Name = "CreateEditDictionaryDialog";
            this.Text = "Create Dictionary";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.CreateEditDictionaryDialog_FormClosed);
            this.Load += new System.EventHandler(this.CreateEditDictionaryDialog_Load);
            this.Controls.SetChildIndex(this.OkButton, 0);
            this.Controls.SetChildIndex(this.CancelButton, 0);
            this.Controls.SetChildIndex(this.DescriptionGroupControl, 0);
            this.Controls.SetChildIndex(this.SelectingDataSetsGroupControl, 0);
            this.Controls.SetChildIndex(this.WarningPanel, 0);
            this.Controls.SetChildIndex(this.NameEdit, 0);
            this.Controls.SetChildIndex(this.labelControl3, 0);
            this.Controls.SetChildIndex(this.labelControl1, 0);
            this.Controls.SetChildIndex(this.DictionarySettingsButton, 0);
            this.Controls.SetChildIndex(this.DictionaryTypeComboBox, 0);
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DescriptionGroupControl)).EndInit();
            this.DescriptionGroupControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DescriptionEdit.Properties)).EndInit();
            this.WarningPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.WarningImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NameEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SelectingDataSetsGroupControl)).EndInit();
            this.SelectingDataSetsGroupControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DataSetGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DataSetGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SelectItemCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DictionaryTypeComboBox.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraEditors.GroupControl DescriptionGroupControl;
        private DevExpress.XtraEditors.MemoEdit DescriptionEdit;
        private System.Windows.Forms.Panel WarningPanel;
        private System.Windows.Forms.PictureBox WarningImage;
        private DevExpress.XtraEditors.LabelControl WarningLabel;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.TextEdit NameEdit;
        private DevExpress.XtraEditors.SimpleButton DictionarySettingsButton;
        private DevExpress.XtraEditors.GroupControl SelectingDataSetsGroupControl;
        private DevExpress.XtraGrid.GridControl DataSetGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView DataSetGridView;
        private DevExpress.XtraGrid.Columns.GridColumn FolderGrid;
        private DevExpress.XtraGrid.Columns.GridColumn CaptionColumn;
        private DevExpress.XtraGrid.Columns.GridColumn CheckColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit SelectItemCheckEdit;
        private DevExpress.XtraGrid.Columns.GridColumn TableColumn;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.ComboBoxEdit DictionaryTypeComboBox;
        private DevExpress.XtraGrid.Columns.GridColumn RowsNumberColumn;
    }
}
