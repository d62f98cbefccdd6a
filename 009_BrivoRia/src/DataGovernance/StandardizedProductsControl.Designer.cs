namespace BrivoRia.DataGovernance
{
    partial class StandardizedProductsControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.m_categoryLookupBarItem = new DevExpress.XtraBars.BarEditItem();
            this.m_categoryLookupGrid = new DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.m_selectAll = new DevExpress.XtraBars.BarLargeButtonItem();
            this.m_deselectAll = new DevExpress.XtraBars.BarLargeButtonItem();
            this.m_approveBarButton = new DevExpress.XtraBars.BarButtonItem();
            this.m_disapproveBarButton = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.m_actualityRateProgressBar = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.repositoryItemLookUpEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.repositoryItemLookUpEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.m_standardizedProductsGrid = new DevExpress.XtraGrid.GridControl();
            this.m_standardizedProductsGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.m_barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_categoryLookupGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_actualityRateProgressBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_standardizedProductsGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_standardizedProductsGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // m_barManager
            // 
            this.m_barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar2});
            this.m_barManager.DockControls.Add(this.barDockControlTop);
            this.m_barManager.DockControls.Add(this.barDockControlBottom);
            this.m_barManager.DockControls.Add(this.barDockControlLeft);
            this.m_barManager.DockControls.Add(this.barDockControlRight);
            this.m_barManager.Form = this;
            this.m_barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.m_categoryLookupBarItem,
            this.m_approveBarButton,
            this.m_disapproveBarButton,
            this.m_selectAll,
            this.m_deselectAll});
            this.m_barManager.MainMenu = this.bar2;
            this.m_barManager.MaxItemId = 16;
            this.m_barManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.m_actualityRateProgressBar,
            this.repositoryItemLookUpEdit1,
            this.repositoryItemLookUpEdit2,
            this.m_categoryLookupGrid});
            // 
            // bar2
            // 
            this.bar2.BarName = "Custom 3";
            this.bar2.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Top;
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar2.FloatSize = new System.Drawing.Size(0, 32);
            this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.m_categoryLookupBarItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_selectAll),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_deselectAll),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_approveBarButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_disapproveBarButton)});
            this.bar2.OptionsBar.AllowQuickCustomization = false;
            this.bar2.OptionsBar.DisableClose = true;
            this.bar2.OptionsBar.DisableCustomization = true;
            this.bar2.OptionsBar.DrawBorder = false;
            this.bar2.OptionsBar.DrawDragBorder = false;
            this.bar2.OptionsBar.DrawSizeGrip = true;
            this.bar2.OptionsBar.UseWholeRow = true;
            this.bar2.Text = "Custom 3";
            // 
            // m_categoryLookupBarItem
            // 
            this.m_categoryLookupBarItem.Caption = "Category";
            this.m_categoryLookupBarItem.Edit = this.m_categoryLookupGrid;
            this.m_categoryLookupBarItem.Id = 13;
            this.m_categoryLookupBarItem.Name = "m_categoryLookupBarItem";
            this.m_categoryLookupBarItem.Width = 150;
            // 
            // m_categoryLookupGrid
            // 
            this.m_categoryLookupGrid.AutoHeight = false;
            this.m_categoryLookupGrid.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_categoryLookupGrid.Name = "m_categoryLookupGrid";
            this.m_categoryLookupGrid.NullText = "";
            this.m_categoryLookupGrid.NullValuePrompt = "Select category to show data for";
            this.m_categoryLookupGrid.NullValuePromptShowForEmptyValue = true;
            this.m_categoryLookupGrid.View = this.gridView1;
            this.m_categoryLookupGrid.ViewType = DevExpress.XtraEditors.Repository.GridLookUpViewType.GridView;
            // 
            // gridView1
            // 
            this.gridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // m_selectAll
            // 
            this.m_selectAll.Caption = "Select All";
            this.m_selectAll.Id = 11;
            this.m_selectAll.Name = "m_selectAll";
            this.m_selectAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.selectAll_ItemClick);
            // 
            // m_deselectAll
            // 
            this.m_deselectAll.Caption = "Deselect All";
            this.m_deselectAll.Id = 12;
            this.m_deselectAll.Name = "m_deselectAll";
            this.m_deselectAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.deselectAll_ItemClick);
            // 
            // m_approveBarButton
            // 
            this.m_approveBarButton.Caption = "Approve";
            this.m_approveBarButton.Glyph = global::BrivoRia.Properties.Resources.apply_16;
            this.m_approveBarButton.Id = 3;
            this.m_approveBarButton.Name = "m_approveBarButton";
            this.m_approveBarButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.m_approveBarButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.approve_ItemClick);
            // 
            // m_disapproveBarButton
            // 
            this.m_disapproveBarButton.Caption = "Disapprove";
            this.m_disapproveBarButton.Glyph = global::BrivoRia.Properties.Resources.remove_16;
            this.m_disapproveBarButton.Id = 5;
            this.m_disapproveBarButton.Name = "m_disapproveBarButton";
            this.m_disapproveBarButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.m_disapproveBarButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.disapprove_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(912, 24);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 672);
            this.barDockControlBottom.Size = new System.Drawing.Size(912, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 24);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 648);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(912, 24);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 648);
            // 
            // m_actualityRateProgressBar
            // 
            this.m_actualityRateProgressBar.Name = "m_actualityRateProgressBar";
            this.m_actualityRateProgressBar.ShowTitle = true;
            // 
            // repositoryItemLookUpEdit1
            // 
            this.repositoryItemLookUpEdit1.AutoHeight = false;
            this.repositoryItemLookUpEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemLookUpEdit1.Name = "repositoryItemLookUpEdit1";
            // 
            // repositoryItemLookUpEdit2
            // 
            this.repositoryItemLookUpEdit2.AutoHeight = false;
            this.repositoryItemLookUpEdit2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemLookUpEdit2.Name = "repositoryItemLookUpEdit2";
            // 
            // m_standardizedProductsGrid
            // 
            this.m_standardizedProductsGrid.Cursor = System.Windows.Forms.Cursors.Default;
            this.m_standardizedProductsGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_standardizedProductsGrid.Location = new System.Drawing.Point(0, 24);
            this.m_standardizedProductsGrid.MainView = this.m_standardizedProductsGridView;
            this.m_standardizedProductsGrid.MenuManager = this.m_barManager;
            this.m_standardizedProductsGrid.Name = "m_standardizedProductsGrid";
            this.m_standardizedProductsGrid.Size = new System.Drawing.Size(912, 648);
            this.m_standardizedProductsGrid.TabIndex = 14;
            this.m_standardizedProductsGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.m_standardizedProductsGridView});
            // 
            // m_standardizedProductsGridView
            // 
            this.m_standardizedProductsGridView.GridControl = this.m_standardizedProductsGrid;
            this.m_standardizedProductsGridView.HorzScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Always;
            this.m_standardizedProductsGridView.Name = "m_standardizedProductsGridView";
            this.m_standardizedProductsGridView.OptionsView.ColumnAutoWidth = false;
            this.m_standardizedProductsGridView.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.standardizedProductsGridView_CellValueChanging);
            // 
            // StandardizedProductsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_standardizedProductsGrid);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "StandardizedProductsControl";
            this.Size = new System.Drawing.Size(912, 672);
            ((System.ComponentModel.ISupportInitialize)(this.m_barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_categoryLookupGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_actualityRateProgressBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_standardizedProductsGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_standardizedProductsGridView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar m_actualityRateProgressBar;
        private DevExpress.XtraBars.BarManager m_barManager;
        private DevExpress.XtraBars.Bar bar2;
        private DevExpress.XtraBars.BarButtonItem m_approveBarButton;
        private DevExpress.XtraBars.BarButtonItem m_disapproveBarButton;
        private DevExpress.XtraGrid.GridControl m_standardizedProductsGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView m_standardizedProductsGridView;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit2;
        private DevExpress.XtraBars.BarLargeButtonItem m_selectAll;
        private DevExpress.XtraBars.BarLargeButtonItem m_deselectAll;
        private DevExpress.XtraBars.BarEditItem m_categoryLookupBarItem;
        private DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit m_categoryLookupGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
    }
}
