/*
 * Carries the data for a selection-change notification: a Handled flag, whether Ctrl was pressed,
 * and the UI element involved, all settable after construction.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace BrivoRia.Utils
{
	public class BeforeSelectionChangedEventArgs : EventArgs
	{
		public BeforeSelectionChangedEventArgs (bool handled, bool isCtrlPressed, UIElement item)
		{
			this.Handled = handled;
			this.IsCtrlPressed = isCtrlPressed;
			this.Item = item;
		}

		public bool Handled
		{
			get;
			set;
		}

		public bool IsCtrlPressed
		{
			get;
			set;
		}

		public UIElement Item
		{
			get;
			set;
		}
	}
}
