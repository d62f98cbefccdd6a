// Stands in for DevExpress.XtraTreeList.Columns: the columns of a TreeList, bound to a field of its records
// by FieldName; the stand-in shows the visible ones side by side in each node's text.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraTreeList.Columns
{
    public enum FixedStyle { None, Left, Right }

    public class TreeListColumn : Component
    {
        private TreeList _treeList;
        private string _caption = string.Empty;
        private string _fieldName = string.Empty;
        private int _visibleIndex = -1;
        private int _width = 50;
        private readonly TreeListOptionsColumn _optionsColumn = new TreeListOptionsColumn();
        private readonly FormatInfo _format = new FormatInfo();
        private readonly AppearanceObject _appearanceCell = new AppearanceObject();
        private readonly AppearanceObject _appearanceHeader = new AppearanceObject();

        public TreeList TreeList { get { return _treeList; } }

        internal void SetTreeList(TreeList treeList)
        {
            _treeList = treeList;
        }

        public string Name { get; set; }

        public object Tag { get; set; }

        public string Caption
        {
            get { return _caption; }
            set { _caption = value ?? string.Empty; OnChanged(); }
        }

        public string FieldName
        {
            get { return _fieldName; }
            set { _fieldName = value ?? string.Empty; OnChanged(); }
        }

        public string GetCaption()
        {
            return string.IsNullOrEmpty(_caption) ? _fieldName : _caption;
        }

        public override string ToString()
        {
            return GetCaption();
        }

        public bool Visible
        {
            get { return _visibleIndex >= 0; }
            set
            {
                if (value == Visible) return;
                if (value)
                {
                    int next = 0;
                    if (_treeList != null)
                    {
                        foreach (TreeListColumn column in _treeList.Columns)
                        {
                            if (column != this && column.Visible) next = Math.Max(next, column.VisibleIndex + 1);
                        }
                    }
                    _visibleIndex = next;
                }
                else
                {
                    _visibleIndex = -1;
                }
                OnChanged();
            }
        }

        public int VisibleIndex
        {
            get { return _visibleIndex; }
            set
            {
                if (value < -1) value = -1;
                if (_visibleIndex == value) return;
                _visibleIndex = value;
                OnChanged();
            }
        }

        public int AbsoluteIndex { get { return _treeList == null ? -1 : _treeList.Columns.IndexOf(this); } }

        public int Width { get { return _width; } set { _width = Math.Max(value, MinWidth); } }

        public int MinWidth { get; set; }

        public int VisibleWidth { get { return Visible ? _width : 0; } }

        public RepositoryItem ColumnEdit { get; set; }

        public TreeListOptionsColumn OptionsColumn { get { return _optionsColumn; } }

        public FormatInfo Format { get { return _format; } }

        public AppearanceObject AppearanceCell { get { return _appearanceCell; } }

        public AppearanceObject AppearanceHeader { get { return _appearanceHeader; } }

        public SortOrder SortOrder { get; set; }

        public int SortIndex { get; set; }

        public FixedStyle Fixed { get; set; }

        public int ImageIndex { get; set; }

        public string ToolTip { get; set; }

        public bool ReadOnly { get { return _optionsColumn.ReadOnly; } }

        /// <summary>
        /// BestFit leaves the width as it is in this stub, unlike DevExpress, where it resizes the
        /// column to fit its header and cell contents.
        /// </summary>
        public void BestFit()
        {
        }

        private void OnChanged()
        {
            if (_treeList != null) _treeList.OnColumnsChanged();
        }
    }

    public class TreeListOptionsColumn
    {
        public TreeListOptionsColumn()
        {
            AllowEdit = true;
            AllowFocus = true;
            AllowMove = true;
            AllowMoveToCustomizationForm = true;
            AllowSize = true;
            AllowSort = true;
            ShowInCustomizationForm = true;
        }

        public bool AllowEdit { get; set; }
        public bool AllowFocus { get; set; }
        public bool AllowMove { get; set; }
        public bool AllowMoveToCustomizationForm { get; set; }
        public bool AllowSize { get; set; }
        public bool AllowSort { get; set; }
        public bool FixedWidth { get; set; }
        public bool ReadOnly { get; set; }
        public bool ShowInCustomizationForm { get; set; }
        public bool Printable { get; set; }
    }

    public class TreeListColumnCollection : CollectionBase, IEnumerable<TreeListColumn>
    {
        private readonly TreeList _treeList;

        public TreeListColumnCollection(TreeList treeList)
        {
            _treeList = treeList;
        }

        public TreeListColumn this[int index] { get { return (TreeListColumn)List[index]; } }

        public TreeListColumn this[string fieldName] { get { return ColumnByFieldName(fieldName); } }

        public TreeListColumn ColumnByFieldName(string fieldName)
        {
            foreach (TreeListColumn column in List)
            {
                if (column.FieldName == fieldName) return column;
            }
            return null;
        }

        public TreeListColumn ColumnByName(string name)
        {
            foreach (TreeListColumn column in List)
            {
                if (column.Name == name) return column;
            }
            return null;
        }

        public TreeListColumn Add()
        {
            TreeListColumn column = new TreeListColumn();
            Add(column);
            return column;
        }

        public int Add(TreeListColumn column)
        {
            if (List.Contains(column)) return List.IndexOf(column);
            return List.Add(column);
        }

        public void AddRange(TreeListColumn[] columns)
        {
            foreach (TreeListColumn column in columns) Add(column);
        }

        public TreeListColumn AddField(string fieldName)
        {
            TreeListColumn column = new TreeListColumn();
            column.FieldName = fieldName;
            Add(column);
            return column;
        }

        public TreeListColumn AddVisible(string fieldName)
        {
            TreeListColumn column = AddField(fieldName);
            column.Visible = true;
            return column;
        }

        public TreeListColumn AddVisible(string fieldName, string caption)
        {
            TreeListColumn column = AddVisible(fieldName);
            column.Caption = caption;
            return column;
        }

        public void Remove(TreeListColumn column)
        {
            List.Remove(column);
        }

        public int IndexOf(TreeListColumn column)
        {
            return List.IndexOf(column);
        }

        public bool Contains(TreeListColumn column)
        {
            return List.Contains(column);
        }

        protected override void OnInsertComplete(int index, object value)
        {
            ((TreeListColumn)value).SetTreeList(_treeList);
            if (_treeList != null) _treeList.OnColumnsChanged();
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            ((TreeListColumn)value).SetTreeList(null);
            if (_treeList != null) _treeList.OnColumnsChanged();
        }

        protected override void OnClearComplete()
        {
            if (_treeList != null) _treeList.OnColumnsChanged();
        }

        IEnumerator<TreeListColumn> IEnumerable<TreeListColumn>.GetEnumerator()
        {
            foreach (TreeListColumn column in List) yield return column;
        }
    }
}
