// Stands in for DevExpress.XtraEditors.SplitContainerControl: two panels and a splitter, hosted in a
// WinForms SplitContainer.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// Hosts two panels in a WinForms SplitContainer and keeps its own splitter position, measured
    /// from the fixed panel's edge. ApplyLayout pushes that position into the container, and the
    /// SplitterMoved handler reads it back. BeginInit and EndInit defer layout until their count
    /// returns to zero.
    /// </summary>
    public class SplitGroupPanel : PanelControl
    {
        public SplitGroupPanel()
        {
            BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            Dock = DockStyle.Fill;
        }

        /// <summary>
        /// ShowCaption and MinSize are only stored: no caption is drawn, and MinSize never reaches
        /// the container's Panel1MinSize or Panel2MinSize, so it does not limit the splitter as it
        /// does in DevExpress.
        /// </summary>
        public bool ShowCaption { get; set; }
        public int MinSize { get; set; }
    }

    public class SplitContainerControl : Control, ISupportInitialize
    {
        private readonly SplitContainer _container = new SplitContainer();
        private readonly SplitGroupPanel _panel1 = new SplitGroupPanel();
        private readonly SplitGroupPanel _panel2 = new SplitGroupPanel();
        private readonly UserLookAndFeel _lookAndFeel;
        private readonly AppearanceObject _appearance = new AppearanceObject();
        private bool _horizontal = true;
        private int _splitterPosition = 100;
        private SplitFixedPanel _fixedPanel = SplitFixedPanel.Panel1;
        private SplitPanelVisibility _panelVisibility = SplitPanelVisibility.Both;
        private bool _collapsed;
        private int _initCount;

        public event EventHandler SplitterPositionChanged;
        public event EventHandler SplitGroupPanelCollapsed;

        public SplitContainerControl()
        {
            _lookAndFeel = new UserLookAndFeel(this);
            _container.Dock = DockStyle.Fill;
            _container.Panel1.Controls.Add(_panel1);
            _container.Panel2.Controls.Add(_panel2);
            _container.SplitterMoved += delegate
            {
                if (_initCount > 0 || _applying) return;
                _splitterPosition = _fixedPanel == SplitFixedPanel.Panel2 ? SplitSize - _container.SplitterDistance - _container.SplitterWidth : _container.SplitterDistance;
                if (SplitterPositionChanged != null) SplitterPositionChanged(this, EventArgs.Empty);
            };
            _panel1.MinSize = 10;
            _panel2.MinSize = 10;
            Controls.Add(_container);
            ApplyLayout();
        }

        protected override Size DefaultSize { get { return new Size(400, 200); } }

        public SplitGroupPanel Panel1 { get { return _panel1; } }
        public SplitGroupPanel Panel2 { get { return _panel2; } }
        /// <summary>
        /// LookAndFeel and Appearance are kept but never applied to the panels or the splitter,
        /// unlike DevExpress, where they set the control's look.
        /// </summary>
        public UserLookAndFeel LookAndFeel { get { return _lookAndFeel; } }
        public AppearanceObject Appearance { get { return _appearance; } }
        /// <summary>
        /// These three flags are only stored and change nothing here.
        /// </summary>
        public bool ShowCaption { get; set; }
        public bool AlwaysScrollActiveControlIntoView { get; set; }
        public bool AllowTouchScroll { get; set; }
        public bool IsSplitterFixed { get { return _container.IsSplitterFixed; } set { _container.IsSplitterFixed = value; } }

        public bool Horizontal { get { return _horizontal; } set { _horizontal = value; ApplyLayout(); } }
        public int SplitterPosition { get { return _splitterPosition; } set { _splitterPosition = value; ApplyLayout(); } }
        public SplitFixedPanel FixedPanel { get { return _fixedPanel; } set { _fixedPanel = value; ApplyLayout(); } }
        public SplitPanelVisibility PanelVisibility { get { return _panelVisibility; } set { _panelVisibility = value; ApplyLayout(); } }
        public SplitFixedPanel CollapsePanel { get; set; }

        public bool Collapsed
        {
            get { return _collapsed; }
            set
            {
                if (_collapsed == value) return;
                _collapsed = value;
                ApplyLayout();
                if (SplitGroupPanelCollapsed != null) SplitGroupPanelCollapsed(this, EventArgs.Empty);
            }
        }

        /// <summary>The panel that is neither fixed nor collapsed away.</summary>
        public SplitGroupPanel GetPrimaryPanel()
        {
            return _fixedPanel == SplitFixedPanel.Panel2 ? _panel2 : _panel1;
        }

        private int SplitSize { get { return _horizontal ? _container.Width : _container.Height; } }

        private bool _applying;

        private void ApplyLayout()
        {
            if (_initCount > 0) return;
            _applying = true;
            try
            {
                _container.Orientation = _horizontal ? Orientation.Vertical : Orientation.Horizontal;
                _container.FixedPanel = _fixedPanel == SplitFixedPanel.Panel1 ? System.Windows.Forms.FixedPanel.Panel1
                    : _fixedPanel == SplitFixedPanel.Panel2 ? System.Windows.Forms.FixedPanel.Panel2 : System.Windows.Forms.FixedPanel.None;
                SplitFixedPanel collapse = CollapsePanel != SplitFixedPanel.None ? CollapsePanel : _fixedPanel;
                _container.Panel1Collapsed = _panelVisibility == SplitPanelVisibility.Panel2 || (_collapsed && collapse == SplitFixedPanel.Panel1);
                _container.Panel2Collapsed = _panelVisibility == SplitPanelVisibility.Panel1 || (_collapsed && collapse == SplitFixedPanel.Panel2);
                int size = SplitSize;
                if (size <= 0) return;
                int distance = _fixedPanel == SplitFixedPanel.Panel2 ? size - _splitterPosition - _container.SplitterWidth : _splitterPosition;
                distance = Math.Max(0, Math.Min(size - _container.SplitterWidth, distance));
                try
                {
                    if (_container.SplitterDistance != distance) _container.SplitterDistance = distance;
                }
                catch (InvalidOperationException)
                {
                    // The container is too small for the position yet; it is set again on resize.
                }
                catch (ArgumentOutOfRangeException)
                {
                }
            }
            finally
            {
                _applying = false;
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            if (_fixedPanel == SplitFixedPanel.None) return;
            ApplyLayout();
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            ApplyLayout();
        }

        public void SetPanelCollapsed(bool collapsed)
        {
            Collapsed = collapsed;
        }

        public void BeginInit()
        {
            _initCount++;
        }

        public void EndInit()
        {
            if (_initCount > 0 && --_initCount == 0) ApplyLayout();
        }
    }
}
