namespace BrivoRia.Hierarchy
{
    partial class WordSplitDialog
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
            this.mainFlowLayout = new System.Windows.Forms.FlowLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // OkButton
            // 
            this.OkButton.Location = new System.Drawing.Point(236, 57);
            // 
            // CancelButton
            // 
            this.CancelButton.Location = new System.Drawing.Point(310, 57);
            // 
            // mainFlowLayout
            // 
            this.mainFlowLayout.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mainFlowLayout.Cursor = System.Windows.Forms.Cursors.VSplit;
            this.mainFlowLayout.Location = new System.Drawing.Point(12, 12);
            this.mainFlowLayout.Name = "mainFlowLayout";
            this.mainFlowLayout.Size = new System.Drawing.Size(366, 31);
            this.mainFlowLayout.TabIndex = 2;
            this.mainFlowLayout.WrapContents = false;
            this.mainFlowLayout.MouseLeave += new System.EventHandler(this.WordSplitDialog_MouseLeave);
            this.mainFlowLayout.MouseMove += new System.Windows.Forms.MouseEventHandler(this.mainFlowLayout_MouseMove);
            // 
            // WordSplitDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(390, 92);
            this.Controls.Add(this.mainFlowLayout);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.Name = "WordSplitDialog";
            this.Text = "Split Text";
            this.Load += new System.EventHandler(this.WordSplitDialog_Load);
            this.MouseLeave += new System.EventHandler(this.WordSplitDialog_MouseLeave);
            this.Controls.SetChildIndex(this.mainFlowLayout, 0);
            this.Controls.SetChildIndex(this.OkButton, 0);
            this.Controls.SetChildIndex(this.CancelButton, 0);
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.FlowLayoutPanel mainFlowLayout;
    }
}
