namespace BrivoRia.Hierarchy
{
    partial class TreeHierarchyControl
    {
        /// <summary> 
        /// Требуется переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором компонентов

        /// <summary> 
        /// Обязательный метод для поддержки конструктора - не изменяйте 
        /// содержимое данного метода при помощи редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TreeHierarchyControl));
            this.Images = new System.Windows.Forms.ImageList(this.components);
            this.HierarchyBarManager = new DevExpress.XtraBars.BarManager(this.components);
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.ExpandAllButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.CollapseItemButton = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.TreeList = new DevExpress.XtraTreeList.TreeList();
            this.NameTreeListColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            ((System.ComponentModel.ISupportInitialize)(this.HierarchyBarManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TreeList)).BeginInit();
            this.SuspendLayout();
            // 
            // Images
            // 
            this.Images.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("Images.ImageStream")));
            this.Images.TransparentColor = System.Drawing.Color.Transparent;
            this.Images.Images.SetKeyName(0, "circle-blue-16-ns.png");
            this.Images.Images.SetKeyName(1, "square-green-16-ns.png");
            this.Images.Images.SetKeyName(2, "circle-glass-16-ns.png");
            this.Images.Images.SetKeyName(3, "square-glass-16-ns.png");
            this.Images.Images.SetKeyName(4, "square-tr-green-16-ns.png");
            this.Images.Images.SetKeyName(5, "square-tr_glass-16-ns.png");
            this.Images.Images.SetKeyName(6, "square-green-red-16-ns.png");
            this.Images.Images.SetKeyName(7, "square-glass--red-16-ns.png");
            this.Images.Images.SetKeyName(8, "square-tr-green-red-16-ns.png");
            this.Images.Images.SetKeyName(9, "square-tr_glass-red-16-ns.png");
            this.Images.Images.SetKeyName(10, "square-black-16-ns.png");
            this.Images.Images.SetKeyName(11, "square-tr-black-16-ns.png");
            this.Images.Images.SetKeyName(12, "circle-grey-16-ns.png");
            this.Images.Images.SetKeyName(13, "square-white-16-ns.png");
            this.Images.Images.SetKeyName(14, "square-yellow-16-ns.png");
            this.Images.Images.SetKeyName(15, "paper-control-16_v-ns.png");
            this.Images.Images.SetKeyName(16, "paper-control-16_v-_act-ns.png");
            this.Images.Images.SetKeyName(17, "paper-arrow-green-16-ns.png");
            this.Images.Images.SetKeyName(18, "square-glass-16-_act-ns.png");
            this.Images.Images.SetKeyName(19, "circle-paper-16-ns.png");
            // 
            // HierarchyBarManager
            // 
            this.HierarchyBarManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar2});
            this.HierarchyBarManager.DockControls.Add(this.barDockControlTop);
            this.HierarchyBarManager.DockControls.Add(this.barDockControlBottom);
            this.HierarchyBarManager.DockControls.Add(this.barDockControlLeft);
            this.HierarchyBarManager.DockControls.Add(this.barDockControlRight);
            this.HierarchyBarManager.Form = this;
            this.HierarchyBarManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ExpandAllButtonItem,
            this.CollapseItemButton});
            this.HierarchyBarManager.MainMenu = this.bar2;
            this.HierarchyBarManager.MaxItemId = 2;
            // 
            // bar2
            // 
            this.bar2.BarName = "Main menu";
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.ExpandAllButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.CollapseItemButton)});
            this.bar2.OptionsBar.MultiLine = true;
            this.bar2.OptionsBar.UseWholeRow = true;
            this.bar2.Text = "Main menu";
            // 
            // ExpandAllButtonItem
            // 
            this.ExpandAllButtonItem.Caption = "Expand all";
            this.ExpandAllButtonItem.Id = 0;
            this.ExpandAllButtonItem.Name = "ExpandAllButtonItem";
            this.ExpandAllButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ExpandAllButtonItem_ItemClick);
            // 
            // CollapseItemButton
            // 
            this.CollapseItemButton.Caption = "Collapse all";
            this.CollapseItemButton.Id = 1;
            this.CollapseItemButton.Name = "CollapseItemButton";
            this.CollapseItemButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.CollapseItemButton_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(278, 22);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 400);
            this.barDockControlBottom.Size = new System.Drawing.Size(278, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 22);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 378);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(278, 22);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 378);
            // 
            // TreeList
            // 
            this.TreeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.NameTreeListColumn});
            this.TreeList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TreeList.KeyFieldName = "UiId";
            this.TreeList.Location = new System.Drawing.Point(0, 22);
            this.TreeList.Name = "TreeList";
            this.TreeList.ParentFieldName = "UiParentNodeId";
            this.TreeList.PreviewFieldName = "Name";
            this.TreeList.SelectImageList = this.Images;
            this.TreeList.Size = new System.Drawing.Size(278, 378);
            this.TreeList.TabIndex = 4;
            this.TreeList.GetSelectImage += new DevExpress.XtraTreeList.GetSelectImageEventHandler(this.TreeList_GetSelectImage);
            // 
            // NameTreeListColumn
            // 
            this.NameTreeListColumn.Caption = "Name";
            this.NameTreeListColumn.FieldName = "Name";
            this.NameTreeListColumn.MinWidth = 33;
            this.NameTreeListColumn.Name = "NameTreeListColumn";
            this.NameTreeListColumn.OptionsColumn.AllowEdit = false;
            this.NameTreeListColumn.Visible = true;
            this.NameTreeListColumn.VisibleIndex = 0;
            // 
            // TreeHierarchyControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.TreeList);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "TreeHierarchyControl";
            this.Size = new System.Drawing.Size(278, 400);
            ((System.ComponentModel.ISupportInitialize)(this.HierarchyBarManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TreeList)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ImageList Images;
        private DevExpress.XtraBars.BarManager HierarchyBarManager;
        private DevExpress.XtraBars.Bar bar2;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraTreeList.TreeList TreeList;
        private DevExpress.XtraTreeList.Columns.TreeListColumn NameTreeListColumn;
        private DevExpress.XtraBars.BarButtonItem ExpandAllButtonItem;
        private DevExpress.XtraBars.BarButtonItem CollapseItemButton;
    }
}
