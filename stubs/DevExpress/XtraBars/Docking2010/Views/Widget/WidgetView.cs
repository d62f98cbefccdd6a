// Stands in for DevExpress.XtraBars.Docking2010.Views.Widget (DevExpress WinForms widget view): a plain host of its
// documents. Each stack group is a column of document frames (a caption bar with the document's header buttons over
// its control); a maximized document fills the view with its maximized control.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraBars.Docking;
using Microsoft.Win32;

namespace DevExpress.XtraBars.Docking2010.Views.Widget
{
    public enum LengthUnitType
    {
        Pixel,
        Star
    }

    public class Length
    {
        public LengthUnitType UnitType { get; set; }

        public double UnitValue { get; set; }
    }

    public class ColumnDefinition : ISupportInitialize
    {
        public ColumnDefinition()
        {
            Length = new Length { UnitType = LengthUnitType.Star, UnitValue = 1 };
        }

        public Length Length { get; private set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class RowDefinition : ISupportInitialize
    {
        public RowDefinition()
        {
            Length = new Length { UnitType = LengthUnitType.Star, UnitValue = 1 };
        }

        public Length Length { get; private set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class DefinitionCollection<T> : Collection<T>
    {
        public void AddRange(T[] items)
        {
            foreach (T item in items)
            {
                Add(item);
            }
        }
    }

    public class StackGroup : Component, ISupportInitialize
    {
        public StackGroup()
        {
            Items = new DefinitionCollection<Document>();
            Length = new Length { UnitType = LengthUnitType.Star, UnitValue = 1 };
        }

        public StackGroup(IContainer container)
            : this()
        {
            container?.Add(this);
        }

        public DefinitionCollection<Document> Items { get; private set; }

        /// <summary>
        /// This stub never reads this length and gives every column the same width, whereas the
        /// real view sizes each stack group by it.
        /// </summary>
        public Length Length { get; private set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class DocumentProperties
    {
        public DefaultBoolean AllowActivate { get; set; } = DefaultBoolean.Default;

        public DefaultBoolean AllowClose { get; set; } = DefaultBoolean.Default;

        public DefaultBoolean AllowFloat { get; set; } = DefaultBoolean.Default;

        public DefaultBoolean AllowMaximize { get; set; } = DefaultBoolean.Default;

        public DefaultBoolean AllowResize { get; set; } = DefaultBoolean.Default;

        public DefaultBoolean ShowMaximizeButton { get; set; } = DefaultBoolean.Default;
    }

    public class Document : BaseDocument
    {
        public Document()
        {
            Properties = new DocumentProperties();
        }

        public Document(IContainer container)
            : this()
        {
            container?.Add(this);
        }

        public event EventHandler Maximized;

        public event EventHandler Restored;

        public DocumentProperties Properties { get; private set; }

        /// <summary>
        /// The control shown instead of Control while the document is maximized.
        /// </summary>
        public Control MaximizedControl { get; set; }

        public bool IsMaximized { get; internal set; }

        public int ColumnIndex { get; set; }

        public int ColumnSpan { get; set; }

        public int RowIndex { get; set; }

        public int RowSpan { get; set; }

        public int Width { get; set; }

        public int Height { get; set; }

        internal void RaiseMaximized()
        {
            Maximized?.Invoke(this, EventArgs.Empty);
        }

        internal void RaiseRestored()
        {
            Restored?.Invoke(this, EventArgs.Empty);
        }
    }

    public class RootContainer
    {
        public object Element { get; set; }

        public Orientation Orientation { get; set; }
    }

    public class WidgetView : BaseView
    {
        private const int DefaultDocumentHeight = 250;
        private readonly Panel host;
        private readonly Dictionary<BaseDocument, WidgetContainer> frames = new Dictionary<BaseDocument, WidgetContainer>();
        private Document maximizedDocument;

        public WidgetView()
        {
            Columns = new DefinitionCollection<ColumnDefinition>();
            Rows = new DefinitionCollection<RowDefinition>();
            StackGroups = new DefinitionCollection<StackGroup>();
            AppearanceActiveDocumentCaption = new AppearanceObject();
            RootContainer = new RootContainer();
            DocumentSpacing = 10;
            host = new Panel { AutoScroll = true };
            host.HandleCreated += (s, e) => host.BeginInvoke((MethodInvoker)LoadDocuments);
            host.Resize += (s, e) => LayoutDocuments();
        }

        public WidgetView(IContainer container)
            : this()
        {
            container?.Add(this);
        }

        /// <summary>
        /// Columns and Rows are only stored, and this stub's layout never reads them, whereas the
        /// real view places documents in this grid when it uses its table layout.
        /// </summary>
        public DefinitionCollection<ColumnDefinition> Columns { get; private set; }

        public DefinitionCollection<RowDefinition> Rows { get; private set; }

        public DefinitionCollection<StackGroup> StackGroups { get; private set; }

        public AppearanceObject AppearanceActiveDocumentCaption { get; private set; }

        public RootContainer RootContainer { get; private set; }

        public int DocumentSpacing { get; set; }

        /// <summary>
        /// Only stored: this stub's host panel draws no background image, whereas the real view
        /// draws it behind the documents.
        /// </summary>
        public Image BackgroundImage { get; set; }

        public ImageLayoutMode BackgroundImageLayoutMode { get; set; }

        /// <summary>
        /// These animation flags are only stored, and this stub animates no change of state, resize
        /// or drag.
        /// </summary>
        public DefaultBoolean AllowDocumentStateChangeAnimation { get; set; } = DefaultBoolean.Default;

        public DefaultBoolean AllowDragDropWobbleAnimation { get; set; } = DefaultBoolean.Default;

        public DefaultBoolean AllowResetLayout { get; set; } = DefaultBoolean.Default;

        public DefaultBoolean AllowResizeAnimation { get; set; } = DefaultBoolean.Default;

        internal override Control Host
        {
            get { return host; }
        }

        protected override void AddDocumentView(BaseDocument document)
        {
            WidgetContainer frame;
            if (!frames.TryGetValue(document, out frame))
            {
                frame = new WidgetContainer(this, (Document)document);
                frames[document] = frame;
                host.Controls.Add(frame);
            }
            frame.SetContent(document.Control);
        }

        protected override void RemoveDocumentView(BaseDocument document)
        {
            WidgetContainer frame;
            if (frames.TryGetValue(document, out frame))
            {
                if (document == maximizedDocument)
                {
                    Restore(maximizedDocument);
                }
                frames.Remove(document);
                host.Controls.Remove(frame);
                frame.SetContent(null);
                frame.Dispose();
            }
        }

        /// <summary>
        /// Lays the stack groups out side by side; documents of no group form one more column.
        /// </summary>
        protected override void LayoutDocuments()
        {
            if (Appearance.Options.UseBackColor)
            {
                host.BackColor = Appearance.BackColor;
            }
            if (maximizedDocument != null)
            {
                WidgetContainer maximizedFrame;
                if (maximizedDocument.MaximizedControl == null && frames.TryGetValue(maximizedDocument, out maximizedFrame))
                {
                    maximizedFrame.Bounds = host.ClientRectangle;
                }
                return;
            }
            var columns = StackGroups.Select(g => g.Items.Where(d => frames.ContainsKey(d)).Cast<BaseDocument>().ToList()).ToList();
            var grouped = new HashSet<BaseDocument>(StackGroups.SelectMany(g => g.Items));
            var rest = Documents.Where(d => !grouped.Contains(d) && frames.ContainsKey(d)).ToList();
            if (rest.Count > 0)
            {
                columns.Add(rest);
            }
            columns.RemoveAll(c => c.Count == 0);
            if (columns.Count == 0)
            {
                return;
            }
            host.SuspendLayout();
            int spacing = DocumentSpacing;
            // Each column gets the same width, never under 150 pixels, and each frame keeps the
            // height in Document.Height (or 250 when that is zero or less). The stub ignores
            // Width, ColumnIndex, RowIndex and the spans, and a user cannot drag or resize a frame
            // here, whereas the real view lets documents be dragged and resized. For example, a
            // 700-pixel-wide client area with spacing 10 and 3 columns gives (700 - 40) / 3 = 220
            // pixels per column.
            int width = Math.Max(150, (host.ClientSize.Width - spacing * (columns.Count + 1)) / columns.Count);
            for (int column = 0; column < columns.Count; column++)
            {
                int top = spacing + host.AutoScrollPosition.Y;
                int left = spacing + column * (width + spacing) + host.AutoScrollPosition.X;
                foreach (BaseDocument document in columns[column])
                {
                    WidgetContainer frame = frames[document];
                    int height = ((Document)document).Height > 0 ? ((Document)document).Height : DefaultDocumentHeight;
                    frame.Visible = true;
                    frame.Bounds = new Rectangle(left, top, width, height);
                    top += height + spacing;
                }
            }
            host.ResumeLayout();
        }

        /// <summary>
        /// The layout: the documents of each stack group in order (by ControlName), and each document's height.
        /// </summary>
        protected override void SaveLayout(RegistryKey key)
        {
            for (int index = 0; index < StackGroups.Count; index++)
            {
                key.SetValue("StackGroup" + index, StackGroups[index].Items.Select(d => d.ControlName ?? string.Empty).ToArray(), RegistryValueKind.MultiString);
            }
            foreach (Document document in LayoutDocumentsByName().Values)
            {
                key.SetValue(document.ControlName + ".Height", document.Height, RegistryValueKind.DWord);
            }
        }

        /// <summary>
        /// A document named in the saved layout moves to its saved group and place; documents it does not name stay.
        /// </summary>
        protected override void RestoreLayout(RegistryKey key)
        {
            Dictionary<string, Document> byName = LayoutDocumentsByName();
            var saved = StackGroups.Select((g, index) => key.GetValue("StackGroup" + index) as string[]).ToList();
            var named = new HashSet<string>(saved.Where(names => names != null).SelectMany(names => names).Where(byName.ContainsKey));
            for (int index = 0; index < StackGroups.Count; index++)
            {
                var kept = StackGroups[index].Items.Where(d => !named.Contains(d.ControlName ?? string.Empty)).ToList();
                var placed = saved[index] == null ? new List<Document>() : saved[index].Where(byName.ContainsKey).Select(name => byName[name]).ToList();
                StackGroups[index].Items.Clear();
                StackGroups[index].Items.AddRange(placed.Concat(kept).ToArray());
            }
            foreach (Document document in byName.Values)
            {
                object height = key.GetValue(document.ControlName + ".Height");
                if (height is int)
                {
                    document.Height = (int)height;
                }
            }
        }

        private Dictionary<string, Document> LayoutDocumentsByName()
        {
            var byName = new Dictionary<string, Document>();
            foreach (Document document in StackGroups.SelectMany(g => g.Items).Concat(Documents.OfType<Document>()))
            {
                if (!string.IsNullOrEmpty(document.ControlName) && !byName.ContainsKey(document.ControlName))
                {
                    byName.Add(document.ControlName, document);
                }
            }
            return byName;
        }

        internal void Maximize(Document document)
        {
            if (document.Properties.AllowMaximize == DefaultBoolean.False || maximizedDocument != null)
            {
                return;
            }
            maximizedDocument = document;
            document.IsMaximized = true;
            host.SuspendLayout();
            foreach (WidgetContainer frame in frames.Values)
            {
                frame.Visible = frame.Document == document && document.MaximizedControl == null;
            }
            if (document.MaximizedControl != null)
            {
                document.MaximizedControl.Dock = DockStyle.Fill;
                host.Controls.Add(document.MaximizedControl);
                document.MaximizedControl.Visible = true;
            }
            host.ResumeLayout();
            // The frame is sized by its bounds, not docked Fill: Mono leaves an undocked frame at its fill size.
            LayoutDocuments();
            document.RaiseMaximized();
        }

        internal void Restore(Document document)
        {
            if (maximizedDocument != document)
            {
                return;
            }
            maximizedDocument = null;
            document.IsMaximized = false;
            if (document.MaximizedControl != null)
            {
                host.Controls.Remove(document.MaximizedControl);
            }
            LayoutDocuments();
            document.RaiseRestored();
        }

    }

    /// <summary>
    /// The frame of one document in a widget view: a caption bar with its buttons over its control.
    /// </summary>
    public class WidgetContainer : Panel
    {
        private const int WM_SYSCOMMAND = 0x0112;
        private const int SC_MAXIMIZE = 0xF030;
        private const int SC_RESTORE = 0xF120;
        private readonly WidgetView view;
        private readonly Panel header;
        private readonly Label caption;
        private Control content;

        public WidgetContainer(WidgetView view, Document document)
        {
            this.view = view;
            Document = document;
            BorderStyle = BorderStyle.FixedSingle;
            BackColor = SystemColors.Window;
            header = new Panel { Dock = DockStyle.Top, Height = 24, BackColor = SystemColors.ControlLight };
            caption = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft, Text = document.Caption };
            if (view.AppearanceActiveDocumentCaption.Options.UseFont && view.AppearanceActiveDocumentCaption.Font != null)
            {
                caption.Font = view.AppearanceActiveDocumentCaption.Font;
            }
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Right, FlowDirection = FlowDirection.RightToLeft, AutoSize = true, WrapContents = false, Padding = new Padding(0) };
            if (document.Properties.AllowClose != DefaultBoolean.False)
            {
                buttons.Controls.Add(MakeButton("x", null, (s, e) => view.CloseDocument(document)));
            }
            if (document.Properties.AllowMaximize != DefaultBoolean.False && document.Properties.ShowMaximizeButton != DefaultBoolean.False)
            {
                buttons.Controls.Add(MakeButton("[ ]", null, (s, e) =>
                {
                    if (document.IsMaximized)
                    {
                        view.Restore(document);
                    }
                    else
                    {
                        view.Maximize(document);
                    }
                }));
            }
            foreach (IButton button in document.CustomHeaderButtons.Reverse())
            {
                IButton target = button;
                var headerButton = target as CustomHeaderButton;
                // The tooltip (else the caption) is shown beside the image, which may be a blank placeholder.
                string text = headerButton == null ? string.Empty : !string.IsNullOrEmpty(headerButton.ToolTip) ? headerButton.ToolTip : headerButton.Caption;
                Button control = MakeButton(text, headerButton?.Image, (s, e) => document.RaiseCustomButtonClick(target));
                control.Visible = button.Visible;
                control.Enabled = button.Enabled;
                buttons.Controls.Add(control);
            }
            header.Controls.Add(caption);
            header.Controls.Add(buttons);
            Controls.Add(header);
        }

        public Document Document { get; private set; }

        internal void SetContent(Control control)
        {
            if (content != null && content != control)
            {
                Controls.Remove(content);
            }
            content = control;
            caption.Text = Document.Caption;
            if (control != null && control.Parent != this)
            {
                control.Dock = DockStyle.Fill;
                Controls.Add(control);
                control.BringToFront();
            }
        }

        private static Button MakeButton(string text, Image image, EventHandler click)
        {
            var button = new Button { Text = text, Image = image, TextImageRelation = TextImageRelation.ImageBeforeText, FlatStyle = FlatStyle.Flat, Width = 24, Height = 22, Margin = new Padding(1) };
            button.FlatAppearance.BorderSize = 0;
            if (!string.IsNullOrEmpty(text))
            {
                button.AutoSize = true;
            }
            button.Click += click;
            return button;
        }

        /// <summary>
        /// The maximize and restore commands that the dashboard posts to the document's frame.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_SYSCOMMAND)
            {
                int command = m.WParam.ToInt32() & 0xFFF0;
                if (command == SC_MAXIMIZE)
                {
                    view.Maximize(Document);
                    return;
                }
                if (command == SC_RESTORE)
                {
                    view.Restore(Document);
                    return;
                }
            }
            base.WndProc(ref m);
        }
    }
}
