namespace BrivoRia.Options
{
    partial class ImportOptionsControl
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
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            this.MakeSpecialRequiredCheckBox = new DevExpress.XtraEditors.CheckEdit();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.ImportPropertyValues = new DevExpress.XtraEditors.CheckEdit();
            this.UseDefinitionNamesEdit = new DevExpress.XtraEditors.CheckEdit();
            this.JoinDefinitionNamesEdit = new DevExpress.XtraEditors.CheckEdit();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.UseSpecialAttributeCheckBox = new DevExpress.XtraEditors.CheckEdit();
            this.UseRawDataSeparation = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.MakeSpecialRequiredCheckBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ImportPropertyValues.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UseDefinitionNamesEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.JoinDefinitionNamesEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.UseSpecialAttributeCheckBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UseRawDataSeparation.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // MakeSpecialRequiredCheckBox
            // 
            this.MakeSpecialRequiredCheckBox.Location = new System.Drawing.Point(5, 52);
            this.MakeSpecialRequiredCheckBox.Name = "MakeSpecialRequiredCheckBox";
            this.MakeSpecialRequiredCheckBox.Properties.Caption = "Make special attribute required";
            this.MakeSpecialRequiredCheckBox.Size = new System.Drawing.Size(206, 19);
            toolTipTitleItem1.Text = "Mark special attribute as \"Required\".";
            superToolTip1.Items.Add(toolTipTitleItem1);
            this.MakeSpecialRequiredCheckBox.SuperTip = superToolTip1;
            this.MakeSpecialRequiredCheckBox.TabIndex = 3;
            this.MakeSpecialRequiredCheckBox.CheckedChanged += new System.EventHandler(this.MakeSpecialRequiredCheckBox_CheckedChanged);
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.UseRawDataSeparation);
            this.groupControl1.Controls.Add(this.ImportPropertyValues);
            this.groupControl1.Controls.Add(this.UseDefinitionNamesEdit);
            this.groupControl1.Controls.Add(this.JoinDefinitionNamesEdit);
            this.groupControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupControl1.Location = new System.Drawing.Point(0, 0);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(500, 135);
            this.groupControl1.TabIndex = 4;
            this.groupControl1.Text = "Categories Generation";
            // 
            // ImportPropertyValues
            // 
            this.ImportPropertyValues.Location = new System.Drawing.Point(5, 76);
            this.ImportPropertyValues.Name = "ImportPropertyValues";
            this.ImportPropertyValues.Properties.Caption = "Import Attribute Values into Vocabulary";
            this.ImportPropertyValues.Size = new System.Drawing.Size(271, 19);
            this.ImportPropertyValues.TabIndex = 4;
            // 
            // UseDefinitionNamesEdit
            // 
            this.UseDefinitionNamesEdit.Location = new System.Drawing.Point(5, 53);
            this.UseDefinitionNamesEdit.Name = "UseDefinitionNamesEdit";
            this.UseDefinitionNamesEdit.Properties.Caption = "Use master data for matching rules generation";
            this.UseDefinitionNamesEdit.Size = new System.Drawing.Size(294, 19);
            toolTipTitleItem2.Text = "Join category names";
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = "Each low-level category contains the name of parent category.";
            superToolTip2.Items.Add(toolTipTitleItem2);
            superToolTip2.Items.Add(toolTipItem1);
            this.UseDefinitionNamesEdit.SuperTip = superToolTip2;
            this.UseDefinitionNamesEdit.TabIndex = 3;
            // 
            // JoinDefinitionNamesEdit
            // 
            this.JoinDefinitionNamesEdit.Location = new System.Drawing.Point(5, 28);
            this.JoinDefinitionNamesEdit.Name = "JoinDefinitionNamesEdit";
            this.JoinDefinitionNamesEdit.Properties.Caption = "Join category names";
            this.JoinDefinitionNamesEdit.Size = new System.Drawing.Size(128, 19);
            this.JoinDefinitionNamesEdit.TabIndex = 2;
            // 
            // groupControl2
            // 
            this.groupControl2.Controls.Add(this.UseSpecialAttributeCheckBox);
            this.groupControl2.Controls.Add(this.MakeSpecialRequiredCheckBox);
            this.groupControl2.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupControl2.Location = new System.Drawing.Point(0, 135);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new System.Drawing.Size(500, 79);
            this.groupControl2.TabIndex = 5;
            this.groupControl2.Text = "\"Special\" Attribute";
            // 
            // UseSpecialAttributeCheckBox
            // 
            this.UseSpecialAttributeCheckBox.Location = new System.Drawing.Point(5, 27);
            this.UseSpecialAttributeCheckBox.Name = "UseSpecialAttributeCheckBox";
            this.UseSpecialAttributeCheckBox.Properties.Caption = "Create special attribute";
            this.UseSpecialAttributeCheckBox.Size = new System.Drawing.Size(258, 19);
            toolTipTitleItem3.Text = "Enable/Disable \"special\" attribute";
            toolTipItem2.LeftIndent = 6;
            toolTipItem2.Text = "When the option is 'On' then each category contains the special attribute which has the same name as his category.";
            superToolTip3.Items.Add(toolTipTitleItem3);
            superToolTip3.Items.Add(toolTipItem2);
            this.UseSpecialAttributeCheckBox.SuperTip = superToolTip3;
            this.UseSpecialAttributeCheckBox.TabIndex = 4;
            this.UseSpecialAttributeCheckBox.CheckedChanged += new System.EventHandler(this.UseSpecialAttributeCheckBox_CheckedChanged);
            // 
            // UseRawDataSeparation
            // 
            this.UseRawDataSeparation.Location = new System.Drawing.Point(5, 101);
            this.UseRawDataSeparation.Name = "UseRawDataSeparation";
            this.UseRawDataSeparation.Properties.AutoWidth = true;
            this.UseRawDataSeparation.Properties.Caption = "Use separation of Raw data on Title, Attributes and Description parts";
            this.UseRawDataSeparation.Size = new System.Drawing.Size(354, 19);
            this.UseRawDataSeparation.TabIndex = 5;
            // 
            // ImportOptionsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupControl2);
            this.Controls.Add(this.groupControl1);
            this.Name = "ImportOptionsControl";
            this.Size = new System.Drawing.Size(500, 293);
            ((System.ComponentModel.ISupportInitialize)(this.MakeSpecialRequiredCheckBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ImportPropertyValues.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UseDefinitionNamesEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.JoinDefinitionNamesEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.UseSpecialAttributeCheckBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UseRawDataSeparation.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.CheckEdit MakeSpecialRequiredCheckBox;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.CheckEdit UseDefinitionNamesEdit;
        private DevExpress.XtraEditors.CheckEdit JoinDefinitionNamesEdit;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private DevExpress.XtraEditors.CheckEdit UseSpecialAttributeCheckBox;
        private DevExpress.XtraEditors.CheckEdit ImportPropertyValues;
        private DevExpress.XtraEditors.CheckEdit UseRawDataSeparation;
    }
}
