/*
 * Turns data-source descriptions into reader objects and stores each source's settings.
 * IReaderHelper maps a type name or a file extension to a SourceDb value and creates a reader from
 * it. ReaderConfiguration carries one source's type, connection string, schema, table, query, file
 * and column settings. The configuration moves in and out of a data-sets DataRow built by
 * DataMatch.Project.CreateDataSetsTable, and ToString and LoadFromString wrap that row in XML. On
 * writing, the password tail of the connection string is encrypted and the common data folder is
 * swapped for a placeholder; loading reverses both.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Data.Odbc;
using System.IO;
using System.Windows.Forms;
using cymetix.Data.FixedWidth;
using BrivoRia.Core.Entities.Data;
using DataSourceFieldNames = DataMatch.Project.DataSourceFieldNames;
using DevExpress.XtraEditors;
using System.Xml.Serialization;
using static gardelio.App;
using gardelio.EncryptDecrypt;

namespace cymetix.Data
{
    public class IReaderHelper
    {
        /// <summary>
        /// Matches exact, case-sensitive enum names: "Access2007" gives Access2007, while
        /// "access2007", null or any unknown text falls back to SourceDb.Excel.
        /// </summary>
        public static SourceDb GetDbTypeFromTypeIdentification(string typeIdentification)
        {
            SourceDb dbType = SourceDb.Excel;
            if (typeIdentification == SourceDb.Access.ToString())
                dbType = SourceDb.Access;
            else if (typeIdentification == SourceDb.Access2007.ToString())
                dbType = SourceDb.Access2007;
            else if (typeIdentification == SourceDb.DBase.ToString())
                dbType = SourceDb.DBase;
            else if (typeIdentification ==  SourceDb.Excel2007.ToString())
                dbType = SourceDb.Excel2007;
            else if (typeIdentification == SourceDb.Excel.ToString())
                dbType = SourceDb.Excel;
            else if (typeIdentification == SourceDb.CSV.ToString())
                dbType = SourceDb.CSV;
            else if (typeIdentification == SourceDb.SqlServer.ToString())
                dbType = SourceDb.SqlServer;
            else if (typeIdentification == SourceDb.Mysql.ToString())
                dbType = SourceDb.Mysql;
            else if (typeIdentification == SourceDb.DB2.ToString())
                dbType = SourceDb.DB2;
            else if (typeIdentification == SourceDb.Odbc.ToString())
                dbType = SourceDb.Odbc;
            else if (typeIdentification == SourceDb.OleUniversal.ToString())
                dbType = SourceDb.OleUniversal;
            else if (typeIdentification == SourceDb.None.ToString())
                dbType = SourceDb.None;
            else if (typeIdentification == SourceDb.FixedWidthTextFile.ToString())
                dbType = SourceDb.FixedWidthTextFile;
            else if (typeIdentification == SourceDb.JSON.ToString())
                dbType = SourceDb.JSON;            
            return dbType;
        }

        /// <summary>
        /// Example: "Data.XLSX" gives ".XLSX", then "xlsx" and Excel2007, and an unlisted extension
        /// gives None. A name without an extension makes Substring(1) throw on the empty extension,
        /// and a null name throws at ToLower.
        /// </summary>
        public static SourceDb GetDbTypeFromFileName(string fileName)
        {
            SourceDb dbType = SourceDb.None;

            string extension = Path.GetExtension(fileName).ToLower().Substring(1);
            if (extension == "xls")
                dbType = SourceDb.Excel;
            else if (extension == "xlsx")
                dbType = SourceDb.Excel2007;
            else if (extension == "mdb")
                dbType = SourceDb.Access;
            else if (extension == "accdb")
                dbType = SourceDb.Access2007;
            else if (extension == "dbf")
                dbType = SourceDb.DBase;
            else if (extension == "txt")
                dbType = SourceDb.CSV;
            else if (extension == "prn")
                dbType = SourceDb.FixedWidthTextFile;
            else if (extension == "json")
                dbType = SourceDb.JSON;

            return dbType;
        }

        /// <summary>
        /// JSON and None sources get no reader, so null comes back for them.
        /// </summary>
        public static IGardeLioReader GetIReaderFromFileName(string fileName)
        {
            IGardeLioReader reader = null;
            SourceDb dbType = GetDbTypeFromFileName(fileName);
            if (dbType == SourceDb.Excel)
                reader = new Excel(fileName);
            else if (dbType == SourceDb.Excel2007)
                reader = new Excel2007(fileName);
            else if (dbType == SourceDb.Access)
                reader = new Access(fileName, "");
            else if (dbType == SourceDb.Access2007)
                reader = new Access2007(fileName, "");
            else if (dbType == SourceDb.DBase)
                reader = new DBase(fileName);
            else if (dbType == SourceDb.CSV)
                reader = new Text(fileName);
            else if (dbType == SourceDb.FixedWidthTextFile)
                reader = new FixedWidthFile(fileName);

            if (reader != null)
            {
           // Readers made here take their table name from the file name, so "Orders.xls" gives
           // table "Orders".
           ReaderConfiguration readerConfiguration = reader.GetConfiguration();
                readerConfiguration.TableName = Path.GetFileNameWithoutExtension(fileName);
                    reader.SetConfiguration(readerConfiguration);
            }

            return reader;
        }

        /// <summary>
        /// Creates the reader from the stored type description and then hands it the whole
        /// configuration. It returns null when that type has no reader.
        /// </summary>
        public static IGardeLioReader CreateReader(ReaderConfiguration readerConfiguration)
        {
            IGardeLioReader gardeLio = CreateReader(readerConfiguration.DataSourceTypeDescription);
            if (gardeLio != null)
            {
                gardeLio.SetConfiguration(readerConfiguration);
            }

            return gardeLio;
        }

        public static IGardeLioReader CreateReader(string dataSourceType)
        {
            return CreateReader(GetDbTypeFromTypeIdentification(dataSourceType));
        }

        /// <summary>
        /// Only the file types and SqlServer get a reader; Mysql, DB2, Odbc, OleUniversal, JSON and
        /// None all return null. The readers start without a configuration, so callers set one
        /// afterwards.
        /// </summary>
        public static IGardeLioReader CreateReader(SourceDb dataSourceType)
        {
            IGardeLioReader gardeLio = null;

            switch (dataSourceType)
            {
                case SourceDb.Excel:
                    gardeLio = new Excel();
                    break;

                case SourceDb.Excel2007:
                    gardeLio = new Excel2007();
                    break;

                case SourceDb.Access:
                    gardeLio = new Access();
                    break;

                case SourceDb.Access2007:
                    gardeLio = new Access2007();
                    break;

                case SourceDb.DBase:
                    gardeLio = new DBase();
                    break;

                case SourceDb.CSV:
                    gardeLio = new Text();
                    break;

                case SourceDb.FixedWidthTextFile:
                    gardeLio = new FixedWidthFile();
                    break;

                case SourceDb.SqlServer:
                    gardeLio = new SqlDbHelper();
                    break;

                case SourceDb.Mysql:
                    break;

                case SourceDb.DB2:
                    break;

                case SourceDb.Odbc:
                    break;

                case SourceDb.OleUniversal:
                    break;

                case SourceDb.JSON:
                    break;
            }

            return gardeLio;
        }
    }

    /// <summary>
    /// Each private field backs the public property of the same name; DataSourceType and
    /// FullTablename are computed instead.
    /// </summary>
    public class ReaderConfiguration
    {
        private string dataSourceTypeDescription;
        /// <summary>
        /// WriteToDataRow marks id 0 as the master data set, so a new configuration counts as
        /// master until another id is set.
        /// </summary>
        private int dataSetId = 0;
        private bool displayData = false;
        private string configurationString;
        private string schemaName;
        private string tableName;
        private string selectCmd;
        private string fileName;
        private DataTable columnsSettings;

        /// <summary>
        /// This token is stored in place of the common data folder path, so saved file names do not
        /// contain that folder.
        /// </summary>
        private string appStoragePathPlaceHolder
        {
            get { return "<AppStorageFolder>"; }
        }

        public ReaderConfiguration()
        {

        }

        public ReaderConfiguration(DataRow dataSourcesRow)
        {
            LoadFromDataRow(dataSourcesRow);
        }

        /// <summary>
        /// Everything from after the first case-sensitive "Password=" to the end of the string is
        /// encrypted. For example, "Provider=P;Password=pw;Mode=Read" keeps "Provider=P;Password="
        /// and encrypts "pw;Mode=Read". A string without the token, or an empty or null one, comes
        /// back unchanged.
        /// </summary>
        private string encryptPasswordInConfigurationString(string configurationString)
        {
            string output = configurationString;

            if (!string.IsNullOrEmpty(configurationString))
            {
                string passwordToken = "Password=";
                int index = configurationString.IndexOf(passwordToken);
                if (index != -1)
                {
                    index += passwordToken.Length;
                    string encryptedPassword = gardelio.EncryptDecrypt.EncryptDecryptString.Encrypt(configurationString.Substring(index));
                    output = configurationString.Substring(0, index) + encryptedPassword;
                }
            }

            return output; ;
        }

        /// <summary>
        /// Mirrors the encrypt step by decrypting the same tail after the first "Password=". The
        /// tail is expected to be text produced by that encrypt method.
        /// </summary>
        private string decryptPasswordInConfigurationString(string configurationString)
        {
            string output = configurationString;

            if (!string.IsNullOrEmpty(configurationString))
            {
                string passwordToken = "Password=";
                int index = configurationString.IndexOf(passwordToken);
                if (index != -1)
                {
                    index += passwordToken.Length;
                    string decryptedPassword = gardelio.EncryptDecrypt.EncryptDecryptString.Decrypt(configurationString.Substring(index));
                    output = configurationString.Substring(0, index) + decryptedPassword;
                }
            }

            return output; ;
        }

        public void LoadFromDataRow(DataRow dataSourcesRow)
        {

            // The type column is read without a DBNull check, so the row must hold a string there.
            DataSourceTypeDescription = (string)dataSourcesRow[DataSourceFieldNames.DataSourceType];

            // A detached row has no position, so the id keeps its previous value. An attached row
            // gets its index; for example, the third row of the table gives 2.
            if (dataSourcesRow.RowState != DataRowState.Detached)
            {
                this.DataSourceId = dataSourcesRow.Table.Rows.IndexOf(dataSourcesRow);
            }

            // When this column is DBNull, the current ConfigurationString is kept rather than
            // cleared.
            if (dataSourcesRow[DataSourceFieldNames.ConfigurationString] != System.DBNull.Value)
            {
                this.ConfigurationString = decryptPasswordInConfigurationString((string)dataSourcesRow[DataSourceFieldNames.ConfigurationString]);
            }
 

            // DBNull in the schema, table, file and query columns becomes an empty string, so
            // these properties are never null after loading.
            this.SchemaName = dataSourcesRow[DataSourceFieldNames.SchemaName] != System.DBNull.Value ?
                (string)dataSourcesRow[DataSourceFieldNames.SchemaName] : "";
            this.TableName = dataSourcesRow[DataSourceFieldNames.TableName] != System.DBNull.Value ?
                (string)dataSourcesRow[DataSourceFieldNames.TableName] : "";
            this.FileName = dataSourcesRow[DataSourceFieldNames.FileName] != System.DBNull.Value ?
                (string)dataSourcesRow[DataSourceFieldNames.FileName] : "";

            // Reverses the substitution made in WriteToDataRow, turning the placeholder back into
            // the current common data path.
            this.FileName = FileName.Replace(appStoragePathPlaceHolder, gardelio.App.Paths.CommonDataPath);
            
            this.SelectCmd = dataSourcesRow[DataSourceFieldNames.SelectCmd] != System.DBNull.Value ?
                (string)dataSourcesRow[DataSourceFieldNames.SelectCmd] : "";

            // The column is cast directly, so it must hold a DataTable; a DBNull value there makes
            // the cast throw.
            this.ColumnsSettings = (DataTable)dataSourcesRow[DataSourceFieldNames.ColumnsSettings];
        }

        public void WriteToDataRow(DataRow dataSourcesRow)
        {
            dataSourcesRow[DataSourceFieldNames.DataSourceType] = this.DataSourceTypeDescription;
            // True only for id 0. Because LoadFromDataRow takes the id from the row's index, the
            // first row of the table is the master.
            dataSourcesRow[DataSourceFieldNames.MasterDataSet] = DataSourceId == 0;
            dataSourcesRow[DataSourceFieldNames.ConfigurationString] = encryptPasswordInConfigurationString(this.ConfigurationString);
            dataSourcesRow[DataSourceFieldNames.SchemaName] = this.SchemaName;
            dataSourcesRow[DataSourceFieldNames.TableName] = this.TableName;
            if (!string.IsNullOrEmpty(FileName))
            {
                // An empty FileName leaves the row's existing value in place. Otherwise the common
                // data path is replaced, so a file under that folder is saved as
                // <AppStorageFolder> followed by the rest of its path.
                dataSourcesRow[DataSourceFieldNames.FileName] = FileName.Replace(gardelio.App.Paths.CommonDataPath, appStoragePathPlaceHolder);
            }
            dataSourcesRow[DataSourceFieldNames.SelectCmd] = this.SelectCmd;
            dataSourcesRow[DataSourceFieldNames.ColumnsSettings] = this.ColumnsSettings;
        }

        /// <summary>
        /// Writes the configuration as the XML of a one-row data-sets table without schema, with
        /// the password already encrypted by WriteToDataRow. LoadFromString reads this text back.
        /// </summary>
        public override string ToString()
        {
            DataTable settings = DataMatch.Project.CreateDataSetsTable();
            DataRow dataSetsRow = settings.NewRow();
            settings.Rows.Add(dataSetsRow);
            WriteToDataRow(dataSetsRow);

            MemoryStream output = new MemoryStream();
            settings.WriteXml(output, XmlWriteMode.IgnoreSchema);
            output.Position = 0;
            return new StreamReader(output).ReadToEnd();
        }

        /// <summary>
        /// Read back from XML, the row is attached at index 0, so the loaded DataSourceId is always
        /// 0. XML with no row makes Rows[0] throw.
        /// </summary>
        public void LoadFromString(string configuration)
        {
            MemoryStream input = new MemoryStream();

            StreamWriter writer = new StreamWriter(input);
            writer.Write(configuration);
            writer.Flush();
            input.Position = 0;

            DataTable settings = DataMatch.Project.CreateDataSetsTable();
            DataRow settingsRow = settings.NewRow();
            settings.ReadXml(input);
            LoadFromDataRow(settings.Rows[0]);
        }

        public string DataSourceTypeDescription
        {
            get { return dataSourceTypeDescription; }
            set { dataSourceTypeDescription = value; }
        }

        /// <summary>
        /// Recomputed from the description on every read, so an unknown description reads as Excel.
        /// </summary>
        public SourceDb DataSourceType
        {
            get { return IReaderHelper.GetDbTypeFromTypeIdentification(DataSourceTypeDescription); }
        }

        public int DataSourceId
        {
            get { return dataSetId; }
            set { dataSetId = value; }
        }

        public bool DisplayData
        {
            get { return displayData; }
            set { displayData = value; }
        }

        public string ConfigurationString
        {
            get { return configurationString; }
            set { configurationString = value; }
        }

        public string SchemaName
        {
            get { return schemaName; }
            set { schemaName = value; }
        }

        public string TableName
        {
            get { return tableName; }
            set { tableName = value; }
        }

        /// <summary>
        /// Example: schema "dbo" and table "Orders" give "[dbo].[Orders]"; an empty schema gives
        /// "[].[Orders]".
        /// </summary>
        public string FullTablename
        {
            get { return "[" + SchemaName + "].[" + TableName + "]"; }
        }

        public string SelectCmd
        {
            get { return selectCmd; }
            set { selectCmd = value; }
        }

        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }

        public DataTable ColumnsSettings
        {
            get { return columnsSettings; }
            set { columnsSettings = value; }
        }
    }
}
