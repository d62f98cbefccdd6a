/*
 * A dialog for building a regular expression. A builder control holds the pattern and its options,
 * and the RegEx and RegexOptions properties read and write them. Below it, a list of predefined
 * expressions is loaded from the given project. Focusing an entry in that list copies its pattern
 * into the builder. Closing the form saves the project's string data type determinator.
 */
using DataMatch;
using Regulazy.UI;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
namespace cymetix.Data.Format.RegEx
{
    public class RegexWizardForm : OkCancelForm
    {
        private IContainer components;
        private ReguLazyControl reguLazyControl;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private PredefinedRegexesControl predefinedRegexesControl;
        private DevExpress.XtraEditors.GroupControl builderGroupControl;
        public RegexWizardForm(DataMatch.Project project)
        {
            this.InitializeComponent();
            // This must run after InitializeComponent, because the designer code sets Project to
            // null.
            this.predefinedRegexesControl.Project = project;
            // This overrides the designer's location of 1472, so the button sits at 200.
            this.cancelSimpleButton.Left = 200;
            this.predefinedRegexesControl.OnFocusedRegexChanged += new PredefinedRegexesControl.OnFocusedRegexChangedDelegate(this.onFocusedRegexChanged);
        }
        public string RegEx
        {
            get
            {
                return this.reguLazyControl.RegEx;
            }
            set
            {
                this.reguLazyControl.RegEx = value;
            }
        }
        public RegexOptions RegexOptions
        {
            get
            {
                return this.reguLazyControl.RegexOptions;
            }
            set
            {
                this.reguLazyControl.RegexOptions = value;
            }
        }
        private void onFocusedRegexChanged(RegexStepList focusedRegexStepList)
        {
            // This replaces whatever the builder currently holds, including any edits the user
            // made there.
            this.reguLazyControl.RegEx = focusedRegexStepList.MatchingRegexFromFisrtGroup;
        }
        private void ok_SimpleButton_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.OK;
        }
        private void cancelSimpleButton_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.Cancel;
        }
        private void RegexWizardForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // This runs on both OK and Cancel. Without the null check, a form built with no
            // project would fail here.
            if (this.predefinedRegexesControl.Project != null)
            {
                this.predefinedRegexesControl.Project.StringDataTypeDeterminator.Save();
            }
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Designer layout: the split container stacks the builder group above the predefined list,
        /// with the splitter at 335.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RegexWizardForm));
            this.reguLazyControl = new Regulazy.UI.ReguLazyControl();
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.builderGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.predefinedRegexesControl = new PredefinedRegexesControl();
            ((System.ComponentModel.ISupportInitialize)(this.okCancelPanelControl)).BeginInit();
            this.okCancelPanelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.builderGroupControl)).BeginInit();
            this.builderGroupControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // cancelSimpleButton
            // 
            this.cancelSimpleButton.Location = new System.Drawing.Point(1472, 4);
            this.cancelSimpleButton.Click += new System.EventHandler(this.cancelSimpleButton_Click);
            // 
            // ok_SimpleButton
            // 
            this.ok_SimpleButton.Click += new System.EventHandler(this.ok_SimpleButton_Click);
            // 
            // okCancelPanelControl
            // 
            this.okCancelPanelControl.Location = new System.Drawing.Point(0, 632);
            this.okCancelPanelControl.Size = new System.Drawing.Size(723, 30);
            //
            // reguLazyControl
            // 
            this.reguLazyControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.reguLazyControl.Location = new System.Drawing.Point(2, 21);
            this.reguLazyControl.Name = "reguLazyControl";
            this.reguLazyControl.RegEx = "No Expression generated yet";
            this.reguLazyControl.RegexOptions = System.Text.RegularExpressions.RegexOptions.None;
            this.reguLazyControl.Size = new System.Drawing.Size(719, 312);
            this.reguLazyControl.TabIndex = 3;
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl1.Horizontal = false;
            this.splitContainerControl1.Location = new System.Drawing.Point(0, 0);
            this.splitContainerControl1.Name = "splitContainerControl1";
            // 
            // splitContainerControl1.Panel1
            // 
            this.splitContainerControl1.Panel1.Controls.Add(this.builderGroupControl);
            this.splitContainerControl1.Panel1.Text = "Panel1";
            // 
            // splitContainerControl1.Panel2
            // 
            this.splitContainerControl1.Panel2.Controls.Add(this.predefinedRegexesControl);
            this.splitContainerControl1.Panel2.Text = "Panel2";
            this.splitContainerControl1.Size = new System.Drawing.Size(723, 632);
            this.splitContainerControl1.SplitterPosition = 335;
            this.splitContainerControl1.TabIndex = 4;
            this.splitContainerControl1.Text = "splitContainerControl1";
            // 
            // builderGroupControl
            // 
            this.builderGroupControl.Controls.Add(this.reguLazyControl);
            this.builderGroupControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.builderGroupControl.Location = new System.Drawing.Point(0, 0);
            this.builderGroupControl.Name = "builderGroupControl";
            this.builderGroupControl.Size = new System.Drawing.Size(723, 335);
            this.builderGroupControl.TabIndex = 4;
            this.builderGroupControl.Text = "Regex Builder";
            // 
            // predefinedRegexesControl
            // 
            this.predefinedRegexesControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.predefinedRegexesControl.Location = new System.Drawing.Point(0, 0);
            this.predefinedRegexesControl.Name = "predefinedRegexesControl";
            this.predefinedRegexesControl.Project = null;
            this.predefinedRegexesControl.Size = new System.Drawing.Size(723, 292);
            this.predefinedRegexesControl.TabIndex = 1;
            // 
            // RegexWizardForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(723, 662);
            this.Controls.Add(this.splitContainerControl1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "RegexWizardForm";
            this.Text = "Regex Wizard";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.RegexWizardForm_FormClosed);
            this.Controls.SetChildIndex(this.okCancelPanelControl, 0);
            this.Controls.SetChildIndex(this.splitContainerControl1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.okCancelPanelControl)).EndInit();
            this.okCancelPanelControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.builderGroupControl)).EndInit();
            this.builderGroupControl.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
