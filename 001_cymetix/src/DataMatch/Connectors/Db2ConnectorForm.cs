/*
 * Turns the server, port, database and credentials typed into the dialog into a DB2 connection
 * string. The OK handler closes the dialog only when the server and database are non-blank and a
 * trial connection opens; otherwise DialogResult stays None and the form stays open. The test
 * button runs the same trial connection without the database check.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using gardelio;
using IBM.Data.DB2;

namespace DataMatch.Connectors {
  public partial class Db2ConnectorForm : OkCancelForm {
    public Db2ConnectorForm() {
      InitializeComponent();
      serverTextEdit.Focus();
    }

    public string ServerName {
      get {
        string s = "";
        // A null EditValue yields an empty string, which checkServer treats as not selected.
        if (serverTextEdit.EditValue != null) s = ((string)(serverTextEdit.EditValue)).Trim();
        return s;
      }
    }

    public string DatabaseName {
      get {
        string s = "";
        if (databaseTextEdit.EditValue != null) s = ((string)(databaseTextEdit.EditValue)).Trim();
        return s;
      }
    }

    /// <summary>
    /// Unlike ServerName and DatabaseName, the editor text is returned untrimmed.
    /// </summary>
    public string UserName {
      get { return userNameTextEdit.Text; }
    }

    public string Password {
      get { return passwordTextEdit.Text; }
    }

    public uint Port {
      get {
        // uint.MaxValue marks that no port was given; blank text keeps it, while "50000" parses to
        // 50000.
        uint port = uint.MaxValue;
        string s = portTextEdit.Text.Trim();
        if (!string.IsNullOrEmpty(s)) uint.TryParse(s, out port);
        return port;
      }
    }

    public string ConnectionString {
      get {
        var builder = new DB2ConnectionStringBuilder();
        builder.Server = ServerName;
        // For example, server "host" with port 50000 becomes "host:50000".
        if (Port != uint.MaxValue) builder.Server = builder.Server + ":" + Port;
        if (!string.IsNullOrEmpty(DatabaseName)) builder.Database = DatabaseName;
        builder.PersistSecurityInfo = true;
        builder.QueryTimeout = 0;
        // The password is written only when a user name is present.
        if (!string.IsNullOrEmpty(UserName)) {
          builder.UserID = UserName;
          if (!string.IsNullOrEmpty(Password)) builder.Password = Password;
        }
        return builder.ToString();
      }
    }

    bool checkServer() {
      bool result = true;

      if (ServerName == "") {
        result = false;
        XtraMessageBox.Show("Server not selected!");
      }
      return result;
    }

    bool checkDatabase() {
      bool result = true;

      if (DatabaseName == "") {
        result = false;
        XtraMessageBox.Show("Database not selected!");
      }
      return result;
    }

    private void testConnectionSmpleButton_Click(object sender, EventArgs e) {
      if (testConnection()) XtraMessageBox.Show("Test successful!");
    }

    private void okSimpleButton_Click(object sender, EventArgs e) {
      // Resetting first leaves the dialog open when a check fails; the && chain stops at the first
      // failure, so at most one message appears.
      DialogResult = DialogResult.None;
      if (checkServer() && checkDatabase() && testConnection()) DialogResult = DialogResult.OK;
    }

    private void databaseComboBoxEdit_ButtonPressed(object sender, ButtonPressedEventArgs e) {
      populateDatabases();
    }

    bool testConnection() {
      bool result = false;
      // The connection is opened only to prove it works; any exception is shown to the user and
      // reported as false.
      if (checkServer()) {
        DB2Connection conn = new DB2Connection(this.ConnectionString);
        try {
          conn.Open();
          conn.Close();
          result = true;
        } catch (Exception e) {
          XtraMessageBox.Show("Problem:\n\n" + e.Message);
        }
      }
      return result;
    }

    void populateDatabases() {
    }
  }
}
