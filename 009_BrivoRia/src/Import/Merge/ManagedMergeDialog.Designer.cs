using System.Data.SqlClient;

namespace BrivoRia.Import.Merge
{
    partial class ManagedMergeDialog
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.managedMergeControl1 = new ManagedMergeControl();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider)).BeginInit();
            this.SuspendLayout();

            // 
            // OkButton
            // 
            this.OkButton.Location = new System.Drawing.Point(580, 528);
            this.OkButton.Visible = false;
            // 
            // CancelButton
            // 
            this.CancelButton.Location = new System.Drawing.Point(654, 528);
            this.CancelButton.Visible = false;
            // 
            // managedMergeControl1
            // 
            this.managedMergeControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.managedMergeControl1.Location = new System.Drawing.Point(0, 0);
            this.managedMergeControl1.Name = "managedMergeControl1";
            this.managedMergeControl1.Size = new System.Drawing.Size(734, 563);
            this.managedMergeControl1.TabIndex = 2;
            // 
            // ManagedMergeDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;

            this.ClientSize = new System.Drawing.Size(734, 563);
            this.Controls.Add(this.managedMergeControl1);
            this.MinimumSize = new System.Drawing.Size(206, 104);
            this.Name = "ManagedMergeDialog";
            this.Text = "ManagedMergeDialog";
            this.Controls.SetChildIndex(this.OkButton, 0);
            this.Controls.SetChildIndex(this.CancelButton, 0);
            this.Controls.SetChildIndex(this.managedMergeControl1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private ManagedMergeControl managedMergeControl1;




    }
}
