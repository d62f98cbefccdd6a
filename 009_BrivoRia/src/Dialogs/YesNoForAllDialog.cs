/*
 * Shows a message with Yes, No and Cancel buttons plus a Use to All check box. It returns the
 * chosen button through DialogResult and the check box state through UseToAll.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace BrivoRia.Dialogs
{
    public class YesNoForAllDialog : Form
    {
        private System.ComponentModel.IContainer components;

        private SimpleButton CancelButton;
        private SimpleButton NoButton;
        private SimpleButton YesButton;
        private CheckEdit UseToAllCheckEdit;
        private MemoEdit MessageMemoEdit;

        public bool UseToAll
        {
            get { return UseToAllCheckEdit.Checked; }
            set { UseToAllCheckEdit.Checked = value; }
        }

        /// <summary>
        /// The message is assigned after InitializeComponent, which creates the memo. The memo is
        /// read-only and has no scroll bars, so text taller than its 120-pixel box is cut off.
        /// </summary>
        public YesNoForAllDialog(string message)
        {
            InitializeComponent();

            MessageMemoEdit.Text = message;
        }

        /// <summary>
        /// Each button handler sets DialogResult before Close, so the caller sees which button
        /// ended the dialog.
        /// </summary>
        private void YesButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Yes;

            Close();
        }

        private void NoButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.No;

            Close();
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;

            Close();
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
            CancelButton = new SimpleButton();
            NoButton = new SimpleButton();
            YesButton = new SimpleButton();
            UseToAllCheckEdit = new CheckEdit();
            MessageMemoEdit = new MemoEdit();
            ((System.ComponentModel.ISupportInitialize)UseToAllCheckEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)MessageMemoEdit.Properties).BeginInit();
            SuspendLayout();
            // 
            // CancelButton
            // 
            CancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            CancelButton.Location = new System.Drawing.Point(339, 152);
            CancelButton.Name = "CancelButton";
            CancelButton.Size = new System.Drawing.Size(75, 23);
            CancelButton.TabIndex = 0;
            CancelButton.Text = "Cancel";
            CancelButton.Click += new EventHandler(CancelButton_Click);
            // 
            // NoButton
            // 
            NoButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            NoButton.Location = new System.Drawing.Point(246, 152);
            NoButton.Name = "NoButton";
            NoButton.Size = new System.Drawing.Size(75, 23);
            NoButton.TabIndex = 1;
            NoButton.Text = "No";
            NoButton.Click += new EventHandler(NoButton_Click);
            // 
            // YesButton
            // 
            YesButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            YesButton.Location = new System.Drawing.Point(153, 152);
            YesButton.Name = "YesButton";
            YesButton.Size = new System.Drawing.Size(75, 23);
            YesButton.TabIndex = 2;
            YesButton.Text = "Yes";
            YesButton.Click += new EventHandler(YesButton_Click);
            // 
            // UseToAllCheckEdit
            // 
            UseToAllCheckEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            UseToAllCheckEdit.Location = new System.Drawing.Point(27, 156);
            UseToAllCheckEdit.Name = "UseToAllCheckEdit";
            UseToAllCheckEdit.Properties.Caption = "Use to All";
            UseToAllCheckEdit.Size = new System.Drawing.Size(75, 19);
            UseToAllCheckEdit.TabIndex = 3;
            // 
            // MessageMemoEdit
            // 
            MessageMemoEdit.Location = new System.Drawing.Point(1, 1);
            MessageMemoEdit.Name = "MessageMemoEdit";
            MessageMemoEdit.Properties.Appearance.BackColor = System.Drawing.SystemColors.Control;
            MessageMemoEdit.Properties.Appearance.Options.UseBackColor = true;
            MessageMemoEdit.Properties.Appearance.Options.UseTextOptions = true;
            MessageMemoEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            MessageMemoEdit.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            MessageMemoEdit.Properties.ReadOnly = true;
            MessageMemoEdit.Properties.ScrollBars = ScrollBars.None;
            MessageMemoEdit.Size = new System.Drawing.Size(423, 120);
            MessageMemoEdit.TabIndex = 4;
            // 
            // YesNoForAllDialog
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(424, 186);
            Controls.Add(MessageMemoEdit);
            Controls.Add(UseToAllCheckEdit);
            Controls.Add(YesButton);
            Controls.Add(NoButton);
            Controls.Add(CancelButton);
            Name = "YesNoForAllDialog";
            Text = "YesNoForAllDialog";
            ((System.ComponentModel.ISupportInitialize)UseToAllCheckEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)MessageMemoEdit.Properties).EndInit();
            ResumeLayout(false);

        }
    }
}
