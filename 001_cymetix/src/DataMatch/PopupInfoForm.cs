/*
 * Shows a short message in a small tool window that is centered on the screen, stays above other
 * windows and is kept out of the taskbar.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace DataMatch
{
    /// <summary>
    /// A small borderless window that shows a message while a long step runs.
    /// </summary>
    public class PopupInfoForm : XtraForm
    {
        private readonly LabelControl messageLabelControl = new LabelControl();

        public PopupInfoForm()
        {
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            TopMost = true;
            ClientSize = new Size(300, 60);
            messageLabelControl.Location = new Point(16, 22);
            messageLabelControl.AutoSize = true;
            Controls.Add(messageLabelControl);
        }

        public string MessageText
        {
            get { return messageLabelControl.Text; }
            // Sets the label and the window title together, so the message shows in both places.
            set
            {
                messageLabelControl.Text = value;
                Text = value;
            }
        }
    }
}
