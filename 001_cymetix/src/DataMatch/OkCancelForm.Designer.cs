namespace DataMatch {
    partial class OkCancelForm {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        protected DevExpress.XtraEditors.SimpleButton cancelSimpleButton;
        protected DevExpress.XtraEditors.SimpleButton ok_SimpleButton;
        protected DevExpress.XtraEditors.PanelControl okCancelPanelControl;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataMatch.OkCancelForm));
            this.okCancelPanelControl = new DevExpress.XtraEditors.PanelControl();
            this.cancelSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.ok_SimpleButton = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.okCancelPanelControl)).BeginInit();
            this.okCancelPanelControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // okCancelPanelControl
            // 
            this.okCancelPanelControl.Controls.Add(this.cancelSimpleButton);
            this.okCancelPanelControl.Controls.Add(this.ok_SimpleButton);
            this.okCancelPanelControl.Cursor = System.Windows.Forms.Cursors.Default;
            this.okCancelPanelControl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.okCancelPanelControl.Location = new System.Drawing.Point(0, 328);
            this.okCancelPanelControl.Name = "okCancelPanelControl";
            this.okCancelPanelControl.Size = new System.Drawing.Size(498, 30);
            this.okCancelPanelControl.TabIndex = 0;
            // 
            // cancelSimpleButton
            // 
            this.cancelSimpleButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelSimpleButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.cancelSimpleButton.Cursor = System.Windows.Forms.Cursors.Default;
            this.cancelSimpleButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelSimpleButton.Image = ((System.Drawing.Image)(resources.GetObject("cancelSimpleButton.Image")));
            this.cancelSimpleButton.Location = new System.Drawing.Point(411, 5);
            this.cancelSimpleButton.Name = "cancelSimpleButton";
            this.cancelSimpleButton.Size = new System.Drawing.Size(75, 23);
            this.cancelSimpleButton.TabIndex = 11;
            this.cancelSimpleButton.Text = "Cancel";
            // 
            // ok_SimpleButton
            // 
            this.ok_SimpleButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ok_SimpleButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.ok_SimpleButton.Image = ((System.Drawing.Image)(resources.GetObject("ok_SimpleButton.Image")));
            this.ok_SimpleButton.Location = new System.Drawing.Point(330, 5);
            this.ok_SimpleButton.Name = "ok_SimpleButton";
            this.ok_SimpleButton.Size = new System.Drawing.Size(75, 23);
            this.ok_SimpleButton.TabIndex = 10;
            this.ok_SimpleButton.Text = "OK";
            // 
            // OkCancelForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(498, 358);
            this.Controls.Add(this.okCancelPanelControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.Name = "OkCancelForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "OkCancelForm";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OkCancelForm_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.okCancelPanelControl)).EndInit();
            this.okCancelPanelControl.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
