/*
 * Builds an OLE DB reader whose connection string comes either from a caller-supplied string or
 * from the OLE DB Data Link dialog. Both paths fill the inherited connection string builder, and
 * the dialog path also creates the inherited connection from it.
 */
using System;
using System.Data.OleDb;
using log4net;
using BrivoRia.Core;
using BrivoRia.Core.Entities.Data;
using MSDASC;
using DevExpress.XtraEditors;


namespace BrivoRia.Data
{
    public class OleUniversal: OleDbHelper, IReader
    {
        private readonly int hwnd;
        public OleUniversal(int hwnd)
        {
            this.hwnd = hwnd;
        }

        public OleUniversal(string conectionString)
        {
            dbConnectionStringBuilder = new OleDbConnectionStringBuilder(conectionString);
        }

        /// <summary>
        /// Shows the Data Link dialog owned by the window handle Hwnd. It returns true only when
        /// the dialog yields a connection.
        /// </summary>
        public bool GetConnectionString(int Hwnd)
        {
            ADODB.Connection oConn = null;

            DataLinks oEnvironment = new DataLinks();

            try
            {
                ((IDataSourceLocator)oEnvironment).hWnd = Hwnd;
                oConn = (ADODB.Connection)((IDataSourceLocator)oEnvironment).PromptNew();

                if (oConn != null)
                {
                    // The chosen string replaces any earlier builder, and the new connection is
                    // built from the builder's text.
                    dbConnectionStringBuilder = new OleDbConnectionStringBuilder(oConn.ConnectionString);
                    connection = new OleDbConnection(dbConnectionStringBuilder.ToString());
                    return true;
                }
            }
            catch (Exception e)
            {
                // Any exception is shown to the user in a message box instead of being rethrown.
                XtraMessageBox.Show(e.Message);
                return false;
            }
            finally
            {
                oConn = null;
                oEnvironment = null;
            }
            // Reached when the dialog returns no connection.
            return false;
        }

        public override string TypeIdentification
        {
            get
            {
                return SourceDb.OleUniversal.ToString();
            }
        }

        public override string FileName
        {
            get
            {
                // There is no file name for this reader, so the getter returns an empty string and
                // the setter discards its value.
                return "";
            }
            set
            {
            }
        }
    }
}
