namespace BrivoRia.DataGovernance
{
    partial class ProductDuplicatesDataGovernanceControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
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
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            this.DuplicatesGridControl = new DevExpress.XtraGrid.GridControl();
            this.DuplicatesGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.ToolBoxPanelControl = new DevExpress.XtraEditors.PanelControl();
            this.StartSerachDuplicatesButton = new DevExpress.XtraEditors.SimpleButton();
            this.FilteringColumnLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.ItemColumnsLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.MainPanelControl = new DevExpress.XtraEditors.PanelControl();
            this.DuplicatesResultSplitContainer = new DevExpress.XtraEditors.SplitContainerControl();
            this.DuplicateDetailsGridControl = new DevExpress.XtraGrid.GridControl();
            this.DuplicateDetaildGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.DuplicatesGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DuplicatesGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ToolBoxPanelControl)).BeginInit();
            this.ToolBoxPanelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ItemColumnsLookUpEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MainPanelControl)).BeginInit();
            this.MainPanelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DuplicatesResultSplitContainer)).BeginInit();
            this.DuplicatesResultSplitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DuplicateDetailsGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DuplicateDetaildGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // DuplicatesGridControl
            // 
            this.DuplicatesGridControl.Cursor = System.Windows.Forms.Cursors.Default;
            this.DuplicatesGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DuplicatesGridControl.Location = new System.Drawing.Point(0, 0);
            this.DuplicatesGridControl.MainView = this.DuplicatesGridView;
            this.DuplicatesGridControl.Name = "DuplicatesGridControl";
            this.DuplicatesGridControl.Size = new System.Drawing.Size(877, 205);
            this.DuplicatesGridControl.TabIndex = 0;
            this.DuplicatesGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.DuplicatesGridView});
            // 
            // DuplicatesGridView
            // 
            this.DuplicatesGridView.GridControl = this.DuplicatesGridControl;
            this.DuplicatesGridView.Name = "DuplicatesGridView";
            this.DuplicatesGridView.OptionsBehavior.Editable = false;
            this.DuplicatesGridView.OptionsBehavior.ReadOnly = true;
            this.DuplicatesGridView.OptionsView.ShowGroupPanel = false;
            this.DuplicatesGridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.DuplicatesGridView_FocusedRowChanged);
            // 
            // ToolBoxPanelControl
            // 
            this.ToolBoxPanelControl.Controls.Add(this.StartSerachDuplicatesButton);
            this.ToolBoxPanelControl.Controls.Add(this.FilteringColumnLabelControl);
            this.ToolBoxPanelControl.Controls.Add(this.ItemColumnsLookUpEdit);
            this.ToolBoxPanelControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.ToolBoxPanelControl.Location = new System.Drawing.Point(0, 0);
            this.ToolBoxPanelControl.Name = "ToolBoxPanelControl";
            this.ToolBoxPanelControl.Size = new System.Drawing.Size(881, 35);
            this.ToolBoxPanelControl.TabIndex = 1;
            // 
            // StartSerachDuplicatesButton
            // 
            this.StartSerachDuplicatesButton.Location = new System.Drawing.Point(594, 5);
            this.StartSerachDuplicatesButton.Name = "StartSerachDuplicatesButton";
            this.StartSerachDuplicatesButton.Size = new System.Drawing.Size(98, 23);
            this.StartSerachDuplicatesButton.TabIndex = 2;
            this.StartSerachDuplicatesButton.Text = "Find Duplicates";
            this.StartSerachDuplicatesButton.Click += new System.EventHandler(this.StartSerachDuplicatesButton_Click);
            // 
            // FilteringColumnLabelControl
            // 
            this.FilteringColumnLabelControl.Location = new System.Drawing.Point(14, 10);
            this.FilteringColumnLabelControl.Name = "FilteringColumnLabelControl";
            this.FilteringColumnLabelControl.Size = new System.Drawing.Size(190, 13);
            this.FilteringColumnLabelControl.TabIndex = 1;
            this.FilteringColumnLabelControl.Text = "Select a column to search for duplicates";
            // 
            // ItemColumnsLookUpEdit
            // 
            this.ItemColumnsLookUpEdit.Location = new System.Drawing.Point(219, 7);
            this.ItemColumnsLookUpEdit.Name = "ItemColumnsLookUpEdit";
            this.ItemColumnsLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ItemColumnsLookUpEdit.Size = new System.Drawing.Size(369, 20);
            this.ItemColumnsLookUpEdit.TabIndex = 0;
            this.ItemColumnsLookUpEdit.EditValueChanged += new System.EventHandler(this.ItemColumnsLookUpEdit_EditValueChanged);
            // 
            // MainPanelControl
            // 
            this.MainPanelControl.Controls.Add(this.DuplicatesResultSplitContainer);
            this.MainPanelControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainPanelControl.Location = new System.Drawing.Point(0, 35);
            this.MainPanelControl.Name = "MainPanelControl";
            this.MainPanelControl.Size = new System.Drawing.Size(881, 459);
            this.MainPanelControl.TabIndex = 2;
            // 
            // DuplicatesResultSplitContainer
            // 
            this.DuplicatesResultSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DuplicatesResultSplitContainer.Horizontal = false;
            this.DuplicatesResultSplitContainer.Location = new System.Drawing.Point(2, 2);
            this.DuplicatesResultSplitContainer.Name = "DuplicatesResultSplitContainer";
            // 
            // DuplicatesResultSplitContainer.Panel1
            // 
            this.DuplicatesResultSplitContainer.Panel1.Controls.Add(this.DuplicatesGridControl);
            this.DuplicatesResultSplitContainer.Panel1.Text = "Panel1";
            // 
            // DuplicatesResultSplitContainer.Panel2
            // 
            this.DuplicatesResultSplitContainer.Panel2.Controls.Add(this.DuplicateDetailsGridControl);
            this.DuplicatesResultSplitContainer.Panel2.Text = "Panel2";
            this.DuplicatesResultSplitContainer.Size = new System.Drawing.Size(877, 455);
            this.DuplicatesResultSplitContainer.SplitterPosition = 205;
            this.DuplicatesResultSplitContainer.TabIndex = 1;
            this.DuplicatesResultSplitContainer.Text = "Main Splic Container";
            // 
            // DuplicateDetailsGridControl
            // 
            this.DuplicateDetailsGridControl.Cursor = System.Windows.Forms.Cursors.Default;
            this.DuplicateDetailsGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            gridLevelNode1.RelationName = "Level1";
            this.DuplicateDetailsGridControl.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            this.DuplicateDetailsGridControl.Location = new System.Drawing.Point(0, 0);
            this.DuplicateDetailsGridControl.MainView = this.DuplicateDetaildGridView;
            this.DuplicateDetailsGridControl.Name = "DuplicateDetailsGridControl";
            this.DuplicateDetailsGridControl.Size = new System.Drawing.Size(877, 245);
            this.DuplicateDetailsGridControl.TabIndex = 0;
            this.DuplicateDetailsGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.DuplicateDetaildGridView});
            // 
            // DuplicateDetaildGridView
            // 
            this.DuplicateDetaildGridView.GridControl = this.DuplicateDetailsGridControl;
            this.DuplicateDetaildGridView.Name = "DuplicateDetaildGridView";
            this.DuplicateDetaildGridView.OptionsBehavior.Editable = false;
            this.DuplicateDetaildGridView.OptionsBehavior.ReadOnly = true;
            this.DuplicateDetaildGridView.OptionsView.ShowGroupPanel = false;
            // 
            // ProductDuplicatesDataGovernanceControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.MainPanelControl);
            this.Controls.Add(this.ToolBoxPanelControl);
            this.Name = "ProductDuplicatesDataGovernanceControl";
            this.Size = new System.Drawing.Size(881, 494);
            this.Load += new System.EventHandler(this.ProductDuplicatesDataGovernanceControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.DuplicatesGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DuplicatesGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ToolBoxPanelControl)).EndInit();
            this.ToolBoxPanelControl.ResumeLayout(false);
            this.ToolBoxPanelControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ItemColumnsLookUpEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MainPanelControl)).EndInit();
            this.MainPanelControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DuplicatesResultSplitContainer)).EndInit();
            this.DuplicatesResultSplitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DuplicateDetailsGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DuplicateDetaildGridView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraGrid.GridControl DuplicatesGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView DuplicatesGridView;
        private DevExpress.XtraEditors.PanelControl ToolBoxPanelControl;
        private DevExpress.XtraEditors.SimpleButton StartSerachDuplicatesButton;
        private DevExpress.XtraEditors.LabelControl FilteringColumnLabelControl;
        private DevExpress.XtraEditors.LookUpEdit ItemColumnsLookUpEdit;
        private DevExpress.XtraEditors.PanelControl MainPanelControl;
        private DevExpress.XtraEditors.SplitContainerControl DuplicatesResultSplitContainer;
        private DevExpress.XtraGrid.GridControl DuplicateDetailsGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView DuplicateDetaildGridView;


    }
}
