// Stands in for DevExpress.XtraBars.Docking2010.Views (DevExpress WinForms document manager views): a view owns its
// documents, asks for each document's control through QueryControl when it first shows it, and releases it when the
// document leaves the view. Its layout is saved to and restored from the current user's registry.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using Microsoft.Win32;

namespace DevExpress.XtraBars.Docking2010.Views
{
    public enum PropertiesRestoreMode
    {
        None,
        All
    }

    public class OptionsLayout
    {
        public PropertiesRestoreMode PropertiesRestoreMode { get; set; }
    }

    public delegate void QueryControlEventHandler(object sender, QueryControlEventArgs e);

    public class QueryControlEventArgs : EventArgs
    {
        public QueryControlEventArgs(BaseDocument document)
        {
            Document = document;
        }

        public BaseDocument Document { get; private set; }

        public Control Control { get; set; }
    }

    public delegate void DeferredControlLoadEventHandler(object sender, DeferredControlLoadEventArgs e);

    public class DeferredControlLoadEventArgs : EventArgs
    {
        public DeferredControlLoadEventArgs(BaseDocument document, Control control)
        {
            Document = document;
            Control = control;
        }

        public BaseDocument Document { get; private set; }

        public Control Control { get; private set; }
    }

    public delegate void DocumentCancelEventHandler(object sender, DocumentCancelEventArgs e);

    public class DocumentCancelEventArgs : CancelEventArgs
    {
        public DocumentCancelEventArgs(BaseDocument document)
        {
            Document = document;
        }

        public BaseDocument Document { get; private set; }
    }

    public class BaseDocumentCollection : Collection<BaseDocument>
    {
        private readonly BaseView view;

        internal BaseDocumentCollection(BaseView view)
        {
            this.view = view;
        }

        public void AddRange(BaseDocument[] documents)
        {
            foreach (BaseDocument document in documents)
            {
                Add(document);
            }
        }

        protected override void InsertItem(int index, BaseDocument item)
        {
            base.InsertItem(index, item);
            view.OnDocumentAdded(item);
        }

        protected override void RemoveItem(int index)
        {
            BaseDocument document = this[index];
            base.RemoveItem(index);
            view.OnDocumentRemoved(document);
        }

        protected override void ClearItems()
        {
            var documents = new List<BaseDocument>(this);
            base.ClearItems();
            foreach (BaseDocument document in documents)
            {
                view.OnDocumentRemoved(document);
            }
        }
    }

    public class DocumentHeaderButtonCollection : Collection<IButton>
    {
        public void AddRange(IButton[] buttons)
        {
            foreach (IButton button in buttons)
            {
                Add(button);
            }
        }
    }

    public class BaseDocument : Component, ISupportInitialize
    {
        private string caption;

        public BaseDocument()
        {
            CustomHeaderButtons = new DocumentHeaderButtonCollection();
        }

        public BaseDocument(IContainer container)
            : this()
        {
            container?.Add(this);
        }

        public event ButtonEventHandler CustomButtonClick;

        public string Caption
        {
            get { return caption; }
            set { caption = value; View?.OnDocumentChanged(this); }
        }

        /// <summary>
        /// The name that QueryControl handlers use to pick the document's control.
        /// </summary>
        public string ControlName { get; set; }

        public string ControlTypeName { get; set; }

        public Control Control { get; internal set; }

        public DocumentHeaderButtonCollection CustomHeaderButtons { get; private set; }

        internal BaseView View { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        internal void RaiseCustomButtonClick(IButton button)
        {
            CustomButtonClick?.Invoke(this, new ButtonEventArgs(button));
        }
    }

    public abstract class BaseView : Component, ISupportInitialize
    {
        private bool loaded;

        protected BaseView()
        {
            Documents = new BaseDocumentCollection(this);
            Appearance = new AppearanceObject();
            OptionsLayout = new OptionsLayout();
        }

        public event QueryControlEventHandler QueryControl;

        public event DeferredControlLoadEventHandler ControlShown;

        public event DeferredControlLoadEventHandler ControlReleased;

        public event DocumentCancelEventHandler DocumentClosing;

        public BaseDocumentCollection Documents { get; private set; }

        public AppearanceObject Appearance { get; private set; }

        public OptionsLayout OptionsLayout { get; private set; }

        /// <summary>
        /// Only stored: this stub shows no loading indicator while it asks for a document's
        /// control, whereas the real view can show one while a deferred control loads.
        /// </summary>
        public DefaultBoolean UseLoadingIndicator { get; set; } = DefaultBoolean.Default;

        /// <summary>
        /// The control that shows the view's documents inside the manager's container control.
        /// </summary>
        internal abstract Control Host { get; }

        /// <summary>
        /// Writes the view's layout under the current user's registry key path.
        /// </summary>
        public void SaveLayoutToRegistry(string path)
        {
            // Only what the subclass writes in SaveLayout goes into the key, because the base
            // SaveLayout writes nothing, whereas the real view serializes its whole layout.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(path))
            {
                SaveLayout(key);
            }
        }

        /// <summary>
        /// Applies the layout saved under path; nothing changes when none was saved.
        /// </summary>
        public void RestoreLayoutFromRegistry(string path)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(path))
            {
                if (key != null)
                {
                    RestoreLayout(key);
                    if (loaded)
                    {
                        LayoutDocuments();
                    }
                }
            }
        }

        protected virtual void SaveLayout(RegistryKey key)
        {
        }

        protected virtual void RestoreLayout(RegistryKey key)
        {
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>
        /// Asks for the controls of the documents once the host shows, after its container has loaded.
        /// </summary>
        protected void LoadDocuments()
        {
            loaded = true;
            foreach (BaseDocument document in new List<BaseDocument>(Documents))
            {
                EnsureControl(document);
            }
            LayoutDocuments();
        }

        internal void OnDocumentAdded(BaseDocument document)
        {
            document.View = this;
            if (loaded)
            {
                EnsureControl(document);
                LayoutDocuments();
            }
        }

        internal void OnDocumentRemoved(BaseDocument document)
        {
            if (document.View == this)
            {
                document.View = null;
            }
            RemoveDocumentView(document);
            Control control = document.Control;
            if (control != null)
            {
                document.Control = null;
                ControlReleased?.Invoke(this, new DeferredControlLoadEventArgs(document, control));
                control.Dispose();
            }
            if (loaded)
            {
                LayoutDocuments();
            }
        }

        internal void OnDocumentChanged(BaseDocument document)
        {
            if (loaded)
            {
                LayoutDocuments();
            }
        }

        /// <summary>
        /// The close button of a document: DocumentClosing may cancel, else the document leaves the view.
        /// </summary>
        internal void CloseDocument(BaseDocument document)
        {
            var args = new DocumentCancelEventArgs(document);
            DocumentClosing?.Invoke(this, args);
            if (!args.Cancel)
            {
                Documents.Remove(document);
            }
        }

        private void EnsureControl(BaseDocument document)
        {
            if (document.Control != null)
            {
                return;
            }
            var args = new QueryControlEventArgs(document);
            QueryControl?.Invoke(this, args);
            if (args.Control != null)
            {
                document.Control = args.Control;
                AddDocumentView(document);
                ControlShown?.Invoke(this, new DeferredControlLoadEventArgs(document, args.Control));
            }
            else
            {
                AddDocumentView(document);
            }
        }

        protected abstract void AddDocumentView(BaseDocument document);

        protected abstract void RemoveDocumentView(BaseDocument document);

        protected abstract void LayoutDocuments();
    }
}
