namespace BrivoRia.ErrorHandler {
    partial class ErrorHandlerForm {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.PanelControl bottomPanelControl;
        private DevExpress.XtraEditors.SimpleButton emailSimpleButton;
        private DevExpress.XtraEditors.SimpleButton ignoreSimpleButton;
        private DevExpress.XtraEditors.SimpleButton retrySimpleButton;
        private DevExpress.XtraEditors.SimpleButton abortSimpleButton;
        private DevExpress.XtraEditors.LabelControl descriptionLabelControl;
        private DevExpress.XtraEditors.LabelControl policyLabelControl;
        private DevExpress.XtraEditors.LabelControl DescriptionLabel;
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BrivoRia.ErrorHandler.ErrorHandlerForm));
            this.bottomPanelControl = new DevExpress.XtraEditors.PanelControl();
            this.policyLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.ignoreSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.retrySimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.abortSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.emailSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.descriptionLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.DescriptionLabel = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.bottomPanelControl)).BeginInit();
            this.bottomPanelControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // bottomPanelControl
            // 
            this.bottomPanelControl.Controls.Add(this.policyLabelControl);
            this.bottomPanelControl.Controls.Add(this.ignoreSimpleButton);
            this.bottomPanelControl.Controls.Add(this.retrySimpleButton);
            this.bottomPanelControl.Controls.Add(this.abortSimpleButton);
            this.bottomPanelControl.Controls.Add(this.emailSimpleButton);
            this.bottomPanelControl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomPanelControl.Location = new System.Drawing.Point(0, 74);
            this.bottomPanelControl.Name = "bottomPanelControl";
            this.bottomPanelControl.Size = new System.Drawing.Size(520, 94);
            this.bottomPanelControl.TabIndex = 2;
            // 
            // policyLabelControl
            // 
            this.policyLabelControl.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
            this.policyLabelControl.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.policyLabelControl.Appearance.Options.UseFont = true;
            this.policyLabelControl.Appearance.Options.UseForeColor = true;
            this.policyLabelControl.Location = new System.Drawing.Point(152, 63);
            this.policyLabelControl.Name = "policyLabelControl";
            this.policyLabelControl.Size = new System.Drawing.Size(231, 13);
            this.policyLabelControl.TabIndex = 7;
            this.policyLabelControl.Text = "http://www.vendor.example/privacy_policy.html";
            this.policyLabelControl.Click += new System.EventHandler(this.supportLabelControl_Click);
            // 
            // ignoreSimpleButton
            // 
            this.ignoreSimpleButton.Image = ((System.Drawing.Image)(resources.GetObject("ignoreSimpleButton.Image")));
            this.ignoreSimpleButton.Location = new System.Drawing.Point(234, 7);
            this.ignoreSimpleButton.Name = "ignoreSimpleButton";
            this.ignoreSimpleButton.Size = new System.Drawing.Size(75, 23);
            this.ignoreSimpleButton.TabIndex = 1;
            this.ignoreSimpleButton.Text = "Ignore";
            this.ignoreSimpleButton.Click += new System.EventHandler(this.ignoreSimpleButton_Click);
            // 
            // retrySimpleButton
            // 
            this.retrySimpleButton.Image = ((System.Drawing.Image)(resources.GetObject("retrySimpleButton.Image")));
            this.retrySimpleButton.Location = new System.Drawing.Point(123, 7);
            this.retrySimpleButton.Name = "retrySimpleButton";
            this.retrySimpleButton.Size = new System.Drawing.Size(75, 23);
            this.retrySimpleButton.TabIndex = 1;
            this.retrySimpleButton.Text = "Retry";
            this.retrySimpleButton.Click += new System.EventHandler(this.retrySimpleButton_Click);
            // 
            // abortSimpleButton
            // 
            this.abortSimpleButton.Image = ((System.Drawing.Image)(resources.GetObject("abortSimpleButton.Image")));
            this.abortSimpleButton.Location = new System.Drawing.Point(12, 7);
            this.abortSimpleButton.Name = "abortSimpleButton";
            this.abortSimpleButton.Size = new System.Drawing.Size(75, 23);
            this.abortSimpleButton.TabIndex = 1;
            this.abortSimpleButton.Text = "Abort";
            this.abortSimpleButton.Click += new System.EventHandler(this.abortSimpleButton_Click);
            // 
            // emailSimpleButton
            // 
            this.emailSimpleButton.Image = ((System.Drawing.Image)(resources.GetObject("emailSimpleButton.Image")));
            this.emailSimpleButton.Location = new System.Drawing.Point(12, 50);
            this.emailSimpleButton.Name = "emailSimpleButton";
            this.emailSimpleButton.Size = new System.Drawing.Size(125, 39);
            this.emailSimpleButton.TabIndex = 0;
            this.emailSimpleButton.Text = "Email support";
            this.emailSimpleButton.Click += new System.EventHandler(this.emailSimpleButton_Click);
            // 
            // descriptionLabelControl
            // 
            this.descriptionLabelControl.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.descriptionLabelControl.Appearance.ForeColor = System.Drawing.Color.Green;
            this.descriptionLabelControl.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("descriptionLabelControl.Appearance.Image")));
            this.descriptionLabelControl.Appearance.Options.UseFont = true;
            this.descriptionLabelControl.Appearance.Options.UseForeColor = true;
            this.descriptionLabelControl.Appearance.Options.UseImage = true;
            this.descriptionLabelControl.Appearance.Options.UseTextOptions = true;
            this.descriptionLabelControl.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.descriptionLabelControl.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.descriptionLabelControl.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.descriptionLabelControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.descriptionLabelControl.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.descriptionLabelControl.Location = new System.Drawing.Point(0, 0);
            this.descriptionLabelControl.Name = "descriptionLabelControl";
            this.descriptionLabelControl.Size = new System.Drawing.Size(520, 26);
            this.descriptionLabelControl.TabIndex = 9;
            this.descriptionLabelControl.Text = "We are sorry, the application encountered an error, please email our support depa" +
    "rtment the steps that caused this error and we will fix the issue\r\n";
            // 
            // DescriptionLabel
            // 
            this.DescriptionLabel.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.DescriptionLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.DescriptionLabel.Appearance.ForeColor = System.Drawing.Color.Red;
            this.DescriptionLabel.Appearance.Options.UseFont = true;
            this.DescriptionLabel.Appearance.Options.UseForeColor = true;
            this.DescriptionLabel.Appearance.Options.UseTextOptions = true;
            this.DescriptionLabel.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.DescriptionLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.DescriptionLabel.Location = new System.Drawing.Point(12, 32);
            this.DescriptionLabel.Name = "DescriptionLabel";
            this.DescriptionLabel.Size = new System.Drawing.Size(496, 33);
            this.DescriptionLabel.TabIndex = 10;
            // 
            // ErrorHandlerForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(520, 168);
            this.Controls.Add(this.DescriptionLabel);
            this.Controls.Add(this.descriptionLabelControl);
            this.Controls.Add(this.bottomPanelControl);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ErrorHandlerForm";
            this.Text = "Unexpected error";
            ((System.ComponentModel.ISupportInitialize)(this.bottomPanelControl)).EndInit();
            this.bottomPanelControl.ResumeLayout(false);
            this.bottomPanelControl.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
