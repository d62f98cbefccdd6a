namespace BrivoRia.Project
{
    partial class EditProjectDialog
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
            BrivoRia.Core.Entities.Security.Project project1 = new BrivoRia.Core.Entities.Security.Project();
            this.ProjectControl = new BrivoRia.Project.ProjectEditControl();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // OkButton
            // 
            this.OkButton.Location = new System.Drawing.Point(297, 185);
            this.OkButton.TabIndex = 1;
            this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
            // 
            // CancelButton
            // 
            this.CancelButton.CausesValidation = false;
            this.CancelButton.Location = new System.Drawing.Point(371, 186);
            this.CancelButton.TabIndex = 2;
            // 
            // ProjectControl
            // 
            this.ProjectControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.ProjectControl.Location = new System.Drawing.Point(0, 0);
            this.ProjectControl.MinimumSize = new System.Drawing.Size(370, 180);
            this.ProjectControl.Name = "ProjectControl";
            project1.Description = "";
            project1.Id = new System.Guid("00000000-0000-0000-0000-000000000000");
            project1.Name = "";
            this.ProjectControl.CurrentProject = project1;
            this.ProjectControl.Size = new System.Drawing.Size(451, 180);
            this.ProjectControl.TabIndex = 0;
            // 
            // EditProjectDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(451, 220);
            this.Controls.Add(this.ProjectControl);
            this.MinimumSize = new System.Drawing.Size(206, 104);
            this.Name = "EditProjectDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Edit Project";
            this.Controls.SetChildIndex(this.ProjectControl, 0);
            this.Controls.SetChildIndex(this.OkButton, 0);
            this.Controls.SetChildIndex(this.CancelButton, 0);
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private BrivoRia.Project.ProjectEditControl ProjectControl;
    }
}
