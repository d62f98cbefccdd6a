/*
 * Lets a user choose a SQL Server instance, an authentication mode and a database, and exposes
 * that choice as a connection string. Edits in the server box, and value changes in the database
 * box, restart a one-shot 2.5 second timer. When the timer fires on a thread-pool thread,
 * ServerChanged refreshes the enabled states on the UI thread and raises OnModified. The server
 * list is fetched from SqlLocator once and cached, while database names are read from master's
 * sys.databases using the current credentials. Creating a database runs a dialog, checks the
 * refreshed list for a duplicate name, calls DMController.CreateDataBase and then selects the new
 * database.
 */
using System;
using System.Data.SqlClient;
using System.Threading;
using System.Windows.Forms;
using BrivoRia.Core.Entities.Security;
using cymetix.SqlLib;
using DevExpress.XtraEditors.Controls;
using log4net;
using System.Reflection;

namespace BrivoRia.Options
{
    public class SQLConnectionControl : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Never raised directly: its handlers are attached to the test button's Click during Load,
        /// so only handlers subscribed before Load see clicks.
        /// </summary>
        public event EventHandler TestConnectionPressed;
        /// <summary>
        /// Raised through DoOnModified after the debounce timer fires, after a database is created,
        /// and when authentication input looks complete.
        /// </summary>
        public event EventHandler OnModified;

        /// <summary>
        /// Server names from the first successful enumeration, reused on every later enumeration.
        /// </summary>
        private string[] servers;
        /// <summary>
        /// One-shot debounce timer, replaced by a new instance on each change.
        /// </summary>
        private System.Threading.Timer serverTimer;
        /// <summary>
        /// Passed to DMController.CreateDataBase when a database is created; true unless a caller
        /// changes it.
        /// </summary>
        private bool _applyUpdatesForNewDb = true;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.LabelControl enumarateProgressLabelControl;
        private DevExpress.XtraEditors.SimpleButton testConnectionSmpleButton;
        private DevExpress.XtraEditors.PanelControl userPanelControl;
        private DevExpress.XtraEditors.TextEdit passwordTextEdit;
        private DevExpress.XtraEditors.TextEdit userNameTextEdit;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.RadioGroup authenticationRadioGroup;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.ComboBoxEdit serversComboBoxEdit;
        private DevExpress.XtraEditors.SimpleButton createNewSimpleButton;
        public DevExpress.XtraEditors.ComboBoxEdit DatabaseComboBoxEdit;

        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public SQLConnectionControl()
        {
            InitializeComponent();
        }

        public string ServerName
        {
            // A null EditValue becomes "" and the result is trimmed, so " srv " reads as "srv";
            // the cast assumes the value is a string or null.
            get { return ((string)serversComboBoxEdit.EditValue ?? string.Empty).Trim(); }
            set { serversComboBoxEdit.EditValue = value; }
        }

        public string DatabaseName
        {
            get { return ((string)DatabaseComboBoxEdit.EditValue ?? string.Empty).Trim(); }
            set { DatabaseComboBoxEdit.EditValue = value; }
        }

        public string UserName
        {
            get { return userNameTextEdit.Text; }
            set { userNameTextEdit.Text = value; }
        }

        public string Password
        {
            get { return passwordTextEdit.Text; }
            set { passwordTextEdit.Text = value; }
        }

        public bool WindowsAuthentication
        {
            // Index 0 is "Windows authentication" and index 1 is "SQL Server authentication",
            // following the item order set in InitializeComponent.
            get { return authenticationRadioGroup.SelectedIndex == 0; }
            set{ authenticationRadioGroup.SelectedIndex = (value ? 0 : 1);}
        }

        public string ConnectionString
        {
            get
            {
                var connectionStringBuilder = new SqlConnectionStringBuilder
                    {
                        DataSource = this.ServerName,
                        InitialCatalog = this.DatabaseName

                    };

                // With Windows authentication no user or password is written, so for server "srv"
                // and database "Db" the result is "Data Source=srv;Initial Catalog=Db;Integrated
                // Security=True".
                if (this.WindowsAuthentication)
                    connectionStringBuilder.IntegratedSecurity = true;
                else
                {
                    // Keeps the password in the string so the connection string can be reused
                    // after a connection has been opened.
                    connectionStringBuilder.PersistSecurityInfo = true;
                    connectionStringBuilder.UserID = this.UserName;
                    connectionStringBuilder.Password = this.Password;
                }

                return connectionStringBuilder.ToString();
            }
            set
            {
                // Parsing throws on a malformed string before any field is changed.
                var connectionStringBuilder = new SqlConnectionStringBuilder(value);
                this.WindowsAuthentication = connectionStringBuilder.IntegratedSecurity;
                // With integrated security the username and password boxes keep their previous
                // text.
                if (!this.WindowsAuthentication)
                {
                    this.UserName = connectionStringBuilder.UserID;
                    this.Password = connectionStringBuilder.Password;
                }
                // These assignments go through the editors, so their change handlers can restart
                // the debounce timer.
                this.ServerName = connectionStringBuilder.DataSource;
                this.DatabaseName = connectionStringBuilder.InitialCatalog;
            }
        }

        public bool ApplyUpdatesForNewDb
        {
            get { return _applyUpdatesForNewDb; }
            set { _applyUpdatesForNewDb = value; }
        }

        /// <summary>
        /// Read only by SetStates, where it keeps the create button disabled.
        /// </summary>
        [System.ComponentModel.Description("Do not allow create new database")]
        [System.ComponentModel.Category("Behavior")]
        public bool DisableCreateNewDatabase { get; set; }

        /// <summary>
        /// Also wired to the database box's EditValueChanged, so each change in either box pushes
        /// ServerChanged to 2.5 seconds after the last change.
        /// </summary>
        private void serversComboBoxEdit_TextChanged(object sender, EventArgs e)
        {
            StopServerTimer();
            StartServerTimer();
        }

        private void StartServerTimer()
        {
            // A period of -1 ms is Timeout.Infinite, so the callback runs once on a thread-pool
            // thread.
            this.serverTimer = new System.Threading.Timer(args =>
                {
                    ServerChanged();
                }, null, TimeSpan.FromMilliseconds(2500), TimeSpan.FromMilliseconds(-1));
        }

        private void StopServerTimer()
        {
            if (serverTimer != null)
            {
                serverTimer.Dispose();
            }
        }

        /// <summary>
        /// The timer is stopped first so it cannot fire again; Invoke waits for SetStates to
        /// finish, so states are current before OnModified is raised.
        /// </summary>
        private void ServerChanged()
        {
            StopServerTimer();
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(SetStates));
            }
            else
                SetStates();
            DoOnModified();
        }

        private void SetStates()
        {
            // The user panel is enabled only for SQL Server authentication; the database box needs
            // a non-blank server; testing needs both server and database.
            userPanelControl.Enabled = !this.WindowsAuthentication;
            DatabaseComboBoxEdit.Enabled = !string.IsNullOrWhiteSpace(this.ServerName);
            testConnectionSmpleButton.Enabled = !string.IsNullOrWhiteSpace(this.ServerName) && !string.IsNullOrWhiteSpace(this.DatabaseName);
            // Creating also requires the flag to be off and either write rights or no logged-in
            // session user.
            createNewSimpleButton.Enabled = !string.IsNullOrWhiteSpace(this.ServerName) && !DisableCreateNewDatabase && (DMController.UserHasRightsToWrite || Session.Current.User == null);
        }

        /// <summary>
        /// Selects the first item whose ToString equals text exactly, case included; without a
        /// match the selection is left unchanged.
        /// </summary>
        private void SelectItemByText(string text, DevExpress.XtraEditors.ComboBoxEdit cb)
        {
            for (int i = 0; i < cb.Properties.Items.Count; i++)
            {
                if (cb.Properties.Items[i].ToString() == text)
                {
                    cb.SelectedIndex = i;
                    return;
                }
            }
        }

        private void PopulateServers()
        {
            // Enumeration runs only while the list is empty, so later button presses just reopen
            // the list.
            if (serversComboBoxEdit.Properties.Items.Count == 0)
            {
                try
                {
                    enumarateProgressLabelControl.Text = "Enumeration in progress...";
                    // Lets the label repaint before the enumeration call blocks the UI thread.
                    Application.DoEvents();
                    EnumerateSqlServers();
                    serversComboBoxEdit.ShowPopup();
                    enumarateProgressLabelControl.Text = "Enumeration completed.";
                }
                catch
                {
                    enumarateProgressLabelControl.Text = "Enumeration failed!";
                }
            }
        }

        private void PopulateDatabases(bool showPopup = true)
        {
            try
            {
                // With showPopup true the query runs only for an empty list; false forces a
                // reload, as after a database is created.
                if (DatabaseComboBoxEdit.Properties.Items.Count == 0 || !showPopup)
                {
                    // Connects to master with the current server and credentials to list the
                    // databases.
                    using (var sqlConnection = new SqlConnection(CreateConnectionString("master").ToString()))
                    {
                        sqlConnection.Open();
                        using (var command = sqlConnection.CreateCommand())
                        {
                            command.CommandText = "SELECT name FROM sys.databases WHERE state_desc = 'ONLINE' ORDER BY name";
                            var reader = command.ExecuteReader();
                            // EndUpdate sits in finally so the list is not left locked if reading
                            // throws midway.
                            DatabaseComboBoxEdit.Properties.Items.BeginUpdate();
                            try
                            {
                                DatabaseComboBoxEdit.Properties.Items.Clear();
                                while (reader.Read())
                                {
                                    DatabaseComboBoxEdit.Properties.Items.Add(reader[0]);
                                }
                            }
                            finally
                            {
                                DatabaseComboBoxEdit.Properties.Items.EndUpdate();
                            }
                        }
                    }
                    if (showPopup) DatabaseComboBoxEdit.ShowPopup();
                }
            }
            catch (Exception ex)
            {
                // Each ". " in the message becomes a line break so long server errors wrap in the
                // box.
                DevExpress.XtraEditors.XtraMessageBox.Show("Problem:\n\n" + ex.Message.Replace(". ", ".\r\n"), "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Follows the same authentication rules as the ConnectionString getter but takes the
        /// catalog as a parameter and returns the builder.
        /// </summary>
        private SqlConnectionStringBuilder CreateConnectionString(string dbName)
        {
            var websiteSqlBuilder = new SqlConnectionStringBuilder()
            {
                DataSource = this.ServerName,
                InitialCatalog = dbName
            };
            if (WindowsAuthentication)
                websiteSqlBuilder.IntegratedSecurity = true;
            else
            {
                websiteSqlBuilder.PersistSecurityInfo = true;
                websiteSqlBuilder.UserID = UserName;
                websiteSqlBuilder.Password = Password;
            }

            return websiteSqlBuilder;
        }

        private void EnumerateSqlServers()
        {
            // If GetServers throws, servers stays null and the next enumeration retries.
            if (servers == null)
            {
                servers = SqlLocator.GetServers();
            }

            serversComboBoxEdit.Properties.Items.Clear();
            
            foreach (string dataSource in servers)
            {
                serversComboBoxEdit.Properties.Items.Add(dataSource);
            }
        }

        private void AuthenticationRadioGroupSelectedIndexChanged(object sender, EventArgs e)
        {
            SetStates();
            // Switching mode can complete the authentication input, for example Windows mode with
            // a database already chosen.
            NotifyIfAuthenticationDataEntered();
        }

        private void userNameTextEdit_Click(object sender, EventArgs e)
        {
            // Handles clicks on both the username and password boxes.
            NotifyIfAuthenticationDataEntered();
        }

        private void ServersComboBoxEditButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            PopulateServers();
        }

        private void DatabaseComboBoxEditButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            // Clearing first makes PopulateDatabases run its query on every button press.
            DatabaseComboBoxEdit.Properties.Items.Clear();
            PopulateDatabases();
        }

        private void SQLConnectionControlLoad(object sender, EventArgs e)
        {
            serversComboBoxEdit.Focus();
            // Copies the current delegate list of TestConnectionPressed onto the button's Click
            // event.
            testConnectionSmpleButton.Click += this.TestConnectionPressed;
            SetStates();
        }

        private void ServersComboBoxEdit_EditValueChanging(object sender, ChangingEventArgs e)
        {
            // Runs before the new value is committed; the debounced ServerChanged recomputes
            // states once typing pauses.
            SetStates();
        }

        private void createNewSimpleButton_Click(object sender, EventArgs e)
        {
            using (CreateDatabaseDialog createDatabaseDialog = new CreateDatabaseDialog())
            {
                createDatabaseDialog.ShowDialog();
                if (createDatabaseDialog.DialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    // The list is refreshed before the duplicate check so it reflects the server's
                    // current databases.
                    PopulateDatabases(false);                    
                    foreach (object item in DatabaseComboBoxEdit.Properties.Items)
                    {
                        // An exact, case-sensitive comparison; a name that differs only in case
                        // passes this check.
                        if ((string)item == createDatabaseDialog.DatabaseName)
                        {
                            DevExpress.XtraEditors.XtraMessageBox.Show(string.Format("Database '{0}' already exists.", createDatabaseDialog.DatabaseName), "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            return;
                        }
                    }
                    try
                    {
                        DMController.CreateDataBase(CreateConnectionString(createDatabaseDialog.DatabaseName), ApplyUpdatesForNewDb);
                        DevExpress.XtraEditors.XtraMessageBox.Show(this, "Database created successfully.", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        // Reloads so the new database is in the list, then selects it and notifies
                        // subscribers.
                        PopulateDatabases(false);
                        this.SelectItemByText(createDatabaseDialog.DatabaseName, DatabaseComboBoxEdit);
                        DoOnModified();
                    }
                    catch (Exception ex)
                    {
                        // The failure is logged and shown, and the database list is left as it
                        // was.
                        log.Error(ex);
                        DevExpress.XtraEditors.XtraMessageBox.Show(this, ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        private void DoOnModified()
        {
            // ServerChanged calls this on the server timer's thread-pool thread. Subscribers start
            // WinForms timers, which tick only on the UI thread, so the event is raised there.
            if (this.InvokeRequired)
            {
                // BeginInvoke queues the call and returns, so the timer thread does not wait for
                // subscribers.
                this.BeginInvoke(new MethodInvoker(DoOnModified));
                return;
            }
            if (this.OnModified != null)
            {
                this.OnModified(this, EventArgs.Empty);
            }
        }

        private void NotifyIfAuthenticationDataEntered()
        {
            // Notifies only once a database value is set, and either Windows authentication is
            // chosen or both username and password are non-blank.
            if (DatabaseComboBoxEdit.EditValue != null)
            {
                if (this.WindowsAuthentication || //Windows authentication and db selected
                    (!string.IsNullOrWhiteSpace(userNameTextEdit.Text) && !string.IsNullOrWhiteSpace(passwordTextEdit.Text)))//SQL authentication and username/password
                    DoOnModified();
            }
        }

        protected override void Dispose(bool disposing)
        {
            // A pending server timer must not fire on the disposed control.
            if (disposing)
            {
                StopServerTimer();
            }
            // Designer-created components are disposed only on an explicit Dispose, not during
            // finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Besides layout, this wires the handlers: the database box's EditValueChanged goes to the
        /// server text handler, and both credential boxes share one Click handler.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SQLConnectionControl));
            this.DatabaseComboBoxEdit = new DevExpress.XtraEditors.ComboBoxEdit();
            this.enumarateProgressLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.testConnectionSmpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.userPanelControl = new DevExpress.XtraEditors.PanelControl();
            this.passwordTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.userNameTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.authenticationRadioGroup = new DevExpress.XtraEditors.RadioGroup();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.serversComboBoxEdit = new DevExpress.XtraEditors.ComboBoxEdit();
            this.createNewSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.DatabaseComboBoxEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.userPanelControl)).BeginInit();
            this.userPanelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.passwordTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.userNameTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.authenticationRadioGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.serversComboBoxEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // DatabaseComboBoxEdit
            // 
            this.DatabaseComboBoxEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.DatabaseComboBoxEdit.Location = new System.Drawing.Point(9, 214);
            this.DatabaseComboBoxEdit.Name = "DatabaseComboBoxEdit";
            this.DatabaseComboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.DatabaseComboBoxEdit.Size = new System.Drawing.Size(133, 20);
            this.DatabaseComboBoxEdit.TabIndex = 11;
            this.DatabaseComboBoxEdit.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.DatabaseComboBoxEditButtonPressed);
            this.DatabaseComboBoxEdit.EditValueChanged += new System.EventHandler(this.serversComboBoxEdit_TextChanged);
            // 
            // enumarateProgressLabelControl
            // 
            this.enumarateProgressLabelControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.enumarateProgressLabelControl.Location = new System.Drawing.Point(12, 53);
            this.enumarateProgressLabelControl.Name = "enumarateProgressLabelControl";
            this.enumarateProgressLabelControl.Size = new System.Drawing.Size(12, 13);
            this.enumarateProgressLabelControl.TabIndex = 13;
            this.enumarateProgressLabelControl.Text = "...";
            // 
            // testConnectionSmpleButton
            // 
            this.testConnectionSmpleButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.testConnectionSmpleButton.Image = ((System.Drawing.Image)(resources.GetObject("testConnectionSmpleButton.Image")));
            this.testConnectionSmpleButton.Location = new System.Drawing.Point(9, 242);
            this.testConnectionSmpleButton.Name = "testConnectionSmpleButton";
            this.testConnectionSmpleButton.Size = new System.Drawing.Size(208, 23);
            this.testConnectionSmpleButton.TabIndex = 12;
            this.testConnectionSmpleButton.Text = "Test connection";
            // 
            // userPanelControl
            // 
            this.userPanelControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.userPanelControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.userPanelControl.Controls.Add(this.passwordTextEdit);
            this.userPanelControl.Controls.Add(this.userNameTextEdit);
            this.userPanelControl.Controls.Add(this.labelControl4);
            this.userPanelControl.Controls.Add(this.labelControl3);
            this.userPanelControl.Enabled = false;
            this.userPanelControl.Location = new System.Drawing.Point(6, 135);
            this.userPanelControl.Name = "userPanelControl";
            this.userPanelControl.Size = new System.Drawing.Size(216, 53);
            this.userPanelControl.TabIndex = 10;
            // 
            // passwordTextEdit
            // 
            this.passwordTextEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.passwordTextEdit.Location = new System.Drawing.Point(66, 30);
            this.passwordTextEdit.Name = "passwordTextEdit";
            this.passwordTextEdit.Properties.PasswordChar = '*';
            this.passwordTextEdit.Size = new System.Drawing.Size(141, 20);
            this.passwordTextEdit.TabIndex = 3;
            this.passwordTextEdit.Click += new System.EventHandler(this.userNameTextEdit_Click);
            // 
            // userNameTextEdit
            // 
            this.userNameTextEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.userNameTextEdit.Location = new System.Drawing.Point(66, 1);
            this.userNameTextEdit.Name = "userNameTextEdit";
            this.userNameTextEdit.Size = new System.Drawing.Size(141, 20);
            this.userNameTextEdit.TabIndex = 2;
            this.userNameTextEdit.Click += new System.EventHandler(this.userNameTextEdit_Click);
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
            this.labelControl3.Size = new System.Drawing.Size(52, 13);
            this.labelControl3.TabIndex = 0;
            this.labelControl3.Text = "Username:";
            // 
            // authenticationRadioGroup
            // 
            this.authenticationRadioGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.authenticationRadioGroup.EditValue = true;
            this.authenticationRadioGroup.Location = new System.Drawing.Point(9, 82);
            this.authenticationRadioGroup.Name = "authenticationRadioGroup";
            this.authenticationRadioGroup.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(true, "Windows authentication"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(true, "SQL Server authentication")});
            this.authenticationRadioGroup.Size = new System.Drawing.Size(207, 46);
            this.authenticationRadioGroup.TabIndex = 7;
            this.authenticationRadioGroup.SelectedIndexChanged += new System.EventHandler(this.AuthenticationRadioGroupSelectedIndexChanged);
            // 
            // labelControl2
            // 
            this.labelControl2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl2.Location = new System.Drawing.Point(9, 195);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(50, 13);
            this.labelControl2.TabIndex = 8;
            this.labelControl2.Text = "Database:";
            // 
            // labelControl1
            // 
            this.labelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl1.Location = new System.Drawing.Point(9, 9);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(65, 13);
            this.labelControl1.TabIndex = 9;
            this.labelControl1.Text = "Server name:";
            // 
            // serversComboBoxEdit
            // 
            this.serversComboBoxEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.serversComboBoxEdit.Location = new System.Drawing.Point(9, 28);
            this.serversComboBoxEdit.Name = "serversComboBoxEdit";
            this.serversComboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.serversComboBoxEdit.Size = new System.Drawing.Size(208, 20);
            this.serversComboBoxEdit.TabIndex = 6;
            this.serversComboBoxEdit.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.ServersComboBoxEditButtonPressed);
            this.serversComboBoxEdit.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.ServersComboBoxEdit_EditValueChanging);
            this.serversComboBoxEdit.TextChanged += new System.EventHandler(this.serversComboBoxEdit_TextChanged);
            // 
            // createNewSimpleButton
            // 
            this.createNewSimpleButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.createNewSimpleButton.Location = new System.Drawing.Point(148, 211);
            this.createNewSimpleButton.Name = "createNewSimpleButton";
            this.createNewSimpleButton.Size = new System.Drawing.Size(69, 23);
            this.createNewSimpleButton.TabIndex = 14;
            this.createNewSimpleButton.Text = "Create new";
            this.createNewSimpleButton.Click += new System.EventHandler(this.createNewSimpleButton_Click);
            // 
            // SQLConnectionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.createNewSimpleButton);
            this.Controls.Add(this.DatabaseComboBoxEdit);
            this.Controls.Add(this.enumarateProgressLabelControl);
            this.Controls.Add(this.testConnectionSmpleButton);
            this.Controls.Add(this.userPanelControl);
            this.Controls.Add(this.authenticationRadioGroup);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.serversComboBoxEdit);
            this.Name = "SQLConnectionControl";
            this.Size = new System.Drawing.Size(229, 276);
            this.Load += new System.EventHandler(this.SQLConnectionControlLoad);
            ((System.ComponentModel.ISupportInitialize)(this.DatabaseComboBoxEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.userPanelControl)).EndInit();
            this.userPanelControl.ResumeLayout(false);
            this.userPanelControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.passwordTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.userNameTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.authenticationRadioGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.serversComboBoxEdit.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
