namespace DataMatch
{
    partial class BackNextControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BackNextControl));
            this.BackSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.NextSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.CloseSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // BackSimpleButton
            // 
            this.BackSimpleButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BackSimpleButton.Image = ((System.Drawing.Image)(resources.GetObject("BackSimpleButton.Image")));
            this.BackSimpleButton.Location = new System.Drawing.Point(382, 1);
            this.BackSimpleButton.Name = "BackSimpleButton";
            this.BackSimpleButton.Size = new System.Drawing.Size(75, 23);
            this.BackSimpleButton.TabIndex = 0;
            this.BackSimpleButton.Text = "Back";
            this.BackSimpleButton.Click += new System.EventHandler(this.backSimpleButton_Click);
            // 
            // NextSimpleButton
            // 
            this.NextSimpleButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.NextSimpleButton.Image = ((System.Drawing.Image)(resources.GetObject("NextSimpleButton.Image")));
            this.NextSimpleButton.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleRight;
            this.NextSimpleButton.Location = new System.Drawing.Point(540, 1);
            this.NextSimpleButton.Name = "NextSimpleButton";
            this.NextSimpleButton.Size = new System.Drawing.Size(75, 23);
            this.NextSimpleButton.TabIndex = 0;
            this.NextSimpleButton.Text = "Next";
            this.NextSimpleButton.Click += new System.EventHandler(this.nextSimpleButton_Click);
            // 
            // CloseSimpleButton
            // 
            this.CloseSimpleButton.Image = ((System.Drawing.Image)(resources.GetObject("CloseSimpleButton.Image")));
            this.CloseSimpleButton.Location = new System.Drawing.Point(30, 0);
            this.CloseSimpleButton.Name = "CloseSimpleButton";
            this.CloseSimpleButton.Size = new System.Drawing.Size(75, 23);
            this.CloseSimpleButton.TabIndex = 0;
            this.CloseSimpleButton.Text = "Close";
            this.CloseSimpleButton.Click += new System.EventHandler(this.closeSimpleButton_Click);
            // 
            // BackNextControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.NextSimpleButton);
            this.Controls.Add(this.CloseSimpleButton);
            this.Controls.Add(this.BackSimpleButton);
            this.Name = "BackNextControl";
            this.Size = new System.Drawing.Size(630, 25);
            this.ResumeLayout(false);
        }

        public DevExpress.XtraEditors.SimpleButton BackSimpleButton;
        public DevExpress.XtraEditors.SimpleButton NextSimpleButton;
        public DevExpress.XtraEditors.SimpleButton CloseSimpleButton;
    }
}
