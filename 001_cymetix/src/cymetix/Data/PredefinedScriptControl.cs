/*
 * A WinForms control that shows an editable script and remembers the file it was last saved to.
 * Setting DbType picks a scripts folder for the database kind. When a folder is known, the save
 * dialog starts there and loadConfig reads an XML file named after the control's Name. It then
 * loads the remembered script into the editor. The save button writes the editor text to the
 * chosen file and then records that path in the XML. The XML path is built from Name at call time,
 * so Name should be set before DbType.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using BrivoRia.Core.Entities.Data;

namespace cymetix.Data
{
    public class PredefinedScriptControl : XtraUserControl
    {
        SourceDb dbType;
        string fileFieldName = "FileName";

        string initialDir;
        public string InitialDir { get { return initialDir; } }
        string lastFileUsed;
        /// <summary>
        /// Combines the scripts folder with the control's Name, so a control named scriptA uses
        /// scriptA.xml in that folder.
        /// </summary>
        private string fullPathOfConfigFile
        {
            get
            {
                return Path.Combine
                        (
                            InitialDir,
                            Name + ".xml"
                        );
            }
        }

        public string LastFileUsed { get { return lastFileUsed; } }

        /// <summary>
        /// Writing and reading both use this one-column table, so the XML written by saveConfig has
        /// the schema that loadConfig expects.
        /// </summary>
        DataTable createStorageTable()
        {
            DataTable result = new DataTable("scripts ini");
            DataColumn fileColumn = new DataColumn(fileFieldName, typeof(string), "", MappingType.Element);
            result.Columns.Add(fileColumn);
            return result;
        }

        /// <summary>
        /// Writes exactly one row holding LastFileUsed and replaces any earlier config file.
        /// </summary>
        void saveConfig()
        {
            DataTable iniTable = createStorageTable();
            DataRow newRow = iniTable.NewRow();
            newRow[fileFieldName] = LastFileUsed;
            iniTable.Rows.Add(newRow);

            iniTable.WriteXml(fullPathOfConfigFile);
        }

        void loadConfig()
        {
            if (File.Exists(fullPathOfConfigFile))
            {
                // Any failure is swallowed and the editor text is left as it was, whether the XML
                // is bad, has no rows, or names a missing script. If only the script read fails,
                // lastFileUsed still holds the path.
                try
                {
                    DataTable iniTable = createStorageTable();
                    iniTable.ReadXml(fullPathOfConfigFile);
                    // Only the first row is used.
                    lastFileUsed = (string)iniTable.Rows[0][fileFieldName];
                    scriptMemoEdit.Text = File.ReadAllText(lastFileUsed);
                }
                catch { }
            }
        }

        #region Designer Stuff

        public PredefinedScriptControl()
        {
            InitializeComponent();
        }

        public string Caption
        {
            get { return captionLabelControl.Text; }
            set { captionLabelControl.Text = value; }
        }

        public string Script
        {
            get { return scriptMemoEdit.Text; }
            set { scriptMemoEdit.Text = value; }
        }

        /// <summary>
        /// Hidden from the designer's property grid.
        /// </summary>
        [Browsable(false)]
        public SourceDb DbType
        {
            get { return dbType; }
            // For any kind other than these four, initialDir keeps its previous value, so a folder
            // chosen earlier is reused and reloaded.
            set
            {
                dbType = value;
                if (dbType == SourceDb.Mysql)
                {
                    initialDir = gardelio.App.Paths.MySqlScripts;
                }
                else if (dbType == SourceDb.SqlServer)
                {
                    initialDir = gardelio.App.Paths.SqlServerScripts;
                }
                else if (dbType == SourceDb.Excel || dbType == SourceDb.Excel2007)
                {
                    initialDir = gardelio.App.Paths.ExcelScripts;
                }
                if (!string.IsNullOrEmpty(initialDir))
                {
                    saveFileDialog.InitialDirectory = initialDir;
                    loadConfig();
                }
            }
        }

        /// <summary>
        /// The script file is written before the config, so if the write throws, the config still
        /// names the previous file.
        /// </summary>
        private void saveSimpleButton_Click(object sender, EventArgs e)
        {
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                lastFileUsed = saveFileDialog.FileName;
                File.WriteAllText(lastFileUsed, scriptMemoEdit.Text);
                saveConfig();
            }
        }
        #endregion
        #region Designer Stuff - Layout

        private IContainer components;
        private LabelControl captionLabelControl;
        private SimpleButton saveSimpleButton;
        private MemoEdit scriptMemoEdit;
        private SimpleButton loadSimpleButton;
        private OpenFileDialog openFileDialog;
        private SaveFileDialog saveFileDialog;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PredefinedScriptControl));
            captionLabelControl = new LabelControl();
            saveSimpleButton = new SimpleButton();
            scriptMemoEdit = new MemoEdit();
            loadSimpleButton = new SimpleButton();
            openFileDialog = new OpenFileDialog();
            saveFileDialog = new SaveFileDialog();
            ((ISupportInitialize)(scriptMemoEdit.Properties)).BeginInit();
            SuspendLayout();
            // 
            // captionLabelControl
            // 
            captionLabelControl.Appearance.BackColor = SystemColors.MenuHighlight;
            captionLabelControl.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            captionLabelControl.Appearance.ForeColor = Color.White;
            captionLabelControl.Appearance.Options.UseBackColor = true;
            captionLabelControl.Appearance.Options.UseFont = true;
            captionLabelControl.Appearance.Options.UseForeColor = true;
            captionLabelControl.Appearance.Options.UseTextOptions = true;
            captionLabelControl.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            captionLabelControl.AutoSizeMode = LabelAutoSizeMode.None;
            captionLabelControl.Dock = DockStyle.Top;
            captionLabelControl.Location = new Point(0, 0);
            captionLabelControl.Name = "captionLabelControl";
            captionLabelControl.Size = new Size(363, 19);
            captionLabelControl.TabIndex = 0;
            captionLabelControl.Text = "...";
            // 
            // saveSimpleButton
            // 
            saveSimpleButton.Dock = DockStyle.Top;
            saveSimpleButton.Image = (Image)resources.GetObject("saveSimpleButton.Image");
            saveSimpleButton.Location = new Point(0, 19);
            saveSimpleButton.Name = "saveSimpleButton";
            saveSimpleButton.Size = new Size(363, 23);
            saveSimpleButton.TabIndex = 1;
            saveSimpleButton.Text = "Save As Template";
            saveSimpleButton.Click += new EventHandler(saveSimpleButton_Click);
            // 
            // scriptMemoEdit
            // 
            scriptMemoEdit.Dock = DockStyle.Fill;
            scriptMemoEdit.Location = new Point(0, 65);
            scriptMemoEdit.Name = "scriptMemoEdit";
            scriptMemoEdit.Size = new Size(363, 181);
            scriptMemoEdit.TabIndex = 2;
            // 
            // loadSimpleButton
            // 
            loadSimpleButton.Dock = DockStyle.Top;
            loadSimpleButton.Image = (Image)resources.GetObject("loadSimpleButton.Image");
            loadSimpleButton.Location = new Point(0, 42);
            loadSimpleButton.Name = "loadSimpleButton";
            loadSimpleButton.Size = new Size(363, 23);
            loadSimpleButton.TabIndex = 3;
            loadSimpleButton.Text = "Load Template";
            // 
            // openFileDialog
            // 
            openFileDialog.DefaultExt = "sql";
            openFileDialog.FileName = "openFileDialog1";
            openFileDialog.Filter = "Script Files | *.sql";
            // 
            // saveFileDialog
            // 
            saveFileDialog.DefaultExt = "sql";
            saveFileDialog.Filter = "Script Files | *.sql";
            // 
            // PredefinedScriptControl
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(scriptMemoEdit);
            Controls.Add(loadSimpleButton);
            Controls.Add(saveSimpleButton);
            Controls.Add(captionLabelControl);
            Name = "PredefinedScriptControl";
            Size = new Size(363, 246);
            ((ISupportInitialize)(scriptMemoEdit.Properties)).EndInit();
            ResumeLayout(false);
        }
        #endregion
    }
}
