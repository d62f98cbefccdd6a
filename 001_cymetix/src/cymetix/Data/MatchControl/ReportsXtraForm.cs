/*
 * Builds reports for a project's data sources into tab pages through WizardForm helpers, showing a
 * progress panel at the bottom only while the build runs.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using cymetix.FuzzyDups;

using DevExpress.XtraEditors;
using DevExpress.XtraReports.UI;

using cymetix.Data.Format;

using DataMatch;

namespace cymetix.Data.MatchControl
{
    public partial class ReportsXtraForm : DevExpress.XtraEditors.XtraForm
    {
        // Used to prevent printcontrol from destroyed by GC during long
        // running process
        private List<DevExpress.XtraPrinting.Control.PrintControl> printControlsList = new List<DevExpress.XtraPrinting.Control.PrintControl>();

        public ReportsXtraForm()
        {
            InitializeComponent();
        }

        public void CreateReports(ResultIndexer indexer, Project project)
        {
            progressPanelControl.Visible = true;
            
            // Tab pages are adjusted first, sharing printControlsList with the report step that
            // follows.
            DataMatch.Wizard.WizardForm.AdjustNumberOfTabPagesToDataSources(reportsXtraTabControl, project, printControlsList);
            DataMatch.Wizard.WizardForm.CreateReports(indexer, project, printControlsList, new cymetix.Data.Format.Analyzer.OnAnalyzerProgressDelegate(onAnalyzerProgress));

            // If report creation throws, this line is skipped and the panel stays visible.
            progressPanelControl.Visible = false;
        }

        private void onAnalyzerProgress(string description, int progressPercent)
        {
            analyzerLabelControl.Text = description;
            progressBarControl.Position = progressPercent;
            // DoEvents lets the label and bar repaint during the synchronous build; without it the
            // form looks frozen until CreateReports returns.
            Application.DoEvents();
        }


    }
}
