// Stands in for DevExpress.XtraEditors.TreeListLookUpEdit: a lookup editor whose drop-down is a TreeList
// over the editor's data source; clicking a node picks its record's value.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemTreeListLookUpEdit : RepositoryItemLookUpEditBase
    {
        private TreeList _treeList;

        public RepositoryItemTreeListLookUpEdit()
        {
            AutoExpandAllNodes = true;
        }

        public override string EditorTypeName { get { return "TreeListLookUpEdit"; } }
        public bool AutoExpandAllNodes { get; set; }

        public TreeList TreeList
        {
            get { return _treeList ?? (_treeList = new TreeList()); }
            set { _treeList = value; }
        }

        /// <summary>The record of a value: from the data source, or from the tree's nodes when the source is a hierarchy.</summary>
        internal object FindRecord(object keyValue)
        {
            object row = GetRowByKeyValue(keyValue);
            if (row != null || keyValue == null || _treeList == null) return row;
            foreach (TreeListNode node in _treeList.GetNodeList())
            {
                object record = _treeList.GetDataRecordByNode(node);
                if (record != null && DataSourceHelper.KeysEqual(GetKeyValue(record), keyValue)) return record;
            }
            return null;
        }

        protected override string FormatValue(DevExpress.Utils.FormatInfo format, object editValue)
        {
            object row = FindRecord(editValue);
            return row == null ? NullText : GetRowDisplayText(row);
        }

        protected override BaseEdit CreateEditorInstance()
        {
            return new TreeListLookUpEdit();
        }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            RepositoryItemTreeListLookUpEdit source = item as RepositoryItemTreeListLookUpEdit;
            if (source == null) return;
            _treeList = source._treeList;
            AutoExpandAllNodes = source.AutoExpandAllNodes;
        }
    }
}

namespace DevExpress.XtraEditors
{
    public class TreeListLookUpEdit : LookUpEditBase
    {
        private object _chosenKey;
        private bool _chosen;
        private Control _treeParent;

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemTreeListLookUpEdit();
        }

        public new RepositoryItemTreeListLookUpEdit Properties { get { return (RepositoryItemTreeListLookUpEdit)base.Properties; } }

        protected override bool IsTextReadOnly()
        {
            return Properties.TextEditStyle != TextEditStyles.Standard;
        }

        public new object GetSelectedDataRow()
        {
            return Properties.FindRecord(EditValue);
        }

        protected override Control CreatePopupControl()
        {
            TreeList treeList = Properties.TreeList;
            if (Properties.DataSource != null && treeList.DataSource != Properties.DataSource) treeList.DataSource = Properties.DataSource;
            _chosen = false;
            _treeParent = treeList.Parent;
            if (_treeParent != null) _treeParent.Controls.Remove(treeList);
            treeList.Dock = DockStyle.None;
            treeList.Visible = true;
            treeList.Height = Math.Max(200, Properties.PopupFormSize.Height);
            if (Properties.AutoExpandAllNodes) treeList.ExpandAll();
            foreach (TreeListNode node in treeList.GetNodeList())
            {
                if (DataSourceHelper.KeysEqual(Properties.GetKeyValueOf(treeList.GetDataRecordByNode(node)), EditValue))
                {
                    treeList.SetFocusedNode(node);
                    break;
                }
            }
            treeList.MouseUp += OnTreeMouseUp;
            treeList.KeyDown += OnTreeKeyDown;
            return treeList;
        }

        private void OnTreeMouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left) Choose();
        }

        private void OnTreeKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                Choose();
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Escape)
            {
                CancelPopup();
                e.Handled = true;
            }
        }

        private void Choose()
        {
            TreeList treeList = Properties.TreeList;
            if (treeList.OptionsView.ShowCheckBoxes) return;
            TreeListNode node = treeList.FocusedNode;
            if (node == null) return;
            object record = treeList.GetDataRecordByNode(node);
            if (record == null) return;
            _chosenKey = Properties.GetKeyValueOf(record);
            _chosen = true;
            ClosePopup();
        }

        protected override object GetPopupEditValue()
        {
            return _chosen ? _chosenKey : EditValue;
        }

        protected override void OnPopupClosed(PopupCloseMode mode)
        {
            TreeList treeList = Properties.TreeList;
            treeList.MouseUp -= OnTreeMouseUp;
            treeList.KeyDown -= OnTreeKeyDown;
            bool accept = _chosen || treeList.OptionsView.ShowCheckBoxes;
            base.OnPopupClosed(accept ? mode : PopupCloseMode.Cancel);
            if (treeList.Parent != null) treeList.Parent.Controls.Remove(treeList);
            if (_treeParent != null && !_treeParent.IsDisposed)
            {
                treeList.Visible = false;
                _treeParent.Controls.Add(treeList);
            }
            _treeParent = null;
        }
    }
}
