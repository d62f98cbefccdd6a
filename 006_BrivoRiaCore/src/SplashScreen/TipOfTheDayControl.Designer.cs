namespace BrivoRia.Core.SplashScreen
{
    partial class TipOfTheDayControl
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.PanelControl _mainPanel;
        private DevExpress.XtraEditors.PanelControl _tipPanel;
        private DevExpress.XtraEditors.LabelControl _tipCaptionLabel;
        private DevExpress.XtraEditors.LabelControl _textLabel;
        private DevExpress.XtraEditors.SimpleButton _previousTipButton;
        private DevExpress.XtraEditors.SimpleButton _nextTipButton;
        private DevExpress.XtraEditors.SimpleButton _examplesButton;
        private DevExpress.XtraEditors.SimpleButton _helpButton;
        private System.Windows.Forms.HelpProvider _helpProvider;
        private DevExpress.XtraEditors.SimpleButton _wizardButton;
        private DevExpress.XtraEditors.PanelControl _headerPanel;
        private DevExpress.XtraEditors.LabelControl _captionLabel;
        private DevExpress.XtraEditors.PanelControl _userLevelPanel;
        private DevExpress.XtraEditors.PanelControl _bottomPanel;
        private DevExpress.XtraEditors.SimpleButton _beginnerButton;
        private DevExpress.XtraEditors.SimpleButton _colleagueButton;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TipOfTheDayControl));
            this._mainPanel = new DevExpress.XtraEditors.PanelControl();
            this._userLevelPanel = new DevExpress.XtraEditors.PanelControl();
            this._colleagueButton = new DevExpress.XtraEditors.SimpleButton();
            this._beginnerButton = new DevExpress.XtraEditors.SimpleButton();
            this._bottomPanel = new DevExpress.XtraEditors.PanelControl();
            this._tipPanel = new DevExpress.XtraEditors.PanelControl();
            this._textLabel = new DevExpress.XtraEditors.LabelControl();
            this._tipCaptionLabel = new DevExpress.XtraEditors.LabelControl();
            this._previousTipButton = new DevExpress.XtraEditors.SimpleButton();
            this._helpButton = new DevExpress.XtraEditors.SimpleButton();
            this._nextTipButton = new DevExpress.XtraEditors.SimpleButton();
            this._examplesButton = new DevExpress.XtraEditors.SimpleButton();
            this._wizardButton = new DevExpress.XtraEditors.SimpleButton();
            this._helpProvider = new System.Windows.Forms.HelpProvider();
            this._headerPanel = new DevExpress.XtraEditors.PanelControl();
            this._captionLabel = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this._mainPanel)).BeginInit();
            this._mainPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._userLevelPanel)).BeginInit();
            this._userLevelPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._bottomPanel)).BeginInit();
            this._bottomPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._tipPanel)).BeginInit();
            this._tipPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._headerPanel)).BeginInit();
            this._headerPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // _mainPanel
            // 
            this._mainPanel.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this._mainPanel.Appearance.Options.UseFont = true;
            this._mainPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this._mainPanel.Controls.Add(this._userLevelPanel);
            this._mainPanel.Controls.Add(this._bottomPanel);
            this._mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._mainPanel.Location = new System.Drawing.Point(0, 23);
            this._mainPanel.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this._mainPanel.Name = "_mainPanel";
            this._mainPanel.Size = new System.Drawing.Size(797, 216);
            this._mainPanel.TabIndex = 0;
            // 
            // _userLevelPanel
            // 
            this._userLevelPanel.Controls.Add(this._colleagueButton);
            this._userLevelPanel.Controls.Add(this._beginnerButton);
            this._userLevelPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._userLevelPanel.Location = new System.Drawing.Point(2, 2);
            this._userLevelPanel.Name = "_userLevelPanel";
            this._userLevelPanel.Size = new System.Drawing.Size(793, 135);
            this._userLevelPanel.TabIndex = 3;
            // 
            // _colleagueButton
            // 
            this._colleagueButton.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this._colleagueButton.Appearance.Options.UseFont = true;
            this._colleagueButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this._colleagueButton.Image = ((System.Drawing.Image)(resources.GetObject("_colleagueButton.Image")));
            this._colleagueButton.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this._colleagueButton.Location = new System.Drawing.Point(422, 2);
            this._colleagueButton.Name = "_colleagueButton";
            this._colleagueButton.Size = new System.Drawing.Size(369, 131);
            this._colleagueButton.TabIndex = 1;
            this._colleagueButton.Text = "Текст совета";
            this._colleagueButton.Click += new System.EventHandler(this._onColleagueButtonClick);
            // 
            // _beginnerButton
            // 
            this._beginnerButton.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this._beginnerButton.Appearance.Options.UseFont = true;
            this._beginnerButton.Dock = System.Windows.Forms.DockStyle.Left;
            this._beginnerButton.Image = ((System.Drawing.Image)(resources.GetObject("_beginnerButton.Image")));
            this._beginnerButton.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this._beginnerButton.Location = new System.Drawing.Point(2, 2);
            this._beginnerButton.Name = "_beginnerButton";
            this._beginnerButton.Size = new System.Drawing.Size(420, 131);
            this._beginnerButton.TabIndex = 0;
            this._beginnerButton.Text = "Начинающий пользователь";
            this._beginnerButton.Click += new System.EventHandler(this._onBeginnerButtonClick);
            // 
            // _bottomPanel
            // 
            this._bottomPanel.Controls.Add(this._tipPanel);
            this._bottomPanel.Controls.Add(this._previousTipButton);
            this._bottomPanel.Controls.Add(this._helpButton);
            this._bottomPanel.Controls.Add(this._nextTipButton);
            this._bottomPanel.Controls.Add(this._examplesButton);
            this._bottomPanel.Controls.Add(this._wizardButton);
            this._bottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._bottomPanel.Location = new System.Drawing.Point(2, 137);
            this._bottomPanel.Name = "_bottomPanel";
            this._bottomPanel.Size = new System.Drawing.Size(793, 77);
            this._bottomPanel.TabIndex = 2;
            // 
            // _tipPanel
            // 
            this._tipPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._tipPanel.Controls.Add(this._textLabel);
            this._tipPanel.Controls.Add(this._tipCaptionLabel);
            this._tipPanel.Location = new System.Drawing.Point(5, 5);
            this._tipPanel.Name = "_tipPanel";
            this._tipPanel.Size = new System.Drawing.Size(527, 64);
            this._tipPanel.TabIndex = 0;
            // 
            // _textLabel
            // 
            this._textLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._textLabel.Appearance.Options.UseTextOptions = true;
            this._textLabel.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this._textLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this._textLabel.Location = new System.Drawing.Point(14, 24);
            this._textLabel.Name = "_textLabel";
            this._textLabel.Size = new System.Drawing.Size(495, 13);
            this._textLabel.TabIndex = 1;
            this._textLabel.Text = "Текст совета";
            // 
            // _tipCaptionLabel
            // 
            this._tipCaptionLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this._tipCaptionLabel.Appearance.Options.UseFont = true;
            this._tipCaptionLabel.Location = new System.Drawing.Point(5, 5);
            this._tipCaptionLabel.Name = "_tipCaptionLabel";
            this._tipCaptionLabel.Size = new System.Drawing.Size(84, 13);
            this._tipCaptionLabel.TabIndex = 0;
            this._tipCaptionLabel.Text = "Совет дня:";
            // 
            // _previousTipButton
            // 
            this._previousTipButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._previousTipButton.Image = ((System.Drawing.Image)(resources.GetObject("_previousTipButton.Image")));
            this._previousTipButton.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleRight;
            this._previousTipButton.Location = new System.Drawing.Point(686, 25);
            this._previousTipButton.Name = "_previousTipButton";
            this._previousTipButton.Size = new System.Drawing.Size(90, 23);
            this._previousTipButton.TabIndex = 1;
            this._previousTipButton.Text = "Назад";
            this._previousTipButton.Click += new System.EventHandler(this._onOpenPreviousTipButtonClick);
            // 
            // _helpButton
            // 
            this._helpButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._helpButton.Image = ((System.Drawing.Image)(resources.GetObject("_helpButton.Image")));
            this._helpButton.Location = new System.Drawing.Point(538, 1);
            this._helpButton.Name = "_helpButton";
            this._helpButton.Size = new System.Drawing.Size(124, 23);
            this._helpButton.TabIndex = 1;
            this._helpButton.Text = "Справка";
            this._helpButton.Click += new System.EventHandler(this._onHelpButtonClick);
            // 
            // _nextTipButton
            // 
            this._nextTipButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._nextTipButton.Image = ((System.Drawing.Image)(resources.GetObject("_nextTipButton.Image")));
            this._nextTipButton.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this._nextTipButton.Location = new System.Drawing.Point(686, 1);
            this._nextTipButton.Name = "_nextTipButton";
            this._nextTipButton.Size = new System.Drawing.Size(90, 23);
            this._nextTipButton.TabIndex = 1;
            this._nextTipButton.Text = "Далее";
            this._nextTipButton.Click += new System.EventHandler(this._onOpenNextTipButtonClick);
            // 
            // _examplesButton
            // 
            this._examplesButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._examplesButton.Image = ((System.Drawing.Image)(resources.GetObject("_examplesButton.Image")));
            this._examplesButton.Location = new System.Drawing.Point(538, 25);
            this._examplesButton.Name = "_examplesButton";
            this._examplesButton.Size = new System.Drawing.Size(124, 23);
            this._examplesButton.TabIndex = 1;
            this._examplesButton.Text = "Примеры";
            this._examplesButton.Click += new System.EventHandler(this._onExamplesButtonClick);
            // 
            // _wizardButton
            // 
            this._wizardButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._wizardButton.Image = ((System.Drawing.Image)(resources.GetObject("_wizardButton.Image")));
            this._wizardButton.Location = new System.Drawing.Point(538, 49);
            this._wizardButton.Name = "_wizardButton";
            this._wizardButton.Size = new System.Drawing.Size(238, 23);
            this._wizardButton.TabIndex = 1;
            this._wizardButton.Text = "Мастер";
            this._wizardButton.Click += new System.EventHandler(this._onWizardButtonClick);
            // 
            // _helpProvider
            // 
            this._helpProvider.HelpNamespace = "Help.chm";
            // 
            // _headerPanel
            // 
            this._headerPanel.Controls.Add(this._captionLabel);
            this._headerPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this._headerPanel.Location = new System.Drawing.Point(0, 0);
            this._headerPanel.Name = "_headerPanel";
            this._headerPanel.Size = new System.Drawing.Size(797, 23);
            this._headerPanel.TabIndex = 1;
            // 
            // _captionLabel
            // 
            this._captionLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this._captionLabel.Appearance.ForeColor = System.Drawing.Color.Green;
            this._captionLabel.Appearance.Options.UseFont = true;
            this._captionLabel.Appearance.Options.UseForeColor = true;
            this._captionLabel.Appearance.Options.UseTextOptions = true;
            this._captionLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this._captionLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this._captionLabel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this._captionLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this._captionLabel.Location = new System.Drawing.Point(2, 2);
            this._captionLabel.Name = "_captionLabel";
            this._captionLabel.Size = new System.Drawing.Size(793, 13);
            this._captionLabel.TabIndex = 0;
            this._captionLabel.Text = "Выберите уровень пользователя";
            // 
            // TipOfTheDayControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._mainPanel);
            this.Controls.Add(this._headerPanel);
            this.Name = "TipOfTheDayControl";
            this.Size = new System.Drawing.Size(797, 239);
            this.SizeChanged += new System.EventHandler(this._onSizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this._mainPanel)).EndInit();
            this._mainPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._userLevelPanel)).EndInit();
            this._userLevelPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._bottomPanel)).EndInit();
            this._bottomPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._tipPanel)).EndInit();
            this._tipPanel.ResumeLayout(false);
            this._tipPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._headerPanel)).EndInit();
            this._headerPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
