using DevExpress.XtraReports.UI;

namespace cymetix.Data.MatchControl
{
    /// <summary>
    /// The report of the final export's rows. DataSourceStatic is the data a report made by the
    /// report designer starts with.
    /// </summary>
    public class FinalExportXtraReport : XtraReport
    {
        public static object DataSourceStatic;

        public FinalExportXtraReport()
        {
            DataSource = DataSourceStatic;
        }
    }
}
