namespace BrivoRia.Hierarchy.Definitions
{
    partial class CreateEditDefinitionDialog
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

        private void InitializeComponent()
        {
            this.NameEdit = new DevExpress.XtraEditors.TextEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.DescriptionEdit = new DevExpress.XtraEditors.MemoEdit();
            this.ParentDefinition = new ShowAttributeHierarhy();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NameEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DescriptionEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // OkButton
            // 
            this.OkButton.Location = new System.Drawing.Point(285, 189);
            this.OkButton.TabIndex = 3;
            // 
            // CancelButton
            // 
            this.CancelButton.Location = new System.Drawing.Point(359, 189);
            this.CancelButton.TabIndex = 4;
            // 
            // NameEdit
            // 
            this.NameEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.NameEdit.Location = new System.Drawing.Point(102, 12);
            this.NameEdit.Name = "NameEdit";
            this.NameEdit.Size = new System.Drawing.Size(325, 20);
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
            // groupControl1
            // 
            this.groupControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupControl1.Controls.Add(this.DescriptionEdit);
            this.groupControl1.Location = new System.Drawing.Point(12, 64);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(415, 119);
            this.groupControl1.TabIndex = 8;
            this.groupControl1.Text = "Description";
            // 
            // DescriptionEdit
            // 
            this.DescriptionEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DescriptionEdit.Location = new System.Drawing.Point(2, 20);
            this.DescriptionEdit.Name = "DescriptionEdit";
            this.DescriptionEdit.Size = new System.Drawing.Size(411, 97);
            this.DescriptionEdit.TabIndex = 0;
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
            this.ParentDefinition.Size = new System.Drawing.Size(323, 20);
            this.ParentDefinition.TabIndex = 9;
            // 
            // CreateEditDefinitionDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(439, 224);
            this.Controls.Add(this.ParentDefinition);
            this.Controls.Add(this.groupControl1);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.NameEdit);
            this.MinimumSize = new System.Drawing.Size(206, 104);
            this.Name = "CreateEditDefinitionDialog";
            this.Text = "Create/Edit Category";
            this.Load += new System.EventHandler(this.CreateEditDefinitionDialog_Load);
            this.Shown += new System.EventHandler(this.EditDefinitionDialog_Shown);
            this.Controls.SetChildIndex(this.NameEdit, 0);
            this.Controls.SetChildIndex(this.OkButton, 0);
            this.Controls.SetChildIndex(this.CancelButton, 0);
            this.Controls.SetChildIndex(this.labelControl2, 0);
            this.Controls.SetChildIndex(this.labelControl3, 0);
            this.Controls.SetChildIndex(this.groupControl1, 0);
            this.Controls.SetChildIndex(this.ParentDefinition, 0);
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NameEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DescriptionEdit.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.TextEdit NameEdit;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.MemoEdit DescriptionEdit;
        private ShowAttributeHierarhy ParentDefinition;
    }
}
