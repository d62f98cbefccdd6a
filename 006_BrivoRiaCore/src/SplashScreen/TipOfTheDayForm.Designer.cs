namespace BrivoRia.Core.SplashScreen
{
    partial class TipOfTheDayForm
    {
        private System.ComponentModel.IContainer components = null;
        private TipOfTheDayControl tipOfTheDayControl;
        private DevExpress.XtraEditors.CheckEdit _showTipCheckEdit;
        private DevExpress.XtraEditors.PanelControl _bottomPanel;
        private DevExpress.XtraEditors.SimpleButton _closeButton;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TipOfTheDayForm));
            TipOfTheDay tipOfTheDay = new TipOfTheDay();
            this._showTipCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this._bottomPanel = new DevExpress.XtraEditors.PanelControl();
            this._closeButton = new DevExpress.XtraEditors.SimpleButton();
            this.tipOfTheDayControl = new TipOfTheDayControl();
            ((System.ComponentModel.ISupportInitialize)(this._showTipCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._bottomPanel)).BeginInit();
            this._bottomPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // _showTipCheckEdit
            // 
            this._showTipCheckEdit.Location = new System.Drawing.Point(5, 7);
            this._showTipCheckEdit.Name = "_showTipCheckEdit";
            this._showTipCheckEdit.Properties.AutoHeight = false;
            this._showTipCheckEdit.Properties.Caption = "Показывать при запуске";
            this._showTipCheckEdit.Size = new System.Drawing.Size(162, 18);
            this._showTipCheckEdit.TabIndex = 1;
            this._showTipCheckEdit.CheckedChanged += new System.EventHandler(this._showTipCheckEdit_CheckedChanged);
            // 
            // _bottomPanel
            // 
            this._bottomPanel.Controls.Add(this._showTipCheckEdit);
            this._bottomPanel.Controls.Add(this._closeButton);
            this._bottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._bottomPanel.Location = new System.Drawing.Point(0, 210);
            this._bottomPanel.Name = "_bottomPanel";
            this._bottomPanel.Size = new System.Drawing.Size(797, 30);
            this._bottomPanel.TabIndex = 2;
            // 
            // _closeButton
            // 
            this._closeButton.Image = ((System.Drawing.Image)(resources.GetObject("_closeButton.Image")));
            this._closeButton.Location = new System.Drawing.Point(703, 4);
            this._closeButton.Name = "_closeButton";
            this._closeButton.Size = new System.Drawing.Size(86, 23);
            this._closeButton.TabIndex = 2;
            this._closeButton.Text = "Закрыть";
            this._closeButton.Click += new System.EventHandler(this._closeButton_Click);
            // 
            // tipOfTheDayControl
            // 
            this.tipOfTheDayControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tipOfTheDayControl.Location = new System.Drawing.Point(0, 0);
            this.tipOfTheDayControl.Name = "tipOfTheDayControl";
            this.tipOfTheDayControl.Size = new System.Drawing.Size(797, 210);
            this.tipOfTheDayControl.TabIndex = 0;
            this.tipOfTheDayControl.TipOfTheDay = tipOfTheDay;
            // 
            // TipOfTheDayForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(797, 240);
            this.Controls.Add(this.tipOfTheDayControl);
            this.Controls.Add(this._bottomPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "TipOfTheDayForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "TipOfTheDayForm";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this._showTipCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._bottomPanel)).EndInit();
            this._bottomPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
