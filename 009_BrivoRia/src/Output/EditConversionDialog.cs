/*
 * Edit dialog that embeds one ConversionControl. Its From and To properties and its input
 * validation are passed straight through to that control, and the OK/Cancel buttons and
 * ErrorProvider come from the base dialog.
 */
using System;
using System.Windows.Forms;

namespace BrivoRia.Output
{
    public class EditConversionDialog : Dialogs.BaseDialog
    {
        #region Win Designer fields

        private System.ComponentModel.IContainer components;
        private ConversionControl ConversionControl;
        #endregion

        #region Properties
        /// <summary>
        /// Holds no state of its own; reading or writing From or To goes directly to the embedded
        /// control, and so does To.
        /// </summary>
        public String From
        {
            get { return ConversionControl.From; }
            set { ConversionControl.From = value; }
        }
        public String To
        {
            get { return ConversionControl.To; }
            set { ConversionControl.To = value; }
        }
        #endregion
        #region Construct 

        public EditConversionDialog()
        {
            InitializeComponent();
            // This runs after InitializeComponent because the ConversionControl field is null
            // until the designer code creates it.
            ConversionControl.BindFromSource();
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Returns the embedded control's verdict unchanged, so the rules for a valid conversion
        /// live in ConversionControl.
        /// </summary>
        protected override bool ValidateUserInput()
        {
            return ConversionControl.ValidateUserInput();
        }
        #endregion

        #region Private methods

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }
        #endregion

      
        #region;

        private void InitializeComponent() {
            this.ConversionControl = new BrivoRia.Output.ConversionControl();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // OkButton
            // 
            this.OkButton.Location = new System.Drawing.Point(233, 42);
            this.OkButton.TabIndex = 2;
            // 
            // CancelButton
            // 
            this.CancelButton.Location = new System.Drawing.Point(307, 42);
            this.CancelButton.TabIndex = 3;
            // 
            // ConversionControl
            // 
            this.ConversionControl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.ConversionControl.From = null;
            this.ConversionControl.Location = new System.Drawing.Point(12, 12);
            this.ConversionControl.Name = "ConversionControl";
            this.ConversionControl.Size = new System.Drawing.Size(363, 20);
            this.ConversionControl.TabIndex = 4;
            this.ConversionControl.To = null;
            // 
            // EditConversionDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(387, 77);
            this.Controls.Add(this.ConversionControl);
            this.Name = "EditConversionDialog";
            this.Text = "Set Convertor";
            this.Controls.SetChildIndex(this.ConversionControl, 0);
            this.Controls.SetChildIndex(this.OkButton, 0);
            this.Controls.SetChildIndex(this.CancelButton, 0);
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
