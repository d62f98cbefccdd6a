/*
 * Defines how a master window and its hosted views talk to each other. The master activates and
 * enables views by name, collects UI commands and shows status text with an optional progress
 * value. A view gets the master in Initialize, reports per-command state through an out flag, and
 * reacts to reload, activation and closing. UICommand binds a command name to a DevExpress bar
 * item and, optionally, the view that owns it.
 */
using System;
using System.Collections.Generic;
using BrivoRia.Engine;
using BrivoRia.Core.Entities;
using DevExpress.XtraBars;

namespace ProductMatch.Common.UI.Contracts
{
	public interface IMasterView
	{
		void ActivateView(string viewName);
		void EnableView(string viewName, bool activate);
		void RegisterUICommands(IEnumerable<UICommand> commandList);
		void RegisterUICommand(UICommand command);
		void SetStateMessage(string message);
		void SetStateMessage(string message, int percentage, bool isMarqueeProgress);
	}

	public interface IView
	{
		string Name { get; }
		void Initialize(IMasterView masterView);
		void RefreshCommandState(string commandName, out CommandFlag flag);
		void ReloadData();
		void Activated();
		void Closing();
	}

	public interface IEngineNotified
	{
		void EngineNotification(EngineNotification notification);
	}

	public class UICommand
	{
		/// <summary>
		/// Throws ArgumentNullException for a null name, bar item or view, so a command built
		/// through this overload always carries all three.
		/// </summary>
		public UICommand(String name, BarItem barItem, IView view)
		{
			if (name == null)
				throw new ArgumentNullException("name");
			if (barItem == null)
				throw new ArgumentNullException("barItem");
			if (view == null)
				throw new ArgumentNullException("view");
			Name = name;
			BarItem = barItem;
			View = view;
		}

        /// <summary>
        /// This overload never assigns View, so it stays null; code that reads View from such a
        /// command must allow for that.
        /// </summary>
        public UICommand(String name, BarItem barItem)
        {
            if (name == null)
                throw new ArgumentNullException("name");
            if (barItem == null)
                throw new ArgumentNullException("barItem");
            Name = name;
            BarItem = barItem;
        }

		public String Name { get; private set; }
		public BarItem BarItem { get; private set; }
		public IView View { get; private set; }
	}

	public class ViewItem
	{
		public string ControlName { get; set; }

		public IView View { get; set; }


		/// <summary>
		/// Unlike UICommand, this stores both values without null checks.
		/// </summary>
		public ViewItem(string controlName, IView view)
		{
			this.ControlName = controlName;
			this.View = view;
		}
	}

}
