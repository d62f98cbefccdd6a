namespace BrivoRia.Import.Merge
{
    partial class EntityTypeSelectorControl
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
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.SourceLinesCheckBox = new DevExpress.XtraEditors.CheckEdit();
            this.DefinitionCheckBox = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit1 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit2 = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.SourceLinesCheckBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DefinitionCheckBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit2.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(9, 9);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(154, 13);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "Select entity types for migration";
            // 
            // SourceLinesCheckBox
            // 
            this.SourceLinesCheckBox.EditValue = true;
            this.SourceLinesCheckBox.Location = new System.Drawing.Point(7, 26);
            this.SourceLinesCheckBox.Name = "SourceLinesCheckBox";
            this.SourceLinesCheckBox.Properties.Caption = "Source Lines";
            this.SourceLinesCheckBox.Size = new System.Drawing.Size(106, 19);
            this.SourceLinesCheckBox.TabIndex = 1;
            // 
            // DefinitionCheckBox
            // 
            this.DefinitionCheckBox.EditValue = true;
            this.DefinitionCheckBox.Location = new System.Drawing.Point(7, 51);
            this.DefinitionCheckBox.Name = "DefinitionCheckBox";
            this.DefinitionCheckBox.Properties.Caption = "Categories";
            this.DefinitionCheckBox.Size = new System.Drawing.Size(75, 19);
            this.DefinitionCheckBox.TabIndex = 2;
            // 
            // checkEdit1
            // 
            this.checkEdit1.EditValue = true;
            this.checkEdit1.Location = new System.Drawing.Point(7, 77);
            this.checkEdit1.Name = "checkEdit1";
            this.checkEdit1.Properties.Caption = "Vocabulary Words";
            this.checkEdit1.Size = new System.Drawing.Size(139, 19);
            this.checkEdit1.TabIndex = 3;
            // 
            // checkEdit2
            // 
            this.checkEdit2.EditValue = true;
            this.checkEdit2.Location = new System.Drawing.Point(7, 103);
            this.checkEdit2.Name = "checkEdit2";
            this.checkEdit2.Properties.Caption = "Patterns";
            this.checkEdit2.Size = new System.Drawing.Size(75, 19);
            this.checkEdit2.TabIndex = 4;
            // 
            // EntityTypeSelectorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.checkEdit2);
            this.Controls.Add(this.checkEdit1);
            this.Controls.Add(this.DefinitionCheckBox);
            this.Controls.Add(this.SourceLinesCheckBox);
            this.Controls.Add(this.labelControl1);
            this.Name = "EntityTypeSelectorControl";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Size = new System.Drawing.Size(632, 465);
            ((System.ComponentModel.ISupportInitialize)(this.SourceLinesCheckBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DefinitionCheckBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit2.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.CheckEdit SourceLinesCheckBox;
        private DevExpress.XtraEditors.CheckEdit DefinitionCheckBox;
        private DevExpress.XtraEditors.CheckEdit checkEdit1;
        private DevExpress.XtraEditors.CheckEdit checkEdit2;
    }
}
