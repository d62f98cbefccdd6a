/*
 * A WinForms user control wraps a DevExpress tree-list lookup editor so the user can pick a
 * definition or attribute from a hierarchy that loads as nodes expand, or check several nodes at
 * once. The nested DefinitionData class supplies root and child nodes on demand and filters out
 * the item whose RealId equals CurrentId. A selection goes through SelectItemId, which pushes the
 * id into the editor, looks up the display name through a definition service and raises
 * PropertyChanged. Check-state changes keep CheckedDefinitions up to date and raise
 * SelectionChanged, and a "<None>" pseudo-item cannot stay checked alongside other nodes.
 * IsSelectAttribute, IsMustBeValue and CurrentId are read when ReloadData builds the data source,
 * so they must be set before ReloadData or Activated runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using BrivoRia.BusinessLayer.Entities;
using BrivoRia.BusinessLayer.Services;
using BrivoRia.Core.DefinitionHierarchy;
using BrivoRia.Core.Entities;
using BrivoRia.Dictionaries.Entity;
using BrivoRia.Engine;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using ProductMatch.Common.UI.Controls;
using ProductMatch.Common.UI.Contracts;
// ReSharper disable InconsistentNaming

namespace BrivoRia.Hierarchy.Definitions
{
    using System.Drawing;

    public class ShowAttributeHierarhy : BaseUserControl, IEngineNotified, INotifyPropertyChanged
    {
        /// <summary>
        /// Name of the synthetic empty-category item; the check handlers recognise that item only
        /// by comparing Name to this string, so a real item with this exact name would get the same
        /// treatment.
        /// </summary>
        private const string c_noneStr = "<None>";

        #region Data

        #region Membser variables

        /// <summary>
        /// Real ids of the checked nodes. FillCheckedNodesList rebuilds it from the tree, while
        /// checking "&lt;None&gt;" sets it to that item's id alone, which is Guid.Empty.
        /// </summary>
        private readonly List<Guid> m_checkedDefinitions = new List<Guid>();
        private Guid m_selectItemId;
        /// <summary>
        /// An id is pushed when a node becomes checked, and OnSelectionChanged pops one per call.
        /// While entries remain, the checked list is not rebuilt, so a parent whose check cascades
        /// to its children through AfterExpand rebuilds the list once, after the nested
        /// notifications have unwound.
        /// </summary>
        private readonly Stack<Guid> m_checkedNodes = new Stack<Guid>();

        #endregion

        #region Public members

        /// <summary>
        /// The setter writes the id to EditValue, which is matched against RealId, then refreshes
        /// the shown name. Guid.Empty skips the name lookup.
        /// </summary>
        public Guid SelectItemId
        {
            get { return m_selectItemId; }
            set
            {
                m_selectItemId = value;
                cbeHierarchy.EditValue = m_selectItemId;
                RestoreSelectedNode();
                if (PropertyChanged != null)
                    PropertyChanged.Invoke(this, new PropertyChangedEventArgs("SelectItemId"));
            }
        }

        public Guid CurrentId { get; set; }
        public bool IsDefinitionOnly { get; set; }
        public bool IsMustBeValue { get; set; }
        public bool IsSelectAttribute { get; set; }

        /// <summary>
        /// Index 1 is the second editor button, the Up button added in InitializeComponent; the
        /// constructor hides it.
        /// </summary>
        private bool IsShowAddButton
        {
            get { return cbeHierarchy.Properties.Buttons[1].Visible; }
            set { cbeHierarchy.Properties.Buttons[1].Visible = value; }
        }

        /// <summary>
        /// Checkboxes and multi-select are switched on and off together.
        /// </summary>
        public bool ShowCheckBoxes
        {
            get { return cbeHierarchy.Properties.TreeList.OptionsView.ShowCheckBoxes; }
            set
            {
                cbeHierarchy.Properties.TreeList.OptionsView.ShowCheckBoxes = value;
                cbeHierarchy.Properties.TreeList.OptionsSelection.MultiSelect = value;
            }
        }

        /// <summary>
        /// Returns the field itself, not a copy, so callers see later rebuilds and clears.
        /// </summary>
        public List<Guid> CheckedDefinitions
        {
            get { return m_checkedDefinitions; }
        }

        /// <summary>
        /// Null when no node is focused; otherwise the data record behind the focused node.
        /// </summary>
        public HierarchyTreeListItem CurrentHierarchyItem
        {
            get { return GetListItemByNode(cbeHierarchy.Properties.TreeList.FocusedNode); }
        }

        #endregion

        #region Events

        public event EventHandler SelectionChanged;

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #endregion

        #region Constructors and init

        public ShowAttributeHierarhy()
        {
            InitializeComponent();
            // The editor shows Name and uses RealId as its value, so SelectItemId and the ids in
            // CheckedDefinitions are RealId values, not ID values.
            cbeHierarchy.Properties.TreeList.NodeCellStyle += treeListHierarhy_NodeCellStyle;
            cbeHierarchy.Properties.DisplayMember = "Name";
            cbeHierarchy.Properties.ValueMember = "RealId";
            IsShowAddButton = false;
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Does nothing when the tree has no nodes, for example before ReloadData has supplied a
        /// data source.
        /// </summary>
        public void SelectFirstElement()
        {
            TreeListNode firstNode = cbeHierarchy.Properties.TreeList.Nodes.FirstOrDefault();
            var item = GetListItemByNode(firstNode);
            if (item != null)
                SelectItemId = item.RealId;
        }

        public override void ReloadData()
        {
            // A new data source is built on every call. Passing !IsMustBeValue means an optional
            // value gets a "<None>" root, but only when attributes are hidden.
            cbeHierarchy.Properties.DataSource = new DefinitionData(this, IsSelectAttribute, !IsMustBeValue, CurrentId);
            RestoreSelectedNode();
        }

        public override void Activated()
        {
            ReloadData();
        }

        /// <summary>
        /// The focused node wins: its RealId is first written through SelectItemId, which also
        /// raises PropertyChanged. An empty id fails only when IsMustBeValue is set, and a focused
        /// non-attribute fails in attribute mode. Success clears the error.
        /// </summary>
        public bool ValidateUserInput()
        {
            HierarchyTreeListItem currentHierarchyItem = CurrentHierarchyItem;
            if (currentHierarchyItem != null)
                SelectItemId = currentHierarchyItem.RealId;
            if (SelectItemId == Guid.Empty && IsMustBeValue)
            {
                if (IsSelectAttribute)
                    ErrorProvider.SetError(cbeHierarchy, "Empty attribute are not allowed.", ErrorType.Critical);
                // When both IsSelectAttribute and IsDefinitionOnly are set, this message replaces
                // the attribute message set just above.
                if (IsDefinitionOnly && IsMustBeValue)
                    ErrorProvider.SetError(cbeHierarchy, "Empty category are not allowed.", ErrorType.Critical);
                return false;
            }
            // Checked only when a node is focused; an id assigned through SelectItemId with
            // nothing focused passes this test.
            if (IsSelectAttribute && currentHierarchyItem != null && currentHierarchyItem.ItemType != NodeType.Attribute)
            {
                ErrorProvider.SetError(cbeHierarchy, "Should be selected an attribute item.", ErrorType.Critical);
                return false;
            }
            ErrorProvider.SetError(cbeHierarchy, null, ErrorType.None);
            return true;
        }

        /// <summary>
        /// Notifications are ignored; data is refreshed only through ReloadData and Activated.
        /// </summary>
        public void EngineNotification(EngineNotification notification)
        {
        }

        #endregion

        #region Private methods

        private HierarchyTreeListItem GetListItemByNode(TreeListNode node)
        {
            if (node == null)
                return null;
            // With a virtual data source, the data record is the HierarchyTreeListItem that
            // DefinitionData returned for the node.
            return (HierarchyTreeListItem)cbeHierarchy.Properties.TreeList.GetDataRecordByNode(node);
        }

        /// <summary>
        /// Opens and disposes a service on each call. It sets only the editor's selected text; it
        /// does not focus a tree node.
        /// </summary>
        private void RestoreSelectedNode()
        {
            if (SelectItemId != Guid.Empty)
            {
                using (IDefinitionService service = ServiceFactory.CreateDefinitionService(false))
                {
                    HierarchyTreeListItem item = service.GetHierarchyForDefinition(SelectItemId);
                    if (item != null)
                        cbeHierarchy.SelectedText = item.Name;
                }
            }
        }

        private void treeListHierarhy_NodeCellStyle(object sender, GetCustomNodeCellStyleEventArgs e)
        {
            e.Appearance.ForeColor = Color.Black;
            HierarchyTreeListItem item = GetListItemByNode(e.Node);
            if (item == null)
                return;
            // The focused node keeps its default background so the focus highlight shows; other
            // nodes are tinted by item type.
            if (e.Node != cbeHierarchy.Properties.TreeList.FocusedNode)
            {
                switch (item.ItemType)
                {
                    case NodeType.Definition:
                        e.Appearance.BackColor = Color.LightCyan;
                        break;
                    case NodeType.Attribute:
                        e.Appearance.BackColor = Color.LightGreen;
                        break;
                    default:
                        e.Appearance.BackColor = Color.White;
                        break;
                }
            }
        }


        private void cbeHierarchy_CloseUp(object sender, DevExpress.XtraEditors.Controls.CloseUpEventArgs e)
        {
            // Rejecting the value on close-up keeps the previous edit value whenever validation
            // fails.
            if (!ValidateUserInput())
                e.AcceptValue = false;
        }

        /// <summary>
        /// Clears the list and refills it with the real ids of every node the tree reports as
        /// checked.
        /// </summary>
        private void FillCheckedNodesList()
        {
            m_checkedDefinitions.Clear();
            TreeListNodes treeListNodes = cbeHierarchy.Properties.TreeList.GetAllCheckedNodes();
            foreach (TreeListNode treeListNode in treeListNodes)
            {
                HierarchyTreeListItem item = GetListItemByNode(treeListNode);
                if (item != null)
                    m_checkedDefinitions.Add(item.RealId);
            }
        }

        private void treeListLookUpEdit1TreeList_NodeChanged(object sender, NodeChangedEventArgs e)
        {
            // Reacts only to checkbox changes; other node changes are ignored.
            if (e.ChangeType == NodeChangeTypeEnum.CheckedState)
            {
                HierarchyTreeListItem item = GetListItemByNode(e.Node);
                var expanded = false;
                // Checking "<None>" unchecks every other checked node and reduces the list to the
                // none id.
                if (item.Name == c_noneStr && e.Node.Checked)
                {
                    m_checkedDefinitions.Clear();
                    m_checkedDefinitions.Add(item.RealId);
                    TreeListNodes checkedNodes = cbeHierarchy.Properties.TreeList.GetAllCheckedNodes();
                    foreach (TreeListNode ttn in checkedNodes)
                    {
                        if (ttn != e.Node)
                            ttn.Checked = false;
                    }
                }
                else
                {
                    // If "<None>" is already checked, any other check is undone: all nodes are
                    // unchecked, "<None>" is checked again, and the method returns without raising
                    // SelectionChanged.
                    TreeListNodes checkedNodes = cbeHierarchy.Properties.TreeList.GetAllCheckedNodes();
                    foreach (
                        TreeListNode ttn in
                            checkedNodes.Where(n => GetListItemByNode(n).Name == c_noneStr))
                    {
                        cbeHierarchy.Properties.TreeList.UncheckAll();
                        ttn.Checked = true;
                        return;
                    }
                    if (e.Node.Checked)
                    {
                        // The id is pushed and the node is expanded so AfterExpand can check its
                        // loaded children. Example: a collapsed node gives expanded = true, so it
                        // is opened, its children are checked, and it is collapsed again at the
                        // end.
                        m_checkedNodes.Push(item.RealId);
                         expanded = !e.Node.Expanded; 
                        e.Node.Expanded = true;
                    }
                    else
                    {
                        // Unchecking pushes nothing, so the list is rebuilt here straight away.
                        FillCheckedNodesList();
                    }
                }
                OnSelectionChanged();
                if (expanded)
                    e.Node.Expanded = false;
            }
        }

        /// <summary>
        /// Children exist only after expansion, so a checked parent passes its check to its direct
        /// children at this point, found by scanning every node for a matching ParentNode.
        /// </summary>
        private void treeListLookUpEdit1TreeList_AfterExpand(object sender, NodeEventArgs e)
        {
            if (e.Node.Checked)
            {
                List<TreeListNode> allNodes = cbeHierarchy.Properties.TreeList.GetNodeList();
                foreach (TreeListNode node in allNodes.Where(node => node.ParentNode == e.Node))
                {
                    node.Checked = true;
                }
            }
        }

        private void OnSelectionChanged()
        {
            // One pop per notification. Only when the stack empties is the checked list rebuilt;
            // the event is raised on every call either way.
            if (m_checkedNodes.Count > 0)
                m_checkedNodes.Pop();
            if (m_checkedNodes.Count == 0)
                FillCheckedNodesList();
            if (SelectionChanged != null)
            {
                SelectionChanged.Invoke(this, EventArgs.Empty);
            }
        }

        #endregion

        #region Custom classes

        /// <summary>
        /// Virtual tree data source. A request whose node is not a HierarchyTreeListItem is the
        /// root request and loads the top level. A definition node loads its children, and
        /// attribute nodes get none. Both levels sort by ItemType, then enabled before disabled
        /// (false sorts first), then Name.
        /// </summary>
        private class DefinitionData : TreeList.IVirtualTreeListData
        {
            private readonly ShowAttributeHierarhy m_userControl;
            private readonly bool m_showAttributes;
            private readonly bool m_showEmptyCategory;
            private readonly Guid m_currentId;

            public DefinitionData(ShowAttributeHierarhy userControl, bool bShowAttr, bool bAddEmptyCategory, Guid currId)
            {
                m_userControl = userControl;
                m_showAttributes = bShowAttr;
                m_showEmptyCategory = bAddEmptyCategory;
                m_currentId = currId;
            }

            #region Implementation of IVirtualTreeListData

            public void VirtualTreeGetCellValue(VirtualTreeGetCellValueInfo info)
            {
                var item = (HierarchyTreeListItem)info.Node;
                // The single Name column is the only cell value supplied.
                info.CellData = item.Name;
            }

            public void VirtualTreeGetChildNodes(VirtualTreeGetChildNodesInfo info)
            {
                if (info.Node is HierarchyTreeListItem)
                {
                    var item = (HierarchyTreeListItem)info.Node;
                    if (item.ItemType == NodeType.Definition)
                    {
                        // Keeps definitions, keeps attributes only when m_showAttributes is set,
                        // and drops the item whose RealId equals m_currentId unless m_currentId is
                        // Guid.Empty.
                        List<HierarchyTreeListItem> childItems = DMController.GetPropDefHierarchy(null, item.ID, true)
                            .Where(i => (i.ItemType == NodeType.Definition ||
                                ((i.ItemType == NodeType.Attribute) && m_showAttributes)) &&
                                (m_currentId == Guid.Empty || m_currentId != i.RealId)).OrderBy(i => i.ItemType).ThenBy(d => d.IsDisabled).ThenBy(c => c.Name).ToList();
                        // The loaded children are also stored on the item itself.
                        item.Children = childItems;
                        // Control.Invoke runs the assignment on the thread that owns the user
                        // control.
                        m_userControl.Invoke(new MethodInvoker(() => { info.Children = childItems; }));
                    }
                }
                else
                {
                    info.Children = DMController.GetPropDefHierarchy(null, null, true).Where(i => m_currentId == Guid.Empty || m_currentId != i.RealId).OrderBy(i => i.ItemType).ThenBy(d => d.IsDisabled).ThenBy(c => c.Name).ToList();
                    // "<None>" is appended after sorting, so it comes last, and both its ID and
                    // RealId are Guid.Empty.
                    if (m_showEmptyCategory && (!m_showAttributes))
                    {
                        info.Children.Add(new HierarchyTreeListItem{ID = Guid.Empty, ParentID = null,RealId = Guid.Empty, ItemType = NodeType.Definition, Name = c_noneStr, RealParentId = Guid.Empty });
                    }
                }
            }

            /// <summary>
            /// Edits are not written back to the items.
            /// </summary>
            public void VirtualTreeSetCellValue(VirtualTreeSetCellValueInfo info)
            {
            }

            #endregion
        }


        #endregion

        #region Windows form designer code

        /// <summary>
        /// Disposes the designer components container, then lets the base class dispose the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShowAttributeHierarhy));
            this.cbeHierarchy = new DevExpress.XtraEditors.TreeListLookUpEdit();
            this.treeListLookUpEdit1TreeList = new DevExpress.XtraTreeList.TreeList();
            this.colName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.Images = new System.Windows.Forms.ImageList(this.components);
            this.elementOfDictionaryBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.ErrorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.cbeHierarchy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeListLookUpEdit1TreeList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.elementOfDictionaryBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // cbeHierarchy
            // 
            this.cbeHierarchy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            this.cbeHierarchy.Location = new System.Drawing.Point(1, 0);
            this.cbeHierarchy.Name = "cbeHierarchy";
            this.cbeHierarchy.Properties.AutoExpandAllNodes = false;
            this.cbeHierarchy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Up)});
            this.cbeHierarchy.Properties.NullText = "";
            this.cbeHierarchy.Properties.PopupSizeable = false;
            this.cbeHierarchy.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.cbeHierarchy.Properties.TreeList = this.treeListLookUpEdit1TreeList;
            this.cbeHierarchy.Properties.Click += new System.EventHandler(this.cbeHierarchy_Properties_Click);
            this.cbeHierarchy.Size = new System.Drawing.Size(392, 20);
            this.cbeHierarchy.TabIndex = 0;
            this.cbeHierarchy.CloseUp += new DevExpress.XtraEditors.Controls.CloseUpEventHandler(this.cbeHierarchy_CloseUp);
            // 
            // treeListLookUpEdit1TreeList
            // 
            this.treeListLookUpEdit1TreeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.colName});
            this.treeListLookUpEdit1TreeList.Location = new System.Drawing.Point(0, 0);
            this.treeListLookUpEdit1TreeList.Name = "treeListLookUpEdit1TreeList";
            this.treeListLookUpEdit1TreeList.OptionsBehavior.AllowRecursiveNodeChecking = true;
            this.treeListLookUpEdit1TreeList.OptionsBehavior.EnableFiltering = true;
            this.treeListLookUpEdit1TreeList.SelectImageList = this.Images;
            this.treeListLookUpEdit1TreeList.Size = new System.Drawing.Size(400, 200);
            this.treeListLookUpEdit1TreeList.TabIndex = 0;
            this.treeListLookUpEdit1TreeList.GetSelectImage += new DevExpress.XtraTreeList.GetSelectImageEventHandler(this.treeListLookUpEdit1TreeList_GetSelectImage);
            this.treeListLookUpEdit1TreeList.AfterExpand += new DevExpress.XtraTreeList.NodeEventHandler(this.treeListLookUpEdit1TreeList_AfterExpand);
            this.treeListLookUpEdit1TreeList.NodeChanged += new DevExpress.XtraTreeList.NodeChangedEventHandler(this.treeListLookUpEdit1TreeList_NodeChanged);
            // 
            // colName
            // 
            this.colName.Caption = "Name";
            this.colName.FieldName = "Name";
            this.colName.MinWidth = 33;
            this.colName.Name = "colName";
            this.colName.Visible = true;
            this.colName.VisibleIndex = 0;
            // 
            // Images
            // 
            this.Images.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("Images.ImageStream")));
            this.Images.TransparentColor = System.Drawing.Color.Transparent;
            this.Images.Images.SetKeyName(0, "circle-blue-16-ns.png");
            this.Images.Images.SetKeyName(1, "circle-glass-16-ns.png");
            this.Images.Images.SetKeyName(2, "circle-grey-16-ns.png");
            this.Images.Images.SetKeyName(3, "square-green-16-ns.png");
            this.Images.Images.SetKeyName(4, "square-glass-16-ns.png");
            this.Images.Images.SetKeyName(5, "square-green--16-ns.png");
            this.Images.Images.SetKeyName(6, "square-glass--16-с-ns.png");
            this.Images.Images.SetKeyName(7, "square-black-16-ns.png");
            this.Images.Images.SetKeyName(8, "square-glass--red-16-ns.png");
            this.Images.Images.SetKeyName(9, "square-green-red-16-ns.png");
            this.Images.Images.SetKeyName(10, "square-grey-red-16-ns.png");
            this.Images.Images.SetKeyName(11, "square-glass-16-с-ns.png");
            this.Images.Images.SetKeyName(12, "square-black--16-ns.png");
            this.Images.Images.SetKeyName(13, "square-green--16-R-ns.png");
            this.Images.Images.SetKeyName(14, "square-yellow-16-ns.png");
            this.Images.Images.SetKeyName(15, "square-grey-16-ns.png");
            // 
            // elementOfDictionaryBindingSource
            // 
            this.elementOfDictionaryBindingSource.DataSource = typeof(BrivoRia.Dictionaries.Entity.ElementOfDictionary);
            // 
            // ErrorProvider
            // 
            this.ErrorProvider.ContainerControl = this;
            // 
            // ShowAttributeHierarhy
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cbeHierarchy);
            this.Name = "ShowAttributeHierarhy";
            this.Size = new System.Drawing.Size(393, 20);
            ((System.ComponentModel.ISupportInitialize)(this.cbeHierarchy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeListLookUpEdit1TreeList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.elementOfDictionaryBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider)).EndInit();
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components;

        private DevExpress.XtraTreeList.TreeList treeListLookUpEdit1TreeList;
        private System.Windows.Forms.BindingSource elementOfDictionaryBindingSource;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colName;

        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider ErrorProvider;
        private System.Windows.Forms.ImageList Images;
        public DevExpress.XtraEditors.TreeListLookUpEdit cbeHierarchy;
        #endregion

        private void cbeHierarchy_Properties_Click(object sender, EventArgs e)
        {

        }

        private void treeListLookUpEdit1TreeList_GetSelectImage(object sender, GetSelectImageEventArgs e)
        {
            // Index 2 is the default for a selected node. When a data record exists, the branches
            // below replace it.
            if (e.Node.Selected)
            {
                e.NodeImageIndex = 2;
            }
            HierarchyTreeListItem item = GetListItemByNode(e.Node);
            if (item != null)
            {
                // Reference comparison with the record of the focused node.
                bool isSelected = item == CurrentHierarchyItem;
                if (item.ItemType == NodeType.Definition)
                {
                    // A disabled definition uses 2; an enabled one uses 1 when focused and 0
                    // otherwise.
                    if (item.IsDisabled)
                    {
                        e.NodeImageIndex = 2;
                        return;
                    }
                    e.NodeImageIndex = isSelected ? 1 : 0;
                }
                else if ((item.ItemType == NodeType.Attribute))
                {
                    // A disabled attribute uses 15 before focus or flags are looked at.
                    if (item.IsDisabled)
                    {
                        e.NodeImageIndex = 15;
                        return;
                    }
                    if (isSelected)
                    {
                        // For the focused attribute, Exclude comes before Required, and
                        // IsInherited picks the first index of each pair. Example: a focused,
                        // inherited, required attribute that is not excluded gets 11.
                        if (item.IsExclude)
                        {
                            e.NodeImageIndex = item.IsInherited ? 6 : 4;
                            return;
                        }
                        if (item.IsRequired)
                        {
                            e.NodeImageIndex = item.IsInherited ? 11 : 8;
                            return;
                        }
                        e.NodeImageIndex = item.IsInherited ? 6 : 4;
                    }
                    else
                    {
                        // Unfocused attributes follow the same order with other indexes. Example:
                        // not excluded, not required and not inherited gives 3.
                        if (item.IsExclude)
                        {
                            e.NodeImageIndex = item.IsInherited ? 12 : 7;
                            return;
                        }
                        if (item.IsRequired)
                        {
                            e.NodeImageIndex = item.IsInherited ? 13 : 9;
                            return;
                        }
                        e.NodeImageIndex = item.IsInherited ? 5 : 3;

                    }
                }

            }
        }

    }
}
