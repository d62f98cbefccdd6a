/*
 * Turns a file name, a stored type string or a SourceDb value into a reader instance.
 * GetIReaderFromFileName resolves the type from the extension, builds a reader for the file and
 * sets its table name from the file name. CreateReader resolves a type string through
 * GetDbTypeFromTypeIdentification, builds an empty reader, and applies a saved ReaderConfiguration
 * when one is given. Types without a constructor case give a null reader.
 */
using System;
using System.IO;

using System.Windows.Forms;

using BrivoRia.Core.Entities.Data;

namespace BrivoRia.Data
{ 
    /// <summary>
    /// Helper class to get IReader
    /// </summary>
    public class IReaderHelper
    {
        #region Static functions

        //! \brief <a href="../Main/Data_sources_and_merge_parameters_reference.htm">Supported database types </a> with which reader is associated
        public static SourceDb GetDbTypeFromTypeIdentification(string typeIdentification)
        {
            // Any string that matches no enum name falls back to Excel.
            SourceDb dataSourceType = SourceDb.Excel;

            // Compares against the enum member names, the same text a reader's TypeIdentification
            // returns, e.g. "FixedWidthTextFile".
            if(typeIdentification == SourceDb.Access.ToString())
            {
                dataSourceType  = SourceDb.Access;
            }
            else if(typeIdentification == SourceDb.Access2007.ToString())
            {
                dataSourceType = SourceDb.Access2007;
            } 
            else if(typeIdentification == SourceDb.CSV.ToString())
            {
                dataSourceType = SourceDb.CSV;
            } 
            else if(typeIdentification == SourceDb.FixedWidthTextFile.ToString())
            {
                dataSourceType = SourceDb.FixedWidthTextFile;
            } 
            else if(typeIdentification == SourceDb.DBase.ToString())
            {
                dataSourceType = SourceDb.DBase;
            }
            else if(typeIdentification == SourceDb.Excel.ToString())
            {
                dataSourceType = SourceDb.Excel;
            }
            else if(typeIdentification == SourceDb.Excel2007.ToString())
            {
                dataSourceType = SourceDb.Excel2007;
            }
            else if(typeIdentification == SourceDb.SqlServer.ToString())
            {
                dataSourceType = SourceDb.SqlServer;
            }
            else if(typeIdentification == SourceDb.Mysql.ToString())
            {
                dataSourceType = SourceDb.Mysql;
            }
            else if(typeIdentification == SourceDb.OleUniversal.ToString())
            {
                dataSourceType = SourceDb.OleUniversal;
            }
            else if(typeIdentification == SourceDb.Odbc.ToString())
            {
                dataSourceType = SourceDb.Odbc;
            }
            else if(typeIdentification == SourceDb.JSON.ToString())
            {
                dataSourceType = SourceDb.JSON;
            }

            return dataSourceType;
        }

        //! \brief Returns <a href="../Main/Data_sources_and_merge_parameters_reference.htm">supported database type </a> for given database file
        public static SourceDb GetDbTypeFromFileName(string fileName)
        {
            // Any extension not listed below, including none at all, gives OleUniversal.
            SourceDb dataSourceType = SourceDb.OleUniversal;
            
            // Lowercased and without its dot, so "Data.XLSX" gives "xlsx" and maps to Excel2007. A
            // null name makes Path.GetExtension return null, and ToLower then throws.
            string ext = Path.GetExtension(fileName).ToLower().TrimStart('.');

            if(ext == "xls")
            {
                dataSourceType = SourceDb.Excel;
            }
            else if (ext == "xlsx")
            {
                dataSourceType = SourceDb.Excel2007;
            }
            else if (ext == "mdb")
            {
                dataSourceType = SourceDb.Access;
            }
            else if (ext == "accdb")
            {
                dataSourceType = SourceDb.Access2007;
            }
            else if (ext == "dbf")
            {
                dataSourceType = SourceDb.DBase;
            }
            else if (ext == "txt")
            {
                // Only ".txt" is treated as delimited text; a ".csv" extension falls through to
                // OleUniversal.
                dataSourceType = SourceDb.CSV;
            } 
            else if (ext == "prn")
            {
                dataSourceType = SourceDb.FixedWidthTextFile;
            }
            else if (ext == "json")
            {
                dataSourceType = SourceDb.JSON;
            }
            return dataSourceType;
        }

        /// <summary>
        /// Create appropriate IReader e.g. Excel, Text... depending on file extension
        /// </summary>
        /// <param name="fileName">file name</param>
        /// <returns>appropriate IReader</returns>
        public static IReader GetIReaderFromFileName(string fileName)
        {
            // Stays null for OleUniversal and JSON files, which have no case here.
            IReader reader = null;
            
            SourceDb st = GetDbTypeFromFileName(fileName);
            if (st == SourceDb.Excel)
            {
                reader = new Excel(fileName);
            }
            else if(st == SourceDb.Excel2007)
            {
                reader = new Excel2007(fileName);
            }
            else if(st == SourceDb.Access)
            {
                reader = new Access(fileName, "");
            }
            else if (st == SourceDb.Access2007)
            {
                reader = new Access2007(fileName, "");
            }
            else if(st == SourceDb.DBase)
            {
                reader = new DBase(fileName);
            }
            else if(st == SourceDb.CSV)
            {
                reader = new Data.Text(fileName);
            }
            else if(st == SourceDb.FixedWidthTextFile)
            {
                reader = new FixedWidthText(fileName);
            }

            if (reader != null)
            {
                ReaderConfiguration readerConfiguration = reader.GetConfiguration();

                // The table name is the bare file name, e.g. "C:\\in\\clients.txt" gives a Text
                // reader with table "clients". The configuration is handed back through
                // SetConfiguration.
                readerConfiguration.TableName = Path.GetFileNameWithoutExtension(fileName);

                reader.SetConfiguration(readerConfiguration);
            }
            
            return reader;
        }

        //! \brief Creates IReader instance by specifying reader configuration
        public static IReader CreateReader(ReaderConfiguration readerConfiguration)
        {
            // The configuration's type string picks the reader, so a string the helper does not
            // recognise gives an Excel reader.
            IReader reader = CreateReader(readerConfiguration.DataSourceTypeDescription);
            
            if (reader != null)
            {
                reader.SetConfiguration(readerConfiguration);
            }

            return reader;
        }

        /// <summary>
        /// Creates IReader instance by specifying data source identification string, string obtained from TypeIdentification property
        /// </summary>
        /// <param name="dataSourceType">database data source identification</param>
        /// <returns>reader instance</returns>
        public static IReader CreateReader(string dataSourceType)
        {
            // An unknown string does not give null here, because the lookup falls back to Excel.
            return CreateReader( GetDbTypeFromTypeIdentification(dataSourceType) );
        }

        /// <summary>
        /// Creates IReader instance by specifying data source type. See <a href="../Main/Data_sources_and_merge_parameters_reference.htm">Supported database types </a> for supported data source types
        /// </summary>
        /// <param name="dataSourceType">database data source type</param>
        /// <returns>reader instance</returns>
        public static IReader CreateReader(SourceDb dataSourceType)
        {
            IReader reader = null;

            // Mysql, OleUniversal, Odbc and JSON have no case, so they return null.
            switch(dataSourceType)
            {
                case SourceDb.Excel:
                    reader = new Excel();
                    break;
                case SourceDb.Excel2007:
                    reader = new Excel2007();
                    break;
                case SourceDb.Access:      
                    reader = new Access();
                    break;
                case SourceDb.Access2007:
                    reader = new Access2007();
                    break;
                case SourceDb.DBase:       
                    reader = new DBase();
                    break;
                case SourceDb.CSV:        
                    reader = new Data.Text();
                    break;                
                case SourceDb.FixedWidthTextFile:
                    reader = new Data.FixedWidthText();
                    break;                
                case SourceDb.SqlServer:
                    reader = new SqlDbHelper();
                    break;
            }

            return reader;
        }

        #endregion
    }
}
