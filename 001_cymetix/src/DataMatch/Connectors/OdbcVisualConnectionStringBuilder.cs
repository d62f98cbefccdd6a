/*
 * Turns four text fields into an ODBC connection string and tests it by opening a connection when
 * OK is pressed. Every change to the DSN, driver, user or password edit rebuilds the string
 * through build and writes it into the connection memo. ConnectionString reads that memo, so a
 * hand edit of the memo stands until one of the four fields changes again.
 */
using System;
using System.Data.Odbc;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace DataMatch.Connectors
{
    /// <summary>
    /// Builds an ODBC connection string from a data source name (DSN) or a driver, with user name
    /// and password, and tests it before closing.
    /// </summary>
    public class OdbcVisualConnectionStringBuilder : OkCancelForm
    {
        private readonly TextEdit dsnTextEdit = new TextEdit();
        private readonly TextEdit driverTextEdit = new TextEdit();
        private readonly TextEdit userTextEdit = new TextEdit();
        private readonly TextEdit passwordTextEdit = new TextEdit();
        private readonly MemoEdit connectionStringMemoEdit = new MemoEdit();

        public OdbcVisualConnectionStringBuilder()
        {
            Text = "ODBC connection";
            ClientSize = new Size(498, 260);
            int y = 12;
            addRow("DSN:", dsnTextEdit, ref y);
            addRow("or Driver:", driverTextEdit, ref y);
            addRow("User:", userTextEdit, ref y);
            addRow("Password:", passwordTextEdit, ref y);
            passwordTextEdit.Properties.PasswordChar = '*';
            addRow("Connection:", connectionStringMemoEdit, ref y);
            connectionStringMemoEdit.Height = 60;
            foreach (TextEdit edit in new[] { dsnTextEdit, driverTextEdit, userTextEdit, passwordTextEdit })
            {
                edit.TextChanged += delegate { connectionStringMemoEdit.Text = build(); };
            }
            ok_SimpleButton.Click += ok_SimpleButton_Click;
        }

        private void addRow(string caption, Control editor, ref int y)
        {
            LabelControl label = new LabelControl();
            label.Text = caption;
            label.Location = new Point(12, y + 3);
            editor.Location = new Point(120, y);
            editor.Width = 360;
            Controls.Add(label);
            Controls.Add(editor);
            y += 28;
        }

        /// <summary>
        /// Empty fields are left out, so filling only DSN and User gives a string with just those
        /// two keys; Uid and Pwd are set through the indexer because the builder has no named
        /// properties for them.
        /// </summary>
        private string build()
        {
            OdbcConnectionStringBuilder builder = new OdbcConnectionStringBuilder();
            if (!string.IsNullOrEmpty(dsnTextEdit.Text)) builder.Dsn = dsnTextEdit.Text;
            if (!string.IsNullOrEmpty(driverTextEdit.Text)) builder.Driver = driverTextEdit.Text;
            if (!string.IsNullOrEmpty(userTextEdit.Text)) builder["Uid"] = userTextEdit.Text;
            if (!string.IsNullOrEmpty(passwordTextEdit.Text)) builder["Pwd"] = passwordTextEdit.Text;
            return builder.ConnectionString;
        }

        public string ConnectionString
        {
            get { return connectionStringMemoEdit.Text; }
        }

        private void ok_SimpleButton_Click(object sender, EventArgs e)
        {
            // Starting from None keeps the form open when the test fails.
            DialogResult = DialogResult.None;
            try
            {
                // The connection is opened only as a test and disposed at once; reaching the next
                // line means the string worked.
                using (OdbcConnection connection = new OdbcConnection(ConnectionString))
                {
                    connection.Open();
                }
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                // Any failure, including a malformed string, is shown to the user and the form
                // stays open for correction.
                XtraMessageBox.Show("Problem:\n\n" + ex.Message);
            }
        }
    }
}
