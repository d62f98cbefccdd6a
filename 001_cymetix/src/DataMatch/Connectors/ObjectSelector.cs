/*
 * Dialog that lets the user pick a table from a grid of schema, name and type rows or type custom
 * SQL, then passes the choice to the reader. The constructor binds the given DataTable and
 * restores the earlier choice from the reader's configuration: a saved select command opens the
 * custom SQL tab, otherwise the row matching the saved schema and table gets focus. OK or a
 * double-click on the grid runs setDataSource, which reads the focused row when the table tab is
 * active and, for a DbHelper reader, writes schema, table name and select command into it. The SQL
 * memo editor is the shared state behind SelectCmd and IsCustomSql.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using cymetix.Data;
using cymetix.GridModified;

namespace DataMatch.Connectors
{
  public class ObjectSelector : OkCancelForm
  {
    private DataTable objects;
    private IGardeLioReader iGardeLioReader;
    private string schemaName;
    private string objectName;
    private System.ComponentModel.IContainer components;
    private DevExpress.XtraGrid.GridControl objectsGridControl;
    private XtraGridModified objectsGridView;
    private GridColumn schemaGridColumn;
    private GridColumn nameGridColumn;
    private GridColumn typeGridColumn;
    private DevExpress.XtraTab.XtraTabControl xtraTabControl;
    private DevExpress.XtraTab.XtraTabPage selectTableXtraTabPage;
    private DevExpress.XtraTab.XtraTabPage customSqlXtraTabPage;
    private MemoEdit sqlMemoEdit;
    private SimpleButton rereadSimpleButton;
    private DevExpress.XtraEditors.PanelControl panelControl1;
    private CheckEdit checkEditAutoTypeAfterLoading;
    private DevExpress.XtraEditors.PanelControl panelControl2;
    private DevExpress.XtraEditors.TextEdit dataSourceNameTextEdit;
    private DevExpress.XtraEditors.LabelControl labelControl1;


    public ObjectSelector(IGardeLioReader iGardeLioReader, DataTable objectsTable,bool enableCustomSql)
    {
      this.objects = objectsTable;
      this.iGardeLioReader = iGardeLioReader;
      InitializeComponent();

      // Hides the custom SQL tab when the caller does not allow it; the memo editor can still be
      // filled from configuration.
      this.customSqlXtraTabPage.PageVisible=enableCustomSql;

      objectsGridControl.DataSource = objectsTable;

      // check to see if there is a defualt selected object from the configuration file
      ReaderConfiguration cnf = iGardeLioReader.GetConfiguration();
      // Must follow InitializeComponent, because the setter writes into the memo editor created
      // there, which pre-fills the SQL text.
      SelectCmd = cnf.SelectCmd;
      if (string.IsNullOrEmpty(this.SelectCmd))
      {
        int foundRowIndex = -1; // not found
        for (int i = 0; i < objectsTable.Rows.Count; i++)
        {
          DataRow row = objectsTable.Rows[i];
          // Rows with a null schema or name are skipped, and matching is exact, case-sensitive
          // equality, so the first row with both equal wins.
          if (row["TABLE_SCHEMA"] != DBNull.Value && row["TABLE_NAME"] != DBNull.Value && (string)row["TABLE_SCHEMA"] == cnf.SchemaName && (string)row["TABLE_NAME"] == cnf.TableName)
          {
            foundRowIndex = i;
            break;
          }
        }
        if (foundRowIndex != -1) // found
        {
          // The DataTable index is used directly as the row handle, so it points at the intended
          // row only while the view keeps the table's order.
          this.objectsGridView.FocusedRowHandle = foundRowIndex;
          this.objectsGridView.TopRowIndex = foundRowIndex;
        }
      }
      else
      {
        this.xtraTabControl.SelectedTabPage = this.customSqlXtraTabPage;
        this.dataSourceNameTextEdit.Text = cnf.TableName;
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

    public string SelectCmd
    {
      // The custom SQL tab edits this same value, so typing there changes IsCustomSql.
      get { return sqlMemoEdit.EditValue.ToString(); }
      set { sqlMemoEdit.EditValue = value; }
    }

    public bool IsCustomSql
    {
      get
      {
        // Only an exact empty string means table mode; whitespace-only text counts as custom SQL.
        return (this.SelectCmd != "");
      }

    }

    public bool AutoTypeAfterLoading
    {
      get
      {
        return this.checkEditAutoTypeAfterLoading.Checked;
      }
    }

    private void setTable()
    {
      // int.MinValue is the grid's invalid handle; with no focused row the earlier schema and
      // object names stay as they were.
      if (objectsGridView.FocusedRowHandle != int.MinValue)
      {
        // Converts the view handle to the DataTable index so a sorted grid still reads the row the
        // user sees.
        int index = objectsGridView.GetDataSourceRowIndex(objectsGridView.FocusedRowHandle);

        object schemaValue = objects.Rows[index]["TABLE_SCHEMA"];
        object nameValue = objects.Rows[index]["TABLE_NAME"];
        this.schemaName = (schemaValue != DBNull.Value) ? (string)schemaValue : "";
        this.objectName = (nameValue != DBNull.Value) ? (string)nameValue : "";
      }
    }

    private void setDataSource()
    {

      if (this.xtraTabControl.SelectedTabPage == this.selectTableXtraTabPage)
      {
        if (IsCustomSql)
        {
          // If the user answers No, the SQL is kept but the focused row is still read below.
          if (XtraMessageBox.Show("You have defined a custom SQL. Do you want to use a single table instead?\n\n", "Warning", MessageBoxButtons.YesNo) == DialogResult.Yes)
          {
            this.SelectCmd = "";
          }
        }
        setTable();
      }
      // Other reader types get nothing written here; callers read this form's properties instead.
      if (iGardeLioReader is DbHelper)
      {
        (iGardeLioReader as DbHelper).SchemaName = schemaName;
        (iGardeLioReader as DbHelper).TableName = objectName;
        if (this.xtraTabControl.SelectedTabPage == this.customSqlXtraTabPage)
        {
          // Example: "  Orders " is stored as "Orders"; a blank box falls back to "Custom SQL".
          string tableName = dataSourceNameTextEdit.Text.Trim();
          if (!string.IsNullOrEmpty(tableName))
          {
            (iGardeLioReader as DbHelper).TableName = tableName;
          }
          else
          {
            (iGardeLioReader as DbHelper).TableName = "Custom SQL";
          }
        }
        (iGardeLioReader as DbHelper).SelectCmd = this.SelectCmd;
      }
      // Setting DialogResult closes the modal dialog, so both OK and a double-click end it here.
      this.DialogResult = DialogResult.OK;
      Application.DoEvents();
    }

    private void okSimpleButton_Click(object sender, EventArgs e)
    {
      setDataSource();
    }

    private void objectsGridView_DoubleClick(object sender, EventArgs e)
    {
      // Double-clicking a row accepts it, the same as pressing OK.
      setDataSource();
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ObjectSelector));
      this.objectsGridControl = new DevExpress.XtraGrid.GridControl();
      this.objectsGridView = new cymetix.GridModified.XtraGridModified();
      this.schemaGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
      this.nameGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
      this.typeGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
      this.xtraTabControl = new DevExpress.XtraTab.XtraTabControl();
      this.selectTableXtraTabPage = new DevExpress.XtraTab.XtraTabPage();
      this.customSqlXtraTabPage = new DevExpress.XtraTab.XtraTabPage();
      this.sqlMemoEdit = new DevExpress.XtraEditors.MemoEdit();
      this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
      this.dataSourceNameTextEdit = new DevExpress.XtraEditors.TextEdit();
      this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
      this.rereadSimpleButton = new DevExpress.XtraEditors.SimpleButton();
      this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
      this.checkEditAutoTypeAfterLoading = new DevExpress.XtraEditors.CheckEdit();
      ((System.ComponentModel.ISupportInitialize)(this.okCancelPanelControl)).BeginInit();
      this.okCancelPanelControl.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.objectsGridControl)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.objectsGridView)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl)).BeginInit();
      this.xtraTabControl.SuspendLayout();
      this.selectTableXtraTabPage.SuspendLayout();
      this.customSqlXtraTabPage.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.sqlMemoEdit.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
      this.panelControl2.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dataSourceNameTextEdit.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
      this.panelControl1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.checkEditAutoTypeAfterLoading.Properties)).BeginInit();
      this.SuspendLayout();
      // 
      // cancelSimpleButton
      // 
      this.cancelSimpleButton.Image = ((System.Drawing.Image)(resources.GetObject("cancelSimpleButton.Image")));
      this.cancelSimpleButton.Location = new System.Drawing.Point(470, 4);
      this.cancelSimpleButton.Size = new System.Drawing.Size(75, 33);
      // 
      // ok_SimpleButton
      // 
      this.ok_SimpleButton.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.ok_SimpleButton.Image = ((System.Drawing.Image)(resources.GetObject("ok_SimpleButton.Image")));
      this.ok_SimpleButton.Location = new System.Drawing.Point(248, 4);
      this.ok_SimpleButton.Size = new System.Drawing.Size(75, 33);
      this.ok_SimpleButton.Click += new System.EventHandler(this.okSimpleButton_Click);
      // 
      // okCancelPanelControl
      // 
      this.okCancelPanelControl.Controls.Add(this.rereadSimpleButton);
      this.okCancelPanelControl.Location = new System.Drawing.Point(0, 329);
      this.okCancelPanelControl.Size = new System.Drawing.Size(510, 41);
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
      this.objectsGridControl.Size = new System.Drawing.Size(504, 267);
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
      this.objectsGridView.GridSelectionControl = null;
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
      this.xtraTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
      this.xtraTabControl.Location = new System.Drawing.Point(0, 34);
      this.xtraTabControl.Name = "xtraTabControl";
      this.xtraTabControl.SelectedTabPage = this.selectTableXtraTabPage;
      this.xtraTabControl.Size = new System.Drawing.Size(510, 295);
      this.xtraTabControl.TabIndex = 3;
      this.xtraTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.selectTableXtraTabPage,
            this.customSqlXtraTabPage});
      // 
      // selectTableXtraTabPage
      // 
      this.selectTableXtraTabPage.Controls.Add(this.objectsGridControl);
      this.selectTableXtraTabPage.Name = "selectTableXtraTabPage";
      this.selectTableXtraTabPage.Size = new System.Drawing.Size(504, 267);
      this.selectTableXtraTabPage.Text = "Select table";
      // 
      // customSqlXtraTabPage
      // 
      this.customSqlXtraTabPage.Controls.Add(this.sqlMemoEdit);
      this.customSqlXtraTabPage.Controls.Add(this.panelControl2);
      this.customSqlXtraTabPage.Name = "customSqlXtraTabPage";
      this.customSqlXtraTabPage.Size = new System.Drawing.Size(504, 267);
      this.customSqlXtraTabPage.Text = "Define custom SQL";
      // 
      // sqlMemoEdit
      // 
      this.sqlMemoEdit.Dock = System.Windows.Forms.DockStyle.Fill;
      this.sqlMemoEdit.EditValue = "";
      this.sqlMemoEdit.Location = new System.Drawing.Point(0, 31);
      this.sqlMemoEdit.Name = "sqlMemoEdit";
      this.sqlMemoEdit.Size = new System.Drawing.Size(504, 236);
      this.sqlMemoEdit.TabIndex = 0;
      // 
      // panelControl2
      // 
      this.panelControl2.Controls.Add(this.dataSourceNameTextEdit);
      this.panelControl2.Controls.Add(this.labelControl1);
      this.panelControl2.Dock = System.Windows.Forms.DockStyle.Top;
      this.panelControl2.Location = new System.Drawing.Point(0, 0);
      this.panelControl2.Name = "panelControl2";
      this.panelControl2.Size = new System.Drawing.Size(504, 31);
      this.panelControl2.TabIndex = 1;
      // 
      // dataSourceNameTextEdit
      // 
      this.dataSourceNameTextEdit.EditValue = "Custom SQL";
      this.dataSourceNameTextEdit.Location = new System.Drawing.Point(157, 5);
      this.dataSourceNameTextEdit.Name = "dataSourceNameTextEdit";
      this.dataSourceNameTextEdit.Size = new System.Drawing.Size(287, 20);
      this.dataSourceNameTextEdit.TabIndex = 1;
      // 
      // labelControl1
      // 
      this.labelControl1.Location = new System.Drawing.Point(61, 9);
      this.labelControl1.Name = "labelControl1";
      this.labelControl1.Size = new System.Drawing.Size(91, 13);
      this.labelControl1.TabIndex = 0;
      this.labelControl1.Text = "Data source name:";
      // 
      // rereadSimpleButton
      // 
      this.rereadSimpleButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
      this.rereadSimpleButton.Image = ((System.Drawing.Image)(resources.GetObject("rereadSimpleButton.Image")));
      this.rereadSimpleButton.Location = new System.Drawing.Point(13, 4);
      this.rereadSimpleButton.Name = "rereadSimpleButton";
      this.rereadSimpleButton.Size = new System.Drawing.Size(136, 33);
      this.rereadSimpleButton.TabIndex = 12;
      this.rereadSimpleButton.Text = "Re-read columns";
      // 
      // panelControl1
      // 
      this.panelControl1.Controls.Add(this.checkEditAutoTypeAfterLoading);
      this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
      this.panelControl1.Location = new System.Drawing.Point(0, 0);
      this.panelControl1.Name = "panelControl1";
      this.panelControl1.Size = new System.Drawing.Size(510, 34);
      this.panelControl1.TabIndex = 4;
      this.panelControl1.Visible = false;
      // 
      // checkEditAutoTypeAfterLoading
      // 
      this.checkEditAutoTypeAfterLoading.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.checkEditAutoTypeAfterLoading.Location = new System.Drawing.Point(13, 8);
      this.checkEditAutoTypeAfterLoading.Name = "checkEditAutoTypeAfterLoading";
      this.checkEditAutoTypeAfterLoading.Properties.Caption = "Auto detect fields types";
      this.checkEditAutoTypeAfterLoading.Size = new System.Drawing.Size(485, 19);
      this.checkEditAutoTypeAfterLoading.TabIndex = 0;
      // 
      // ObjectSelector
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(510, 370);
      this.Controls.Add(this.xtraTabControl);
      this.Controls.Add(this.panelControl1);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.Name = "ObjectSelector";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Select Data Table (Table, Worksheet, etc)";
      this.Controls.SetChildIndex(this.panelControl1, 0);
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
      ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
      this.panelControl2.ResumeLayout(false);
      this.panelControl2.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dataSourceNameTextEdit.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
      this.panelControl1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.checkEditAutoTypeAfterLoading.Properties)).EndInit();
      this.ResumeLayout(false);

    }
    #endregion
  }
}
