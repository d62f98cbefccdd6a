namespace BrivoRia.Frames.ProgressFrame
{
    partial class TaskProgressControl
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.TaskNameLabel = new DevExpress.XtraEditors.LabelControl();
            this.ProgressBarControl = new DevExpress.XtraEditors.ProgressBarControl();
            this.MarqueeProgressBar = new DevExpress.XtraEditors.MarqueeProgressBarControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.StageLabel = new DevExpress.XtraEditors.LabelControl();
            this.Cancel = new DevExpress.XtraEditors.SimpleButton();
            this.PictureEdit = new DevExpress.XtraEditors.PictureEdit();
            this.TimeRemainLabel = new DevExpress.XtraEditors.LabelControl();
            this.TimeRemainCaptionLabel = new DevExpress.XtraEditors.LabelControl();
            this.AdditionInfoPanel = new System.Windows.Forms.Panel();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.SpeedLabel = new DevExpress.XtraEditors.LabelControl();
            this.ItemsRemainLabel = new DevExpress.XtraEditors.LabelControl();
            this.StatisticTimer = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.ProgressBarControl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MarqueeProgressBar.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureEdit.Properties)).BeginInit();
            this.AdditionInfoPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // TaskNameLabel
            // 
            this.TaskNameLabel.Location = new System.Drawing.Point(3, 3);
            this.TaskNameLabel.Name = "TaskNameLabel";
            this.TaskNameLabel.Size = new System.Drawing.Size(52, 13);
            this.TaskNameLabel.TabIndex = 0;
            this.TaskNameLabel.Text = "Task Name";
            // 
            // ProgressBarControl
            // 
            this.ProgressBarControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ProgressBarControl.EditValue = "0";
            this.ProgressBarControl.Location = new System.Drawing.Point(33, 23);
            this.ProgressBarControl.Name = "ProgressBarControl";
            this.ProgressBarControl.Properties.ShowTitle = true;
            this.ProgressBarControl.Size = new System.Drawing.Size(434, 18);
            this.ProgressBarControl.TabIndex = 1;
            // 
            // MarqueeProgressBar
            // 
            this.MarqueeProgressBar.EditValue = 0;
            this.MarqueeProgressBar.Location = new System.Drawing.Point(33, 23);
            this.MarqueeProgressBar.Name = "MarqueeProgressBar";
            this.MarqueeProgressBar.Size = new System.Drawing.Size(434, 18);
            this.MarqueeProgressBar.TabIndex = 2;
            this.MarqueeProgressBar.Visible = false;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(3, 47);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(32, 13);
            this.labelControl1.TabIndex = 3;
            this.labelControl1.Text = "Stage:";
            // 
            // StageLabel
            // 
            this.StageLabel.Location = new System.Drawing.Point(41, 47);
            this.StageLabel.Name = "StageLabel";
            this.StageLabel.Size = new System.Drawing.Size(12, 13);
            this.StageLabel.TabIndex = 4;
            this.StageLabel.Text = "...";
            // 
            // Cancel
            // 
            this.Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Cancel.Image = global::BrivoRia.Properties.Resources.stop;
            this.Cancel.Location = new System.Drawing.Point(471, 22);
            this.Cancel.Name = "Cancel";
            this.Cancel.Size = new System.Drawing.Size(24, 20);
            this.Cancel.TabIndex = 5;
            this.Cancel.Text = "Cancel";
            this.Cancel.ToolTip = "Cancel";
            this.Cancel.Click += new System.EventHandler(this.Cancel_Click);
            // 
            // PictureEdit
            // 
            this.PictureEdit.EditValue = global::BrivoRia.Properties.Resources.apply1;
            this.PictureEdit.Location = new System.Drawing.Point(11, 22);
            this.PictureEdit.Name = "PictureEdit";
            this.PictureEdit.Properties.AllowFocused = false;
            this.PictureEdit.Properties.ReadOnly = true;
            this.PictureEdit.Size = new System.Drawing.Size(20, 20);
            this.PictureEdit.TabIndex = 6;
            // 
            // TimeRemainLabel
            // 
            this.TimeRemainLabel.Location = new System.Drawing.Point(84, 3);
            this.TimeRemainLabel.Name = "TimeRemainLabel";
            this.TimeRemainLabel.Size = new System.Drawing.Size(67, 13);
            this.TimeRemainLabel.TabIndex = 8;
            this.TimeRemainLabel.Text = "Calculating ...";
            // 
            // TimeRemainCaptionLabel
            // 
            this.TimeRemainCaptionLabel.Location = new System.Drawing.Point(3, 3);
            this.TimeRemainCaptionLabel.Name = "TimeRemainCaptionLabel";
            this.TimeRemainCaptionLabel.Size = new System.Drawing.Size(75, 13);
            this.TimeRemainCaptionLabel.TabIndex = 7;
            this.TimeRemainCaptionLabel.Text = "Time remaining:";
            // 
            // AdditionInfoPanel
            // 
            this.AdditionInfoPanel.Controls.Add(this.labelControl5);
            this.AdditionInfoPanel.Controls.Add(this.labelControl3);
            this.AdditionInfoPanel.Controls.Add(this.SpeedLabel);
            this.AdditionInfoPanel.Controls.Add(this.TimeRemainCaptionLabel);
            this.AdditionInfoPanel.Controls.Add(this.ItemsRemainLabel);
            this.AdditionInfoPanel.Controls.Add(this.TimeRemainLabel);
            this.AdditionInfoPanel.Location = new System.Drawing.Point(0, 64);
            this.AdditionInfoPanel.Name = "AdditionInfoPanel";
            this.AdditionInfoPanel.Size = new System.Drawing.Size(497, 56);
            this.AdditionInfoPanel.TabIndex = 9;
            this.AdditionInfoPanel.Visible = false;
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(3, 41);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(34, 13);
            this.labelControl5.TabIndex = 7;
            this.labelControl5.Text = "Speed:";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(3, 22);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(83, 13);
            this.labelControl3.TabIndex = 7;
            this.labelControl3.Text = "Items processed:";
            // 
            // SpeedLabel
            // 
            this.SpeedLabel.Location = new System.Drawing.Point(43, 41);
            this.SpeedLabel.Name = "SpeedLabel";
            this.SpeedLabel.Size = new System.Drawing.Size(67, 13);
            this.SpeedLabel.TabIndex = 8;
            this.SpeedLabel.Text = "Calculating ...";
            // 
            // ItemsRemainLabel
            // 
            this.ItemsRemainLabel.Location = new System.Drawing.Point(92, 22);
            this.ItemsRemainLabel.Name = "ItemsRemainLabel";
            this.ItemsRemainLabel.Size = new System.Drawing.Size(67, 13);
            this.ItemsRemainLabel.TabIndex = 8;
            this.ItemsRemainLabel.Text = "Calculating ...";
            // 
            // StatisticTimer
            // 
            this.StatisticTimer.Enabled = true;
            this.StatisticTimer.Interval = 1000;
            this.StatisticTimer.Tick += new System.EventHandler(this.statisticTimer_Tick);
            // 
            // TaskProgressControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.AdditionInfoPanel);
            this.Controls.Add(this.PictureEdit);
            this.Controls.Add(this.ProgressBarControl);
            this.Controls.Add(this.Cancel);
            this.Controls.Add(this.StageLabel);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.MarqueeProgressBar);
            this.Controls.Add(this.TaskNameLabel);
            this.Name = "TaskProgressControl";
            this.Size = new System.Drawing.Size(500, 122);
            ((System.ComponentModel.ISupportInitialize)(this.ProgressBarControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MarqueeProgressBar.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureEdit.Properties)).EndInit();
            this.AdditionInfoPanel.ResumeLayout(false);
            this.AdditionInfoPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl TaskNameLabel;
        private DevExpress.XtraEditors.ProgressBarControl ProgressBarControl;
        private DevExpress.XtraEditors.MarqueeProgressBarControl MarqueeProgressBar;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl StageLabel;
        private DevExpress.XtraEditors.SimpleButton Cancel;
        private DevExpress.XtraEditors.PictureEdit PictureEdit;
        private DevExpress.XtraEditors.LabelControl TimeRemainLabel;
        private DevExpress.XtraEditors.LabelControl TimeRemainCaptionLabel;
        private System.Windows.Forms.Panel AdditionInfoPanel;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl SpeedLabel;
        private DevExpress.XtraEditors.LabelControl ItemsRemainLabel;
        private System.Windows.Forms.Timer StatisticTimer;
    }
}
