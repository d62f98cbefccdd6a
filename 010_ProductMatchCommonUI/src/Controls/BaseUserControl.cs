/*
 * Gives views a base control that implements IView with do-nothing defaults. It keeps the master
 * view passed to Initialize and reports its runtime type name as the view name.
 * CheckMenuItemAccess asks SecurityManager for this control's access rules and enables, disables
 * or hides a menu item according to the entry for that item's name.
 */
using ProductMatch.Common.UI.Contracts;
using BrivoRia.Core.Entities;
using DevExpress.XtraEditors;
using System.Collections.Generic;
using System.Windows.Forms;
using ProductMatch.Common.UI.Security;

namespace ProductMatch.Common.UI.Controls
{
    public class BaseUserControl : XtraUserControl, IView
    {
        #region Public Properties

        protected IMasterView MasterView { get; private set; }

        #endregion

        #region Protected Overridables

        /// <summary>
        /// Defaults to the runtime type name. For example, a subclass named OrdersView reports
        /// "OrdersView".
        /// </summary>
        protected virtual string ViewName
        {
            get { return GetType().Name; }
        }

        #endregion
        #region Public Overridables

        public virtual void Initialize(IMasterView masterView)
        {
            // MasterView is set only here, so an override that skips the base call leaves it null.
            MasterView = masterView;
        }
        public virtual void RefreshCommandState(string commandName, out CommandFlag flag)
        {
            // The default flag marks the command as neither disabled nor hidden.
            flag = CommandFlag.None;
        }
        public virtual void Activated()
        {
        }

        public virtual void Closing()
        {
        }

        #endregion
        #region IView Members

        /// <summary>
        /// Explicit implementation: Name is reachable only through an IView reference, and
        /// subclasses change it by overriding ViewName.
        /// </summary>
        string ProductMatch.Common.UI.Contracts.IView.Name
        {
            get { return ViewName; }
        }

        #endregion

        protected void CheckMenuItemAccess(ToolStripMenuItem menuItem)
        {
            // The lookup key is GetType().Name, not the overridable ViewName. An empty result
            // sends every item to the disabled branch.
            Dictionary<string, CommandFlag> uiAccessList = SecurityManager.Current.GetUIAccess(GetType().Name);

            // Set initial value
            CommandFlag flag = CommandFlag.None;
            if (!menuItem.Enabled)
                flag = CommandFlag.Disabled;

            // If user has access to menuItem ...
            if (uiAccessList.ContainsKey(menuItem.Name))
            {
                // Only Disabled and Unvisible override the initial flag. Any other listed value
                // keeps it, so an item that is already disabled stays disabled. The method only
                // ever sets Visible to false, so it never re-shows an item.
                CommandFlag listedAccess = uiAccessList[menuItem.Name];
                // Override initial value based on access list.
                if (listedAccess == CommandFlag.Disabled)
                    flag = CommandFlag.Disabled;
                else if (listedAccess == CommandFlag.Unvisible)
                    flag = CommandFlag.Unvisible;
            }
            else // User lacks access to menuItem
            {
                // An unlisted item is disabled but keeps its current visibility.
                flag = CommandFlag.Disabled;
            }

            // Disabled
            menuItem.Enabled = !flag.HasFlag(CommandFlag.Disabled);
            // Visibility
            if (flag.HasFlag(CommandFlag.Unvisible))
                menuItem.Visible = false;
        }

        public virtual void ReloadData()
        {
            // Empty
        }
    }
}
