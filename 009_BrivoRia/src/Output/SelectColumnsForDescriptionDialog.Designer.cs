namespace BrivoRia.Output
{
    partial class SelectColumnsForDescriptionDialog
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
            this.SelectColumnsForDescriptionControl = new BrivoRia.Output.SelectColumnsForDescriptionControl();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // OkButton
            // 
            this.OkButton.Location = new System.Drawing.Point(361, 348);
            // 
            // CancelButton
            // 
            this.CancelButton.Location = new System.Drawing.Point(435, 348);
            // 
            // SelectColumnsForDescriptionControl
            // 
            this.SelectColumnsForDescriptionControl.AutoSize = true;
            this.SelectColumnsForDescriptionControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.SelectColumnsForDescriptionControl.Location = new System.Drawing.Point(3, 12);
            this.SelectColumnsForDescriptionControl.Name = "SelectColumnsForDescriptionControl";
            this.SelectColumnsForDescriptionControl.Size = new System.Drawing.Size(506, 325);
            this.SelectColumnsForDescriptionControl.TabIndex = 0;
            // 
            // SelectColumnsForDescriptionDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(515, 383);
            this.Controls.Add(this.SelectColumnsForDescriptionControl);
            this.MinimumSize = new System.Drawing.Size(206, 104);
            this.Name = "SelectColumnsForDescriptionDialog";
            this.Text = "Select Columns for Description";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.SelectColumnsForDescriptionDialog_FormClosed);
            this.Controls.SetChildIndex(this.SelectColumnsForDescriptionControl, 0);
            this.Controls.SetChildIndex(this.OkButton, 0);
            this.Controls.SetChildIndex(this.CancelButton, 0);
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private BrivoRia.Output.SelectColumnsForDescriptionControl SelectColumnsForDescriptionControl;
    }
}
