using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;

namespace BrivoRia.Dialogs
{
    /// <summary>
    /// Base of the program's modal dialogs: an OK and a Cancel button and an error provider for
    /// the input checks. OK closes the dialog with DialogResult.OK only when ValidateUserInput
    /// passes; Cancel closes it without checks.
    /// </summary>
    public class BaseDialog : XtraForm
    {
        private IContainer baseComponents;
        protected SimpleButton OkButton;
        protected new SimpleButton CancelButton;
        protected DXErrorProvider ErrorProvider;

        public BaseDialog()
        {
            InitializeBaseComponent();
        }

        /// <summary>
        /// Checks the user's input before the dialog closes with OK; errors are shown through
        /// ErrorProvider. The base dialog accepts any input.
        /// </summary>
        protected virtual bool ValidateUserInput()
        {
            return true;
        }

        /// <summary>
        /// Closes the dialog with the given result.
        /// </summary>
        protected void Close(DialogResult dialogResult)
        {
            DialogResult = dialogResult;
            Close();
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            if (ValidateUserInput())
                DialogResult = DialogResult.OK;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && baseComponents != null)
                baseComponents.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeBaseComponent()
        {
            baseComponents = new Container();
            OkButton = new SimpleButton();
            CancelButton = new SimpleButton();
            ErrorProvider = new DXErrorProvider(baseComponents);
            ((ISupportInitialize)ErrorProvider).BeginInit();
            SuspendLayout();
            // 
            // OkButton
            // 
            OkButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            OkButton.Location = new System.Drawing.Point(128, 232);
            OkButton.Name = "OkButton";
            OkButton.Size = new System.Drawing.Size(75, 23);
            OkButton.TabIndex = 100;
            OkButton.Text = "OK";
            OkButton.Click += OkButton_Click;
            // 
            // CancelButton
            // 
            CancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            CancelButton.CausesValidation = false;
            CancelButton.DialogResult = DialogResult.Cancel;
            CancelButton.Location = new System.Drawing.Point(209, 232);
            CancelButton.Name = "CancelButton";
            CancelButton.Size = new System.Drawing.Size(75, 23);
            CancelButton.TabIndex = 101;
            CancelButton.Text = "Cancel";
            // 
            // ErrorProvider
            // 
            ErrorProvider.ContainerControl = this;
            // 
            // BaseDialog
            // 
            AcceptButton = OkButton;
            base.CancelButton = CancelButton;
            ClientSize = new System.Drawing.Size(292, 266);
            Controls.Add(OkButton);
            Controls.Add(CancelButton);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ((ISupportInitialize)ErrorProvider).EndInit();
            ResumeLayout(false);
        }
    }
}
