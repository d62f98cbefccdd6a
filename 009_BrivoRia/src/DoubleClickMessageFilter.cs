using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;
using DevExpress.XtraBars.Docking2010.Views.Widget;
namespace BrivoRia
{
    /// <summary>
    /// These are the control names of the dashboard widgets whose windows get the title-bar
    /// filtering below.
    /// </summary>
    public static class WidgetsNames
    {
        /// <summary>
        /// Matches the whole name exactly and case-sensitively.
        /// </summary>
        public static bool IsTheStringContainsWidgetName(string sourceString)
        {
            foreach (string name in widgetsNames)
            {
                if (name == sourceString)
                    return true;
            }
            return false;
        }
        public static string[] widgetsNames = {
                                              "TotalMatchingDocument",
                                              "ApproveWidget",
                                              "StatisticWidget",
                                              "ProjectWidgetControl",
                                              "ProjectWizardWidget",
                                              "UserManagementWidget",
                                              "VocabularyWidget",
                                              "PatternWidget",
                                              "PeriodTotalMatchingDocument",
                                              "DefinitionScoringStatisticWidget",
                                              "PeriodApproveWidget",
                                              "DictionaryWidget",
                                              "MatchingStatisticWidget",
                                              "PeriodMatchingStatisticWidget"
                                          };
    }
    /// <summary>
    /// This is an application-wide message filter that stops title-bar drags and double-clicks on
    /// windows holding a listed widget control.
    /// </summary>
    [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode)]
    public class DoubleClickMessageFilter : IMessageFilter
    {
        #region Constants

        /// <summary>
        /// These are the Windows non-client left-button message ids and the caption hit-test code.
        /// </summary>
        public const Int32 WM_NCLBUTTONDBLCLK = 0xA3;
        public const Int32 WM_NCLBUTTONDOWN = 0xA1;
        public const Int32 WM_NCLBUTTONUP = 0xA2;
        public const Int32 HTCAPTION = 0x2;

        #endregion //Constants

        #region DllImports

        [DllImport("user32.dll", EntryPoint = "DragDetect")]
        private static extern Boolean DragDetect(IntPtr hwnd, BrivoRia.SpecialPoint.Point pt);

        [DllImport("user32.dll", EntryPoint = "PostMessage")]
        public static extern Int32 PostMessage(
        IntPtr hWnd, // handle of destination window
        UInt32 wMsg, // message to post
        IntPtr wParam, // first message parameter
        IntPtr lParam // second message parameter
        );

        #endregion //DllImports

        #region IMessageFilter Members

        /// <summary>
        /// Filters out a message before it is dispatched.
        /// </summary>
        /// <param name="m">The message to be dispatched. You cannot modify this message.</param>
        /// <returns>true to filter the message and stop it from being dispatched; 
        ///false to allow the message to continue to the next filter or control.</returns>
        public Boolean PreFilterMessage(ref Message m)
        {
            // Only non-client left-button down and double-click are examined, and everything else
            // passes through.
            if (m.Msg != WM_NCLBUTTONDBLCLK && m.Msg != WM_NCLBUTTONDOWN)
                return false;
            // Windows that no WinForms control owns pass through.
            Control ctl = Control.FromHandle(m.HWnd);
            if (ctl == null)
                return false;
            if (ctl.HasChildren == false)
                return false;
            // Only direct children are checked by name.
            foreach (Control candidate in ctl.Controls)
            {
                if (candidate != null && WidgetsNames.IsTheStringContainsWidgetName(candidate.Name))
                {
                    if (m.Msg == WM_NCLBUTTONDOWN)
                    {
                        // A non-maximized widget container handles the click normally
                        WidgetContainer splitter = ctl as WidgetContainer;
                        // A control that is not a WidgetContainer goes straight on to the drag
                        // test.
                        if (splitter != null && !splitter.Document.IsMaximized)
                            return false;

                        // When the user clicks and drags the title-bar, Windows starts
                        // a modal drag-move loop. We don't want to do that, so test for it here.
                        BrivoRia.SpecialPoint.Point p = new BrivoRia.SpecialPoint.Point(m.LParam);
                        // DragDetect holds the mouse until it leaves the drag rectangle or the
                        // button is released. A true result means a drag began, and swallowing the
                        // message stops the window move. Otherwise a button-up is posted, because
                        // DragDetect has already consumed the real release.
                        if (DragDetect(m.HWnd, p))
                        {
                            return true;
                        }
                        // ok, it's just a single click, so pass it on to Windows.
                        PostMessage(m.HWnd, WM_NCLBUTTONUP, (IntPtr)HTCAPTION, m.LParam);

                    }
                    else if (m.Msg == WM_NCLBUTTONDBLCLK)
                    {
                        // Title-bar double-clicks are swallowed, so Windows does not maximize or
                        // restore the window on them.
                        return true;
                    }
                }

            }
            // This is also reached after a plain single click, so that down message is still
            // dispatched.
            return false;
        }

        #endregion
    }
}
