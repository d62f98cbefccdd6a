namespace cymetix.Data.Format.RegEx
{
    partial class RegExControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RegExControl));
            this.mainXtraTabControl = new DevExpress.XtraTab.XtraTabControl();
            this.builderXtraTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.leftPanelControl = new DevExpress.XtraEditors.PanelControl();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.inputTextGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.inTextMemoEdit = new DevExpress.XtraEditors.MemoEdit();
            this.splitterControl2 = new DevExpress.XtraEditors.SplitterControl();
            this.regexStepsGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.moreThanOneReplacementLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.invalidStepExistsLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.regexStepsGridControl = new DevExpress.XtraGrid.GridControl();
            this.regexStepsGridView = new cymetix.GridModified.XtraGridModified();
            this.repositoryItemButtonEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.splitterControl1 = new DevExpress.XtraEditors.SplitterControl();
            this.detailsGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.inTextOfThisStepMemoEdit = new DevExpress.XtraEditors.MemoEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.stepOuputGridControl = new DevExpress.XtraGrid.GridControl();
            this.stepOuputGridView = new cymetix.GridModified.XtraGridModified();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.totalOutputGridControl = new DevExpress.XtraGrid.GridControl();
            this.totalOutputGridView = new cymetix.GridModified.XtraGridModified();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.showDataCheckButton = new DevExpress.XtraEditors.CheckButton();
            this.moveDownSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.moveUpSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.addGroupSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.removeSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.addSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.gridView1 = new cymetix.GridModified.XtraGridModified();
            ((System.ComponentModel.ISupportInitialize)(this.mainXtraTabControl)).BeginInit();
            this.mainXtraTabControl.SuspendLayout();
            this.builderXtraTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.leftPanelControl)).BeginInit();
            this.leftPanelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.inputTextGroupControl)).BeginInit();
            this.inputTextGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.inTextMemoEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.regexStepsGroupControl)).BeginInit();
            this.regexStepsGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.regexStepsGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.regexStepsGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.detailsGroupControl)).BeginInit();
            this.detailsGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.inTextOfThisStepMemoEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stepOuputGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stepOuputGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.totalOutputGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.totalOutputGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // mainXtraTabControl
            // 
            this.mainXtraTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainXtraTabControl.Location = new System.Drawing.Point(0, 0);
            this.mainXtraTabControl.Name = "mainXtraTabControl";
            this.mainXtraTabControl.SelectedTabPage = this.builderXtraTabPage;
            this.mainXtraTabControl.Size = new System.Drawing.Size(837, 613);
            this.mainXtraTabControl.TabIndex = 0;
            this.mainXtraTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.builderXtraTabPage});
            // 
            // builderXtraTabPage
            // 
            this.builderXtraTabPage.Controls.Add(this.leftPanelControl);
            this.builderXtraTabPage.Controls.Add(this.panelControl1);
            this.builderXtraTabPage.Name = "builderXtraTabPage";
            this.builderXtraTabPage.Size = new System.Drawing.Size(832, 587);
            this.builderXtraTabPage.Text = "Builder";
            // 
            // leftPanelControl
            // 
            this.leftPanelControl.Controls.Add(this.panelControl2);
            this.leftPanelControl.Controls.Add(this.splitterControl1);
            this.leftPanelControl.Controls.Add(this.detailsGroupControl);
            this.leftPanelControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.leftPanelControl.Location = new System.Drawing.Point(0, 0);
            this.leftPanelControl.Name = "leftPanelControl";
            this.leftPanelControl.Size = new System.Drawing.Size(763, 587);
            this.leftPanelControl.TabIndex = 10;
            // 
            // panelControl2
            // 
            this.panelControl2.Controls.Add(this.inputTextGroupControl);
            this.panelControl2.Controls.Add(this.splitterControl2);
            this.panelControl2.Controls.Add(this.regexStepsGroupControl);
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl2.Location = new System.Drawing.Point(2, 2);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(759, 370);
            this.panelControl2.TabIndex = 2;
            // 
            // inputTextGroupControl
            // 
            this.inputTextGroupControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.inputTextGroupControl.Controls.Add(this.inTextMemoEdit);
            this.inputTextGroupControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.inputTextGroupControl.Location = new System.Drawing.Point(2, 267);
            this.inputTextGroupControl.Name = "inputTextGroupControl";
            this.inputTextGroupControl.Size = new System.Drawing.Size(755, 101);
            this.inputTextGroupControl.TabIndex = 5;
            this.inputTextGroupControl.Text = "Enter Sample Text here:";
            // 
            // inTextMemoEdit
            // 
            this.inTextMemoEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.inTextMemoEdit.Location = new System.Drawing.Point(2, 21);
            this.inTextMemoEdit.Name = "inTextMemoEdit";
            this.inTextMemoEdit.Size = new System.Drawing.Size(751, 78);
            this.inTextMemoEdit.TabIndex = 6;
            this.inTextMemoEdit.UseOptimizedRendering = true;
            this.inTextMemoEdit.EditValueChanged += new System.EventHandler(this.inTextMemoEdit_EditValueChanged);
            // 
            // splitterControl2
            // 
            this.splitterControl2.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitterControl2.Location = new System.Drawing.Point(2, 261);
            this.splitterControl2.Name = "splitterControl2";
            this.splitterControl2.Size = new System.Drawing.Size(755, 6);
            this.splitterControl2.TabIndex = 11;
            this.splitterControl2.TabStop = false;
            // 
            // regexStepsGroupControl
            // 
            this.regexStepsGroupControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.regexStepsGroupControl.Controls.Add(this.moreThanOneReplacementLabelControl);
            this.regexStepsGroupControl.Controls.Add(this.invalidStepExistsLabelControl);
            this.regexStepsGroupControl.Controls.Add(this.regexStepsGridControl);
            this.regexStepsGroupControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.regexStepsGroupControl.Location = new System.Drawing.Point(2, 2);
            this.regexStepsGroupControl.Name = "regexStepsGroupControl";
            this.regexStepsGroupControl.Size = new System.Drawing.Size(755, 259);
            this.regexStepsGroupControl.TabIndex = 5;
            this.regexStepsGroupControl.Text = "Add a regular expression";
            // 
            // moreThanOneReplacementLabelControl
            // 
            this.moreThanOneReplacementLabelControl.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.moreThanOneReplacementLabelControl.Appearance.ForeColor = System.Drawing.Color.Red;
            this.moreThanOneReplacementLabelControl.Location = new System.Drawing.Point(134, 3);
            this.moreThanOneReplacementLabelControl.Name = "moreThanOneReplacementLabelControl";
            this.moreThanOneReplacementLabelControl.Size = new System.Drawing.Size(234, 13);
            this.moreThanOneReplacementLabelControl.TabIndex = 9;
            this.moreThanOneReplacementLabelControl.Text = "more than one replacement group exists!";
            this.moreThanOneReplacementLabelControl.Visible = false;
            // 
            // invalidStepExistsLabelControl
            // 
            this.invalidStepExistsLabelControl.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.invalidStepExistsLabelControl.Appearance.ForeColor = System.Drawing.Color.Red;
            this.invalidStepExistsLabelControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.invalidStepExistsLabelControl.Location = new System.Drawing.Point(2, 21);
            this.invalidStepExistsLabelControl.Name = "invalidStepExistsLabelControl";
            this.invalidStepExistsLabelControl.Size = new System.Drawing.Size(681, 13);
            this.invalidStepExistsLabelControl.TabIndex = 8;
            this.invalidStepExistsLabelControl.Text = "Invalid step exists. Note: can only extract fields in the last step of the group. " +
    "For multiple extractions use multiple groups";
            this.invalidStepExistsLabelControl.Visible = false;
            // 
            // regexStepsGridControl
            // 
            this.regexStepsGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.regexStepsGridControl.Location = new System.Drawing.Point(2, 21);
            this.regexStepsGridControl.MainView = this.regexStepsGridView;
            this.regexStepsGridControl.Name = "regexStepsGridControl";
            this.regexStepsGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemButtonEdit1});
            this.regexStepsGridControl.Size = new System.Drawing.Size(751, 236);
            this.regexStepsGridControl.TabIndex = 7;
            this.regexStepsGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.regexStepsGridView});
            // 
            // regexStepsGridView
            // 
            this.regexStepsGridView.GridSelectionControl = null;
            this.regexStepsGridView.GridControl = this.regexStepsGridControl;
            this.regexStepsGridView.Name = "regexStepsGridView";
            this.regexStepsGridView.OptionsCustomization.AllowColumnMoving = false;
            this.regexStepsGridView.OptionsCustomization.AllowFilter = false;
            this.regexStepsGridView.OptionsCustomization.AllowGroup = false;
            this.regexStepsGridView.OptionsCustomization.AllowSort = false;
            this.regexStepsGridView.OptionsView.ShowGroupPanel = false;
            this.regexStepsGridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.regexStepsGridView_CustomDrawCell);
            this.regexStepsGridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.regexStepsGridView_FocusedRowChanged);
            this.regexStepsGridView.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.regexStepsGridView_CellValueChanged);
            this.regexStepsGridView.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.regexStepsGridView_CellValueChanging);
            // 
            // repositoryItemButtonEdit1
            // 
            this.repositoryItemButtonEdit1.AutoHeight = false;
            this.repositoryItemButtonEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemButtonEdit1.Name = "repositoryItemButtonEdit1";
            // 
            // splitterControl1
            // 
            this.splitterControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitterControl1.Location = new System.Drawing.Point(2, 373);
            this.splitterControl1.Name = "splitterControl1";
            this.splitterControl1.Size = new System.Drawing.Size(759, 6);
            this.splitterControl1.TabIndex = 9;
            this.splitterControl1.TabStop = false;
            // 
            // detailsGroupControl
            // 
            this.detailsGroupControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.detailsGroupControl.Controls.Add(this.inTextOfThisStepMemoEdit);
            this.detailsGroupControl.Controls.Add(this.labelControl2);
            this.detailsGroupControl.Controls.Add(this.stepOuputGridControl);
            this.detailsGroupControl.Controls.Add(this.labelControl1);
            this.detailsGroupControl.Controls.Add(this.labelControl3);
            this.detailsGroupControl.Controls.Add(this.totalOutputGridControl);
            this.detailsGroupControl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.detailsGroupControl.Location = new System.Drawing.Point(2, 378);
            this.detailsGroupControl.Name = "detailsGroupControl";
            this.detailsGroupControl.Size = new System.Drawing.Size(759, 207);
            this.detailsGroupControl.TabIndex = 5;
            this.detailsGroupControl.Text = "Regular Expression Results";
            // 
            // inTextOfThisStepMemoEdit
            // 
            this.inTextOfThisStepMemoEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.inTextOfThisStepMemoEdit.Location = new System.Drawing.Point(2, 34);
            this.inTextOfThisStepMemoEdit.Name = "inTextOfThisStepMemoEdit";
            this.inTextOfThisStepMemoEdit.Properties.ReadOnly = true;
            this.inTextOfThisStepMemoEdit.Size = new System.Drawing.Size(755, 49);
            this.inTextOfThisStepMemoEdit.TabIndex = 6;
            this.inTextOfThisStepMemoEdit.UseOptimizedRendering = true;
            // 
            // labelControl2
            // 
            this.labelControl2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.labelControl2.Location = new System.Drawing.Point(2, 83);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(57, 13);
            this.labelControl2.TabIndex = 9;
            this.labelControl2.Text = "Step output";
            // 
            // stepOuputGridControl
            // 
            this.stepOuputGridControl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.stepOuputGridControl.Location = new System.Drawing.Point(2, 96);
            this.stepOuputGridControl.MainView = this.stepOuputGridView;
            this.stepOuputGridControl.Name = "stepOuputGridControl";
            this.stepOuputGridControl.Size = new System.Drawing.Size(755, 48);
            this.stepOuputGridControl.TabIndex = 7;
            this.stepOuputGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.stepOuputGridView});
            // 
            // stepOuputGridView
            // 
            this.stepOuputGridView.GridSelectionControl = null;
            this.stepOuputGridView.GridControl = this.stepOuputGridControl;
            this.stepOuputGridView.Name = "stepOuputGridView";
            this.stepOuputGridView.OptionsCustomization.AllowColumnMoving = false;
            this.stepOuputGridView.OptionsCustomization.AllowFilter = false;
            this.stepOuputGridView.OptionsCustomization.AllowGroup = false;
            this.stepOuputGridView.OptionsCustomization.AllowSort = false;
            this.stepOuputGridView.OptionsView.ShowGroupPanel = false;
            this.stepOuputGridView.OptionsView.ShowIndicator = false;
            // 
            // labelControl1
            // 
            this.labelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelControl1.Location = new System.Drawing.Point(2, 21);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(53, 13);
            this.labelControl1.TabIndex = 8;
            this.labelControl1.Text = "Input text:";
            // 
            // labelControl3
            // 
            this.labelControl3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.labelControl3.Location = new System.Drawing.Point(2, 144);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(118, 13);
            this.labelControl3.TabIndex = 10;
            this.labelControl3.Text = "Sample Text End Results";
            // 
            // totalOutputGridControl
            // 
            this.totalOutputGridControl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.totalOutputGridControl.Location = new System.Drawing.Point(2, 157);
            this.totalOutputGridControl.MainView = this.totalOutputGridView;
            this.totalOutputGridControl.Name = "totalOutputGridControl";
            this.totalOutputGridControl.Size = new System.Drawing.Size(755, 48);
            this.totalOutputGridControl.TabIndex = 11;
            this.totalOutputGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.totalOutputGridView});
            // 
            // totalOutputGridView
            // 
            this.totalOutputGridView.GridSelectionControl = null;
            this.totalOutputGridView.GridControl = this.totalOutputGridControl;
            this.totalOutputGridView.Name = "totalOutputGridView";
            this.totalOutputGridView.OptionsCustomization.AllowColumnMoving = false;
            this.totalOutputGridView.OptionsCustomization.AllowFilter = false;
            this.totalOutputGridView.OptionsCustomization.AllowGroup = false;
            this.totalOutputGridView.OptionsCustomization.AllowSort = false;
            this.totalOutputGridView.OptionsView.ShowGroupPanel = false;
            this.totalOutputGridView.OptionsView.ShowIndicator = false;
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.showDataCheckButton);
            this.panelControl1.Controls.Add(this.moveDownSimpleButton);
            this.panelControl1.Controls.Add(this.moveUpSimpleButton);
            this.panelControl1.Controls.Add(this.addGroupSimpleButton);
            this.panelControl1.Controls.Add(this.removeSimpleButton);
            this.panelControl1.Controls.Add(this.addSimpleButton);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelControl1.Location = new System.Drawing.Point(763, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(69, 587);
            this.panelControl1.TabIndex = 8;
            // 
            // showDataCheckButton
            // 
            this.showDataCheckButton.Checked = true;
            this.showDataCheckButton.Image = ((System.Drawing.Image)(resources.GetObject("showDataCheckButton.Image")));
            this.showDataCheckButton.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.showDataCheckButton.Location = new System.Drawing.Point(4, 176);
            this.showDataCheckButton.Name = "showDataCheckButton";
            this.showDataCheckButton.Size = new System.Drawing.Size(61, 60);
            this.showDataCheckButton.TabIndex = 1;
            this.showDataCheckButton.Text = "Show Data";
            this.showDataCheckButton.Visible = false;
            this.showDataCheckButton.CheckedChanged += new System.EventHandler(this.showDataCheckButton_CheckedChanged);
            // 
            // moveDownSimpleButton
            // 
            this.moveDownSimpleButton.Image = ((System.Drawing.Image)(resources.GetObject("moveDownSimpleButton.Image")));
            this.moveDownSimpleButton.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.moveDownSimpleButton.Location = new System.Drawing.Point(4, 144);
            this.moveDownSimpleButton.Name = "moveDownSimpleButton";
            this.moveDownSimpleButton.Size = new System.Drawing.Size(26, 26);
            this.moveDownSimpleButton.TabIndex = 0;
            this.moveDownSimpleButton.ToolTip = "Move Down";
            this.moveDownSimpleButton.Click += new System.EventHandler(this.moveDownSimpleButton_Click);
            // 
            // moveUpSimpleButton
            // 
            this.moveUpSimpleButton.Image = ((System.Drawing.Image)(resources.GetObject("moveUpSimpleButton.Image")));
            this.moveUpSimpleButton.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.moveUpSimpleButton.Location = new System.Drawing.Point(4, 112);
            this.moveUpSimpleButton.Name = "moveUpSimpleButton";
            this.moveUpSimpleButton.Size = new System.Drawing.Size(26, 26);
            this.moveUpSimpleButton.TabIndex = 0;
            this.moveUpSimpleButton.ToolTip = "Move Up";
            this.moveUpSimpleButton.Click += new System.EventHandler(this.moveUpSimpleButton_Click);
            // 
            // addGroupSimpleButton
            // 
            this.addGroupSimpleButton.Image = ((System.Drawing.Image)(resources.GetObject("addGroupSimpleButton.Image")));
            this.addGroupSimpleButton.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.addGroupSimpleButton.Location = new System.Drawing.Point(30, 7);
            this.addGroupSimpleButton.Name = "addGroupSimpleButton";
            this.addGroupSimpleButton.Size = new System.Drawing.Size(35, 35);
            this.addGroupSimpleButton.TabIndex = 0;
            this.addGroupSimpleButton.ToolTip = "Add Group";
            this.addGroupSimpleButton.Click += new System.EventHandler(this.addGroupSimpleButton_Click);
            // 
            // removeSimpleButton
            // 
            this.removeSimpleButton.Image = ((System.Drawing.Image)(resources.GetObject("removeSimpleButton.Image")));
            this.removeSimpleButton.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.removeSimpleButton.Location = new System.Drawing.Point(4, 80);
            this.removeSimpleButton.Name = "removeSimpleButton";
            this.removeSimpleButton.Size = new System.Drawing.Size(26, 26);
            this.removeSimpleButton.TabIndex = 0;
            this.removeSimpleButton.ToolTip = "Remove Step";
            this.removeSimpleButton.Click += new System.EventHandler(this.removeSimpleButton_Click);
            // 
            // addSimpleButton
            // 
            this.addSimpleButton.Image = ((System.Drawing.Image)(resources.GetObject("addSimpleButton.Image")));
            this.addSimpleButton.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.addSimpleButton.Location = new System.Drawing.Point(4, 48);
            this.addSimpleButton.Name = "addSimpleButton";
            this.addSimpleButton.Size = new System.Drawing.Size(26, 26);
            this.addSimpleButton.TabIndex = 0;
            this.addSimpleButton.ToolTip = "Add Step";
            this.addSimpleButton.Click += new System.EventHandler(this.addSimpleButton_Click);
            // 
            // gridView1
            // 
            this.gridView1.GridSelectionControl = null;
            this.gridView1.Name = "gridView1";
            // 
            // RegExControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainXtraTabControl);
            this.Name = "RegExControl";
            this.Size = new System.Drawing.Size(837, 613);
            ((System.ComponentModel.ISupportInitialize)(this.mainXtraTabControl)).EndInit();
            this.mainXtraTabControl.ResumeLayout(false);
            this.builderXtraTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.leftPanelControl)).EndInit();
            this.leftPanelControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.inputTextGroupControl)).EndInit();
            this.inputTextGroupControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.inTextMemoEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.regexStepsGroupControl)).EndInit();
            this.regexStepsGroupControl.ResumeLayout(false);
            this.regexStepsGroupControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.regexStepsGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.regexStepsGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.detailsGroupControl)).EndInit();
            this.detailsGroupControl.ResumeLayout(false);
            this.detailsGroupControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.inTextOfThisStepMemoEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stepOuputGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stepOuputGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.totalOutputGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.totalOutputGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraTab.XtraTabControl mainXtraTabControl;
        private DevExpress.XtraTab.XtraTabPage builderXtraTabPage;
        private DevExpress.XtraEditors.SplitterControl splitterControl1;
        private DevExpress.XtraGrid.GridControl stepOuputGridControl;
        private GridModified.XtraGridModified stepOuputGridView;
        private DevExpress.XtraGrid.GridControl regexStepsGridControl;
        private GridModified.XtraGridModified regexStepsGridView;
        private DevExpress.XtraEditors.MemoEdit inTextMemoEdit;
        private DevExpress.XtraEditors.GroupControl inputTextGroupControl;
        private GridModified.XtraGridModified gridView1;
        private DevExpress.XtraEditors.MemoEdit inTextOfThisStepMemoEdit;
        private DevExpress.XtraEditors.GroupControl regexStepsGroupControl;
        private DevExpress.XtraEditors.GroupControl detailsGroupControl;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton addSimpleButton;
        private DevExpress.XtraEditors.SimpleButton moveDownSimpleButton;
        private DevExpress.XtraEditors.SimpleButton moveUpSimpleButton;
        private DevExpress.XtraEditors.SimpleButton removeSimpleButton;
        private DevExpress.XtraEditors.SimpleButton addGroupSimpleButton;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraGrid.GridControl totalOutputGridControl;
        private GridModified.XtraGridModified totalOutputGridView;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit1;
        private DevExpress.XtraEditors.CheckButton showDataCheckButton;
        private DevExpress.XtraEditors.PanelControl leftPanelControl;
        private DevExpress.XtraEditors.LabelControl invalidStepExistsLabelControl;
        private DevExpress.XtraEditors.LabelControl moreThanOneReplacementLabelControl;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.SplitterControl splitterControl2;

    }
}
