namespace DataMatch.Connectors
{
    partial class Db2ConnectorForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
        private void InitializeComponent() {
            this.serverTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.passwordTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.userNameTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.testConnectionSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.databaseTextEdit = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.portTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.okCancelPanelControl)).BeginInit();
            this.okCancelPanelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.serverTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.passwordTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.userNameTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.databaseTextEdit.Properties)).BeginInit();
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
            this.testConnectionSimpleButton.Visible = false;
            this.testConnectionSimpleButton.Click += new System.EventHandler(this.testConnectionSmpleButton_Click);
            // 
            // databaseTextEdit
            // 
            this.databaseTextEdit.Location = new System.Drawing.Point(12, 228);
            this.databaseTextEdit.Name = "databaseTextEdit";
            this.databaseTextEdit.Size = new System.Drawing.Size(235, 20);
            this.databaseTextEdit.TabIndex = 4;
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
            // Db2ConnectorForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(258, 291);
            this.Controls.Add(this.portTextEdit);
            this.Controls.Add(this.passwordTextEdit);
            this.Controls.Add(this.databaseTextEdit);
            this.Controls.Add(this.userNameTextEdit);
            this.Controls.Add(this.testConnectionSimpleButton);
            this.Controls.Add(this.labelControl5);
            this.Controls.Add(this.labelControl4);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.serverTextEdit);
            this.Name = "Db2ConnectorForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "DB2";
            this.Controls.SetChildIndex(this.okCancelPanelControl, 0);
            this.Controls.SetChildIndex(this.serverTextEdit, 0);
            this.Controls.SetChildIndex(this.labelControl1, 0);
            this.Controls.SetChildIndex(this.labelControl2, 0);
            this.Controls.SetChildIndex(this.labelControl3, 0);
            this.Controls.SetChildIndex(this.labelControl4, 0);
            this.Controls.SetChildIndex(this.labelControl5, 0);
            this.Controls.SetChildIndex(this.testConnectionSimpleButton, 0);
            this.Controls.SetChildIndex(this.userNameTextEdit, 0);
            this.Controls.SetChildIndex(this.databaseTextEdit, 0);
            this.Controls.SetChildIndex(this.passwordTextEdit, 0);
            this.Controls.SetChildIndex(this.portTextEdit, 0);
            ((System.ComponentModel.ISupportInitialize)(this.okCancelPanelControl)).EndInit();
            this.okCancelPanelControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.serverTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.passwordTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.userNameTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.databaseTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.portTextEdit.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.TextEdit serverTextEdit;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit passwordTextEdit;
        private DevExpress.XtraEditors.TextEdit userNameTextEdit;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.SimpleButton testConnectionSimpleButton;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.TextEdit portTextEdit;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.ComboBoxEdit databaseTextEdit;
    }
}
