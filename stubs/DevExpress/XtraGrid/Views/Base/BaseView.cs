// Stands in for DevExpress.XtraGrid.Views.Base.BaseView: the part of a grid view that a GridControl
// shows, with its mouse, keyboard and focus events.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraGrid.Views.Base
{
    public abstract class BaseView : Component, ISupportInitialize
    {
        private GridControl _gridControl;
        private int _lockCount;
        private bool _addToGridPending;

        public event EventHandler Click;
        public event EventHandler DoubleClick;
        public event MouseEventHandler MouseDown;
        public event MouseEventHandler MouseUp;
        public event MouseEventHandler MouseMove;
        public event MouseEventHandler MouseWheel;
        public event KeyEventHandler KeyDown;
        public event KeyEventHandler KeyUp;
        public event KeyPressEventHandler KeyPress;
        public event EventHandler GotFocus;
        public event EventHandler LostFocus;
        public event EventHandler DataSourceChanged;
        public event EventHandler Layout;

        public GridControl GridControl
        {
            get { return _gridControl; }
            set
            {
                if (_gridControl == value) return;
                SetGridControl(value);
                if (value != null && !value.ViewCollection.Contains(this)) value.ViewCollection.Add(this);
                FlushAddToGridControl();
            }
        }

        public string Name { get; set; }

        public object Tag { get; set; }

        public string ViewCaption { get; set; }

        public virtual object DataSource
        {
            get { return _gridControl == null ? null : _gridControl.GetDataList(); }
        }

        public virtual int RowCount { get { return 0; } }

        public bool IsFocusedView
        {
            get { return _gridControl != null && _gridControl.MainView == this && _gridControl.ContainsFocus; }
        }

        /// <summary>
        /// IsLoading is true during BeginUpdate as well as BeginInit here, because both raise the
        /// same counter. In DevExpress it is true only while the view is being initialized or
        /// loaded, not during an ordinary BeginUpdate.
        /// </summary>
        public bool IsLoading { get { return _lockCount > 0; } }

        /// <summary>True while BeginUpdate, BeginInit or the grid's own init holds the layout.</summary>
        protected internal bool IsLockUpdate
        {
            get { return _lockCount > 0 || (_gridControl != null && _gridControl.IsLocked); }
        }

        internal virtual void SetGridControl(GridControl gridControl)
        {
            if (_gridControl == gridControl) return;
            _gridControl = gridControl;
            _addToGridPending = gridControl != null;
        }

        /// <summary>Calls AddToGridControl once the view is on a grid and fully constructed.</summary>
        internal void FlushAddToGridControl()
        {
            if (!_addToGridPending || _gridControl == null) return;
            _addToGridPending = false;
            AddToGridControl();
        }

        /// <summary>Called when the view is put on a grid control.</summary>
        protected virtual void AddToGridControl()
        {
        }

        /// <summary>Called when this view becomes the grid's main view.</summary>
        internal virtual void AttachToGrid()
        {
        }

        internal virtual void DetachFromGrid()
        {
        }

        internal virtual void OnDataSourceChanged(bool newSource)
        {
            if (DataSourceChanged != null) DataSourceChanged(this, EventArgs.Empty);
        }

        internal virtual void OnGridHandleCreated()
        {
        }

        internal bool IsMainView
        {
            get { return _gridControl != null && _gridControl.MainView == this; }
        }

        public virtual void BeginInit()
        {
            _lockCount++;
        }

        public virtual void EndInit()
        {
            if (_lockCount > 0) _lockCount--;
            if (_lockCount == 0) LayoutChanged();
        }

        public virtual void BeginUpdate()
        {
            _lockCount++;
        }

        public virtual void EndUpdate()
        {
            if (_lockCount > 0) _lockCount--;
            if (_lockCount == 0) LayoutChanged();
        }

        /// <summary>
        /// In this stub BeginDataUpdate takes the same lock as BeginUpdate, and EndDataUpdate
        /// rebuilds the layout just as EndUpdate does. DevExpress keeps a separate data lock that
        /// holds back data processing until EndDataUpdate.
        /// </summary>
        public void BeginDataUpdate()
        {
            BeginUpdate();
        }

        public void EndDataUpdate()
        {
            EndUpdate();
        }

        public virtual void CancelUpdate()
        {
            if (_lockCount > 0) _lockCount--;
        }

        /// <summary>Builds the view's display again from its columns and settings.</summary>
        public virtual void LayoutChanged()
        {
            if (Layout != null) Layout(this, EventArgs.Empty);
        }

        /// <summary>Reads the rows of the data source again.</summary>
        public virtual void RefreshData()
        {
        }

        public virtual void Invalidate()
        {
            if (_gridControl != null) _gridControl.Grid.Invalidate();
        }

        public void Focus()
        {
            if (_gridControl != null) _gridControl.Grid.Focus();
        }

        internal void RaiseClick(EventArgs e)
        {
            if (Click != null) Click(this, DXMouseEventArgs.GetMouseArgs(_gridControl, e));
        }

        internal void RaiseDoubleClick(EventArgs e)
        {
            if (DoubleClick != null) DoubleClick(this, DXMouseEventArgs.GetMouseArgs(_gridControl, e));
        }

        internal void RaiseMouseDown(MouseEventArgs e)
        {
            if (MouseDown != null) MouseDown(this, DXMouseEventArgs.GetMouseArgs(e));
        }

        internal void RaiseMouseUp(MouseEventArgs e)
        {
            if (MouseUp != null) MouseUp(this, DXMouseEventArgs.GetMouseArgs(e));
        }

        internal void RaiseMouseMove(MouseEventArgs e)
        {
            if (MouseMove != null) MouseMove(this, DXMouseEventArgs.GetMouseArgs(e));
        }

        internal void RaiseMouseWheel(MouseEventArgs e)
        {
            if (MouseWheel != null) MouseWheel(this, DXMouseEventArgs.GetMouseArgs(e));
        }

        internal void RaiseKeyDown(KeyEventArgs e)
        {
            if (KeyDown != null) KeyDown(this, e);
        }

        internal void RaiseKeyUp(KeyEventArgs e)
        {
            if (KeyUp != null) KeyUp(this, e);
        }

        internal void RaiseKeyPress(KeyPressEventArgs e)
        {
            if (KeyPress != null) KeyPress(this, e);
        }

        internal void RaiseGotFocus(EventArgs e)
        {
            if (GotFocus != null) GotFocus(this, e);
        }

        internal void RaiseLostFocus(EventArgs e)
        {
            if (LostFocus != null) LostFocus(this, e);
        }
    }
}
