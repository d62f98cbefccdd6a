/*
 * Shows a modal dialog where the user picks a database object from a grid of schema, name and type
 * rows, or types a custom SQL select instead. The constructor binds the grid to the given table
 * and reads the reader's configuration. If that configuration has a select command, the custom SQL
 * tab opens first; otherwise the row matching the configured schema and table is focused. The OK
 * button and a grid double-click both go through setDataSource. It settles the choice, writes it
 * into the reader when that reader is a DbHelper, and closes the dialog with OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using BrivoRia.Data;
using ProductMatch.Common.UI;
using DevExpress.XtraEditors;

namespace BrivoRia.Connectors
{
    public class ObjectSelector : DataMatch.OkCancelForm
    {
        /// <summary>
        /// Table bound as the grid's data source; setTable indexes it by data source row index, so
        /// it must be the same instance the grid shows.
        /// </summary>
        private DataTable objects;
        private IReader iReader;
        private string schemaName;
        private string objectName;
        private DevExpress.XtraGrid.GridControl objectsGridControl;
        private BrivoRia.Controls.GridModified.XtraGridModified objectsGridView;
        private DevExpress.XtraGrid.Columns.GridColumn schemaGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn nameGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn typeGridColumn;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl;
        private DevExpress.XtraTab.XtraTabPage selectTableXtraTabPage;
        private DevExpress.XtraTab.XtraTabPage customSqlXtraTabPage;
        private DevExpress.XtraEditors.MemoEdit sqlMemoEdit;
        private System.ComponentModel.IContainer components;
        private SimpleButton rereadSimpleButton;

        public ObjectSelector(IReader iReader, DataTable objectsTable, bool enableCustomSql)
        {
            objects = objectsTable;
            this.iReader = iReader;
            InitializeComponent();
            // Hiding the page does not clear SQL; SelectCmd is still loaded from the configuration
            // just below.
            customSqlXtraTabPage.PageVisible = enableCustomSql;
            objectsGridControl.DataSource = objectsTable;
            ReaderConfiguration configuration = iReader.GetConfiguration();
            SelectCmd = configuration.SelectCmd;
            if (string.IsNullOrEmpty(SelectCmd))
            {

                // Linear search where the first row matching both configured schema and table
                // wins; rows with a null schema or name are skipped, and -1 means no match,
                // leaving focus untouched.
                int currentRow = -1;
                for (int x = 0; x < objectsTable.Rows.Count; x++)
                {
                    DataRow row = objectsTable.Rows[x];
                    if (row["TABLE_SCHEMA"] != DBNull.Value && row["TABLE_NAME"] != DBNull.Value && (string)row["TABLE_SCHEMA"] == configuration.SchemaName && (string)row["TABLE_NAME"] == configuration.TableName)
                    {
                        currentRow = x;
                        break;
                    }
                }
                if (currentRow != -1)
                {
                    // The table row index is used directly as the row handle, and TopRowIndex
                    // scrolls the match into view.
                    objectsGridView.FocusedRowHandle = currentRow;
                    objectsGridView.TopRowIndex = currentRow;
                }
            }
            else
            {
                xtraTabControl.SelectedTabPage = customSqlXtraTabPage;
            }
        }

        public string SchemaName
        {
            get { return schemaName; }
            set { schemaName = value; }
        }

        public string ObjectName
        {
            get { return objectName; }
            set { objectName = value; }
        }

        /// <summary>
        /// The SQL text lives only in the memo editor, so it persists across tab switches; a null
        /// edit value reads as null, while the designer starts it as an empty string.
        /// </summary>
        public string SelectCmd
        {
            get
            {
                if (sqlMemoEdit.EditValue != null)
                {
                    return sqlMemoEdit.EditValue.ToString();
                }
                else
                {
                    return null;
                }
            }
            set
            {
                sqlMemoEdit.EditValue = value;
            }
        }

        public bool IsCustomSql
        {
            get
            {
                // Any non-empty text counts, including text made only of spaces.
                return !string.IsNullOrEmpty(SelectCmd);
            }
        }

        private void setTable()
        {
            // Int32.MinValue is the grid's handle for no focused row, so nothing changes and the
            // previous schema and object names are kept.
            if (objectsGridView.FocusedRowHandle != Int32.MinValue)
            {
                // Maps the view's row handle to the underlying table row so sorting or filtering
                // in the grid still reads the right record; out-of-range results are ignored.
                int rowIndex = objectsGridView.GetDataSourceRowIndex(objectsGridView.FocusedRowHandle);
                if (rowIndex >= 0 && rowIndex < objects.Rows.Count)
                {
                    object schema = objects.Rows[rowIndex]["TABLE_SCHEMA"];
                    object name = objects.Rows[rowIndex]["TABLE_NAME"];
                    // Null cells become empty strings rather than null.
                    schemaName = schema != DBNull.Value ? (string)schema : "";
                    objectName = name != DBNull.Value ? (string)name : "";
                }
            }
        }

        private void setDataSource()
        {
            // On the SQL tab no row is read, so the schema and object names keep whatever they
            // held before.
            if (xtraTabControl.SelectedTabPage == selectTableXtraTabPage)
            {
                // Answering No keeps the SQL, and it is passed on together with the chosen table.
                if (IsCustomSql && XtraMessageBox.Show("You have defined a custom SQL. Do you want to use a single table instead?\n\n", "Warning", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    this.SelectCmd = "";
                }
                setTable();
            }

            // Readers of any other type get nothing written; callers must read the public
            // properties instead.
            if (this.iReader is DbHelper)
            {
                (this.iReader as DbHelper).SchemaName = this.schemaName;
                (this.iReader as DbHelper).TableName = this.objectName;
                (this.iReader as DbHelper).SelectCmd = this.SelectCmd;
            }
            
            // Setting DialogResult closes the modal dialog, which the double-click path needs
            // because it has no button result.
            this.DialogResult = DialogResult.OK;
            Application.DoEvents();
        }

        private void okSimpleButton_Click(object sender, EventArgs e)
        {
            setDataSource();            
        }

        private void objectsGridView_DoubleClick(object sender, EventArgs e)
        {
            setDataSource();
        }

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ObjectSelector));
            this.objectsGridControl = new DevExpress.XtraGrid.GridControl();
            this.objectsGridView = new BrivoRia.Controls.GridModified.XtraGridModified();
            this.schemaGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.nameGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.typeGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.xtraTabControl = new DevExpress.XtraTab.XtraTabControl();
            this.selectTableXtraTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.customSqlXtraTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.sqlMemoEdit = new DevExpress.XtraEditors.MemoEdit();
            this.rereadSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.okCancelPanelControl)).BeginInit();
            this.okCancelPanelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.objectsGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.objectsGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl)).BeginInit();
            this.xtraTabControl.SuspendLayout();
            this.selectTableXtraTabPage.SuspendLayout();
            this.customSqlXtraTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sqlMemoEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // cancelSimpleButton
            // 
            this.cancelSimpleButton.Location = new System.Drawing.Point(462, 6);
            // 
            // ok_SimpleButton
            // 
            this.ok_SimpleButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ok_SimpleButton.Location = new System.Drawing.Point(381, 6);
            this.ok_SimpleButton.Click += new System.EventHandler(this.okSimpleButton_Click);
            // 
            // okCancelPanelControl
            // 
            this.okCancelPanelControl.Controls.Add(this.rereadSimpleButton);
            this.okCancelPanelControl.Location = new System.Drawing.Point(0, 333);
            this.okCancelPanelControl.Size = new System.Drawing.Size(549, 41);
            this.okCancelPanelControl.Controls.SetChildIndex(this.cancelSimpleButton, 0);
            this.okCancelPanelControl.Controls.SetChildIndex(this.rereadSimpleButton, 0);
            this.okCancelPanelControl.Controls.SetChildIndex(this.ok_SimpleButton, 0);
            // 
            // objectsGridControl
            // 
            this.objectsGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.objectsGridControl.Location = new System.Drawing.Point(0, 0);
            this.objectsGridControl.MainView = this.objectsGridView;
            this.objectsGridControl.Name = "objectsGridControl";
            this.objectsGridControl.Size = new System.Drawing.Size(519, 292);
            this.objectsGridControl.TabIndex = 2;
            this.objectsGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.objectsGridView});
            // 
            // objectsGridView
            // 
            this.objectsGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.schemaGridColumn,
            this.nameGridColumn,
            this.typeGridColumn});
            this.objectsGridView.GridControl = this.objectsGridControl;
            this.objectsGridView.Name = "objectsGridView";
            this.objectsGridView.OptionsView.ShowGroupPanel = false;
            this.objectsGridView.DoubleClick += new System.EventHandler(this.objectsGridView_DoubleClick);
            // 
            // schemaGridColumn
            // 
            this.schemaGridColumn.Caption = "Schema";
            this.schemaGridColumn.FieldName = "TABLE_SCHEMA";
            this.schemaGridColumn.Name = "schemaGridColumn";
            this.schemaGridColumn.OptionsColumn.AllowEdit = false;
            this.schemaGridColumn.OptionsColumn.AllowFocus = false;
            this.schemaGridColumn.OptionsColumn.ReadOnly = true;
            this.schemaGridColumn.Visible = true;
            this.schemaGridColumn.VisibleIndex = 0;
            // 
            // nameGridColumn
            // 
            this.nameGridColumn.Caption = "Name";
            this.nameGridColumn.FieldName = "TABLE_NAME";
            this.nameGridColumn.Name = "nameGridColumn";
            this.nameGridColumn.OptionsColumn.AllowEdit = false;
            this.nameGridColumn.OptionsColumn.AllowFocus = false;
            this.nameGridColumn.OptionsColumn.ReadOnly = true;
            this.nameGridColumn.Visible = true;
            this.nameGridColumn.VisibleIndex = 1;
            // 
            // typeGridColumn
            // 
            this.typeGridColumn.Caption = "Type";
            this.typeGridColumn.FieldName = "TABLE_TYPE";
            this.typeGridColumn.Name = "typeGridColumn";
            this.typeGridColumn.OptionsColumn.AllowEdit = false;
            this.typeGridColumn.OptionsColumn.AllowFocus = false;
            this.typeGridColumn.OptionsColumn.ReadOnly = true;
            this.typeGridColumn.Visible = true;
            this.typeGridColumn.VisibleIndex = 2;
            // 
            // xtraTabControl
            // 
            this.xtraTabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.xtraTabControl.Location = new System.Drawing.Point(12, 12);
            this.xtraTabControl.Margin = new System.Windows.Forms.Padding(5, 3, 3, 3);
            this.xtraTabControl.Name = "xtraTabControl";
            this.xtraTabControl.SelectedTabPage = this.selectTableXtraTabPage;
            this.xtraTabControl.Size = new System.Drawing.Size(526, 321);
            this.xtraTabControl.TabIndex = 3;
            this.xtraTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.selectTableXtraTabPage,
            this.customSqlXtraTabPage});
            // 
            // selectTableXtraTabPage
            // 
            this.selectTableXtraTabPage.Controls.Add(this.objectsGridControl);
            this.selectTableXtraTabPage.Name = "selectTableXtraTabPage";
            this.selectTableXtraTabPage.Size = new System.Drawing.Size(519, 292);
            this.selectTableXtraTabPage.Text = "Select table";
            // 
            // customSqlXtraTabPage
            // 
            this.customSqlXtraTabPage.Controls.Add(this.sqlMemoEdit);
            this.customSqlXtraTabPage.Name = "customSqlXtraTabPage";
            this.customSqlXtraTabPage.Size = new System.Drawing.Size(503, 300);
            this.customSqlXtraTabPage.Text = "Define custom SQL";
            // 
            // sqlMemoEdit
            // 
            this.sqlMemoEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sqlMemoEdit.EditValue = "";
            this.sqlMemoEdit.Location = new System.Drawing.Point(0, 0);
            this.sqlMemoEdit.Name = "sqlMemoEdit";
            this.sqlMemoEdit.Size = new System.Drawing.Size(503, 300);
            this.sqlMemoEdit.TabIndex = 0;
            // 
            // rereadSimpleButton
            // 
            this.rereadSimpleButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.rereadSimpleButton.Location = new System.Drawing.Point(244, 6);
            this.rereadSimpleButton.Name = "rereadSimpleButton";
            this.rereadSimpleButton.Size = new System.Drawing.Size(102, 23);
            this.rereadSimpleButton.TabIndex = 12;
            this.rereadSimpleButton.Text = "Re-read columns";
            // 
            // ObjectSelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(549, 374);
            this.Controls.Add(this.xtraTabControl);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ObjectSelector";
            this.Text = "Select Data Table (Table, Worksheet, etc)";
            this.Controls.SetChildIndex(this.okCancelPanelControl, 0);
            this.Controls.SetChildIndex(this.xtraTabControl, 0);
            ((System.ComponentModel.ISupportInitialize)(this.okCancelPanelControl)).EndInit();
            this.okCancelPanelControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.objectsGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.objectsGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl)).EndInit();
            this.xtraTabControl.ResumeLayout(false);
            this.selectTableXtraTabPage.ResumeLayout(false);
            this.customSqlXtraTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sqlMemoEdit.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
