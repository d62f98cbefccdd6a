/*
 * A WinForms user control hosts one word-replacement editor inside a docked group box and
 * re-raises that editor's events through its own delegate fields. Setting the mapper pushes its
 * word replacements into the editor and reports the mapper's MapperToUse through OnMapperChanged.
 * Setting the project forwards it to the editor, and the bar controller, saved state and filter
 * callback are also passed through to the editor.
 */
using GardeLio;
using DataMatch;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace cymetix.Data.Format
{
    public class MergedFieldControl : CommonFormatSubControl
    {
        public delegate void FormatChangedDelegate(bool removeUnexistingSubFields, bool dataGridViewRefreshOnly, bool forced);

        public delegate void WordsChangedDelegate(bool toRefresh);

        public delegate void MapperChangedDelegate(FieldFormatMapper mapperToUse);

        public FormatChangedDelegate OnFormatChanged;

        public WordsChangedDelegate OnWordsChanged;

        public MapperChangedDelegate OnMapperChanged;

        #region Fields

        private FieldFormatMapper fieldFormatMapper;

        private IContainer components;

        private DevExpress.XtraEditors.GroupControl groupControl2;

        public WordReplacementsControl WordReplacementsControl;

        private ToolTip toolTip;

        #endregion Fields

        public MergedFieldControl()
        {
            InitializeComponent();

            // Subscriptions must follow InitializeComponent, because that is where
            // WordReplacementsControl is created; before then the field is null.
            WordReplacementsControl.OnWordsChanged += wordsChanged;
            WordReplacementsControl.OnFormatChanged += formatChanged;
        }

        #region Properties

        public override DataMatch.Project Project
        {
            set
            {
                this.project = value;
                this.WordReplacementsControl.Project = this.Project;
            }
        }

        public FieldFormatMapper FieldFormatMapper
        {
            get { return fieldFormatMapper; }

            set
            {
                this.fieldFormatMapper = value;
                // A null mapper, or one without word replacements, leaves the editor showing
                // whatever replacements it already had.
                if (value != null && value.WordReplacements != null)
                {
                    this.WordReplacementsControl.Replacements = value.WordReplacements;
                }
                // This fires even when the mapper is set to null, in which case listeners receive
                // null.
                if (this.OnMapperChanged != null)
                {
                    this.OnMapperChanged.Invoke(value != null ? value.MapperToUse : null);
                }
            }
        }

        public BarAndDockingController BarAndDockingController
        {
            set
            {
                // Write-only: the controller is handed straight to the editor's bar manager and is
                // not kept here.
                this.WordReplacementsControl.BarManager.Controller = value;
            }
        }

        public bool SavedWordsReplacements
        {
            get
            {
                return this.WordReplacementsControl.Saved;
            }
        }

        public WordReplacementsControl.FilterChangedDelegate FilterChanged
        {
            get
            {
                return this.WordReplacementsControl.FilterChanged;
            }
            set
            {
                this.WordReplacementsControl.FilterChanged = value;
            }
        }

        #endregion Properties

        #region Methods

        private void formatChanged(bool removeUnexistingSubFields, bool dataGridViewRefreshOnly, bool forced)
        {
            if (this.OnFormatChanged != null)
            {
                // The incoming dataGridViewRefreshOnly and forced flags are not passed on;
                // listeners always get false and true, so every format change reaches them as a
                // full, forced refresh.
                this.OnFormatChanged.Invoke(removeUnexistingSubFields, false, true);
            }
        }

        private void wordsChanged(bool toRefresh)
        {
            if (this.OnWordsChanged != null)
            {
                this.OnWordsChanged.Invoke(toRefresh);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components owns the tooltip, so disposing it releases the tooltip along with the
            // control.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.WordReplacementsControl = new WordReplacementsControl();
            this.toolTip = new ToolTip(this.components);
            ((ISupportInitialize)this.groupControl2).BeginInit();
            this.groupControl2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupControl2
            // 
            this.groupControl2.Controls.Add(this.WordReplacementsControl);
            this.groupControl2.Dock = DockStyle.Fill;
            this.groupControl2.Location = new Point(0, 0);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new Size(593, 398);
            this.groupControl2.TabIndex = 3;
            this.groupControl2.Text = "Words to replace";
            this.toolTip.SetToolTip(this.groupControl2, "Extracts and counts all words in the selected fields. Can replace words, save the replacements and import a list to be used for replacements.");
            // 
            // WordReplacementsControl
            // 
            this.WordReplacementsControl.Dock = DockStyle.Fill;
            this.WordReplacementsControl.Location = new Point(2, 21);
            this.WordReplacementsControl.Name = "WordReplacementsControl";
            this.WordReplacementsControl.Project = null;
            this.WordReplacementsControl.Replacements = null;
            this.WordReplacementsControl.Size = new Size(589, 375);
            this.WordReplacementsControl.StartTime = new DateTime(0L);
            this.WordReplacementsControl.TabIndex = 0;
            // 
            // MergedFieldControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.groupControl2);
            this.Name = "MergedFieldControl";
            this.Size = new Size(593, 398);
            ((ISupportInitialize)this.groupControl2).EndInit();
            this.groupControl2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion Methods
    }
}
