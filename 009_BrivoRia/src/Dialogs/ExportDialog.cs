/*
 * Asks for a table name for an export and marks the text box with a critical error while the name
 * is empty.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using BrivoRia.Properties;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;

namespace BrivoRia.Dialogs
{
    public class ExportDialog : BaseDialog
    {
        private IContainer components;
        private TextEdit TableNameTextEdit;
        private LabelControl labelControl1;

        public ExportDialog()
        {
            InitializeComponent();
        }

        public string TableName
        {
            // An EditValue holding anything other than a string reads as null.
            get { return TableNameTextEdit.EditValue as string; }
            set { TableNameTextEdit.EditValue = value; }
        }

        /// <summary>
        /// Any non-empty name passes, including one made only of spaces. A valid result clears the
        /// error by passing null.
        /// </summary>
        protected override bool ValidateUserInput()
        {
            bool result = !string.IsNullOrEmpty(TableName);

            ErrorProvider.SetError(TableNameTextEdit, result ? null : "Table name is required fied", ErrorType.Critical);

            return result;
        }

        /// <summary>
        /// Escape closes the form without setting a DialogResult.
        /// </summary>
        private void ExportDialog_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
        }

        /// <summary>
        /// Enables Export regardless of input; an empty name is caught only by ValidateUserInput.
        /// </summary>
        private void ExportDialog_Load(object sender, EventArgs e)
        {
            OkButton.Enabled = true;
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
            TableNameTextEdit = new TextEdit();
            labelControl1 = new LabelControl();
            ((ISupportInitialize)ErrorProvider).BeginInit();
            ((ISupportInitialize)TableNameTextEdit.Properties).BeginInit();
            SuspendLayout();
            // 
            // OkButton
            // 
            OkButton.Image = Resources.exportButton_16;
            OkButton.Location = new System.Drawing.Point(152, 42);
            OkButton.Text = "Export";
            // 
            // CancelButton
            // 
            CancelButton.Location = new System.Drawing.Point(226, 42);
            // 
            // TableNameTextEdit
            // 
            TableNameTextEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            TableNameTextEdit.Location = new System.Drawing.Point(78, 12);
            TableNameTextEdit.Name = "TableNameTextEdit";
            TableNameTextEdit.Size = new System.Drawing.Size(216, 20);
            TableNameTextEdit.TabIndex = 2;
            // 
            // labelControl1
            // 
            labelControl1.Location = new System.Drawing.Point(13, 15);
            labelControl1.Name = "labelControl1";
            labelControl1.Size = new System.Drawing.Size(59, 13);
            labelControl1.TabIndex = 3;
            labelControl1.Text = "Table name:";
            // 
            // ExportDialog
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            ClientSize = new System.Drawing.Size(306, 77);
            Controls.Add(TableNameTextEdit);
            Controls.Add(labelControl1);
            MinimumSize = new System.Drawing.Size(206, 104);
            Name = "ExportDialog";
            Text = "Export";
            Load += ExportDialog_Load;
            KeyDown += ExportDialog_KeyDown;
            Controls.SetChildIndex(labelControl1, 0);
            Controls.SetChildIndex(TableNameTextEdit, 0);
            Controls.SetChildIndex(OkButton, 0);
            Controls.SetChildIndex(CancelButton, 0);
            ((ISupportInitialize)ErrorProvider).EndInit();
            ((ISupportInitialize)TableNameTextEdit.Properties).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
