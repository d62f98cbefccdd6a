using System.Data.SqlClient;

namespace BrivoRia.Import.Merge
{
    partial class ManagedMergeControl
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
            this.MergeWizard = new DevExpress.XtraWizard.WizardControl();
            this.WelcomeWizardPage = new DevExpress.XtraWizard.WelcomeWizardPage();
            this.SelectSourceFileControl = new BrivoRia.Import.Merge.SelectSourceFileControl();
            this.MergeModeWizardPage = new DevExpress.XtraWizard.WizardPage();
            this.mergeModeControl1 = new BrivoRia.Import.Merge.MergeModeControl();
            this.wizardPage1 = new DevExpress.XtraWizard.WizardPage();
            this.sourceChooseControl1 = new BrivoRia.Import.SourceChooseControl();

            this.completionWizardPage1 = new DevExpress.XtraWizard.CompletionWizardPage();
            this.wizardPage2 = new DevExpress.XtraWizard.WizardPage();
            this.entitySelectorControl1 = new BrivoRia.Import.Merge.EntitySelectorControl();
            this.wizardPage3 = new DevExpress.XtraWizard.WizardPage();
            this.entityTypeSelectorControl1 = new BrivoRia.Import.Merge.EntityTypeSelectorControl();
            ((System.ComponentModel.ISupportInitialize)(this.MergeWizard)).BeginInit();
            this.MergeWizard.SuspendLayout();
            this.WelcomeWizardPage.SuspendLayout();
            this.MergeModeWizardPage.SuspendLayout();
            this.wizardPage1.SuspendLayout();
            this.wizardPage2.SuspendLayout();
            this.wizardPage3.SuspendLayout();
            this.SuspendLayout();

            // 
            // MergeWizard
            // 
            this.MergeWizard.Controls.Add(this.WelcomeWizardPage);
            this.MergeWizard.Controls.Add(this.MergeModeWizardPage);
            this.MergeWizard.Controls.Add(this.wizardPage1);
            this.MergeWizard.Controls.Add(this.completionWizardPage1);
            this.MergeWizard.Controls.Add(this.wizardPage2);
            this.MergeWizard.Controls.Add(this.wizardPage3);
            this.MergeWizard.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MergeWizard.Location = new System.Drawing.Point(0, 0);
            this.MergeWizard.Name = "MergeWizard";
            this.MergeWizard.Pages.AddRange(new DevExpress.XtraWizard.BaseWizardPage[] {
            this.WelcomeWizardPage,
            this.MergeModeWizardPage,
            this.wizardPage3,
            this.wizardPage1,
            this.wizardPage2,
            this.completionWizardPage1});
            this.MergeWizard.Size = new System.Drawing.Size(939, 660);
            this.MergeWizard.Text = "Migrate data from another project";
            // 
            // WelcomeWizardPage
            // 
            this.WelcomeWizardPage.Controls.Add(this.SelectSourceFileControl);
            this.WelcomeWizardPage.IntroductionText = "";
            this.WelcomeWizardPage.Name = "WelcomeWizardPage";
            this.WelcomeWizardPage.Size = new System.Drawing.Size(722, 527);
            this.WelcomeWizardPage.Text = "Add or update data from other project";

            // 
            // SelectSourceFileControl
            // 
            this.SelectSourceFileControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SelectSourceFileControl.Location = new System.Drawing.Point(0, 0);
            this.SelectSourceFileControl.Name = "SelectSourceFileControl";
            this.SelectSourceFileControl.Padding = new System.Windows.Forms.Padding(3);
            this.SelectSourceFileControl.Size = new System.Drawing.Size(722, 527);
            this.SelectSourceFileControl.TabIndex = 0;

            // 
            // MergeModeWizardPage
            // 
            this.MergeModeWizardPage.Controls.Add(this.mergeModeControl1);
            this.MergeModeWizardPage.Name = "MergeModeWizardPage";
            this.MergeModeWizardPage.Size = new System.Drawing.Size(907, 515);

            // 
            // mergeModeControl1
            // 
            this.mergeModeControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mergeModeControl1.Location = new System.Drawing.Point(0, 0);
            this.mergeModeControl1.Name = "mergeModeControl1";
            this.mergeModeControl1.Padding = new System.Windows.Forms.Padding(3);
            this.mergeModeControl1.Size = new System.Drawing.Size(907, 515);
            this.mergeModeControl1.TabIndex = 0;
            // 
            // wizardPage1
            // 
            this.wizardPage1.Controls.Add(this.sourceChooseControl1);
            this.wizardPage1.Name = "wizardPage1";
            this.wizardPage1.Size = new System.Drawing.Size(907, 515);
            // 
            // sourceChooseControl1
            // 
            this.sourceChooseControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sourceChooseControl1.Location = new System.Drawing.Point(0, 0);
            this.sourceChooseControl1.Name = "sourceChooseControl1";
            this.sourceChooseControl1.Size = new System.Drawing.Size(907, 515);
            this.sourceChooseControl1.TabIndex = 0;
            // 
            // completionWizardPage1
            // 
            this.completionWizardPage1.Name = "completionWizardPage1";
            this.completionWizardPage1.Size = new System.Drawing.Size(722, 527);
            // 
            // wizardPage2
            // 
            this.wizardPage2.Controls.Add(this.entitySelectorControl1);
            this.wizardPage2.Name = "wizardPage2";
            this.wizardPage2.Size = new System.Drawing.Size(907, 515);
            // 
            // entitySelectorControl1
            // 
            this.entitySelectorControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.entitySelectorControl1.Location = new System.Drawing.Point(0, 0);
            this.entitySelectorControl1.Name = "entitySelectorControl1";
            this.entitySelectorControl1.Size = new System.Drawing.Size(907, 515);
            this.entitySelectorControl1.TabIndex = 0;
            // 
            // wizardPage3
            // 
            this.wizardPage3.Controls.Add(this.entityTypeSelectorControl1);
            this.wizardPage3.Name = "wizardPage3";
            this.wizardPage3.Size = new System.Drawing.Size(907, 515);
            // 
            // entityTypeSelectorControl1
            // 
            this.entityTypeSelectorControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.entityTypeSelectorControl1.Location = new System.Drawing.Point(0, 0);
            this.entityTypeSelectorControl1.Name = "entityTypeSelectorControl1";
            this.entityTypeSelectorControl1.Padding = new System.Windows.Forms.Padding(3);
            this.entityTypeSelectorControl1.Size = new System.Drawing.Size(907, 515);
            this.entityTypeSelectorControl1.TabIndex = 0;
            // 
            // ManagedMergeControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.MergeWizard);
            this.Name = "ManagedMergeControl";
            this.Size = new System.Drawing.Size(939, 660);
            ((System.ComponentModel.ISupportInitialize)(this.MergeWizard)).EndInit();
            this.MergeWizard.ResumeLayout(false);
            this.WelcomeWizardPage.ResumeLayout(false);
            this.MergeModeWizardPage.ResumeLayout(false);
            this.wizardPage1.ResumeLayout(false);
            this.wizardPage2.ResumeLayout(false);
            this.wizardPage3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraWizard.WizardControl MergeWizard;
        private DevExpress.XtraWizard.WelcomeWizardPage WelcomeWizardPage;
        private DevExpress.XtraWizard.WizardPage wizardPage1;
        private DevExpress.XtraWizard.CompletionWizardPage completionWizardPage1;

        private SelectSourceFileControl SelectSourceFileControl;
        private SourceChooseControl sourceChooseControl1;

        private DevExpress.XtraWizard.WizardPage wizardPage2;
        private EntitySelectorControl entitySelectorControl1;
        private DevExpress.XtraWizard.WizardPage MergeModeWizardPage;
        private MergeModeControl mergeModeControl1;
        private DevExpress.XtraWizard.WizardPage wizardPage3;
        private EntityTypeSelectorControl entityTypeSelectorControl1;
    }
}
