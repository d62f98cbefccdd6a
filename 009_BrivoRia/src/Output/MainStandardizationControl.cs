/*
 * Hosts a StandardizationControl under a two-page tab strip and keeps it in step with the session.
 * Activated refreshes the output-format label, activates the inner control, then sets its
 * CurrentResultMode from the visible tab page. Switching pages reapplies that mode. A
 * SessionChanged handler reruns Activated, on the UI thread if needed, but only after the control
 * has been activated at least once.
 */
#region

using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;
using BrivoRia.BusinessLayer;
using BrivoRia.Core.Entities;
using BrivoRia.Dialogs;
using BrivoRia.Engine;
using ProductMatch.Common.UI.Contracts;
using ProductMatch.Common.UI.Controls;
using ProductMatch.Common.UI.Help;

#endregion

namespace BrivoRia.Output
{
    public partial class MainStandardizationControl : BaseUserControl, IEngineNotified, IControlHelp
    {
        /// <summary>
        /// Set by Activated. Session changes are ignored while it is false.
        /// </summary>
        private bool _isActivated;

        public MainStandardizationControl()
        {
            InitializeComponent();
            DMController.SessionChanged += DMController_SessionChanged;
        }

        public override void Initialize(IMasterView masterView)
        {
            StandardizationControl.CurrentResultMode = true;
        }

        public override void RefreshCommandState(string commandName, out CommandFlag flag)
        {
            flag = CommandFlag.None;
        }

        public override void Activated()
        {
            _isActivated = true;

            // With no current format the label is cleared, so a previous format name is not left
            // showing.
            if (DMController.CurrentFormat != null)
                CurrentOutputFormatLabel.Text = "Current output format - " + DMController.CurrentFormat.Name;
            else
                CurrentOutputFormatLabel.Text = "";

            StandardizationControl.Activated();

            SetShowMode();
        }

        public override void ReloadData()
        {
            StandardizationControl.ReloadData();
        }


        public override void Closing()
        {
        }

        public void EngineNotification(EngineNotification notification)
        {
        }

        #region Show or hide results

        /// <summary>
        /// The page whose tab reads Results History turns CurrentResultMode off. The one reading
        /// Current results turns it on. If neither reports Visible, the mode is left as it was.
        /// </summary>
        private void SetShowMode()
        {
            if (CurrentStandardizationTab.Visible)
                StandardizationControl.CurrentResultMode = false;
            else if (HistoryStandardizationTab.Visible)
                StandardizationControl.CurrentResultMode = true;
        }

        private void ShowModeTab_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            SetShowMode();
        }

        #endregion

        public string TopicId
        {
            get { return (@"standardization.html"); }
        }

        private void DMController_SessionChanged(object sender, Guid args)
        {
            if (_isActivated)
            {
                // Cleared before the call, but Activated sets it true again, so it ends up true.
                _isActivated = false;

                // When the event arrives off the UI thread, Activated runs synchronously on the
                // control's thread through Invoke.
                if (InvokeRequired)
                    Invoke(new MethodInvoker(Activated));
                else
                {
                    Activated();
                }
            }
        }
    }
}
