namespace cymetix.Data.MatchControl
{
    partial class FinalExportControl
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
            this.finalResultControl = new cymetix.Data.MatchControl.FinalResultControl();
            this.finalExportSettingsControl = new cymetix.Data.MatchControl.FinalExportSettingsControl();
            this.SuspendLayout();
            // 
            // finalResultControl
            // 
            this.finalResultControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.finalResultControl.FilteredInput = null;
            this.finalResultControl.Indexer = null;
            this.finalResultControl.Location = new System.Drawing.Point(0, 180);
            this.finalResultControl.Name = "finalResultControl";
            this.finalResultControl.Size = new System.Drawing.Size(972, 422);
            this.finalResultControl.TabIndex = 2;
            // 
            // finalExportSettingsControl
            // 
            this.finalExportSettingsControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.finalExportSettingsControl.Location = new System.Drawing.Point(0, 0);
            this.finalExportSettingsControl.Name = "finalExportSettingsControl";
            this.finalExportSettingsControl.Project = null;
            this.finalExportSettingsControl.Size = new System.Drawing.Size(972, 180);
            this.finalExportSettingsControl.TabIndex = 3;
            // 
            // FinalExportControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.finalResultControl);
            this.Controls.Add(this.finalExportSettingsControl);
            this.Name = "FinalExportControl";
            this.Size = new System.Drawing.Size(972, 602);
            this.ResumeLayout(false);

        }

        #endregion

        private FinalResultControl finalResultControl;
        private FinalExportSettingsControl finalExportSettingsControl;
    }
}
