/*
 * A dialog that gathers SQL Server connection details and turns them into a connection string
 * through the ConnectionString property. The server list comes from SqlLocator.GetServers and is
 * cached in a static array, so every instance of the form reuses it. The database list is read
 * from sys.databases, but only after a test connection succeeds. The OK handler checks the server,
 * then the database, then opens a live connection, and sets DialogResult to OK only when all three
 * pass.
 */
namespace DataMatch.Connectors
{
  using System;
  using System.Data.Common;
  using System.Data.SqlClient;
  using DevExpress.XtraEditors;
  using DevExpress.XtraEditors.Controls;
  using cymetix.SqlLib;

  public class MsSqlConnectXtraForm : OkCancelForm
  {
    /// <summary>
    /// Static, so it is shared by all instances of the form; null until the first enumeration, then
    /// kept for the life of the process.
    /// </summary>
    private static string[] servers;
    private System.ComponentModel.IContainer components;
    private ComboBoxEdit serversComboBoxEdit;
    private LabelControl labelControl1;
    private RadioGroup authenticationRadioGroup;
    private PanelControl userPanelControl;
    private TextEdit passwordTextEdit;
    private TextEdit userNameTextEdit;
    private LabelControl labelControl3;
    private LabelControl labelControl4;
    private SimpleButton testConnectionSmpleButton;
    private LabelControl enumarateProgressLabelControl;
    private ComboBoxEdit databaseComboBoxEdit;
    private LabelControl labelControl2;

    public MsSqlConnectXtraForm()
    {
      InitializeComponent();
      this.serversComboBoxEdit.Focus();
    }

    public string ServerName
    {
      get
      {
        string text = "";
        if (this.serversComboBoxEdit.EditValue != null) {
          text = ((string)this.serversComboBoxEdit.EditValue).Trim();
        }
        return text;
      }
    }

    /// <summary>
    /// Checks SelectedItem rather than EditValue, so it returns empty text unless the combo reports
    /// a selected item.
    /// </summary>
    public string DatabaseName
    {
      get
      {
        string text = "";
        if (this.databaseComboBoxEdit.SelectedItem != null) {
          text = ((string)this.databaseComboBoxEdit.EditValue).Trim();
        }
        return text;
      }
    }

    public string UserName
    {
      get
      {
        return this.userNameTextEdit.Text;
      }
    }

    public string Password
    {
      get
      {
        return this.passwordTextEdit.Text;
      }
    }

    /// <summary>
    /// Index 0 is the first radio item, "Windows authentication"; any other index means SQL Server
    /// logins.
    /// </summary>
    public bool WindowsAuthentication
    {
      get
      {
        return this.authenticationRadioGroup.SelectedIndex == 0;
      }
    }

    /// <summary>
    /// For example, server "srv", database "db" and Windows authentication build "Data
    /// Source=srv;Initial Catalog=db;Integrated Security=True". With SQL Server authentication,
    /// User ID and Password are added instead, and Persist Security Info keeps the password in the
    /// string after the connection opens.
    /// </summary>
    public string ConnectionString
    {
      get
      {
        var sqlConnectionStringBuilder = new SqlConnectionStringBuilder();
        sqlConnectionStringBuilder.DataSource = ServerName;
        sqlConnectionStringBuilder.InitialCatalog = DatabaseName;
        if (WindowsAuthentication) {
          sqlConnectionStringBuilder.IntegratedSecurity = true;
        } else {
          sqlConnectionStringBuilder.PersistSecurityInfo = true;
          sqlConnectionStringBuilder.UserID = UserName;
          sqlConnectionStringBuilder.Password = Password;
        }
        return sqlConnectionStringBuilder.ToString();
      }
    }

    private bool checkServer()
    {
      bool serverSelected = true;
      if (ServerName == "") {
        serverSelected = false;
        XtraMessageBox.Show("Server not selected!");
      }
      return serverSelected;
    }

    private bool checkDatabase()
    {
      bool databaseSelected = true;
      if (DatabaseName == "") {
        databaseSelected = false;
        XtraMessageBox.Show("Database not selected!");
      }
      return databaseSelected;
    }

    private void testConnectionSmpleButton_Click(object sender, EventArgs e)
    {
      if (testConnection()) {
        XtraMessageBox.Show("Test successful!");
      }
    }

    private void okSimpleButton_Click(object sender, EventArgs e)
    {
      // DialogResult is reset first so that OK is only set when every check passes. Because &&
      // short-circuits, the first failure stops the chain, so only one message box appears.
      DialogResult = System.Windows.Forms.DialogResult.None;
      if (checkServer() && checkDatabase() && testConnection()) {
        DialogResult = System.Windows.Forms.DialogResult.OK;
      }
    }

    private void authenticationRadioGroup_SelectedIndexChanged(object sender, EventArgs e)
    {
      // The panel starts disabled in InitializeComponent, which matches the default Windows
      // authentication choice.
      userPanelControl.Enabled = !WindowsAuthentication;
    }

    private void serversComboBoxEdit_ButtonPressed(object sender, ButtonPressedEventArgs e)
    {
      populateServers();
    }

    private void databaseComboBoxEdit_ButtonPressed(object sender, ButtonPressedEventArgs e)
    {
      populateDatabases();
    }

    /// <summary>
    /// Returns false without trying to connect when no server is entered; checkServer has already
    /// shown a message in that case.
    /// </summary>
    private bool testConnection()
    {
      bool connected = false;
      if (checkServer()) {
        using (SqlConnection sqlConnection = new SqlConnection(ConnectionString)) {
          try {
            sqlConnection.Open();
            sqlConnection.Close();
            // Clears the pool after Close, so a test connection does not leave an idle pooled
            // connection behind.
            SqlConnection.ClearPool(sqlConnection);
            connected = true;
          } catch (Exception ex) {
            XtraMessageBox.Show("Problem:\n\n" + ex.Message);
          }
        }
      }
      return connected;
    }

    private void populateServers()
    {
      // Enumeration runs only while the list is empty, so pressing the button again after a
      // successful run does not refresh it.
      if (serversComboBoxEdit.Properties.Items.Count == 0) {
        try {
          enumarateProgressLabelControl.Text = "Enumeration in progress...";
          // Lets the label repaint before the blocking enumeration call starts.
          System.Windows.Forms.Application.DoEvents();
          enumerateSqlServers();
          serversComboBoxEdit.ShowPopup();
          enumarateProgressLabelControl.Text = "Enumeration completed.";
        } catch {
          enumarateProgressLabelControl.Text = "Enumeration failed!";
        }
      }
    }

    private void populateDatabases()
    {
      // The test runs first so that a connection failure shows its message and the existing
      // database list is left unchanged.
      if (testConnection()) {
        try {
          using (SqlConnection sqlConnection = new SqlConnection(ConnectionString)) {
            sqlConnection.Open();
            var sqlCommand = new SqlCommand("SELECT name FROM sys.databases WHERE state_desc = 'ONLINE' ORDER BY name", sqlConnection);
            DbDataReader dbDataReader = sqlCommand.ExecuteReader();
            // The list is cleared only after the query has executed, so a failed query keeps the
            // old entries.
            databaseComboBoxEdit.Properties.Items.Clear();
            while (dbDataReader.Read()) {
              databaseComboBoxEdit.Properties.Items.Add(dbDataReader[0]);
            }
            sqlConnection.Close();
            SqlConnection.ClearPool(sqlConnection);
            databaseComboBoxEdit.ShowPopup();
          }
        } catch (Exception ex) {
          XtraMessageBox.Show("Problem:\n\n" + ex.Message);
        }
      }
    }

    private void enumerateSqlServers()
    {
      // Fills the static cache on first use; every later call copies the cached names into the
      // combo.
      if (servers == null) {
        servers = SqlLocator.GetServers();
      }
      serversComboBoxEdit.Properties.Items.Clear();
      string[] array = servers;
      foreach (string item in array) {
        serversComboBoxEdit.Properties.Items.Add(item);
      }
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      var resources = new System.ComponentModel.ComponentResourceManager(typeof(MsSqlConnectXtraForm));
      this.serversComboBoxEdit = new DevExpress.XtraEditors.ComboBoxEdit();
      this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
      this.authenticationRadioGroup = new DevExpress.XtraEditors.RadioGroup();
      this.userPanelControl = new DevExpress.XtraEditors.PanelControl();
      this.passwordTextEdit = new DevExpress.XtraEditors.TextEdit();
      this.userNameTextEdit = new DevExpress.XtraEditors.TextEdit();
      this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
      this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
      this.testConnectionSmpleButton = new DevExpress.XtraEditors.SimpleButton();
      this.enumarateProgressLabelControl = new DevExpress.XtraEditors.LabelControl();
      this.databaseComboBoxEdit = new DevExpress.XtraEditors.ComboBoxEdit();
      this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
      ((System.ComponentModel.ISupportInitialize)(this.okCancelPanelControl)).BeginInit();
      this.okCancelPanelControl.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.serversComboBoxEdit.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.authenticationRadioGroup.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.userPanelControl)).BeginInit();
      this.userPanelControl.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.passwordTextEdit.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.userNameTextEdit.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.databaseComboBoxEdit.Properties)).BeginInit();
      this.SuspendLayout();
      // 
      // cancelSimpleButton
      // 
      this.cancelSimpleButton.Location = new System.Drawing.Point(-399, 4);
      // 
      // ok_SimpleButton
      // 
      this.ok_SimpleButton.Click += new EventHandler(this.okSimpleButton_Click);
      // 
      // okCancelPanelControl
      // 
      this.okCancelPanelControl.Location = new System.Drawing.Point(0, 274);
      this.okCancelPanelControl.Size = new System.Drawing.Size(228, 36);
      // 
      // serversComboBoxEdit
      // 
      this.serversComboBoxEdit.Location = new System.Drawing.Point(12, 29);
      this.serversComboBoxEdit.Name = "serversComboBoxEdit";
      this.serversComboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.serversComboBoxEdit.Size = new System.Drawing.Size(208, 20);
      this.serversComboBoxEdit.TabIndex = 0;
      this.serversComboBoxEdit.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.serversComboBoxEdit_ButtonPressed);
      // 
      // labelControl1
      // 
      this.labelControl1.Location = new System.Drawing.Point(12, 10);
      this.labelControl1.Name = "labelControl1";
      this.labelControl1.Size = new System.Drawing.Size(65, 13);
      this.labelControl1.TabIndex = 1;
      this.labelControl1.Text = "Server name:";
      // 
      // authenticationRadioGroup
      // 
      this.authenticationRadioGroup.EditValue = true;
      this.authenticationRadioGroup.Location = new System.Drawing.Point(12, 83);
      this.authenticationRadioGroup.Name = "authenticationRadioGroup";
      this.authenticationRadioGroup.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(true, "Windows authentication"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(true, "SQL Server authentication")});
      this.authenticationRadioGroup.Size = new System.Drawing.Size(207, 46);
      this.authenticationRadioGroup.TabIndex = 1;
      this.authenticationRadioGroup.SelectedIndexChanged += new EventHandler(this.authenticationRadioGroup_SelectedIndexChanged);
      // 
      // userPanelControl
      // 
      this.userPanelControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.userPanelControl.Controls.Add(this.passwordTextEdit);
      this.userPanelControl.Controls.Add(this.userNameTextEdit);
      this.userPanelControl.Controls.Add(this.labelControl4);
      this.userPanelControl.Controls.Add(this.labelControl3);
      this.userPanelControl.Enabled = false;
      this.userPanelControl.Location = new System.Drawing.Point(9, 136);
      this.userPanelControl.Name = "userPanelControl";
      this.userPanelControl.Size = new System.Drawing.Size(216, 53);
      this.userPanelControl.TabIndex = 3;
      // 
      // passwordTextEdit
      // 
      this.passwordTextEdit.Location = new System.Drawing.Point(66, 30);
      this.passwordTextEdit.Name = "passwordTextEdit";
      this.passwordTextEdit.Properties.PasswordChar = '*';
      this.passwordTextEdit.Size = new System.Drawing.Size(141, 20);
      this.passwordTextEdit.TabIndex = 3;
      // 
      // userNameTextEdit
      // 
      this.userNameTextEdit.Location = new System.Drawing.Point(66, 1);
      this.userNameTextEdit.Name = "userNameTextEdit";
      this.userNameTextEdit.Size = new System.Drawing.Size(141, 20);
      this.userNameTextEdit.TabIndex = 2;
      // 
      // labelControl4
      // 
      this.labelControl4.Location = new System.Drawing.Point(5, 31);
      this.labelControl4.Name = "labelControl4";
      this.labelControl4.Size = new System.Drawing.Size(50, 13);
      this.labelControl4.TabIndex = 0;
      this.labelControl4.Text = "Password:";
      // 
      // labelControl3
      // 
      this.labelControl3.Location = new System.Drawing.Point(5, 3);
      this.labelControl3.Name = "labelControl3";
      this.labelControl3.Size = new System.Drawing.Size(55, 13);
      this.labelControl3.TabIndex = 0;
      this.labelControl3.Text = "User name:";
      // 
      // testConnectionSmpleButton
      // 
      this.testConnectionSmpleButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
      this.testConnectionSmpleButton.Image = ((System.Drawing.Image)(resources.GetObject("testConnectionSmpleButton.Image")));
      this.testConnectionSmpleButton.Location = new System.Drawing.Point(12, 243);
      this.testConnectionSmpleButton.Name = "testConnectionSmpleButton";
      this.testConnectionSmpleButton.Size = new System.Drawing.Size(131, 23);
      this.testConnectionSmpleButton.TabIndex = 5;
      this.testConnectionSmpleButton.Text = "Test connection";
      this.testConnectionSmpleButton.Click += new EventHandler(this.testConnectionSmpleButton_Click);
      // 
      // enumarateProgressLabelControl
      // 
      this.enumarateProgressLabelControl.Location = new System.Drawing.Point(15, 54);
      this.enumarateProgressLabelControl.Name = "enumarateProgressLabelControl";
      this.enumarateProgressLabelControl.Size = new System.Drawing.Size(12, 13);
      this.enumarateProgressLabelControl.TabIndex = 5;
      this.enumarateProgressLabelControl.Text = "...";
      // 
      // databaseComboBoxEdit
      // 
      this.databaseComboBoxEdit.Location = new System.Drawing.Point(12, 215);
      this.databaseComboBoxEdit.Name = "databaseComboBoxEdit";
      this.databaseComboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.databaseComboBoxEdit.Size = new System.Drawing.Size(208, 20);
      this.databaseComboBoxEdit.TabIndex = 4;
      this.databaseComboBoxEdit.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.databaseComboBoxEdit_ButtonPressed);
      // 
      // labelControl2
      // 
      this.labelControl2.Location = new System.Drawing.Point(12, 196);
      this.labelControl2.Name = "labelControl2";
      this.labelControl2.Size = new System.Drawing.Size(50, 13);
      this.labelControl2.TabIndex = 1;
      this.labelControl2.Text = "Database:";
      // 
      // MsSqlConnectXtraForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(228, 310);
      this.Controls.Add(this.databaseComboBoxEdit);
      this.Controls.Add(this.enumarateProgressLabelControl);
      this.Controls.Add(this.testConnectionSmpleButton);
      this.Controls.Add(this.userPanelControl);
      this.Controls.Add(this.authenticationRadioGroup);
      this.Controls.Add(this.labelControl2);
      this.Controls.Add(this.labelControl1);
      this.Controls.Add(this.serversComboBoxEdit);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.Name = "MsSqlConnectXtraForm";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "MS SQL Server ";
      this.Controls.SetChildIndex(this.okCancelPanelControl, 0);
      this.Controls.SetChildIndex(this.serversComboBoxEdit, 0);
      this.Controls.SetChildIndex(this.labelControl1, 0);
      this.Controls.SetChildIndex(this.labelControl2, 0);
      this.Controls.SetChildIndex(this.authenticationRadioGroup, 0);
      this.Controls.SetChildIndex(this.userPanelControl, 0);
      this.Controls.SetChildIndex(this.testConnectionSmpleButton, 0);
      this.Controls.SetChildIndex(this.enumarateProgressLabelControl, 0);
      this.Controls.SetChildIndex(this.databaseComboBoxEdit, 0);
      ((System.ComponentModel.ISupportInitialize)(this.okCancelPanelControl)).EndInit();
      this.okCancelPanelControl.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.serversComboBoxEdit.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.authenticationRadioGroup.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.userPanelControl)).EndInit();
      this.userPanelControl.ResumeLayout(false);
      this.userPanelControl.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.passwordTextEdit.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.userNameTextEdit.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.databaseComboBoxEdit.Properties)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
  }
}
