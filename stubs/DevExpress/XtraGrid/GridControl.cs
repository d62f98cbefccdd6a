// Stands in for DevExpress.XtraGrid.GridControl: a WinForms control that hosts a DataGridView, on which
// its main view (a GridView) shows the rows of the DataSource.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    /// <summary>The grid control: holds the data source, the views and the repository of in-place editors.</summary>
    public class GridControl : Control, ISupportInitialize
    {
        public const int InvalidRowHandle = int.MinValue;
        public const int NewItemRowHandle = int.MinValue + 1;
        public const int AutoFilterRowHandle = int.MinValue + 2;

        private readonly GridDataGridView _grid;
        private readonly ViewRepositoryCollection _viewCollection;
        private readonly RepositoryItemCollection _repositoryItems = new RepositoryItemCollection();
        private readonly GridLevelTree _levelTree = new GridLevelTree();
        private readonly GridControlNavigator _embeddedNavigator = new GridControlNavigator();
        private object _dataSource;
        private string _dataMember = string.Empty;
        private BaseView _mainView;
        private ToolTipController _toolTipController;
        private int _initCount;
        private int _updateCount;

        public GridControl()
        {
            _viewCollection = new ViewRepositoryCollection(this);
            _grid = new GridDataGridView();
            _grid.Dock = DockStyle.Fill;
            Controls.Add(_grid);
            _grid.MouseDown += delegate(object sender, MouseEventArgs e) { OnMouseDown(ToGridArgs(e)); };
            _grid.MouseUp += delegate(object sender, MouseEventArgs e) { OnMouseUp(ToGridArgs(e)); };
            _grid.MouseMove += delegate(object sender, MouseEventArgs e) { OnMouseMove(ToGridArgs(e)); };
            _grid.MouseWheel += delegate(object sender, MouseEventArgs e) { OnMouseWheel(ToGridArgs(e)); };
            _grid.MouseClick += delegate(object sender, MouseEventArgs e) { OnMouseClick(ToGridArgs(e)); };
            _grid.MouseDoubleClick += delegate(object sender, MouseEventArgs e) { OnMouseDoubleClick(ToGridArgs(e)); };
            _grid.MouseEnter += delegate(object sender, EventArgs e) { OnMouseEnter(e); };
            _grid.MouseLeave += delegate(object sender, EventArgs e) { OnMouseLeave(e); };
            _grid.Click += delegate(object sender, EventArgs e) { OnClick(e is MouseEventArgs ? ToGridArgs((MouseEventArgs)e) : e); };
            _grid.DoubleClick += delegate(object sender, EventArgs e) { OnDoubleClick(e is MouseEventArgs ? ToGridArgs((MouseEventArgs)e) : e); };
            _grid.KeyDown += delegate(object sender, KeyEventArgs e) { OnKeyDown(e); };
            _grid.KeyUp += delegate(object sender, KeyEventArgs e) { OnKeyUp(e); };
            _grid.KeyPress += delegate(object sender, KeyPressEventArgs e) { OnKeyPress(e); };
            _grid.GotFocus += delegate(object sender, EventArgs e) { OnGotFocus(e); };
            _grid.LostFocus += delegate(object sender, EventArgs e) { OnLostFocus(e); };
            _grid.DragEnter += delegate(object sender, DragEventArgs e) { OnDragEnter(e); };
            _grid.DragOver += delegate(object sender, DragEventArgs e) { OnDragOver(e); };
            _grid.DragDrop += delegate(object sender, DragEventArgs e) { OnDragDrop(e); };
            _grid.DragLeave += delegate(object sender, EventArgs e) { OnDragLeave(e); };
            Size = new Size(400, 200);
        }

        /// <summary>The DataGridView on which the main view draws its rows.</summary>
        internal DataGridView Grid { get { return _grid; } }

        internal bool IsLocked { get { return _initCount > 0 || _updateCount > 0; } }

        public object DataSource
        {
            get { return _dataSource; }
            set
            {
                if (_dataSource == value) return;
                _dataSource = value;
                OnDataSourceChanged();
            }
        }

        public string DataMember
        {
            get { return _dataMember; }
            set
            {
                _dataMember = value ?? string.Empty;
                OnDataSourceChanged();
            }
        }

        public BaseView MainView
        {
            get { return _mainView; }
            set
            {
                if (_mainView == value) return;
                if (_mainView != null) _mainView.DetachFromGrid();
                _mainView = value;
                if (_mainView != null)
                {
                    if (!_viewCollection.Contains(_mainView)) _viewCollection.Add(_mainView);
                    _mainView.SetGridControl(this);
                    _mainView.FlushAddToGridControl();
                    _mainView.AttachToGrid();
                }
            }
        }

        public BaseView DefaultView { get { return _mainView; } }

        /// <summary>
        /// In this stub the getter always gives the main view, and setting a non-null view makes it
        /// the main view. A null value is ignored. In DevExpress, FocusedView can be a detail view
        /// that has focus, and focusing a view does not replace MainView.
        /// </summary>
        public BaseView FocusedView
        {
            get { return _mainView; }
            set { if (value != null) MainView = value; }
        }

        public ViewRepositoryCollection ViewCollection { get { return _viewCollection; } }

        public BaseViewCollection Views { get { return new BaseViewCollection(_viewCollection); } }

        public RepositoryItemCollection RepositoryItems { get { return _repositoryItems; } }

        /// <summary>
        /// The level tree only stores its nodes here, and no detail views are built from it. In
        /// DevExpress, nodes bound by relation name supply the detail views shown for master rows.
        /// </summary>
        public GridLevelTree LevelTree { get { return _levelTree; } }

        public GridControlNavigator EmbeddedNavigator { get { return _embeddedNavigator; } }

        public bool UseEmbeddedNavigator { get; set; }

        public DevExpress.Utils.Menu.IDXMenuManager MenuManager { get; set; }

        public ToolTipController ToolTipController
        {
            get { return _toolTipController; }
            set
            {
                if (_toolTipController == value) return;
                if (_toolTipController != null) _toolTipController.RemoveClientControl(this);
                _toolTipController = value;
                if (_toolTipController != null) _toolTipController.AddClientControl(this);
            }
        }

        /// <summary>
        /// Only stored in this stub, which shows no detail views. In DevExpress, true limits the
        /// details shown to those defined in the level tree.
        /// </summary>
        public bool ShowOnlyPredefinedDetails { get; set; }

        public BorderStyle BorderStyle
        {
            get { return _grid.BorderStyle; }
            set { _grid.BorderStyle = value; }
        }

        /// <summary>The view shown at a point of the control (the main view; details are not shown apart).</summary>
        public BaseView GetViewAt(Point point)
        {
            // Any point inside the client area gives the main view here, and any point outside
            // gives null. The DevExpress control can also return a detail view drawn at that
            // point.
            return ClientRectangle.Contains(point) ? _mainView : null;
        }

        public void BeginInit()
        {
            _initCount++;
        }

        public void EndInit()
        {
            if (_initCount > 0) _initCount--;
            if (_initCount == 0 && _mainView != null) _mainView.LayoutChanged();
        }

        public void BeginUpdate()
        {
            _updateCount++;
        }

        public void EndUpdate()
        {
            if (_updateCount > 0) _updateCount--;
            if (_updateCount == 0 && _mainView != null) _mainView.LayoutChanged();
        }

        public void ForceInitialize()
        {
            if (_mainView != null) _mainView.LayoutChanged();
        }

        /// <summary>Reads the data source again and shows its current rows.</summary>
        public void RefreshDataSource()
        {
            if (_mainView != null) _mainView.OnDataSourceChanged(false);
        }

        /// <summary>The list the data source and data member name, or null.</summary>
        internal IList GetDataList()
        {
            if (_dataSource == null) return null;
            object list = ListBindingHelper.GetList(_dataSource, _dataMember);
            IList result = list as IList;
            if (result != null) return result;
            IEnumerable enumerable = list as IEnumerable;
            if (enumerable != null)
            {
                ArrayList items = new ArrayList();
                foreach (object item in enumerable) items.Add(item);
                return items;
            }
            return null;
        }

        private void OnDataSourceChanged()
        {
            if (_mainView != null) _mainView.OnDataSourceChanged(true);
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (_mainView != null) _mainView.OnGridHandleCreated();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (_mainView != null) _mainView.RaiseMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (_mainView != null) _mainView.RaiseMouseUp(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (_mainView != null) _mainView.RaiseMouseMove(e);
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (_mainView != null) _mainView.RaiseClick(e);
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            if (_mainView != null) _mainView.RaiseDoubleClick(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (_mainView != null) _mainView.RaiseKeyDown(e);
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            if (_mainView != null) _mainView.RaiseKeyUp(e);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (_mainView != null) _mainView.RaiseKeyPress(e);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            if (_mainView != null) _mainView.RaiseGotFocus(e);
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            if (_mainView != null) _mainView.RaiseLostFocus(e);
        }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            if (!_grid.Focused) _grid.Focus();
        }

        protected override void OnContextMenuStripChanged(EventArgs e)
        {
            base.OnContextMenuStripChanged(e);
            _grid.ContextMenuStrip = ContextMenuStrip;
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            _grid.Enabled = Enabled;
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            _grid.Font = Font;
        }

        protected override void OnCursorChanged(EventArgs e)
        {
            base.OnCursorChanged(e);
            _grid.Cursor = Cursor;
        }

        public override bool AllowDrop
        {
            get { return base.AllowDrop; }
            set { base.AllowDrop = value; _grid.AllowDrop = value; }
        }

        private DXMouseEventArgs ToGridArgs(MouseEventArgs e)
        {
            Point point = _grid.Location;
            return new DXMouseEventArgs(e.Button, e.Clicks, e.X + point.X, e.Y + point.Y, e.Delta);
        }

        /// <summary>Exports the rows of the main view to a comma separated file.</summary>
        public void ExportToCsv(string filePath)
        {
            ColumnView view = _mainView as ColumnView;
            if (view != null) view.ExportToText(filePath, ",");
        }

        public void ExportToText(string filePath)
        {
            ColumnView view = _mainView as ColumnView;
            if (view != null) view.ExportToText(filePath, "\t");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && _mainView != null) _mainView.DetachFromGrid();
            base.Dispose(disposing);
        }

        /// <summary>A double-buffered DataGridView that tells its owner when a header or cell is clicked.</summary>
        internal class GridDataGridView : DataGridView
        {
            public GridDataGridView()
            {
                DoubleBuffered = true;
                AllowUserToAddRows = false;
                AllowUserToDeleteRows = false;
                AllowUserToResizeRows = false;
                RowHeadersWidth = 24;
                BackgroundColor = SystemColors.Window;
                BorderStyle = BorderStyle.None;
                ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
                ColumnHeadersHeight = 22;
                EditMode = DataGridViewEditMode.EditOnKeystrokeOrF2;
                StandardTab = true;
            }
        }
    }

    /// <summary>The views a grid control owns, as the designer adds them.</summary>
    public class ViewRepositoryCollection : CollectionBase
    {
        private readonly GridControl _owner;

        internal ViewRepositoryCollection(GridControl owner)
        {
            _owner = owner;
        }

        public BaseView this[int index] { get { return (BaseView)List[index]; } }

        public int Add(BaseView view)
        {
            if (List.Contains(view)) return List.IndexOf(view);
            int index = List.Add(view);
            if (view.GridControl == null) view.SetGridControl(_owner);
            return index;
        }

        public void AddRange(BaseView[] views)
        {
            foreach (BaseView view in views) Add(view);
        }

        public bool Contains(BaseView view)
        {
            return List.Contains(view);
        }

        public void Remove(BaseView view)
        {
            List.Remove(view);
        }
    }

    public class BaseViewCollection : ReadOnlyCollectionBase
    {
        internal BaseViewCollection(ViewRepositoryCollection views)
        {
            foreach (BaseView view in views) InnerList.Add(view);
        }

        public BaseView this[int index] { get { return (BaseView)InnerList[index]; } }
    }

    /// <summary>The navigator bar of a grid; the stand-in shows none and keeps its settings.</summary>
    public class GridControlNavigator
    {
        public string Name { get; set; }
        public bool Visible { get; set; }
    }

    /// <summary>A level of master-detail views, bound by relation name.</summary>
    public class GridLevelNode
    {
        private readonly GridLevelNodeCollection _nodes = new GridLevelNodeCollection();

        public string RelationName { get; set; }
        public BaseView LevelTemplate { get; set; }
        public GridLevelNodeCollection Nodes { get { return _nodes; } }
    }

    public class GridLevelTree : GridLevelNode
    {
    }

    public class GridLevelNodeCollection : CollectionBase
    {
        public GridLevelNode this[int index] { get { return (GridLevelNode)List[index]; } }

        public int Add(GridLevelNode node)
        {
            return List.Add(node);
        }

        public void AddRange(GridLevelNode[] nodes)
        {
            foreach (GridLevelNode node in nodes) Add(node);
        }
    }
}
