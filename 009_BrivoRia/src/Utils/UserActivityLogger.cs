/*
 * Subscribes to Click on a container and, recursively, on every control below it. Each click is
 * logged at Info level with the control's name, type and form name. ControlAdded is hooked on the
 * same tree, so controls added later, with their children, are covered too. Setting
 * ContainerControl again, or disposing, unhooks the whole tree.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using log4net;

namespace BrivoRia.Utils
{
    /// <summary>
    /// Writes the user's clicks on the controls of its container (and of controls added later) to
    /// the log, so that a log shows what the user did before an error.
    /// </summary>
    public class UserActivityLogger : Component
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(UserActivityLogger));
        private ContainerControl containerControl;

        public ContainerControl ContainerControl
        {
            get { return containerControl; }
            set
            {
                // The old tree is unhooked first so that controls are not left logging into a
                // detached logger.
                if (containerControl != null)
                    Detach(containerControl);
                containerControl = value;
                if (containerControl != null)
                    Attach(containerControl);
            }
        }

        private void Attach(Control control)
        {
            control.Click += ControlClick;
            control.ControlAdded += ControlAdded;
            foreach (Control child in control.Controls)
                Attach(child);
        }

        private void Detach(Control control)
        {
            control.Click -= ControlClick;
            control.ControlAdded -= ControlAdded;
            foreach (Control child in control.Controls)
                Detach(child);
        }

        private void ControlAdded(object sender, ControlEventArgs e)
        {
            // Attach recurses, so a panel added with children brings all of them in.
            Attach(e.Control);
        }

        private void ControlClick(object sender, EventArgs e)
        {
            var control = (Control)sender;
            // A control that is not on a form logs an empty form name.
            log.InfoFormat("User clicked {0} ({1}) in {2}", control.Name, control.GetType().Name, control.FindForm() != null ? control.FindForm().Name : string.Empty);
        }

        protected override void Dispose(bool disposing)
        {
            // Unhooking on dispose keeps the container's controls from holding references to this
            // component.
            if (disposing && containerControl != null)
                Detach(containerControl);
            base.Dispose(disposing);
        }
    }
}
