// Stands in for DevExpress.XtraBars.Docking2010 (DevExpress WinForms document manager): the manager puts its view's
// host control into its container control; header buttons of documents raise their button events.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars.Docking2010.Views;

namespace DevExpress.XtraBars.Docking2010
{
    public enum HorizontalImageLocation
    {
        Default,
        BeforeText,
        AfterText
    }

    public enum ButtonStyle
    {
        PushButton,
        CheckButton
    }

    /// <summary>
    /// A button that a document shows in its header.
    /// </summary>
    public interface IButton
    {
        bool Visible { get; set; }

        bool Enabled { get; set; }
    }

    public delegate void ButtonEventHandler(object sender, ButtonEventArgs e);

    public class ButtonEventArgs : EventArgs
    {
        public ButtonEventArgs(IButton button)
        {
            Button = button;
        }

        public IButton Button { get; private set; }
    }

    public class ViewCollection : BarsCollectionBase<BaseView>
    {
    }

    public class DocumentManager : Component, ISupportInitialize
    {
        private Control containerControl;
        private BaseView view;
        private int initCount;

        public DocumentManager()
        {
            ViewCollection = new ViewCollection();
        }

        public DocumentManager(IContainer container)
            : this()
        {
            container?.Add(this);
        }

        public ViewCollection ViewCollection { get; private set; }

        public IDXMenuManager MenuManager { get; set; }

        public DefaultBoolean ShowThumbnailsInTaskBar { get; set; } = DefaultBoolean.Default;

        /// <summary>
        /// The form or user control that the view fills.
        /// </summary>
        public Control ContainerControl
        {
            get { return containerControl; }
            set { containerControl = value; AttachView(); }
        }

        public BaseView View
        {
            get { return view; }
            set { view = value; AttachView(); }
        }

        public void BeginInit()
        {
            initCount++;
        }

        public void EndInit()
        {
            if (initCount > 0)
            {
                initCount--;
            }
            AttachView();
        }

        private void AttachView()
        {
            if (initCount > 0 || containerControl == null || view == null)
            {
                return;
            }
            Control host = view.Host;
            if (host.Parent != containerControl)
            {
                host.Dock = DockStyle.Fill;
                containerControl.Controls.Add(host);
                // The host fills what the docked bars leave, so it docks last.
                host.BringToFront();
            }
        }
    }
}
