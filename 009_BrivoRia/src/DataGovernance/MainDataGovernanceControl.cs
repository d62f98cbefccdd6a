/*
 * Hosts the data-governance views as tab pages and passes lifecycle calls on to them. The
 * constructor collects every BaseUserControl placed on any tab page into one list. Initialize and
 * Closing go to that whole list, while Activated and ReloadData reach only the controls on the
 * selected page. Switching tabs activates and reloads the controls on the incoming page, and
 * deactivates the others that implement IDeactivatable. m_isActivated records that Activated has
 * run, so a session change refreshes this view only in that case.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BrivoRia.Core.Entities;
using BrivoRia.Engine;
using DevExpress.XtraTab;
using ProductMatch.Common.UI.Controls;
using ProductMatch.Common.UI.Contracts;
using ProductMatch.Common.UI.Help;

namespace BrivoRia.DataGovernance
{
    public partial class MainDataGovernanceControl : BaseUserControl, IEngineNotified, IControlHelp
    {
        #region Member Variables
        private bool m_isActivated;
        private readonly List<BaseUserControl> m_controlsList;
        #endregion

        #region Constructors
        public MainDataGovernanceControl()
        {
            InitializeComponent();
            // The list is built once, right after InitializeComponent, so controls added to tab
            // pages later are not in it; it does include controls on pages hidden below.
            m_controlsList = m_xtraTabControl.TabPages.SelectMany(tab => tab.Controls.OfType<BaseUserControl>()).ToList();
            DMController.SessionChanged += (sender, args) =>
                                           {
                                               if (m_isActivated)
                                               {
                                                   m_isActivated = false;
                                                   // Checking InvokeRequired makes Activated run on the
                                                   // control's own thread, whichever thread raises
                                                   // SessionChanged.
                                                   if (InvokeRequired)
                                                   {
                                                       Invoke(new MethodInvoker(Activated));
                                                   }
                                                   else
                                                   {
                                                       Activated();
                                                   }
                                               }
                                           };
            // Hiding these pages leaves their controls in m_controlsList, so those controls still
            // receive Initialize, Closing and the Deactivate calls made on tab changes.
            m_duplicatesTab.PageVisible = false;
            m_similarProdutsTab.PageVisible = false;
        }
        #endregion

        #region Properties
        public string TopicId
        {
            get { return "data-governance.html"; }
        }
        #endregion

        #region Base Overrides
        public override void Initialize(IMasterView masterView)
        {
            m_controlsList.ForEach(c => c.Initialize(masterView));
        }

        public override void RefreshCommandState(string commandName, out CommandFlag flag)
        {
            // Every commandName yields Unvisible.
            flag = CommandFlag.Unvisible;
        }


        public override void Activated()
        {
            m_isActivated = true;
            ((Control)m_xtraTabControl.SelectedTabPage).Controls.OfType<BaseUserControl>().ToList().ForEach(c => c.Activated());
            // After the children are activated, ReloadData runs, so the controls on the selected
            // page load their data again on every activation.
            ReloadData();
        }

        public override void ReloadData()
        {
            ((Control)m_xtraTabControl.SelectedTabPage).Controls.OfType<BaseUserControl>().ToList().ForEach(c => c.ReloadData());
        }

        public override void Closing()
        {
            m_controlsList.ForEach(c => c.Closing());
        }
        #endregion

        #region IEngineNotified Members
        public void EngineNotification(EngineNotification notification)
        {
        }
        #endregion

        #region private events
        public void TabControl_SelectedPageChanging(object sender, TabPageChangingEventArgs e)
        {
            // All children are deactivated only when the page being selected does not contain this
            // control.
            if (!e.Page.Contains(this))
            {
                m_controlsList.OfType<IDeactivatable>().ToList().ForEach(da => da.Deactivate());
            }
        }

        #endregion

        #region Private Methods
        private void xtraTabControl1_SelectedPageChanging(object sender, TabPageChangingEventArgs e)
        {
            foreach (var control in m_controlsList)
            {
                // e.Page is the page being switched to, so its controls are activated and reloaded
                // as the switch happens, and controls on every other page are deactivated if they
                // implement IDeactivatable.
                if (e.Page.Contains(control))
                {
                    control.Activated();
                    control.ReloadData();
                }
                else
                {
                    var deactivatable = control as IDeactivatable;
                    deactivatable?.Deactivate();
                }
            }
        }

        #endregion
    }
}
