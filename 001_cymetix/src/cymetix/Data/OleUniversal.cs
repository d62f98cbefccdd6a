/*
 * Lets the user build an OLE DB connection string through the COM data-link prompt. The result is
 * kept in the inherited OleDbConnectionStringBuilder, from which OleDbHelper builds connections.
 * The other constructors start from an empty or a given connection string.
 */
using System;
using ADODB;

using MSDASC;
using System.Windows.Forms;
using System.Data.OleDb;
using DevExpress.XtraEditors;
using System.Runtime.InteropServices;

namespace cymetix.Data
{
    public class OleUniversal : OleDbHelper, IGardeLioReader, ISimpleReader, IFields
    {
        private readonly int hwnd;

        /// <summary>
        /// Stores the window handle but creates no builder of its own.
        /// </summary>
        public OleUniversal(int hwnd)
        {
            this.hwnd = hwnd;
        }
        public OleUniversal()
        {
            dbConnectionStringBuilder=new OleDbConnectionStringBuilder();
        }
        public OleUniversal(string conectionString)
        {
            dbConnectionStringBuilder = new OleDbConnectionStringBuilder(conectionString);
        }

        /// <summary>
        /// Shows the data-link prompt owned by window Hwnd. It returns true only when the prompt
        /// yields an ADODB connection, whose string then replaces the builder. An exception is
        /// shown in a message box and gives false.
        /// </summary>
        public bool GetConnectionString(int Hwnd)
        {

            DataLinks pDL = (DataLinks)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("2206CDB2-19C1-11D1-89E0-00C04FD7A829")));
            ADODB.Connection cnCon;
            
            
            try
            {
                pDL.hWnd = Hwnd;
                cnCon = pDL.PromptNew() as ADODB.Connection;
                if (cnCon != null)
                {
                    dbConnectionStringBuilder = new OleDbConnectionStringBuilder(cnCon.ConnectionString);

                    return true;
                }
            }
            catch (Exception e)
            {
                XtraMessageBox.Show(e.Message);
                
                return false;
            }
            finally
            {
                cnCon = null;
                pDL = null;
            }

            return false;

        }


        public override string TypeIdentification
        {
            get
            {
                // GetDbTypeFromTypeIdentification maps this back to SourceDb.OleUniversal, for
                // which CreateReader makes no reader.
                return BrivoRia.Core.Entities.Data.SourceDb.OleUniversal.ToString();
            }
        }

        public override string FileName
        {
            get
            {
                return "";
            }

            set
            {
                
            }
        }

    }
}
