namespace BrivoRia.Hierarchy.Definitions
{
    public partial class EditDefinitionDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private DevExpress.XtraEditors.TextEdit NameEdit;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.MemoEdit DescriptionEdit;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraTab.XtraTabControl EditCategoryTabControl;
        private DevExpress.XtraTab.XtraTabPage CategorizationTabPage;
        private EditDefinitionControlCategorization EditDefinitionControlCategorization;
        private DevExpress.XtraTab.XtraTabPage StandardizationTabPage;
        private EditDefinitionControlStandardization EditDefinitionControlStandardization;
        private ShowAttributeHierarhy ParentDefinition;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditDefinitionDialog));
            this.NameEdit = new DevExpress.XtraEditors.TextEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.DescriptionEdit = new DevExpress.XtraEditors.MemoEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.EditCategoryTabControl = new DevExpress.XtraTab.XtraTabControl();
            this.CategorizationTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.EditDefinitionControlCategorization = new EditDefinitionControlCategorization();
            this.StandardizationTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.EditDefinitionControlStandardization = new EditDefinitionControlStandardization();
            this.ParentDefinition = new ShowAttributeHierarhy();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NameEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DescriptionEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EditCategoryTabControl)).BeginInit();
            this.EditCategoryTabControl.SuspendLayout();
            this.CategorizationTabPage.SuspendLayout();
            this.StandardizationTabPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // OkButton
            // 
            this.OkButton.Location = new System.Drawing.Point(470, 406);
            this.OkButton.TabIndex = 3;
            // 
            // CancelButton
            // 
            this.CancelButton.Location = new System.Drawing.Point(544, 406);
            this.CancelButton.TabIndex = 4;
            // 
            // NameEdit
            // 
            this.NameEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.NameEdit.Location = new System.Drawing.Point(102, 12);
            this.NameEdit.Name = "NameEdit";
            this.NameEdit.Size = new System.Drawing.Size(510, 20);
            this.NameEdit.TabIndex = 1;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(12, 41);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(80, 13);
            this.labelControl2.TabIndex = 6;
            this.labelControl2.Text = "Parent Category";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(12, 15);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(75, 13);
            this.labelControl3.TabIndex = 7;
            this.labelControl3.Text = "Category Name";
            // 
            // DescriptionEdit
            // 
            this.DescriptionEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.DescriptionEdit.Location = new System.Drawing.Point(102, 64);
            this.DescriptionEdit.Name = "DescriptionEdit";
            this.DescriptionEdit.Size = new System.Drawing.Size(510, 40);
            this.DescriptionEdit.TabIndex = 0;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(12, 67);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(53, 13);
            this.labelControl1.TabIndex = 8;
            this.labelControl1.Text = "Description";
            // 
            // EditCategoryTabControl
            // 
            this.EditCategoryTabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.EditCategoryTabControl.Location = new System.Drawing.Point(12, 123);
            this.EditCategoryTabControl.Name = "EditCategoryTabControl";
            this.EditCategoryTabControl.SelectedTabPage = this.CategorizationTabPage;
            this.EditCategoryTabControl.Size = new System.Drawing.Size(600, 277);
            this.EditCategoryTabControl.TabIndex = 9;
            this.EditCategoryTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.CategorizationTabPage,
            this.StandardizationTabPage});
            // 
            // CategorizationTabPage
            // 
            this.CategorizationTabPage.Controls.Add(this.EditDefinitionControlCategorization);
            this.CategorizationTabPage.Name = "CategorizationTabPage";
            this.CategorizationTabPage.Size = new System.Drawing.Size(594, 249);
            this.CategorizationTabPage.Text = "Attributes Properties for Categorization";
            // 
            // EditDefinitionControlCategorization
            // 
            this.EditDefinitionControlCategorization.DataSource = null;
            this.EditDefinitionControlCategorization.DefinitionId = new System.Guid("00000000-0000-0000-0000-000000000000");
            this.EditDefinitionControlCategorization.Dock = System.Windows.Forms.DockStyle.Fill;
            this.EditDefinitionControlCategorization.Location = new System.Drawing.Point(0, 0);
            this.EditDefinitionControlCategorization.Name = "EditDefinitionControlCategorization";
            this.EditDefinitionControlCategorization.ReadOnly = false;
            this.EditDefinitionControlCategorization.SelectedAttributesId = ((System.Collections.Generic.List<System.Guid>)(resources.GetObject("EditDefinitionControlCategorization.SelectedAttributesId")));
            this.EditDefinitionControlCategorization.Size = new System.Drawing.Size(594, 249);
            this.EditDefinitionControlCategorization.TabIndex = 0;
            // 
            // StandardizationTabPage
            // 
            this.StandardizationTabPage.Controls.Add(this.EditDefinitionControlStandardization);
            this.StandardizationTabPage.Name = "StandardizationTabPage";
            this.StandardizationTabPage.Size = new System.Drawing.Size(594, 249);
            this.StandardizationTabPage.Text = "Attributes Properties for Standardization";
            // 
            // EditDefinitionControlStandardization
            // 
            this.EditDefinitionControlStandardization.DataSource = null;
            this.EditDefinitionControlStandardization.DefinitionId = new System.Guid("00000000-0000-0000-0000-000000000000");
            this.EditDefinitionControlStandardization.Dock = System.Windows.Forms.DockStyle.Fill;
            this.EditDefinitionControlStandardization.Location = new System.Drawing.Point(0, 0);
            this.EditDefinitionControlStandardization.Name = "EditDefinitionControlStandardization";
            this.EditDefinitionControlStandardization.Size = new System.Drawing.Size(594, 249);
            this.EditDefinitionControlStandardization.TabIndex = 0;
            // 
            // ParentDefinition
            // 
            this.ParentDefinition.CurrentId = new System.Guid("00000000-0000-0000-0000-000000000000");
            this.ParentDefinition.IsDefinitionOnly = false;
            this.ParentDefinition.IsMustBeValue = false;
            this.ParentDefinition.IsSelectAttribute = false;
            this.ParentDefinition.Location = new System.Drawing.Point(102, 38);
            this.ParentDefinition.Name = "ParentDefinition";
            this.ParentDefinition.SelectItemId = new System.Guid("00000000-0000-0000-0000-000000000000");
            this.ParentDefinition.ShowCheckBoxes = false;
            this.ParentDefinition.Size = new System.Drawing.Size(510, 20);
            this.ParentDefinition.TabIndex = 10;
            // 
            // EditDefinitionDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(624, 441);
            this.Controls.Add(this.ParentDefinition);
            this.Controls.Add(this.EditCategoryTabControl);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.DescriptionEdit);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.NameEdit);
            this.MinimumSize = new System.Drawing.Size(206, 104);
            this.Name = "EditDefinitionDialog";
            this.Text = "Create/Edit Category";
            this.Load += new System.EventHandler(this.EditDefinitionDialog_Load);
            this.Shown += new System.EventHandler(this.EditDefinitionDialog_Shown);
            this.Controls.SetChildIndex(this.NameEdit, 0);
            this.Controls.SetChildIndex(this.labelControl2, 0);
            this.Controls.SetChildIndex(this.labelControl3, 0);
            this.Controls.SetChildIndex(this.OkButton, 0);
            this.Controls.SetChildIndex(this.CancelButton, 0);
            this.Controls.SetChildIndex(this.DescriptionEdit, 0);
            this.Controls.SetChildIndex(this.labelControl1, 0);
            this.Controls.SetChildIndex(this.EditCategoryTabControl, 0);
            this.Controls.SetChildIndex(this.ParentDefinition, 0);
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NameEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DescriptionEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EditCategoryTabControl)).EndInit();
            this.EditCategoryTabControl.ResumeLayout(false);
            this.CategorizationTabPage.ResumeLayout(false);
            this.StandardizationTabPage.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
