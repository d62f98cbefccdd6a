/*
 * Exports the rows of an IContainer2CoordsMapper into the table named by a reader's configuration.
 * Export scans every record to infer each column's type and maximum length. It then builds a list
 * of uniquely named Field objects and cleans the table name. With advanced options it shows the
 * dialog and waits for the Execute button; otherwise it saves at once. saveData prepares the
 * target table, optionally runs before and after scripts inside a transaction, and inserts the
 * rows that pass OnExportCriteria. Export stores schemaName and fields, and initialize stores
 * tableExists, before saveData reads them; cancelExported is checked during both the scan and the
 * insert.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using BrivoRia.Core.Entities.Data;
using BrivoRia.Core.Licensing;
using DevExpress.XtraEditors;
using cymetix.XtraCopmonents;
using cymetix.XtraGridHelper;

namespace cymetix.Data
{
    public class AdvancedSaveDialogForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Holds the reader cast to DbHelper, or null when the reader is any other type; table
        /// preparation in advanced mode goes through it.
        /// </summary>
        private readonly DbHelper dbHelper;
        private readonly IGardeLioReader iGardeLioReader;
        private readonly IContainer2CoordsMapper mapper;
        /// <summary>
        /// Assigned only near the end of Export, so initialize and saveData must run after that
        /// point to see the chosen schema.
        /// </summary>
        private string schemaName;
        private readonly string tableName;
        /// <summary>
        /// The analysed column list, in mapper column order; saveData passes it to CreateTable and
        /// InsertValues, so its order must match the order of the values in each inserted row.
        /// </summary>
        private List<Field> fields;
        private readonly ReaderConfiguration readerConfiguration;
        /// <summary>
        /// True only when advanced options were requested and the reader is a DbHelper; it decides
        /// whether the dialog is shown and which progress bar is updated.
        /// </summary>
        private readonly bool showAdvancedOptions;
        private readonly bool withOverwriteDialog;
        private readonly SourceDb sourceDbType;
        private ScriptExecutor scriptExecutor;
        /// <summary>
        /// Set by initialize only when dbHelper reports that the target table already exists; it
        /// switches saveData between preparing an existing table and creating a new one.
        /// </summary>
        private bool tableExists;
        private bool exported;
        /// <summary>
        /// Can be set from outside through CancelExported; the scan loop checks it on every record,
        /// and the insert loop checks it whenever the progress percentage advances.
        /// </summary>
        private bool cancelExported;
        private DevExpress.XtraEditors.ProgressBarControl externalProgressBar;
        /// <summary>
        /// Called with a record index and decides whether that row is inserted; a null delegate
        /// exports every row.
        /// </summary>
        public readonly DataMatch.ExportForm.OnExportCriteriaDelegate OnExportCriteria;
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraBars.Bar topBar;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem executeBarButtonItem;
        private DevExpress.XtraEditors.GroupControl scriptsGroupControl;
        private DevExpress.XtraEditors.GroupControl tableExistsGroupControl;
        private DevExpress.XtraEditors.RadioGroup radioGroup;
        private DevExpress.XtraEditors.LabelControl cannotTruncateLabelControl;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private PredefinedScriptControl beforePredefinedScriptControl;
        private PredefinedScriptControl afterPredefinedScriptControl;
        private DevExpress.XtraEditors.ProgressBarControl localProgressBarControl;
        private DevExpress.XtraEditors.CheckEdit wrapInTransactionCheckEdit;

        /// <summary>
        /// The result parameter is passed by ref. Table name, source type and configuration are
        /// read from the reader once, here; tableName keeps the uncleaned name because Export later
        /// rewrites readerConfiguration.TableName.
        /// </summary>
        public AdvancedSaveDialogForm(bool advancedOptions, ref bool result, IGardeLioReader iGardeLioReader, bool withOverwriteDialog, DataMatch.ExportForm.OnExportCriteriaDelegate onExportCriteria, IContainer2CoordsMapper mapper, DevExpress.XtraEditors.ProgressBarControl externalProgressBar)
        {
            InitializeComponent();
            this.mapper = mapper;

            dbHelper = iGardeLioReader as DbHelper;
            this.externalProgressBar = externalProgressBar;
            // The source type chosen here drives the schema name, the script executor and the
            // error message selected later.
            sourceDbType = IReaderHelper.GetDbTypeFromTypeIdentification(iGardeLioReader.TypeIdentification);
            readerConfiguration = iGardeLioReader.GetConfiguration();
            tableName = readerConfiguration.TableName;
            showAdvancedOptions = advancedOptions && iGardeLioReader is DbHelper;
            this.withOverwriteDialog = withOverwriteDialog;
            this.iGardeLioReader = iGardeLioReader;
            OnExportCriteria = onExportCriteria;
        }

        public string BeforeScript
        {
            get { return beforePredefinedScriptControl.Script; }
            set { beforePredefinedScriptControl.Script = value; }
        }

        public string AfterScript
        {
            get { return afterPredefinedScriptControl.Script; }
            set { afterPredefinedScriptControl.Script = value; }
        }

        public ScriptExecutor ScriptExecutor
        {
            get { return scriptExecutor; }
            set { scriptExecutor = value; }
        }

        private bool TableExists
        {
            get { return tableExists; }
        }

        /// <summary>
        /// Index 0 corresponds to the first radio item, "Drop/Create Table", as built in
        /// InitializeComponent.
        /// </summary>
        private bool toDropAndCreate
        {
            get { return radioGroup.SelectedIndex == 0; }
        }

        /// <summary>
        /// Index 1 corresponds to the "Truncate Table" radio item.
        /// </summary>
        private bool toTruncate
        {
            get { return radioGroup.SelectedIndex == 1; }
        }

        /// <summary>
        /// Index 2 corresponds to the "Delete From Table" radio item.
        /// </summary>
        private bool toDelete
        {
            get { return radioGroup.SelectedIndex == 2; }
        }

        private bool wrapInTransaction
        {
            get { return wrapInTransactionCheckEdit.Checked; }
        }

        public bool Exported
        {
            get { return exported; }
        }

        public bool CancelExported
        {
            get { return cancelExported; }
            set { cancelExported = value; }
        }


        /// <summary>
        /// When the dialog is shown, progress goes to the form's own bar; otherwise it goes to the
        /// bar supplied by the caller.
        /// </summary>
        private ProgressBarControl progressBarControl
        {
            get
            {
                if (showAdvancedOptions)
                {
                    return localProgressBarControl;
                }
                else
                {
                    return externalProgressBar;
                }
            }   
        }

        /// <summary>
        /// Must run after Export has set schemaName and ScriptExecutor. The transaction box starts
        /// disabled and becomes enabled and ticked only when the executor supports transactions.
        /// The "Table Exists" options appear only when the table is found.
        /// </summary>
        private void initialize()
        {
            wrapInTransactionCheckEdit.Enabled = false;
            
            if (ScriptExecutor != null && ScriptExecutor.SupportsTransactions)
            {
                wrapInTransactionCheckEdit.Enabled = true;
                wrapInTransactionCheckEdit.Checked = true;
            }

            tableExistsGroupControl.Visible = false;
            
            if (dbHelper != null && dbHelper.TableExists(schemaName, readerConfiguration.TableName))
            {
                tableExists = true;
                tableExistsGroupControl.Visible = true;
            }
        }

        /// <summary>
        /// Compares names case-insensitively. For Excel readers, underscores are also treated as
        /// spaces, so "First_Name" matches an existing "first name". newFieldName is a local copy,
        /// so this rewrite does not reach the caller.
        /// </summary>
        private bool fieldExists(IGardeLioReader iGardeLioReader, List<Field> fields, string newFieldName)
        {
            var fieldNameExists = false;

            for (int i = 0; i < fields.Count; i++)
            {
                var oldFieldName = fields[i].Name;

                if (iGardeLioReader is Excel || iGardeLioReader is Excel2007)
                {                    
                    oldFieldName = oldFieldName.Replace('_', ' ');
                    newFieldName = newFieldName.Replace('_', ' ');
                }

                if (oldFieldName.ToLower() == newFieldName.ToLower())
                {
                    fieldNameExists = true;
                    break;
                }
            }

            return fieldNameExists;
        }

        /// <summary>
        /// Appends "2" until the name is unique and then renames newField in place. For example, a
        /// third "Name" first becomes "Name2", which is taken, and so it ends as "Name22".
        /// </summary>
        private void addNewField(IGardeLioReader iGardeLioReader, List<Field> fields, Field newField)
        {
            var newFieldName = newField.Name;

            while (fieldExists(iGardeLioReader, fields, newFieldName))
            {
                //add 2 at end of name to make the name unique 
                newFieldName += "2";                
            }

            newField.Name = newFieldName;
    
            fields.Add(newField);
        }
            
        /// <summary>
        /// Returns false only when cancelled before the dialog or save step starts. It returns true
        /// otherwise, even if saving later fails or is cancelled, so callers should check Exported
        /// for success.
        /// </summary>
        public bool Export()
        {
            // Progress bar changes are posted only when the call comes from a non-UI thread; on
            // the UI thread they are skipped.
            if (progressBarControl.InvokeRequired)
            {
                progressBarControl.BeginInvoke(new MethodInvoker(() =>
                {
                    progressBarControl.Properties.ProgressKind = DevExpress.XtraEditors.Controls.ProgressKind.Vertical;
                }));
            }

            if (cancelExported)
            {
                return false;
            }

            beforePredefinedScriptControl.DbType = sourceDbType;
            afterPredefinedScriptControl.DbType = sourceDbType;

            string schemaName;

            // ScriptExecutor is replaced only for the Access/Excel, SQL Server and MySQL cases;
            // the other source types keep whatever executor was assigned through the property.
            switch (sourceDbType)
            {
                case SourceDb.Access:
                case SourceDb.Access2007:
                case SourceDb.Excel:
                    schemaName = readerConfiguration.FileName;
                    ScriptExecutor = new ExcelScriptExecutor(dbHelper);
                    break;
                case SourceDb.Excel2007:
                case SourceDb.FixedWidthTextFile:
                    schemaName = readerConfiguration.FileName;
                    break;
                case SourceDb.OleUniversal:
                    schemaName = "";
                    break;
                case SourceDb.SqlServer:
                    schemaName = "dbo";
                    ScriptExecutor = new SqlServerScriptExecutor(dbHelper);
                    break;
                case SourceDb.Mysql:
                    schemaName = ((MysqlDbHelper)iGardeLioReader).SchemaName;
                    ScriptExecutor = new MySqlScriptExecutor(dbHelper);
                    break;
                case SourceDb.DB2:
                    schemaName = ((Db2Helper)iGardeLioReader).SchemaName;
                    break;
                case SourceDb.Odbc:
                    schemaName = "";
                    break;
                default :
                    schemaName = "";
                    break;
            }


            /* Analyze columns */
            var fields = new List<Field>();
            
            var tempFields = new List<Field>();
            // One placeholder per column; a DBNull type marks "no value seen yet", and MaxLength
            // starts at 1 so that a column of empty strings still gets length 1.
            for (int c = 0; c < mapper.ColumnCount; ++c)
            {
                var fld = new Field();
                fld.Name = mapper.GetColumnName(c);
                fld.Ordinal = c;
                fld.Type = typeof(DBNull);
                fld.MaxLength = 1;
                tempFields.Add(fld);
            }

            var preparationPercent = 0;

            GridViewFilteredExport mtCont = null;

            if (mapper is GridViewFilteredExport)
            {
                mtCont = mapper as GridViewFilteredExport;                
            }

            // If RecordCount is zero, the loop does not run, so the percentage division is never
            // reached.
            for (int r = 0; r < mapper.RecordCount; ++r)  //Scan all records for columns length and data types 
            {
                if (cancelExported)
                {
                    return false;
                }                

                // Integer percentage of the rows scanned so far; for example, r = 5 of 250 records
                // gives 2.
                var currPercent = r * 100 / mapper.RecordCount;

                if (currPercent > preparationPercent)
                {
                    preparationPercent = currPercent;                    

                    if (progressBarControl.InvokeRequired)
                    {
                        progressBarControl.BeginInvoke(new MethodInvoker(() =>
                        {
                            progressBarControl.Position = preparationPercent;
                        }));
                    }
                    
                    Cursor.Current = Cursors.WaitCursor;
                }

                var actrow = -1;

                // For a filtered grid view, the visible row is mapped to its data-source row; rows
                // that map to Int32.MinValue are skipped and do not affect the inferred types.
                if (mapper is GridViewFilteredExport)
                {
                    actrow = mtCont.GetDataSourceRowIndex(r);

                    if (actrow == Int32.MinValue)
                    {
                        continue;
                    }
                }

                for (int c = 0; c < mapper.ColumnCount; ++c) //Scan each column 
                {
                    object o;

                    if (mapper is GridViewFilteredExport)
                    {
                        // Reads directly from the grid's VirtualListDynamic source using the
                        // mapped row index, not through mapper.GetData.
                        o = (mtCont.GridControl.DataSource as VirtualListDynamic).GetRowValue(actrow, c);
                    }
                    else
                    {
                        o = mapper.GetData(r, c);
                    }
                    
                    // Nulls and DBNull leave a column unchanged. Each non-null value overwrites
                    // Type, so the type of the last non-null value wins. MaxLength grows only for
                    // strings and byte arrays; other values count as size 0.
                    if (o != DBNull.Value && o != null)
                    {
                        var f = tempFields[c];
                        f.Type = o.GetType();
                        var size = 0;

                        if (o is string) size = (o as string).Length;
                        else if (o is byte[]) size = (o as byte[]).Length;

                        if (size > f.MaxLength)
                        {
                            f.MaxLength = size;
                        }
                    }
                }
            }

            if (progressBarControl.InvokeRequired)
            {
                progressBarControl.BeginInvoke(new MethodInvoker(() =>
                {
                    progressBarControl.Properties.ProgressKind = DevExpress.XtraEditors.Controls.ProgressKind.Horizontal;
                }));
            }

            if (cancelExported)
            {
                return false;
            }

            // Columns that never held a value become strings of length 1; every column is then
            // added with a unique name.
            for (int c = 0; c < mapper.ColumnCount; ++c)
            {
                var f = tempFields[c];
                
                if (f.Type == typeof (DBNull))
                {
                    f.Type = typeof (string);
                    f.MaxLength = 1;
                }

                addNewField(iGardeLioReader, fields, f);
            }
            /* End Analyze columns */
            
            this.schemaName = schemaName;
            // The shared state is stored here, after a scan that was not cancelled, so that
            // initialize and saveData can read it.
            this.fields = fields;
            // CreateTable, InsertValues and the dbHelper calls all use this cleaned name.
            readerConfiguration.TableName = DataMatch.ExportForm.RemoveNonStandardCharsFromTableName(readerConfiguration.TableName);

            // initialize reads the just-stored schemaName and the freshly chosen ScriptExecutor.
            // The reader is then disconnected because saveData connects again on its own.
            initialize();
            iGardeLioReader.Disconnect();

            // ShowDialog blocks, and no data is written until the Execute button runs saveData;
            // the direct path saves immediately and then disposes a FixedWidthFile reader.
            if (showAdvancedOptions)
            {
                ShowDialog();
            }
            else
            {                                    
                saveData();                
                
                if (iGardeLioReader is cymetix.Data.FixedWidth.FixedWidthFile)
                {
                    ((iGardeLioReader as cymetix.Data.FixedWidth.FixedWidthFile)).Dispose();
                }
            }

            return true;
        }

        /// <summary>
        /// Under a limited trial, it only shows a warning and writes nothing.
        /// </summary>
        private void saveData()
        {
            if (Registration.LimitedTrial)
            {
                XtraMessageBox.Show("This trial extension does not allow to export data. Please buy a full license key if you want to export.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                
                return;
            }
            
            try
            {
                bool result;
                
                // In advanced mode, the order is: connect the executor, optionally begin a
                // transaction, run the before script, then prepare the table. This means a later
                // rollback also covers the before script and the table preparation.
                if (showAdvancedOptions)
                {
                    ScriptExecutor.Connect();

                    if (wrapInTransaction)
                    {
                        ScriptExecutor.BeginTransaction();
                    }

                    ScriptExecutor.ExecuteCmd(BeforeScript);

                    // An existing table is truncated, recreated or cleared according to the radio
                    // choice; a missing table is created. CreateTable gets false for an existing
                    // table and true for a new one.
                    if (tableExists)
                    {
                        if (toTruncate)
                        {
                            dbHelper.TruncateTable(schemaName, readerConfiguration.TableName);
                        }
                        else if (toDropAndCreate)
                        {
                            dbHelper.CreateTable(schemaName, readerConfiguration.TableName, fields, false);
                        }
                        else if (toDelete)
                        {
                            dbHelper.DeleteFromTable(schemaName, readerConfiguration.TableName);
                        }
                    }
                    else
                    {
                        dbHelper.CreateTable(schemaName, readerConfiguration.TableName, fields, true);
                    }


                    result = true;
                }
                else
                {
                    // The direct path lets the reader create the table itself, passing
                    // withOverwriteDialog; a false result skips the whole insert phase.
                    iGardeLioReader.Connect();                       

                    result = iGardeLioReader.CreateTable(schemaName, readerConfiguration.TableName, fields, withOverwriteDialog);                    

                    if (iGardeLioReader is cymetix.Data.FixedWidth.FixedWidthFile)
                    {
                        var tw = (iGardeLioReader as cymetix.Data.FixedWidth.FixedWidthFile);
                        
                        // A fixed-width export also writes a header file next to the output file,
                        // with the same name and the ".ini" extension.
                        var optFilePath = Path.ChangeExtension(tw.FileName, ".ini");

                        tw.SaveHeader(optFilePath);
                    }
                }

                if (result)
                {
                    localProgressBarControl.Properties.Maximum = 100;
                    var percentFinished = 0;
                    // Registered copies export every record; otherwise the count is capped at the
                    // lesser of RecordCount and DemoRowsLimit().
                    for (var r = 0; r < (Registration.Registered ? mapper.RecordCount : Math.Min(mapper.RecordCount, Registration.DemoRowsLimit())); ++r)
                    {
                        // percentFinished rises by one each time the integer percentage passes it,
                        // instead of jumping to the current value. For example, with 50 rows, r =
                        // 1 gives 2 > 0 and sets it to 1, and r = 2 gives 4 > 1 and sets it to 2.
                        // Cancellation is checked only at these steps.
                        if ((r * 100 / mapper.RecordCount) > percentFinished)
                        {
                            
                            if (cancelExported)
                            {
                                // A cancelled export rolls back only in advanced mode with a
                                // transaction; otherwise rows already inserted stay written.
                                if (showAdvancedOptions && wrapInTransaction)
                                {
                                    ScriptExecutor.Rollback();
                                }

                                iGardeLioReader.Disconnect();
                                return;
                            }
                            
                            percentFinished++;

                            if (progressBarControl.InvokeRequired)
                            {
                                progressBarControl.BeginInvoke(new MethodInvoker(() =>
                                {
                                    progressBarControl.Position = percentFinished;
                                }));
                            }
                            
                            Cursor.Current = Cursors.WaitCursor;
                        }

                        // Values are read with mapper.GetData at record index r for every column
                        // in ordinal order, matching the fields order.
                        if (OnExportCriteria == null || OnExportCriteria(r))
                        {
                            var values = new List<object>();
                            for (var c = 0; c < mapper.ColumnCount; ++c)
                            {
                                values.Add(mapper.GetData(r, c));                                
                            }
                            
                            iGardeLioReader.InsertValues(readerConfiguration.TableName, values, fields);                                     
                        }
                    }
                    // The after script and the commit run only after every row has been inserted,
                    // so they are inside the same transaction as the inserts.
                    if (showAdvancedOptions)
                    {
                        ScriptExecutor.ExecuteCmd(AfterScript);

                        if (wrapInTransaction)
                        {
                            ScriptExecutor.Commit();
                        }
                    }
                    
                    if (progressBarControl.InvokeRequired)
                    {
                        progressBarControl.BeginInvoke(new MethodInvoker(() =>
                        {
                            progressBarControl.Position = progressBarControl.Properties.Maximum;
                        }));
                    }
                    
                    // A cancellation at this point returns before Disconnect, so Exported stays
                    // false and the form stays open.
                    if (cancelExported)
                    {
                        return;
                    }                   
                    
                    iGardeLioReader.Disconnect();

                    exported = true;
                    Close();
                }
            }
            catch (Exception ex)
            {
                // ODBC sources and non-advanced mode only show the error. In advanced mode with a
                // transaction, a rollback is attempted and any exception it throws is swallowed.
                if (sourceDbType == SourceDb.Odbc)
                {
                    XtraMessageBox.Show("The requested export is not compatible with your ODBC driver. Please select a different export option.\r\n\r\n(Problem details:\n\n" + ex.Message + ")");
                }
                else if (!showAdvancedOptions)
                {
                    XtraMessageBox.Show("Problem:\n\n" + ex.Message);
                }
                else
                {
                    // Becomes true only when Rollback returns without throwing, and it selects the
                    // "rollback issued" wording of the message.
                    var rollbackException = false;
                    if (wrapInTransaction)
                    {
                        try
                        {
                            ScriptExecutor.Rollback();
                            rollbackException = true;
                        }
                        catch
                        {
                        }
                    }

                    string msg = rollbackException ? "Problem (rollback issued):\r\n\r\n" + ex.Message : "Problem:\r\n\r\n" + ex.Message;

                    XtraMessageBox.Show(msg);
                }
            }           
        }

        /// <summary>
        /// Reachable only while the dialog is shown, which happens in advanced mode; each click
        /// runs a full save again.
        /// </summary>
        private void executeBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            saveData();                
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer-created components container, which holds the bar manager,
            // before the base form cleans up.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdvancedSaveDialogForm));
            this.scriptsGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.beforePredefinedScriptControl = new cymetix.Data.PredefinedScriptControl();
            this.afterPredefinedScriptControl = new cymetix.Data.PredefinedScriptControl();
            this.tableExistsGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.cannotTruncateLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.radioGroup = new DevExpress.XtraEditors.RadioGroup();
            this.wrapInTransactionCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.topBar = new DevExpress.XtraBars.Bar();
            this.executeBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.localProgressBarControl = new DevExpress.XtraEditors.ProgressBarControl();
            ((System.ComponentModel.ISupportInitialize)(this.scriptsGroupControl)).BeginInit();
            this.scriptsGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tableExistsGroupControl)).BeginInit();
            this.tableExistsGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wrapInTransactionCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.localProgressBarControl.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // scriptsGroupControl
            // 
            this.scriptsGroupControl.Controls.Add(this.splitContainerControl1);
            this.scriptsGroupControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scriptsGroupControl.Location = new System.Drawing.Point(0, 105);
            this.scriptsGroupControl.Name = "scriptsGroupControl";
            this.scriptsGroupControl.Size = new System.Drawing.Size(867, 524);
            this.scriptsGroupControl.TabIndex = 1;
            this.scriptsGroupControl.Text = "Scripts";
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl1.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.None;
            this.splitContainerControl1.Location = new System.Drawing.Point(2, 21);
            this.splitContainerControl1.Name = "splitContainerControl1";
            this.splitContainerControl1.Panel1.Controls.Add(this.beforePredefinedScriptControl);
            this.splitContainerControl1.Panel1.Text = "Panel1";
            this.splitContainerControl1.Panel2.Controls.Add(this.afterPredefinedScriptControl);
            this.splitContainerControl1.Panel2.Text = "Panel2";
            this.splitContainerControl1.Size = new System.Drawing.Size(863, 501);
            this.splitContainerControl1.SplitterPosition = 421;
            this.splitContainerControl1.TabIndex = 0;
            this.splitContainerControl1.Text = "splitContainerControl1";
            // 
            // beforePredefinedScriptControl
            // 
            this.beforePredefinedScriptControl.Caption = "Before Script";
            this.beforePredefinedScriptControl.DbType = BrivoRia.Core.Entities.Data.SourceDb.Access;
            this.beforePredefinedScriptControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.beforePredefinedScriptControl.Location = new System.Drawing.Point(0, 0);
            this.beforePredefinedScriptControl.Name = "beforePredefinedScriptControl";
            this.beforePredefinedScriptControl.Script = "";
            this.beforePredefinedScriptControl.Size = new System.Drawing.Size(421, 501);
            this.beforePredefinedScriptControl.TabIndex = 0;
            // 
            // afterPredefinedScriptControl
            // 
            this.afterPredefinedScriptControl.Caption = "After Script";
            this.afterPredefinedScriptControl.DbType = BrivoRia.Core.Entities.Data.SourceDb.Access;
            this.afterPredefinedScriptControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.afterPredefinedScriptControl.Location = new System.Drawing.Point(0, 0);
            this.afterPredefinedScriptControl.Name = "afterPredefinedScriptControl";
            this.afterPredefinedScriptControl.Script = "";
            this.afterPredefinedScriptControl.Size = new System.Drawing.Size(436, 501);
            this.afterPredefinedScriptControl.TabIndex = 0;
            // 
            // tableExistsGroupControl
            // 
            this.tableExistsGroupControl.Controls.Add(this.cannotTruncateLabelControl);
            this.tableExistsGroupControl.Controls.Add(this.radioGroup);
            this.tableExistsGroupControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableExistsGroupControl.Location = new System.Drawing.Point(0, 26);
            this.tableExistsGroupControl.Name = "tableExistsGroupControl";
            this.tableExistsGroupControl.Size = new System.Drawing.Size(867, 60);
            this.tableExistsGroupControl.TabIndex = 0;
            this.tableExistsGroupControl.Text = "Table Exists";
            // 
            // cannotTruncateLabelControl
            // 
            this.cannotTruncateLabelControl.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.cannotTruncateLabelControl.Appearance.ForeColor = System.Drawing.Color.Navy;
            this.cannotTruncateLabelControl.Location = new System.Drawing.Point(414, 31);
            this.cannotTruncateLabelControl.Name = "cannotTruncateLabelControl";
            this.cannotTruncateLabelControl.Size = new System.Drawing.Size(314, 13);
            this.cannotTruncateLabelControl.TabIndex = 1;
            this.cannotTruncateLabelControl.Text = "Truncate is disabled because table structure doesn\'t fit.";
            this.cannotTruncateLabelControl.Visible = false;
            // 
            // radioGroup
            // 
            this.radioGroup.EditValue = true;
            this.radioGroup.Location = new System.Drawing.Point(9, 23);
            this.radioGroup.Name = "radioGroup";
            this.radioGroup.Properties.Columns = 3;
            this.radioGroup.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(true, "Drop/Create Table"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(true, "Truncate Table"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(true, "Delete From Table")});
            this.radioGroup.Size = new System.Drawing.Size(388, 28);
            this.radioGroup.TabIndex = 0;
            // 
            // wrapInTransactionCheckEdit
            // 
            this.wrapInTransactionCheckEdit.Dock = System.Windows.Forms.DockStyle.Top;
            this.wrapInTransactionCheckEdit.Location = new System.Drawing.Point(0, 86);
            this.wrapInTransactionCheckEdit.Name = "wrapInTransactionCheckEdit";
            this.wrapInTransactionCheckEdit.Properties.Caption = "Wrap In Transaction";
            this.wrapInTransactionCheckEdit.Size = new System.Drawing.Size(867, 19);
            this.wrapInTransactionCheckEdit.TabIndex = 2;
            // 
            // barManager
            // 
            this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.topBar});
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.executeBarButtonItem});
            this.barManager.MaxItemId = 2;
            // 
            // topBar
            // 
            this.topBar.BarName = "topBar";
            this.topBar.DockCol = 0;
            this.topBar.DockRow = 0;
            this.topBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.topBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.executeBarButtonItem)});
            this.topBar.OptionsBar.AllowRename = true;
            this.topBar.OptionsBar.UseWholeRow = true;
            this.topBar.Text = "topBar";
            // 
            // executeBarButtonItem
            // 
            this.executeBarButtonItem.Caption = "Execute";
            this.executeBarButtonItem.Glyph = ((System.Drawing.Image)(resources.GetObject("executeBarButtonItem.Glyph")));
            this.executeBarButtonItem.Id = 0;
            this.executeBarButtonItem.Name = "executeBarButtonItem";
            this.executeBarButtonItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.executeBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.executeBarButtonItem_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(867, 26);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 647);
            this.barDockControlBottom.Size = new System.Drawing.Size(867, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 26);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 621);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(867, 26);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 621);
            // 
            // localProgressBarControl
            // 
            this.localProgressBarControl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.localProgressBarControl.Location = new System.Drawing.Point(0, 629);
            this.localProgressBarControl.Name = "localProgressBarControl";
            this.localProgressBarControl.Size = new System.Drawing.Size(867, 18);
            this.localProgressBarControl.TabIndex = 4;
            // 
            // AdvancedSaveDialogForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(867, 647);
            this.Controls.Add(this.scriptsGroupControl);
            this.Controls.Add(this.localProgressBarControl);
            this.Controls.Add(this.wrapInTransactionCheckEdit);
            this.Controls.Add(this.tableExistsGroupControl);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "AdvancedSaveDialogForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Advanced Export Options";
            ((System.ComponentModel.ISupportInitialize)(this.scriptsGroupControl)).EndInit();
            this.scriptsGroupControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tableExistsGroupControl)).EndInit();
            this.tableExistsGroupControl.ResumeLayout(false);
            this.tableExistsGroupControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wrapInTransactionCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.localProgressBarControl.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
