namespace BrivoRia.Hierarchy.Definitions
{
	partial class EditDefinitionControlStandardization
	{
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraGrid.GridControl PropertiesGridControl;
		private DevExpress.XtraGrid.Views.Grid.GridView PropertiesGridView;
		private DevExpress.XtraGrid.Columns.GridColumn AttributeNameColumn;
		private DevExpress.XtraGrid.Columns.GridColumn ScoreColumn;
		private DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit AttributeNameLinkButton;
		private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBox1;
		private DevExpress.XtraGrid.Columns.GridColumn TresholdColumn;
		private DevExpress.XtraGrid.Columns.GridColumn IsRequiredColumn;
		private DevExpress.XtraGrid.Columns.GridColumn IsIgnoreEmptyValueColumn;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit AttributeScoreTextEdit;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit IsRequiredCheckEdit;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit AttributeTresholdTextEdit;
		private DevExpress.XtraGrid.Columns.GridColumn ImageColumn;
		private System.Windows.Forms.ToolStrip MainToolStrip;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton1;
		private System.Windows.Forms.ToolStripMenuItem autoRecalcBetweenAttrWithScoreToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem autoRecalcBetweenAttrWithoutScoreToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem autoRecalcBetweenAttrWithScoreExceptSelectedAttrToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem autoRecalcBetweenAttrWithoutScoreExceptSelectedAttrToolStripMenuItem;
		private System.Windows.Forms.ImageList Images;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit IsIgnoreEmptyValueCheckEdit;

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditDefinitionControlStandardization));
			this.PropertiesGridControl = new DevExpress.XtraGrid.GridControl();
			this.PropertiesGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.ImageColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemImageComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
			this.AttributeNameColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.AttributeNameLinkButton = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
			this.ScoreColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.AttributeScoreTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.TresholdColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.AttributeTresholdTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.IsRequiredColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.IsRequiredCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.IsIgnoreEmptyValueColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.Images = new System.Windows.Forms.ImageList(this.components);
			this.MainToolStrip = new System.Windows.Forms.ToolStrip();
			this.toolStripDropDownButton1 = new System.Windows.Forms.ToolStripDropDownButton();
			this.autoRecalcBetweenAttrWithScoreToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.autoRecalcBetweenAttrWithoutScoreToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.autoRecalcBetweenAttrWithScoreExceptSelectedAttrToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.autoRecalcBetweenAttrWithoutScoreExceptSelectedAttrToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.IsIgnoreEmptyValueCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			((System.ComponentModel.ISupportInitialize)(this.PropertiesGridControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.PropertiesGridView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.AttributeNameLinkButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.AttributeScoreTextEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.AttributeTresholdTextEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.IsRequiredCheckEdit)).BeginInit();
			this.MainToolStrip.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.IsIgnoreEmptyValueCheckEdit)).BeginInit();
			this.SuspendLayout();
			// 
			// PropertiesGridControl
			// 
			this.PropertiesGridControl.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.PropertiesGridControl.Cursor = System.Windows.Forms.Cursors.Default;
			this.PropertiesGridControl.Location = new System.Drawing.Point(0, 30);
			this.PropertiesGridControl.MainView = this.PropertiesGridView;
			this.PropertiesGridControl.Name = "PropertiesGridControl";
			this.PropertiesGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
				this.AttributeNameLinkButton,
				this.repositoryItemImageComboBox1,
				this.AttributeScoreTextEdit,
				this.IsRequiredCheckEdit,
				this.AttributeTresholdTextEdit,
				this.IsIgnoreEmptyValueCheckEdit});
			this.PropertiesGridControl.Size = new System.Drawing.Size(544, 292);
			this.PropertiesGridControl.TabIndex = 0;
			this.PropertiesGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
				this.PropertiesGridView});
			this.PropertiesGridControl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PropertiesGridControl_MouseDown);
			this.PropertiesGridControl.MouseUp += new System.Windows.Forms.MouseEventHandler(this.PropertiesGridControl_MouseUp);
			// 
			// PropertiesGridView
			// 
			this.PropertiesGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
				this.ImageColumn,
				this.AttributeNameColumn,
				this.ScoreColumn,
				this.TresholdColumn,
				this.IsRequiredColumn,
				this.IsIgnoreEmptyValueColumn});
			this.PropertiesGridView.GridControl = this.PropertiesGridControl;
			this.PropertiesGridView.Images = this.Images;
			this.PropertiesGridView.Name = "PropertiesGridView";
			this.PropertiesGridView.OptionsSelection.UseIndicatorForSelection = false;
			this.PropertiesGridView.OptionsView.ShowDetailButtons = false;
			this.PropertiesGridView.OptionsView.ShowFooter = true;
			this.PropertiesGridView.OptionsView.ShowGroupPanel = false;
			this.PropertiesGridView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
				new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.AttributeNameColumn, DevExpress.Data.ColumnSortOrder.Ascending)});
			this.PropertiesGridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.PropertiesGridView_CustomDrawCell);
			this.PropertiesGridView.CustomDrawFooterCell += new DevExpress.XtraGrid.Views.Grid.FooterCellCustomDrawEventHandler(this.PropertiesGridView_CustomDrawFooterCell);
			this.PropertiesGridView.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.PropertiesGridView_ShowingEditor);
			// 
			// ImageColumn
			// 
			this.ImageColumn.Caption = " ";
			this.ImageColumn.ColumnEdit = this.repositoryItemImageComboBox1;
			this.ImageColumn.Name = "ImageColumn";
			this.ImageColumn.OptionsColumn.AllowEdit = false;
			this.ImageColumn.OptionsColumn.AllowFocus = false;
			this.ImageColumn.OptionsColumn.AllowMove = false;
			this.ImageColumn.OptionsColumn.AllowShowHide = false;
			this.ImageColumn.OptionsColumn.AllowSize = false;
			this.ImageColumn.OptionsColumn.ReadOnly = true;
			this.ImageColumn.Visible = true;
			this.ImageColumn.VisibleIndex = 0;
			// 
			// repositoryItemImageComboBox1
			// 
			this.repositoryItemImageComboBox1.AutoHeight = false;
			this.repositoryItemImageComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repositoryItemImageComboBox1.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
				new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 1, 1),
				new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 3, 3),
				new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 5, 5),
				new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 7, 7),
				new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 9, 9),
				new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 10, 10),
				new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 11, 11)});
			this.repositoryItemImageComboBox1.Name = "repositoryItemImageComboBox1";
			// 
			// AttributeNameColumn
			// 
			this.AttributeNameColumn.Caption = "Attribute Name";
			this.AttributeNameColumn.ColumnEdit = this.AttributeNameLinkButton;
			this.AttributeNameColumn.FieldName = "Name";
			this.AttributeNameColumn.Name = "AttributeNameColumn";
			this.AttributeNameColumn.OptionsColumn.AllowEdit = false;
			this.AttributeNameColumn.OptionsColumn.ReadOnly = true;
			this.AttributeNameColumn.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
				new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Count, "Name", "Attributes = {0}")});
			this.AttributeNameColumn.Visible = true;
			this.AttributeNameColumn.VisibleIndex = 1;
			// 
			// AttributeNameLinkButton
			// 
			this.AttributeNameLinkButton.AutoHeight = false;
			this.AttributeNameLinkButton.Name = "AttributeNameLinkButton";
			// 
			// ScoreColumn
			// 
			this.ScoreColumn.Caption = "Attribute Score, %";
			this.ScoreColumn.ColumnEdit = this.AttributeScoreTextEdit;
			this.ScoreColumn.DisplayFormat.FormatString = "F3";
			this.ScoreColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.ScoreColumn.FieldName = "Score";
			this.ScoreColumn.Name = "ScoreColumn";
			this.ScoreColumn.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
				new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "Score", "Total = {0:n3}")});
			this.ScoreColumn.Visible = true;
			this.ScoreColumn.VisibleIndex = 2;
			// 
			// AttributeScoreTextEdit
			// 
			this.AttributeScoreTextEdit.AutoHeight = false;
			this.AttributeScoreTextEdit.Name = "AttributeScoreTextEdit";
			this.AttributeScoreTextEdit.Enter += new System.EventHandler(this.AttributeScoreTextEdit_Enter);
			this.AttributeScoreTextEdit.Leave += new System.EventHandler(this.AttributeScoreTextEdit_Leave);
			// 
			// TresholdColumn
			// 
			this.TresholdColumn.Caption = "Treshold, %";
			this.TresholdColumn.ColumnEdit = this.AttributeTresholdTextEdit;
			this.TresholdColumn.DisplayFormat.FormatString = "F1";
			this.TresholdColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.TresholdColumn.FieldName = "Treshold";
			this.TresholdColumn.Name = "TresholdColumn";
			this.TresholdColumn.Visible = true;
			this.TresholdColumn.VisibleIndex = 3;
			// 
			// AttributeTresholdTextEdit
			// 
			this.AttributeTresholdTextEdit.AutoHeight = false;
			this.AttributeTresholdTextEdit.Name = "AttributeTresholdTextEdit";
			this.AttributeTresholdTextEdit.Leave += new System.EventHandler(this.AttributeTresholdTextEdit_Leave);
			// 
			// IsRequiredColumn
			// 
			this.IsRequiredColumn.Caption = "Primary";
			this.IsRequiredColumn.ColumnEdit = this.IsRequiredCheckEdit;
			this.IsRequiredColumn.FieldName = "IsPrimary";
			this.IsRequiredColumn.Name = "IsRequiredColumn";
			this.IsRequiredColumn.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
				new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Custom)});
			this.IsRequiredColumn.Visible = true;
			this.IsRequiredColumn.VisibleIndex = 4;
			// 
			// IsRequiredCheckEdit
			// 
			this.IsRequiredCheckEdit.AutoHeight = false;
			this.IsRequiredCheckEdit.Name = "IsRequiredCheckEdit";
			this.IsRequiredCheckEdit.CheckedChanged += new System.EventHandler(this.IsRequiredCheckEdit_CheckedChanged);
			// 
			// IsIgnoreEmptyValueColumn
			// 
			this.IsIgnoreEmptyValueColumn.Caption = "Ignore Empty";
			this.IsIgnoreEmptyValueColumn.ColumnEdit = this.IsIgnoreEmptyValueCheckEdit;
			this.IsIgnoreEmptyValueColumn.FieldName = "IsIgnoreEmptyValue";
			this.IsIgnoreEmptyValueColumn.Name = "IsIgnoreEmptyValueColumn";
			this.IsIgnoreEmptyValueColumn.Visible = true;
			this.IsIgnoreEmptyValueColumn.VisibleIndex = 5;
			// 
			// Images
			// 
			this.Images.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("Images.ImageStream")));
			this.Images.TransparentColor = System.Drawing.Color.Transparent;
			this.Images.Images.SetKeyName(0, "circle-blue-16-ns.png");
			this.Images.Images.SetKeyName(1, "circle-glass-16-ns.png");
			this.Images.Images.SetKeyName(2, "circle-grey-16-ns.png");
			this.Images.Images.SetKeyName(3, "square-green-16-ns.png");
			this.Images.Images.SetKeyName(4, "square-glass-16-ns.png");
			this.Images.Images.SetKeyName(5, "square-green--16-ns.png");
			this.Images.Images.SetKeyName(6, "square-glass--16-с-ns.png");
			this.Images.Images.SetKeyName(7, "square-black-16-ns.png");
			this.Images.Images.SetKeyName(8, "square-glass--red-16-ns.png");
			this.Images.Images.SetKeyName(9, "square-green-red-16-ns.png");
			this.Images.Images.SetKeyName(10, "square-grey-red-16-ns.png");
			this.Images.Images.SetKeyName(11, "square-glass-16-с-ns.png");
			this.Images.Images.SetKeyName(12, "square-black--16-ns.png");
			this.Images.Images.SetKeyName(13, "square-green--16-R-ns.png");
			this.Images.Images.SetKeyName(14, "square-yellow-16-ns.png");
			this.Images.Images.SetKeyName(15, "square-grey-16-ns.png");
			// 
			// MainToolStrip
			// 
			this.MainToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.toolStripDropDownButton1});
			this.MainToolStrip.Location = new System.Drawing.Point(2, 2);
			this.MainToolStrip.Name = "MainToolStrip";
			this.MainToolStrip.Size = new System.Drawing.Size(540, 25);
			this.MainToolStrip.TabIndex = 1;
			this.MainToolStrip.Text = "toolStrip1";
			// 
			// toolStripDropDownButton1
			// 
			this.toolStripDropDownButton1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.autoRecalcBetweenAttrWithScoreToolStripMenuItem,
				this.autoRecalcBetweenAttrWithoutScoreToolStripMenuItem,
				this.autoRecalcBetweenAttrWithScoreExceptSelectedAttrToolStripMenuItem,
				this.autoRecalcBetweenAttrWithoutScoreExceptSelectedAttrToolStripMenuItem});
			this.toolStripDropDownButton1.Image = global::BrivoRia.Properties.Resources.refresh1;
			this.toolStripDropDownButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripDropDownButton1.Name = "toolStripDropDownButton1";
			this.toolStripDropDownButton1.Size = new System.Drawing.Size(162, 22);
			this.toolStripDropDownButton1.Text = "Auto Recalculate Scores";
			// 
			// autoRecalcBetweenAttrWithScoreToolStripMenuItem
			// 
			this.autoRecalcBetweenAttrWithScoreToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("autoRecalcBetweenAttrWithScoreToolStripMenuItem.Image")));
			this.autoRecalcBetweenAttrWithScoreToolStripMenuItem.Name = "autoRecalcBetweenAttrWithScoreToolStripMenuItem";
			this.autoRecalcBetweenAttrWithScoreToolStripMenuItem.Size = new System.Drawing.Size(389, 22);
			this.autoRecalcBetweenAttrWithScoreToolStripMenuItem.Text = "Auto Recalc between Attr with score";
			this.autoRecalcBetweenAttrWithScoreToolStripMenuItem.Click += new System.EventHandler(this.autoRecalcBetweenAttrWithScoreToolStripMenuItem_Click);
			// 
			// autoRecalcBetweenAttrWithoutScoreToolStripMenuItem
			// 
			this.autoRecalcBetweenAttrWithoutScoreToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("autoRecalcBetweenAttrWithoutScoreToolStripMenuItem.Image")));
			this.autoRecalcBetweenAttrWithoutScoreToolStripMenuItem.Name = "autoRecalcBetweenAttrWithoutScoreToolStripMenuItem";
			this.autoRecalcBetweenAttrWithoutScoreToolStripMenuItem.Size = new System.Drawing.Size(389, 22);
			this.autoRecalcBetweenAttrWithoutScoreToolStripMenuItem.Text = "Auto Recalc between Attr without score";
			this.autoRecalcBetweenAttrWithoutScoreToolStripMenuItem.Click += new System.EventHandler(this.autoRecalcBetweenAttrWithoutScoreToolStripMenuItem_Click);
			// 
			// autoRecalcBetweenAttrWithScoreExceptSelectedAttrToolStripMenuItem
			// 
			this.autoRecalcBetweenAttrWithScoreExceptSelectedAttrToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("autoRecalcBetweenAttrWithScoreExceptSelectedAttrToolStripMenuItem.Image")));
			this.autoRecalcBetweenAttrWithScoreExceptSelectedAttrToolStripMenuItem.Name = "autoRecalcBetweenAttrWithScoreExceptSelectedAttrToolStripMenuItem";
			this.autoRecalcBetweenAttrWithScoreExceptSelectedAttrToolStripMenuItem.Size = new System.Drawing.Size(389, 22);
			this.autoRecalcBetweenAttrWithScoreExceptSelectedAttrToolStripMenuItem.Text = "Auto Recalc between Attr with score except selected Attr";
			this.autoRecalcBetweenAttrWithScoreExceptSelectedAttrToolStripMenuItem.Click += new System.EventHandler(this.autoRecalcBetweenAttrWithScoreExceptSelectedAttrToolStripMenuItem_Click);
			// 
			// autoRecalcBetweenAttrWithoutScoreExceptSelectedAttrToolStripMenuItem
			// 
			this.autoRecalcBetweenAttrWithoutScoreExceptSelectedAttrToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("autoRecalcBetweenAttrWithoutScoreExceptSelectedAttrToolStripMenuItem.Image")));
			this.autoRecalcBetweenAttrWithoutScoreExceptSelectedAttrToolStripMenuItem.Name = "autoRecalcBetweenAttrWithoutScoreExceptSelectedAttrToolStripMenuItem";
			this.autoRecalcBetweenAttrWithoutScoreExceptSelectedAttrToolStripMenuItem.Size = new System.Drawing.Size(389, 22);
			this.autoRecalcBetweenAttrWithoutScoreExceptSelectedAttrToolStripMenuItem.Text = "Auto Recalc between Attr without score except selected Attr";
			this.autoRecalcBetweenAttrWithoutScoreExceptSelectedAttrToolStripMenuItem.Click += new System.EventHandler(this.autoRecalcBetweenAttrWithoutScoreExceptSelectedAttrToolStripMenuItem_Click);
			// 
			// panelControl1
			// 
			this.panelControl1.Controls.Add(this.MainToolStrip);
			this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelControl1.Location = new System.Drawing.Point(0, 0);
			this.panelControl1.Name = "panelControl1";
			this.panelControl1.Size = new System.Drawing.Size(544, 27);
			this.panelControl1.TabIndex = 2;
			// 
			// IsIgnoreEmptyValueCheckEdit
			// 
			this.IsIgnoreEmptyValueCheckEdit.AutoHeight = false;
			this.IsIgnoreEmptyValueCheckEdit.Name = "IsIgnoreEmptyValueCheckEdit";
			this.IsIgnoreEmptyValueCheckEdit.CheckedChanged += new System.EventHandler(this.IsIgnoreEmptyValueCheckEdit_CheckedChanged);
			// 
			// EditDefinitionControlStandardization
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panelControl1);
			this.Controls.Add(this.PropertiesGridControl);
			this.Name = "EditDefinitionControlStandardization";
			this.Size = new System.Drawing.Size(544, 322);
			this.Load += new System.EventHandler(this.EditDefinitionControl_Load);
			((System.ComponentModel.ISupportInitialize)(this.PropertiesGridControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.PropertiesGridView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.AttributeNameLinkButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.AttributeScoreTextEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.AttributeTresholdTextEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.IsRequiredCheckEdit)).EndInit();
			this.MainToolStrip.ResumeLayout(false);
			this.MainToolStrip.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			this.panelControl1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.IsIgnoreEmptyValueCheckEdit)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
