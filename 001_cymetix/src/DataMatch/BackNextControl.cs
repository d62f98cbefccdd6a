/*
 * A navigation bar with Back, Next and Close buttons that passes each click on to a delegate field
 * the owner assigns. A click does nothing while its field is still null. Back and Next can each be
 * shown or hidden, or be enabled and disabled together. These members do not touch the Close
 * button.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace DataMatch
{
    public partial class BackNextControl : XtraUserControl
    {
        /// <summary>
        /// These are public delegate fields, so assigning with = replaces any handler set earlier.
        /// </summary>
        public OnCloseDelegate OnClose;
        public OnBackDelegate OnBack;
        public OnNextDelegate OnNext;
        public BackNextControl()
        {
            InitializeComponent();           
        }

        //back button
        public bool BackVisible
        {
            get
            {
                return this.BackSimpleButton.Visible;
            }
            set
            {
                this.BackSimpleButton.Visible = value;
            }
        }

        //next button
        public bool NextVisible
        {
            get
            {
                return this.NextSimpleButton.Visible;
            }
            set
            {
                this.NextSimpleButton.Visible = value;
            }
        }

        //enable/disable
        private void enableDisableButtons(bool value)
        {
            this.BackSimpleButton.Enabled = value;
            this.NextSimpleButton.Enabled = value;
            // Processes pending window messages so the new enabled state repaints at once, even
            // when the caller then runs long work on the UI thread.
            Application.DoEvents();
        }

        public void EnableButtons()
        {
            enableDisableButtons(true);
        }

        public void DisableButtons()
        {
            enableDisableButtons(false);
        }

        //events
        private void backSimpleButton_Click(object sender, EventArgs e)
        {
            if (OnBack != null)
            {
                OnBack();
            }
        }

        private void nextSimpleButton_Click(object sender, EventArgs e)
        {
            if (OnNext != null)
            {
                OnNext();
            }
        }

        private void closeSimpleButton_Click(object sender, EventArgs e)
        {
            if (OnClose != null)
            {
                OnClose();
            }
        }

        //delegates
        public delegate void OnCloseDelegate();
        /// <summary>
        /// All three delegate types take no arguments, so handlers are not told which control
        /// raised the click.
        /// </summary>
        public delegate void OnBackDelegate();
        public delegate void OnNextDelegate();
    }
}
