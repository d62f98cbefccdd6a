/*
 * Keeps a tab control and a list of print controls in step with a project's data sources, and
 * fills each page with a text report. AdjustNumberOfTabPagesToDataSources has to run first: it
 * makes page i and printControls[i] belong to data source i. CreateReports relies on that pairing
 * when it writes the report of source i into printControls[i].
 */
using System.Collections.Generic;
using System.Text;
using cymetix.Data;
using cymetix.Data.Format;
using cymetix.FuzzyDups;
using DevExpress.XtraEditors;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Control;
using DevExpress.XtraTab;

namespace DataMatch.Wizard
{
    /// <summary>
    /// The report pages of the match wizard: one tab per data source, each showing what the
    /// analyzers found in that source's columns.
    /// </summary>
    public class WizardForm : XtraForm
    {
        /// <summary>
        /// Makes the tab control hold one page, with one print control, per data source.
        /// </summary>
        public static void AdjustNumberOfTabPagesToDataSources(XtraTabControl tabControl, Project project, List<PrintControl> printControls)
        {
            // Removes from the end of both lists at once, so each page stays paired with its print
            // control by index; this assumes both lists start with the same length.
            while (tabControl.TabPages.Count > project.DataSourceCount)
            {
                tabControl.TabPages.RemoveAt(tabControl.TabPages.Count - 1);
                printControls.RemoveAt(printControls.Count - 1);
            }
            // Each new page gets a print control that fills it, added to the list at the same
            // index as the page.
            while (tabControl.TabPages.Count < project.DataSourceCount)
            {
                XtraTabPage page = new XtraTabPage();
                PrintControl printControl = new PrintControl();
                printControl.Dock = System.Windows.Forms.DockStyle.Fill;
                page.Controls.Add(printControl);
                tabControl.TabPages.Add(page);
                printControls.Add(printControl);
            }
            // Every page is renamed, so kept pages also take the current name of the source at
            // their index.
            for (int i = 0; i < project.DataSourceCount; i++)
            {
                tabControl.TabPages[i].Text = project[i].Name;
            }
        }

        /// <summary>
        /// Analyzes every data source and puts the counts of each column analyzer on its page.
        /// </summary>
        public static void CreateReports(ResultIndexer indexer, Project project, List<PrintControl> printControls,
            Analyzer.OnAnalyzerProgressDelegate onAnalyzerProgress)
        {
            // Stops at the shorter of the two counts, so sources without a print control get no
            // report.
            for (int i = 0; i < project.DataSourceCount && i < printControls.Count; i++)
            {
                Analyzer analyzer = new Analyzer(project[i]);
                analyzer.OnAnalyzerProgress = onAnalyzerProgress;
                analyzer.Analyze();

                StringBuilder report = new StringBuilder();
                report.AppendLine(project[i].Name);
                // The statistics line comes from the indexer, not from the source, and is added
                // only when an indexer with an input table is given.
                if (indexer != null && indexer.InputTable != null)
                {
                    report.AppendLine(new ResultAnalyzer(indexer).StatsLine);
                }
                foreach (ColumnAnalyzer columnAnalyzer in analyzer.OutputColumnAnalyzersList)
                {
                    report.AppendLine();
                    report.AppendLine(columnAnalyzer.Name);
                    foreach (AnalyzedValue analyzedValue in columnAnalyzer.AnalyzedValues)
                    {
                        // Each value is indented four spaces; a value named Empty with count 3
                        // becomes "    Empty: 3".
                        report.AppendLine("    " + analyzedValue.Name + ": " + analyzedValue.Count);
                    }
                }
                // Each page gets its own printing system before its text is set.
                PrintingSystem printingSystem = new PrintingSystem();
                printControls[i].PrintingSystem = printingSystem;
                printControls[i].Text = report.ToString();
            }
        }
    }
}
