/*
 * A Windows Forms user control with two stacked read-only grids and a description box below them.
 * FillGrid loads master items from a data-source service into the upper grid. Moving focus in that
 * grid fetches the focused item's similar items, by its Key, into the lower grid. Moving focus in
 * the lower grid copies that item's Description into the read-only memo box, and RowStyle colours
 * lower rows by Type and focus. The constructor only builds the layout, so nothing shows until
 * FillGrid is called.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using BrivoRia.BusinessLayer.Entities;
using BrivoRia.BusinessLayer.Services;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;

namespace BrivoRia.Import.MasterItems
{
    /// <summary>
    /// This Class is the Control fot Similar Items
    /// </summary>
    public class SimilarItemsControl : XtraUserControl
    {

        #region Fields

        private System.ComponentModel.IContainer components;
        private GridControl SimilarItemsGrid;
        private GridView SimilarItemsView;
        private GridColumn ItemNameColumn;
        private GridColumn DescriptionColumn;
        private GridColumn StatusColumn;
        private SplitContainerControl GridsSplitContainerControl;
        private GroupControl MasterItemsGroupControl;
        private GridControl MasterItemsGrid;
        private GridView MasterItemsView;
        private GroupControl SimilarItemsGroupControl;
        private GridColumn MasterItemNameGridColumn;
        private GridColumn MasterItemDescriptionGridColumn;
        private SplitterControl splitterControl1;
        private GroupControl DescriptionGroupControl;
        private MemoEdit DescriptionTextEdit;
        #endregion

        /// <summary>
        /// This Method is the constructor of SimilarItemsControl Class
        /// </summary>
        public SimilarItemsControl()
        {
            InitializeComponent();
        }

        #region Functions

        /// <summary>
        /// This Method is the executer function to fill master items grid
        /// </summary>
        public void FillGrid()
        {

            // Declared outside the using block so the list outlives the service, which is disposed
            // as soon as the query returns.
            List<MasterDataItem> result = null;
            using (var dataSourcesvr = ServiceFactory.CreateDataSourceService(true))
            {
                result = dataSourcesvr.GetMasterItemsList();
            }
            // Columns are bound to MasterDataItem properties here rather than in the designer, so
            // the grid shows Key under "Item Name" and Description under "Description".
            MasterItemNameGridColumn.FieldName = "Key";
            MasterItemDescriptionGridColumn.FieldName = "Description";

            // Clearing the source first drops the old binding before the fresh list is attached.
            MasterItemsGrid.DataSource = null;
            MasterItemsGrid.DataSource = result;

        }
        #endregion

        #region Events

        /// <summary>
        /// Reloads the lower grid each time focus moves in the master grid; a handle of
        /// int.MinValue means no row is focused, so nothing is fetched.
        /// </summary>
        private void MasterItemsView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            //Get selected row in master items grid
            if (e.FocusedRowHandle != int.MinValue)
            {
                // The cast yields null for a row that is not a MasterDataItem, and such rows are
                // skipped.
                MasterDataItem masterItem = MasterItemsView.GetRow(e.FocusedRowHandle) as MasterDataItem;
                //Get similar items information from server
                if (masterItem != null)
                {
                    using (var dataSourcesvr = ServiceFactory.CreateDataSourceService(true))
                    {

                        ItemNameColumn.FieldName = "Key";
                        DescriptionColumn.FieldName = "Description";
                        StatusColumn.FieldName = "Status";

                        // Cleared before the Key check, so a master item with a null or empty Key
                        // leaves the lower grid empty instead of showing the previous item's
                        // similar items.
                        SimilarItemsGrid.DataSource = null;

                        if (!string.IsNullOrEmpty(masterItem.Key))
                        {
                            List<MasterDataItem> result = dataSourcesvr.GetSimilarItemsList(masterItem.Key);
                            //Fill similar items grid with similar items data
                            SimilarItemsGrid.DataSource = result;
                         
                            // Widths are set again after each rebind; they total 100 + 536 + 60 =
                            // 696 pixels, and the first two match the master grid's column widths.
                            ItemNameColumn.Width = 100;
                            DescriptionColumn.Width = 536;
                            StatusColumn.Width = 60;
                            // The description box is filled from the lower grid's focused row
                            // right after binding; when the list is null or empty, the box keeps
                            // its previous text.
                            if (result != null && result.Count > 0)
                            {
                                if (SimilarItemsView.FocusedRowHandle != int.MinValue)
                                {
                                    MasterDataItem focusedMasterData = SimilarItemsView.GetRow(SimilarItemsView.FocusedRowHandle) as MasterDataItem;
                                    if(focusedMasterData!=null)
                                    {
                                        DescriptionTextEdit.Text = focusedMasterData.Description;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Row handles below zero belong to group and special rows, so only data rows are coloured.
        /// </summary>
        private void SimilarItemsView_RowStyle(object sender, RowStyleEventArgs e)
        {
            //Manges the color for each row in similar items grid
            if (e.RowHandle >= 0 && e.RowHandle != int.MinValue)
            {
                // HighPriority lets this back colour override the view's own focused and selected
                // row appearance.
                e.HighPriority = true;
                MasterDataItem masterDataItem = SimilarItemsView.GetRow(e.RowHandle) as MasterDataItem;
                if (masterDataItem != null)
                {
                    Color color;
                    // Duplicate rows are green and all other rows white or near-white: a focused
                    // Duplicate row is LimeGreen and an unfocused one LightGreen. A focused row of
                    // any other type is WhiteSmoke, and an unfocused one White.
                    if (SimilarItemsView.FocusedRowHandle == e.RowHandle)
                    {
                        //The color of selected row in similar items grid
                        if (masterDataItem.Type == ProductItemType.Duplicate)
                            color = Color.LimeGreen;
                        else
                            color = Color.WhiteSmoke;
                    }
                    else
                    {
                        //The color of unselected row in similar items grid
                        if (masterDataItem.Type == ProductItemType.Duplicate)
                            color = Color.LightGreen;
                        else
                            color = Color.White;
                    }

                    e.Appearance.BackColor = color;
                }
            }
        }

        /// <summary>
        /// Keeps the description box in step with the row the user moves to in the lower grid; no
        /// focused row or a non-MasterDataItem row leaves the text unchanged.
        /// </summary>
        private void SimilarItemsView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            if (e.FocusedRowHandle != int.MinValue)
            {
                MasterDataItem masterDataItem = SimilarItemsView.GetRow(e.FocusedRowHandle) as MasterDataItem;
                if (masterDataItem != null)
                {
                    DescriptionTextEdit.Text = masterDataItem.Description;
                }
            }
        }
        #endregion Events

        #region Generated Code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) 
        {
            // Disposes the component container only on an explicit Dispose call, not from a
            // finalizer.
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            SimilarItemsGrid = new DevExpress.XtraGrid.GridControl();
            SimilarItemsView = new DevExpress.XtraGrid.Views.Grid.GridView();
            ItemNameColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            DescriptionColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            StatusColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            GridsSplitContainerControl = new DevExpress.XtraEditors.SplitContainerControl();
            MasterItemsGroupControl = new DevExpress.XtraEditors.GroupControl();
            MasterItemsGrid = new DevExpress.XtraGrid.GridControl();
            MasterItemsView = new DevExpress.XtraGrid.Views.Grid.GridView();
            MasterItemNameGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            MasterItemDescriptionGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            SimilarItemsGroupControl = new DevExpress.XtraEditors.GroupControl();
            splitterControl1 = new DevExpress.XtraEditors.SplitterControl();
            DescriptionGroupControl = new DevExpress.XtraEditors.GroupControl();
            DescriptionTextEdit = new DevExpress.XtraEditors.MemoEdit();
            ((System.ComponentModel.ISupportInitialize)(this.SimilarItemsGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SimilarItemsView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridsSplitContainerControl)).BeginInit();
            this.GridsSplitContainerControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MasterItemsGroupControl)).BeginInit();
            this.MasterItemsGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MasterItemsGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MasterItemsView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SimilarItemsGroupControl)).BeginInit();
            this.SimilarItemsGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DescriptionGroupControl)).BeginInit();
            this.DescriptionGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DescriptionTextEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // SimilarItemsGrid
            // 
            this.SimilarItemsGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SimilarItemsGrid.Location = new System.Drawing.Point(2, 20);
            this.SimilarItemsGrid.MainView = this.SimilarItemsView;
            this.SimilarItemsGrid.Name = "SimilarItemsGrid";
            this.SimilarItemsGrid.Size = new System.Drawing.Size(652, 134);
            this.SimilarItemsGrid.TabIndex = 0;
            this.SimilarItemsGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.SimilarItemsView});
            // 
            // SimilarItemsView
            // 
            this.SimilarItemsView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.ItemNameColumn,
            this.DescriptionColumn,
            this.StatusColumn});
            this.SimilarItemsView.GridControl = this.SimilarItemsGrid;
            this.SimilarItemsView.Name = "SimilarItemsView";
            this.SimilarItemsView.OptionsBehavior.Editable = false;
            this.SimilarItemsView.OptionsBehavior.ReadOnly = true;
            this.SimilarItemsView.OptionsView.ShowFooter = true;
            this.SimilarItemsView.OptionsView.ShowGroupPanel = false;
            this.SimilarItemsView.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(this.SimilarItemsView_RowStyle);
            this.SimilarItemsView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.SimilarItemsView_FocusedRowChanged);
            // 
            // ItemNameColumn
            // 
            this.ItemNameColumn.Caption = "Item Name";
            this.ItemNameColumn.Name = "ItemNameColumn";
            this.ItemNameColumn.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Count, "", "{0}")});
            this.ItemNameColumn.Visible = true;
            this.ItemNameColumn.VisibleIndex = 0;
            // 
            // DescriptionColumn
            // 
            this.DescriptionColumn.Caption = "Description";
            this.DescriptionColumn.Name = "DescriptionColumn";
            this.DescriptionColumn.Visible = true;
            this.DescriptionColumn.VisibleIndex = 1;
            // 
            // StatusColumn
            // 
            this.StatusColumn.Caption = "Status";
            this.StatusColumn.Name = "StatusColumn";
            this.StatusColumn.Visible = true;
            this.StatusColumn.VisibleIndex = 2;
            // 
            // GridsSplitContainerControl
            // 
            this.GridsSplitContainerControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GridsSplitContainerControl.Horizontal = false;
            this.GridsSplitContainerControl.Location = new System.Drawing.Point(0, 0);
            this.GridsSplitContainerControl.Name = "GridsSplitContainerControl";
            // 
            // GridsSplitContainerControl.Panel1
            // 
            this.GridsSplitContainerControl.Panel1.Controls.Add(this.MasterItemsGroupControl);
            this.GridsSplitContainerControl.Panel1.Text = "TopSplitPanel";
            // 
            // GridsSplitContainerControl.Panel2
            // 
            this.GridsSplitContainerControl.Panel2.Controls.Add(this.SimilarItemsGroupControl);
            this.GridsSplitContainerControl.Panel2.Text = "BottomSplitPanel";
            this.GridsSplitContainerControl.Size = new System.Drawing.Size(656, 415);
            this.GridsSplitContainerControl.SplitterPosition = 254;
            this.GridsSplitContainerControl.TabIndex = 1;
            this.GridsSplitContainerControl.Text = "GridsSplitContainerControl";
            // 
            // MasterItemsGroupControl
            // 
            this.MasterItemsGroupControl.Controls.Add(this.MasterItemsGrid);
            this.MasterItemsGroupControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MasterItemsGroupControl.Location = new System.Drawing.Point(0, 0);
            this.MasterItemsGroupControl.Name = "MasterItemsGroupControl";
            this.MasterItemsGroupControl.Size = new System.Drawing.Size(656, 254);
            this.MasterItemsGroupControl.TabIndex = 0;
            this.MasterItemsGroupControl.Text = "Master Items";
            // 
            // MasterItemsGrid
            // 
            this.MasterItemsGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MasterItemsGrid.Location = new System.Drawing.Point(2, 20);
            this.MasterItemsGrid.MainView = this.MasterItemsView;
            this.MasterItemsGrid.Name = "MasterItemsGrid";
            this.MasterItemsGrid.Size = new System.Drawing.Size(652, 232);
            this.MasterItemsGrid.TabIndex = 0;
            this.MasterItemsGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.MasterItemsView});
            // 
            // MasterItemsView
            // 
            this.MasterItemsView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.MasterItemNameGridColumn,
            this.MasterItemDescriptionGridColumn});
            this.MasterItemsView.GridControl = this.MasterItemsGrid;
            this.MasterItemsView.Name = "MasterItemsView";
            this.MasterItemsView.OptionsBehavior.Editable = false;
            this.MasterItemsView.OptionsBehavior.ReadOnly = true;
            this.MasterItemsView.OptionsView.ShowFooter = true;
            this.MasterItemsView.OptionsView.ShowGroupPanel = false;
            this.MasterItemsView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.MasterItemsView_FocusedRowChanged);
            // 
            // MasterItemNameGridColumn
            // 
            this.MasterItemNameGridColumn.Caption = "Item Name";
            this.MasterItemNameGridColumn.Name = "MasterItemNameGridColumn";
            this.MasterItemNameGridColumn.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Count, "", "{0}")});
            this.MasterItemNameGridColumn.Visible = true;
            this.MasterItemNameGridColumn.VisibleIndex = 0;
            this.MasterItemNameGridColumn.Width = 100;
            // 
            // MasterItemDescriptionGridColumn
            // 
            this.MasterItemDescriptionGridColumn.Caption = "Description";
            this.MasterItemDescriptionGridColumn.Name = "MasterItemDescriptionGridColumn";
            this.MasterItemDescriptionGridColumn.Visible = true;
            this.MasterItemDescriptionGridColumn.VisibleIndex = 1;
            this.MasterItemDescriptionGridColumn.Width = 536;
            // 
            // SimilarItemsGroupControl
            // 
            this.SimilarItemsGroupControl.Controls.Add(this.SimilarItemsGrid);
            this.SimilarItemsGroupControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SimilarItemsGroupControl.Location = new System.Drawing.Point(0, 0);
            this.SimilarItemsGroupControl.Name = "SimilarItemsGroupControl";
            this.SimilarItemsGroupControl.Size = new System.Drawing.Size(656, 156);
            this.SimilarItemsGroupControl.TabIndex = 0;
            this.SimilarItemsGroupControl.Text = "Similar Items";
            // 
            // splitterControl1
            // 
            this.splitterControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitterControl1.Location = new System.Drawing.Point(0, 415);
            this.splitterControl1.Name = "splitterControl1";
            this.splitterControl1.Size = new System.Drawing.Size(656, 5);
            this.splitterControl1.TabIndex = 2;
            this.splitterControl1.TabStop = false;
            // 
            // DescriptionGroupControl
            // 
            this.DescriptionGroupControl.Controls.Add(this.DescriptionTextEdit);
            this.DescriptionGroupControl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.DescriptionGroupControl.Location = new System.Drawing.Point(0, 420);
            this.DescriptionGroupControl.Name = "DescriptionGroupControl";
            this.DescriptionGroupControl.Size = new System.Drawing.Size(656, 150);
            this.DescriptionGroupControl.TabIndex = 3;
            this.DescriptionGroupControl.Text = "Description";
            // 
            // DescriptionTextEdit
            // 
            this.DescriptionTextEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DescriptionTextEdit.Location = new System.Drawing.Point(2, 20);
            this.DescriptionTextEdit.Name = "DescriptionTextEdit";
            this.DescriptionTextEdit.Properties.ReadOnly = true;
            this.DescriptionTextEdit.Size = new System.Drawing.Size(652, 128);
            this.DescriptionTextEdit.TabIndex = 0;
            // 
            // SimilarItemsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.GridsSplitContainerControl);
            this.Controls.Add(this.splitterControl1);
            this.Controls.Add(this.DescriptionGroupControl);
            this.Name = "SimilarItemsControl";
            this.Size = new System.Drawing.Size(656, 570);
            ((System.ComponentModel.ISupportInitialize)(this.SimilarItemsGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SimilarItemsView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridsSplitContainerControl)).EndInit();
            this.GridsSplitContainerControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.MasterItemsGroupControl)).EndInit();
            this.MasterItemsGroupControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.MasterItemsGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MasterItemsView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SimilarItemsGroupControl)).EndInit();
            this.SimilarItemsGroupControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DescriptionGroupControl)).EndInit();
            this.DescriptionGroupControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DescriptionTextEdit.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        #endregion
    }
}
