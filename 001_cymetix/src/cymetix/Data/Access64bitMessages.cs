/*
 * Shows a fixed message that the 64-bit Access database engine is missing, with a single OK button
 * that closes the dialog.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace cymetix.Data
{
    /// <summary>
    /// Tells the user that the 64-bit Microsoft Access database engine (ACE OLE DB provider) is not
    /// installed, which Access and Excel sources need.
    /// </summary>
    public class Access64bitMessages : XtraForm
    {
        public Access64bitMessages()
        {
            Text = "Microsoft Access database engine";
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ClientSize = new Size(460, 150);
            LabelControl messageLabelControl = new LabelControl();
            // Turning AutoSize off and giving a fixed size lets the long message wrap inside a 436
            // × 90 box instead of running past the form's edge.
            messageLabelControl.AutoSize = false;
            messageLabelControl.Location = new Point(12, 12);
            messageLabelControl.Size = new Size(436, 90);
            messageLabelControl.Text = "The 64-bit Microsoft Access database engine (provider Microsoft.ACE.OLEDB) is not registered on this computer. " +
                "Install the 64-bit Microsoft Access Database Engine redistributable to read and write Access and Excel files.";
            SimpleButton okSimpleButton = new SimpleButton();
            okSimpleButton.Text = "OK";
            // When the form is shown modally, OK sets the result and closes it; AcceptButton makes
            // Enter do the same.
            okSimpleButton.DialogResult = DialogResult.OK;
            okSimpleButton.Location = new Point(373, 112);
            Controls.Add(messageLabelControl);
            Controls.Add(okSimpleButton);
            AcceptButton = okSimpleButton;
        }
    }
}
