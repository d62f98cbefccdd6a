using System.IO;
using System.Text;
using System.Windows.Forms;
using cymetix.XtraGridHelper;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;

namespace DataMatch
{
    /// <summary>
    /// Exports a grid's data to a file the user chooses: the exported-data XML format, or a
    /// tab-delimited text file. Rows the export criteria reject are left out.
    /// </summary>
    public class ExportForm : XtraForm
    {
        public delegate bool OnExportCriteriaDelegate(int rowIndex);

        /// <summary>
        /// The look and feel of the dialogs the export and the data sources open.
        /// </summary>
        public static readonly UserLookAndFeel StaticLookAndFeel = new UserLookAndFeel(null);

        private const string textFilter = "tab delimited text (*.txt)|*.txt";

        public static bool Export(IContainer2CoordsMapper mapper)
        {
            return Export(mapper, null);
        }

        public static bool Export(IContainer2CoordsMapper mapper, OnExportCriteriaDelegate onExportCriteria)
        {
            IContainer2CoordsMapper toExport = mapper;
            if (onExportCriteria != null)
            {
                Container2CoordsMapperFilter filter = new Container2CoordsMapperFilter(mapper);
                filter.OnFilterRecord = new Container2CoordsMapperFilter.OnFilterRecordDelegate(onExportCriteria);
                filter.ApplyFilter();
                toExport = filter;
            }

            bool exported = false;
            using (SaveFileDialog saveFileDialog = new SaveFileDialog())
            {
                saveFileDialog.Filter = Container2CoordsHelper.DialogFilter + "|" + textFilter;
                saveFileDialog.InitialDirectory = gardelio.App.Paths.Export;
                saveFileDialog.OverwritePrompt = true;
                saveFileDialog.CheckFileExists = false;
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    string fileName = saveFileDialog.FileName;
                    if (Path.GetExtension(fileName).ToLower() == ".txt")
                    {
                        exported = Container2CoordsHelper.ExportToTabDelimitedFile(toExport, fileName);
                    }
                    else
                    {
                        Container2CoordsHelper.Save(toExport, RemoveNonStandardCharsFromTableName(Path.GetFileNameWithoutExtension(fileName)), fileName);
                        exported = true;
                    }
                    if (exported)
                    {
                        XtraMessageBox.Show(toExport.RecordCount + " records exported to " + fileName);
                    }
                }
            }
            return exported;
        }

        /// <summary>
        /// Keeps letters, digits and underscores; every other character becomes an underscore, and
        /// a leading digit gets one in front, so the name is valid in any database.
        /// </summary>
        public static string RemoveNonStandardCharsFromTableName(string tableName)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in tableName ?? "")
            {
                sb.Append(char.IsLetterOrDigit(c) || c == '_' ? c : '_');
            }
            if (sb.Length > 0 && char.IsDigit(sb[0]))
            {
                sb.Insert(0, '_');
            }
            return sb.ToString();
        }
    }
}
