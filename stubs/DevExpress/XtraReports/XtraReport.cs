// Stands in for DevExpress.XtraReports.UI (DevExpress WinForms reports): a plain report that keeps its data source and
// layout file, and whose preview shows the data source's rows in a grid.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraReports.UI
{
    public class XtraReport : Component
    {
        public XtraReport()
        {
            PrintingSystem = new PrintingSystem();
        }

        /// <summary>The print tool kept with the report by its caller.</summary>
        public ReportPrintTool ReportPrintTool { get; set; }

        public object DataSource { get; set; }

        /// <summary>
        /// The layout file the report was loaded from.
        /// </summary>
        public string LayoutFile { get; private set; }

        public PrintingSystem PrintingSystem { get; private set; }

        public void LoadLayout(string fileName)
        {
            LayoutFile = fileName;
        }
    }

    public class ReportPrintTool
    {
        public ReportPrintTool(XtraReport report)
        {
            Report = report;
        }

        public XtraReport Report { get; private set; }

        public PrintingSystem PrintingSystem
        {
            get { return Report.PrintingSystem; }
        }

    }

    public static class XtraReportExtensions
    {
        /// <summary>
        /// Shows the report's rows in a grid, in a dialog.
        /// </summary>
        public static void ShowPreviewDialog(this XtraReport report)
        {
            ShowDialog(report, "Print Preview");
        }

        public static void ShowDesignerDialog(this XtraReport report)
        {
            ShowDialog(report, "Report Designer");
        }

        private static void ShowDialog(XtraReport report, string title)
        {
            using (var form = new Form { Text = title, Size = new Size(800, 600), StartPosition = FormStartPosition.CenterParent })
            {
                var grid = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AutoGenerateColumns = true };
                form.Controls.Add(grid);
                form.Load += (s, e) => grid.DataSource = report.DataSource;
                form.ShowDialog();
            }
        }
    }
}
