namespace BrivoRia.Import.Merge
{
    partial class EntitySelectorControl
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
            this.components = new System.ComponentModel.Container();
            DevExpress.XtraTreeList.StyleFormatConditions.StyleFormatCondition styleFormatCondition1 = new DevExpress.XtraTreeList.StyleFormatConditions.StyleFormatCondition();
            DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryActionCombo = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EntitySelectorControl));
            this.TreeList = new DevExpress.XtraTreeList.TreeList();
            this.NameListColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.TypeColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.ActionColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.Images = new System.Windows.Forms.ImageList(this.components);
            this.repositoryItemRadioGroup1 = new DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup();
            ((System.ComponentModel.ISupportInitialize)(this.TreeList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryActionCombo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemRadioGroup1)).BeginInit();
            this.SuspendLayout();
            // 
            // TreeList
            // 
            this.TreeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.NameListColumn,
            this.TypeColumn,
            this.ActionColumn});
            this.TreeList.Dock = System.Windows.Forms.DockStyle.Fill;
            styleFormatCondition1.Appearance.ForeColor = System.Drawing.Color.Gray;
            styleFormatCondition1.Appearance.Options.UseForeColor = true;
            styleFormatCondition1.ApplyToRow = true;
            styleFormatCondition1.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
            styleFormatCondition1.Value1 = true;
            this.TreeList.FormatConditions.AddRange(new DevExpress.XtraTreeList.StyleFormatConditions.StyleFormatCondition[] {
            styleFormatCondition1});
            this.TreeList.KeyFieldName = "UiId";
            this.TreeList.Location = new System.Drawing.Point(0, 0);
            this.TreeList.Name = "TreeList";
            this.TreeList.OptionsMenu.EnableColumnMenu = false;
            this.TreeList.OptionsMenu.EnableFooterMenu = false;
            this.TreeList.OptionsView.ShowCheckBoxes = true;
            this.TreeList.ParentFieldName = "UiParentNodeId";
            this.TreeList.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemRadioGroup1});
            this.TreeList.SelectImageList = this.Images;
            this.TreeList.Size = new System.Drawing.Size(700, 562);
            this.TreeList.TabIndex = 22;
            this.TreeList.GetSelectImage += new DevExpress.XtraTreeList.GetSelectImageEventHandler(this.TreeList_GetSelectImage);
            this.TreeList.NodeCellStyle += new DevExpress.XtraTreeList.GetCustomNodeCellStyleEventHandler(this.TreeList_NodeCellStyle);
            // 
            // NameListColumn
            // 
            this.NameListColumn.Caption = "Name";
            this.NameListColumn.FieldName = "Name";
            this.NameListColumn.MinWidth = 49;
            this.NameListColumn.Name = "NameListColumn";
            this.NameListColumn.OptionsColumn.AllowEdit = false;
            this.NameListColumn.OptionsColumn.AllowMove = false;
            this.NameListColumn.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.NameListColumn.OptionsColumn.AllowSort = false;
            this.NameListColumn.OptionsColumn.ShowInCustomizationForm = false;
            this.NameListColumn.Visible = true;
            this.NameListColumn.VisibleIndex = 0;
            this.NameListColumn.Width = 92;
            // 
            // TypeColumn
            // 
            this.TypeColumn.Caption = "Type";
            this.TypeColumn.FieldName = "TypeName";
            this.TypeColumn.Name = "TypeColumn";
            this.TypeColumn.Visible = true;
            this.TypeColumn.VisibleIndex = 1;
            // 
            // ActionColumn
            // 
            this.ActionColumn.Caption = "Action";
            repositoryActionCombo.AutoHeight = false;
            repositoryActionCombo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            repositoryActionCombo.Items.AddRange(new object[] {
            "No action",
            "Add",
            "Replace"});
            repositoryActionCombo.Name = "ActionRepositoryComboBox";
            this.ActionColumn.ColumnEdit = repositoryActionCombo;
            this.ActionColumn.FieldName = "Action";
            this.ActionColumn.Name = "ActionColumn";
            this.ActionColumn.Visible = true;
            this.ActionColumn.VisibleIndex = 2;
            // 
            // Images
            // 
            this.Images.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("Images.ImageStream")));
            this.Images.TransparentColor = System.Drawing.Color.Transparent;
            this.Images.Images.SetKeyName(0, "ball_blue_16.png");
            this.Images.Images.SetKeyName(1, "ball_green_16.png");
            this.Images.Images.SetKeyName(2, "ball_yellow_16.png");
            this.Images.Images.SetKeyName(3, "ball_green_up_16.png");
            this.Images.Images.SetKeyName(4, "ball_yellow_up_16.png");
            this.Images.Images.SetKeyName(5, "r_prop_green.png");
            this.Images.Images.SetKeyName(6, "r_prop_yellow.png");
            this.Images.Images.SetKeyName(7, "ball_green_upr_16.png");
            this.Images.Images.SetKeyName(8, "ball_yellow_upr_16.png");
            this.Images.Images.SetKeyName(9, "ball_black_16.png");
            this.Images.Images.SetKeyName(10, "ball_black_up_16.png");
            // 
            // repositoryItemRadioGroup1
            // 
            this.repositoryItemRadioGroup1.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "No action")});
            this.repositoryItemRadioGroup1.Name = "repositoryItemRadioGroup1";
            // 
            // EntitySelectorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.TreeList);
            this.Name = "EntitySelectorControl";
            this.Size = new System.Drawing.Size(700, 562);
            this.Load += new System.EventHandler(this.EntitySelectorControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.TreeList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryActionCombo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemRadioGroup1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraTreeList.TreeList TreeList;
        private DevExpress.XtraTreeList.Columns.TreeListColumn NameListColumn;
        private System.Windows.Forms.ImageList Images;
        private DevExpress.XtraTreeList.Columns.TreeListColumn TypeColumn;
        private DevExpress.XtraTreeList.Columns.TreeListColumn ActionColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup repositoryItemRadioGroup1;

    }
}
