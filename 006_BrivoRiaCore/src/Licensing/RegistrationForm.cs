/*
 * Fills two labels with the trial state once, at construction, so the dialog never refreshes;
 * Close is the accept button and returns DialogResult.OK.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace BrivoRia.Core.Licensing
{
    /// <summary>
    /// Shows the state of the trial and where a licence can be bought.
    /// </summary>
    public class RegistrationForm : XtraForm
    {
        /// <summary>
        /// A fresh instance is enough: its values come from the installation file and the static
        /// flags.
        /// </summary>
        private readonly Registration _reg = new Registration();

        public RegistrationForm()
        {
            InitializeComponent();

            Text = "Registration: " + Registration.ProductName;
            // Example: installed ten days ago, this shows "Trial, 20 of 30 days left."; from day
            // 30 Remains is 0 and the expired text shows.
            if (_reg.Expired)
                stateLabel.Text = "Your trial has expired.";
            else
                stateLabel.Text = string.Format("{0}, {1} of {2} days left.",
                    Registration.LimitedTrial ? "Limited trial" : "Trial", _reg.Remains, _reg.Days());
            buyLinkLabel.Text = _reg.BuyLink(_reg.LocalDirectory());
        }

        private void BuyLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // The label's own text is the target, so changing that text changes where the link
                // leads.
                Process.Start(buyLinkLabel.Text);
            }
            catch (Exception)
            {
                // leave it be if it fails
            }
        }

        #region designer

        private IContainer components;
        private LabelControl stateLabel;
        private LinkLabel buyLinkLabel;
        private SimpleButton closeButton;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.stateLabel = new LabelControl();
            this.buyLinkLabel = new LinkLabel();
            this.closeButton = new SimpleButton();
            this.SuspendLayout();
            // 
            // stateLabel
            // 
            this.stateLabel.Location = new Point(12, 12);
            this.stateLabel.Name = "stateLabel";
            this.stateLabel.Size = new Size(360, 13);
            this.stateLabel.TabIndex = 0;
            // 
            // buyLinkLabel
            // 
            this.buyLinkLabel.Location = new Point(12, 36);
            this.buyLinkLabel.Name = "buyLinkLabel";
            this.buyLinkLabel.Size = new Size(360, 13);
            this.buyLinkLabel.TabIndex = 1;
            this.buyLinkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(this.BuyLinkLabel_LinkClicked);
            // 
            // closeButton
            // 
            this.closeButton.DialogResult = DialogResult.OK;
            this.closeButton.Location = new Point(297, 62);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new Size(75, 23);
            this.closeButton.TabIndex = 2;
            this.closeButton.Text = "Close";
            // 
            // RegistrationForm
            // 
            this.AcceptButton = this.closeButton;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(384, 97);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.buyLinkLabel);
            this.Controls.Add(this.stateLabel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RegistrationForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }

        #endregion
    }
}
