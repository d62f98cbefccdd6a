/*
 * Wraps a tree lookup editor bound to a list of CategoryTreeItem and tracks the chosen item in
 * selectCategory. The selection is updated when the popup closes or when the editor is validated.
 * On validation, the typed text is normalised. If it matches no existing item, new items are
 * created through CategoryTreeItem.AddNewItem, appended in place to the bound list, and selected.
 * Rows are coloured by their Group. DataSource must be set before the editor is validated, because
 * Validated enumerates it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BrivoRia.RegularExpressions;
using ProductMatch.Common.UI.Contracts;
using ProductMatch.Common.UI.Controls;
using BrivoRia.Utils;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using System.Text.RegularExpressions;
using DevExpress.XtraEditors.Controls;
using BrivoRia.Engine;

namespace BrivoRia.Project
{
    public partial class HierarchyCategory : BaseUserControl, IEngineNotified
    {
        #region Members
        /// <summary>
        /// Stays null until a category is chosen or assigned.
        /// </summary>
        private CategoryTreeItem selectCategory;
        #endregion

        #region Properties
        /// <summary>
        /// Assigning a non-null item writes its PathName to the editor text and its ID to
        /// EditValue. Assigning null clears the field but leaves the editor showing its previous
        /// text and value.
        /// </summary>
        public CategoryTreeItem SelectCategory
        {
            get
            {
                return selectCategory;
            }
            set
            {
                selectCategory = value;
                if (selectCategory != null)
                {
                    this.CategoryTreeList.Text = selectCategory.PathName;
                    this.CategoryTreeList.EditValue = selectCategory.ID;
                }
            }
        }

        /// <summary>
        /// The getter yields null when the bound source is not a List&lt;CategoryTreeItem&gt;.
        /// Validated appends new items to this same list object.
        /// </summary>
        public List<CategoryTreeItem> DataSource
        {
            get
            {
                return this.CategoryTreeList.Properties.DataSource as List<CategoryTreeItem>;
            }
            set
            {
                this.CategoryTreeList.Properties.DataSource = value;
            }
        } 
        #endregion

        #region Constructors
        /// <summary>
        /// The display and value members set here (PathName, ID) match the two fields the
        /// SelectCategory setter writes into the editor.
        /// </summary>
        public HierarchyCategory()
        {
            InitializeComponent();
            this.CategoryTreeList.Properties.TreeList.NodeCellStyle += new GetCustomNodeCellStyleEventHandler(this.CategoryTreeList_NodeCellStyle);
            this.CategoryTreeList.Properties.DisplayMember = "PathName";
            this.CategoryTreeList.Properties.ValueMember = "ID";
        } 
        #endregion

        #region Public methods
        public override void Activated()
        {
        } 
        #endregion

        #region Event handlers
        #region Engine
        public void EngineNotification(EngineNotification notification)
        {
        }
        #endregion Engine
        #endregion Event handlers

        #region Event handlers
        /// <summary>
        /// Rows whose record is not a CategoryTreeItem keep the default appearance.
        /// </summary>
        private void CategoryTreeList_NodeCellStyle(object sender, GetCustomNodeCellStyleEventArgs e)
        {
            CategoryTreeItem item = this.CategoryTreeList.Properties.TreeList.GetDataRecordByNode(e.Node) as CategoryTreeItem;
            if (item != null)
                e.Appearance.BackColor = DrawingUtils.GetNiceLookingColor(item.Group);
        }

        /// <summary>
        /// Returns null for a missing node or for a record of another type.
        /// </summary>
        private CategoryTreeItem GetListItemByNode(TreeListNode node)
        {
            if (node == null)
                return null;
            else
                return this.CategoryTreeList.Properties.TreeList.GetDataRecordByNode(node) as CategoryTreeItem;
        }

        /// <summary>
        /// Closing the popup without a focused CategoryTreeItem leaves the current selection
        /// unchanged.
        /// </summary>
        private void CategoryTreeList_CloseUp(object sender, CloseUpEventArgs e)
        {
            if (GetListItemByNode(this.CategoryTreeList.Properties.TreeList.FocusedNode) != null)
                this.SelectCategory = this.CategoryTreeList.Properties.TreeList.GetDataRecordByNode(this.CategoryTreeList.Properties.TreeList.FocusedNode) as CategoryTreeItem;
        }

        private void CategoryTreeList_Leave(object sender, EventArgs e)
        {
        }

        private void CategoryTreeList_Validated(object sender, EventArgs e)
        {
            // For example, " A..B.. " trims to "A..B..", collapses runs of dots to "A.B.", and
            // then drops the single trailing dot to give "A.B".
            string inputCategory = this.CategoryTreeList.Text.Trim();

            Regex regex = new Regex(@"\.{2,}");
            inputCategory = regex.Replace(inputCategory, ".");

            regex = new Regex(@"\.$");
            inputCategory = regex.Replace(inputCategory, "");

            //ADD NEW CATEGORY
            if (this.DataSource.All(c => c.DisplayName != inputCategory && c.Category != inputCategory) && !string.IsNullOrEmpty(inputCategory))
            {

                // Reached only when the normalised text is non-empty and equals neither the
                // DisplayName nor the Category of any item. AddNewItem returns a list, so one
                // entry can add several items.
                List<CategoryTreeItem> newItems = CategoryTreeItem.AddNewItem(inputCategory);
                this.DataSource.AddRange(newItems);

                // Redraws the editor after its bound list was changed in place.
                this.CategoryTreeList.Refresh();
                // If no new item has a PathName equal to the normalised text, the selection
                // becomes null and the editor keeps the typed text.
                this.SelectCategory = newItems.Find(c => c.PathName == inputCategory);
                // Skips the focused-node fallback below.
                return;
            }

            // When the text matches an existing item, the selection comes from the focused node,
            // not from the matched text.
            if (GetListItemByNode(this.CategoryTreeList.Properties.TreeList.FocusedNode) != null)
                this.SelectCategory = this.CategoryTreeList.Properties.TreeList.GetDataRecordByNode(this.CategoryTreeList.Properties.TreeList.FocusedNode) as CategoryTreeItem;
        }
        #endregion Event handlers

        #region Base class overridden methods
        /// <summary>
        /// Disposes the designer container before the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

    }
}
