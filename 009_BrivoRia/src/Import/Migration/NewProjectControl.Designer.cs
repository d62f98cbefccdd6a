namespace BrivoRia.Import.Migration
{
    partial class NewProjectControl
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ProjectNameTextBox = new DevExpress.XtraEditors.TextEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.ProjectTimer = new System.Windows.Forms.Timer(this.components);
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.ProjectDescriptionTextBox = new DevExpress.XtraEditors.MemoEdit();
            ((System.ComponentModel.ISupportInitialize)(this.ProjectNameTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProjectDescriptionTextBox.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // ProjectNameTextBox
            // 
            this.ProjectNameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ProjectNameTextBox.Location = new System.Drawing.Point(137, 3);
            this.ProjectNameTextBox.Name = "ProjectNameTextBox";
            this.ProjectNameTextBox.Properties.MaxLength = 250;
            this.ProjectNameTextBox.Size = new System.Drawing.Size(361, 20);
            this.ProjectNameTextBox.TabIndex = 3;
            this.ProjectNameTextBox.EditValueChanged += new System.EventHandler(this.ProjectNameTextBox_EditValueChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(5, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(122, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Enter new project name:";
            // 
            // ProjectTimer
            // 
            this.ProjectTimer.Interval = 500;
            this.ProjectTimer.Tick += new System.EventHandler(this.ProjectTimer_Tick);
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(8, 34);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(57, 13);
            this.labelControl1.TabIndex = 4;
            this.labelControl1.Text = "Description:";
            // 
            // ProjectDescriptionTextBox
            // 
            this.ProjectDescriptionTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ProjectDescriptionTextBox.Location = new System.Drawing.Point(137, 31);
            this.ProjectDescriptionTextBox.Name = "ProjectDescriptionTextBox";
            this.ProjectDescriptionTextBox.Properties.MaxLength = 256;
            this.ProjectDescriptionTextBox.Size = new System.Drawing.Size(361, 208);
            this.ProjectDescriptionTextBox.TabIndex = 6;
            // 
            // NewProjectControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ProjectDescriptionTextBox);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.ProjectNameTextBox);
            this.Controls.Add(this.label1);
            this.Name = "NewProjectControl";
            this.Size = new System.Drawing.Size(501, 242);
            this.Load += new System.EventHandler(this.NewProjectControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ProjectNameTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProjectDescriptionTextBox.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraEditors.TextEdit ProjectNameTextBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Timer ProjectTimer;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.MemoEdit ProjectDescriptionTextBox;
    }
}
