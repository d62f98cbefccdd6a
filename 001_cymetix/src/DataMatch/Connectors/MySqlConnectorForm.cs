/*
 * A dialog that collects the server, login, optional port and database for a MySQL connection and
 * returns them as a connection string. Each property reads the editors' current text, and
 * ConnectionString rebuilds the string from those properties every time it is read. The test
 * button, the database drop-down button and the OK button all run testConnection, which opens and
 * closes a real connection and shows any error in a message box. The database list is filled only
 * after a connection test passes, by running SHOW DATABASES. OK closes the dialog only when a
 * server and a database are set and the connection test passes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors;
using cymetix.Data;

namespace DataMatch.Connectors
{
	public class MySqlConnectorForm : OkCancelForm
	{
		private IContainer components;
		private TextEdit serverTextEdit;
		private LabelControl labelControl1;
		private TextEdit passwordTextEdit;
		private TextEdit userNameTextEdit;
		private LabelControl labelControl3;
		private LabelControl labelControl4;
		private SimpleButton testConnectionSimpleButton;
		private ComboBoxEdit databaseComboBoxEdit;
		private LabelControl labelControl2;
		private TextEdit portTextEdit;
        private LabelControl labelControl5;
		public MySqlConnectorForm()
		{
			InitializeComponent();
			serverTextEdit.Focus();
		}

		#region Properties

		/// <summary>
		/// Get the name of the selected server
		/// </summary>
		public string ServerName
		{
			get
			{
				string serverName = "";
				if (serverTextEdit.EditValue != null)
				{
					serverName = ((string)serverTextEdit.EditValue).Trim();
				}
				return serverName;
			}
		}

		/// <summary>
		/// Get the name of the selected database
		/// </summary>
		public string DatabaseName
		{
			get
			{
				string databaseName = "";
				// The check is on SelectedItem, so text typed into the combo without picking an
				// item gives an empty name, which checkDatabase rejects.
				if (databaseComboBoxEdit.SelectedItem != null)
				{
					databaseName = ((string)databaseComboBoxEdit.EditValue).Trim();
				}
				return databaseName;
			}
		}

		/// <summary>
		/// Get the user name for logging into the database engine
		/// </summary>
		public string UserName
		{
			get { return userNameTextEdit.Text; }
		}

		/// <summary>
		/// Get the password for logging into the database engine
		/// </summary>
		public string Password
		{
			get { return passwordTextEdit.Text; }
		}

        /// <summary>
        /// Gives the port typed by the user, or uint.MaxValue when the box is blank or only
        /// whitespace, for example "3307" gives 3307.
        /// </summary>
        public uint Port
        {
            get
            {
                uint port = uint.MaxValue;
                string portStr = portTextEdit.Text.Trim();

                if ( !string.IsNullOrEmpty( portStr ) )
                {
                    uint.TryParse( portStr, out port );
                }

                return port;
            }
        }

		/// <summary>
		/// Built fresh from the editors on each read, so it always reflects what is typed at that
		/// moment.
		/// </summary>
		public string ConnectionString
		{
			get
			{
				MySqlConnectionStringBuilder builder = new MySqlConnectionStringBuilder();
				builder.Server = ServerName;
				builder.Database = DatabaseName;
				// Keeps the password in the connection's ConnectionString after the connection is
				// opened.
				builder.PersistSecurityInfo = true;
				builder.UserID = UserName;
				builder.Password = Password;

                // uint.MaxValue marks a blank port box, and in that case the builder keeps its
                // default port.
                if ( Port != uint.MaxValue )
                {
                    builder.Port = Port;
                }

				return builder.ToString();
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Does validation for a server name.
		/// </summary>
		private bool checkServer()
		{
			bool ok = true;
			if (ServerName == "")
			{
				ok = false;
				XtraMessageBox.Show("Server not selected!");
			}
			return ok;
		}

		/// <summary>
		/// Does validation for a database name.
		/// </summary>
		private bool checkDatabase()
		{
			bool ok = true;
			if (DatabaseName == "")
			{
				ok = false;
				XtraMessageBox.Show("Database not selected!");
			}
			return ok;
		}
		#endregion

		#region Events
		private void testConnectionSmpleButton_Click(object sender, EventArgs e)
		{
			if (testConnection())
			{
				XtraMessageBox.Show("Test successful!");
			}
		}


		private void okSimpleButton_Click(object sender, EventArgs e)
		{
			// Resetting to None first keeps the form open when any check below fails. The &&
			// operator stops at the first failure, so only one error message is shown.
			DialogResult = System.Windows.Forms.DialogResult.None;
			if (checkServer() && checkDatabase() && testConnection())
			{
				DialogResult = System.Windows.Forms.DialogResult.OK;
			}
		}

		private void databaseComboBoxEdit_ButtonPressed(object sender, ButtonPressedEventArgs e)
		{
			populateDatabases();
		}

		/// <summary>
		/// Returns false without trying to connect when the server name is empty, and checkServer
		/// has already shown a message in that case.
		/// </summary>
		private bool testConnection()
		{
			bool ok = false;
			if (checkServer())
			{
				MySqlConnection sqlconn;
				sqlconn = new MySqlConnection(ConnectionString);
				try
				{
					sqlconn.Open();
					sqlconn.Close();
					ok = true;
				}
				catch (Exception ex)
				{
					XtraMessageBox.Show("Problem:\n\n" + ex.Message);
				}
			}
			return ok;
		}


		/// <summary>
		/// Runs after a successful test, so a failed test leaves the previous list in place. The
		/// first column of each row becomes one combo item.
		/// </summary>
		private void populateDatabases()
		{
			if (testConnection())
			{
				IGardeLioReader SourceDbReader;
				SourceDbReader = new MysqlDbHelper(ConnectionString);
				string SQLQuery = "SHOW DATABASES";
				SourceDbReader.ExecuteReader(SQLQuery, true);
				databaseComboBoxEdit.Properties.Items.Clear();
				while (SourceDbReader.Read())
				{
					databaseComboBoxEdit.Properties.Items.Add(SourceDbReader.Value(0));
				}
				databaseComboBoxEdit.ShowPopup();
			}
		}

		#endregion

		#region generated Designer code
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

		private void InitializeComponent()
		{
            this.serverTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.passwordTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.userNameTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.testConnectionSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.databaseComboBoxEdit = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.portTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.okCancelPanelControl)).BeginInit();
            this.okCancelPanelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.serverTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.passwordTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.userNameTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.databaseComboBoxEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.portTextEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // cancelSimpleButton
            // 
            this.cancelSimpleButton.Location = new System.Drawing.Point(-95, 4);
            this.cancelSimpleButton.TabStop = false;
            // 
            // ok_SimpleButton
            // 
            this.ok_SimpleButton.TabIndex = 105;
            this.ok_SimpleButton.TabStop = false;
            this.ok_SimpleButton.Click += new System.EventHandler(this.okSimpleButton_Click);
            // 
            // okCancelPanelControl
            // 
            this.okCancelPanelControl.Location = new System.Drawing.Point(0, 255);
            this.okCancelPanelControl.Size = new System.Drawing.Size(258, 36);
            // 
            // serverTextEdit
            // 
            this.serverTextEdit.Location = new System.Drawing.Point(12, 29);
            this.serverTextEdit.Name = "serverTextEdit";
            this.serverTextEdit.Size = new System.Drawing.Size(235, 20);
            this.serverTextEdit.TabIndex = 0;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(12, 10);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(65, 13);
            this.labelControl1.TabIndex = 100;
            this.labelControl1.Text = "Server name:";
            // 
            // passwordTextEdit
            // 
            this.passwordTextEdit.Location = new System.Drawing.Point(79, 89);
            this.passwordTextEdit.Name = "passwordTextEdit";
            this.passwordTextEdit.Properties.PasswordChar = '*';
            this.passwordTextEdit.Size = new System.Drawing.Size(168, 20);
            this.passwordTextEdit.TabIndex = 2;
            // 
            // userNameTextEdit
            // 
            this.userNameTextEdit.Location = new System.Drawing.Point(79, 59);
            this.userNameTextEdit.Name = "userNameTextEdit";
            this.userNameTextEdit.Size = new System.Drawing.Size(168, 20);
            this.userNameTextEdit.TabIndex = 1;
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(12, 93);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(50, 13);
            this.labelControl4.TabIndex = 101;
            this.labelControl4.Text = "Password:";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(12, 63);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(55, 13);
            this.labelControl3.TabIndex = 102;
            this.labelControl3.Text = "User name:";
            // 
            // testConnectionSimpleButton
            // 
            this.testConnectionSimpleButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.testConnectionSimpleButton.Location = new System.Drawing.Point(9, 173);
            this.testConnectionSimpleButton.Name = "testConnectionSimpleButton";
            this.testConnectionSimpleButton.Size = new System.Drawing.Size(131, 23);
            this.testConnectionSimpleButton.TabIndex = 3;
            this.testConnectionSimpleButton.Text = "Test connection";
            this.testConnectionSimpleButton.Click += new System.EventHandler(this.testConnectionSmpleButton_Click);
            // 
            // databaseComboBoxEdit
            // 
            this.databaseComboBoxEdit.Location = new System.Drawing.Point(12, 228);
            this.databaseComboBoxEdit.Name = "databaseComboBoxEdit";
            this.databaseComboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.databaseComboBoxEdit.Size = new System.Drawing.Size(235, 20);
            this.databaseComboBoxEdit.TabIndex = 4;
            this.databaseComboBoxEdit.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.databaseComboBoxEdit_ButtonPressed);
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(12, 209);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(50, 13);
            this.labelControl2.TabIndex = 103;
            this.labelControl2.Text = "Database:";
            // 
            // portTextEdit
            // 
            this.portTextEdit.Location = new System.Drawing.Point(186, 119);
            this.portTextEdit.Name = "portTextEdit";
            this.portTextEdit.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.portTextEdit.Size = new System.Drawing.Size(61, 20);
            this.portTextEdit.TabIndex = 105;
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(12, 123);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(157, 13);
            this.labelControl5.TabIndex = 101;
            this.labelControl5.Text = "Port (only specify if not default):";
            // 
            // MySqlConnectorForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(258, 291);
            this.Controls.Add(this.portTextEdit);
            this.Controls.Add(this.passwordTextEdit);
            this.Controls.Add(this.databaseComboBoxEdit);
            this.Controls.Add(this.userNameTextEdit);
            this.Controls.Add(this.testConnectionSimpleButton);
            this.Controls.Add(this.labelControl5);
            this.Controls.Add(this.labelControl4);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.serverTextEdit);
            this.Name = "MySqlConnectorForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "mysql Server ";
            this.Controls.SetChildIndex(this.okCancelPanelControl, 0);
            this.Controls.SetChildIndex(this.serverTextEdit, 0);
            this.Controls.SetChildIndex(this.labelControl1, 0);
            this.Controls.SetChildIndex(this.labelControl2, 0);
            this.Controls.SetChildIndex(this.labelControl3, 0);
            this.Controls.SetChildIndex(this.labelControl4, 0);
            this.Controls.SetChildIndex(this.labelControl5, 0);
            this.Controls.SetChildIndex(this.testConnectionSimpleButton, 0);
            this.Controls.SetChildIndex(this.userNameTextEdit, 0);
            this.Controls.SetChildIndex(this.databaseComboBoxEdit, 0);
            this.Controls.SetChildIndex(this.passwordTextEdit, 0);
            this.Controls.SetChildIndex(this.portTextEdit, 0);
            ((System.ComponentModel.ISupportInitialize)(this.okCancelPanelControl)).EndInit();
            this.okCancelPanelControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.serverTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.passwordTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.userNameTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.databaseComboBoxEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.portTextEdit.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion
	}
}
