namespace cymetix.Data.MatchDefinition
{
    partial class MatchingKeysEditForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.GroupControl groupControlAllKeys;
        private DevExpress.XtraEditors.GroupControl groupControlAutoDetect;
        private DevExpress.XtraEditors.GroupControl groupControlSelectedKeys;
        private DevExpress.XtraEditors.SplitterControl splitterControl1;
        private DevExpress.XtraEditors.SplitterControl splitterControl2;
        private DevExpress.XtraEditors.CheckEdit showallKeysCheckEdit;
        private DevExpress.XtraGrid.GridControl keysGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView keysGridView;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton addSimpleButton;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.SimpleButton removeSimpleButton;
        private DevExpress.XtraGrid.GridControl choosenKeysGgridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView choosenKeysGridView;
        private DevExpress.XtraEditors.SimpleButton applySimpleButton;
        private DevExpress.XtraEditors.SimpleButton cancelSimpleButton;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MatchingKeysEditForm));
            this.groupControlAllKeys = new DevExpress.XtraEditors.GroupControl();
            this.keysGridControl = new DevExpress.XtraGrid.GridControl();
            this.keysGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.addSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.showallKeysCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.groupControlAutoDetect = new DevExpress.XtraEditors.GroupControl();
            this.cancelSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.applySimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.groupControlSelectedKeys = new DevExpress.XtraEditors.GroupControl();
            this.choosenKeysGgridControl = new DevExpress.XtraGrid.GridControl();
            this.choosenKeysGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.removeSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.splitterControl1 = new DevExpress.XtraEditors.SplitterControl();
            this.splitterControl2 = new DevExpress.XtraEditors.SplitterControl();

            ((System.ComponentModel.ISupportInitialize)(this.groupControlAllKeys)).BeginInit();
            this.groupControlAllKeys.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.keysGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.keysGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.showallKeysCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlAutoDetect)).BeginInit();
            this.groupControlAutoDetect.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlSelectedKeys)).BeginInit();
            this.groupControlSelectedKeys.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.choosenKeysGgridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.choosenKeysGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupControlAllKeys
            // 
            this.groupControlAllKeys.Controls.Add(this.keysGridControl);
            this.groupControlAllKeys.Controls.Add(this.panelControl1);
            this.groupControlAllKeys.Controls.Add(this.showallKeysCheckEdit);
            this.groupControlAllKeys.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControlAllKeys.Location = new System.Drawing.Point(0, 0);
            this.groupControlAllKeys.Name = "groupControlAllKeys";
            this.groupControlAllKeys.Size = new System.Drawing.Size(792, 327);
            this.groupControlAllKeys.TabIndex = 0;
            this.groupControlAllKeys.Text = "Available Keys (based on field tyeps)";
            // 
            // keysGridControl
            // 
            this.keysGridControl.Cursor = System.Windows.Forms.Cursors.Default;
            this.keysGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.keysGridControl.Location = new System.Drawing.Point(2, 40);
            this.keysGridControl.MainView = this.keysGridView;
            this.keysGridControl.Name = "keysGridControl";
            this.keysGridControl.Size = new System.Drawing.Size(689, 285);
            this.keysGridControl.TabIndex = 1;
            this.keysGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.keysGridView});
            // 
            // keysGridView
            // 
            this.keysGridView.GridControl = this.keysGridControl;
            this.keysGridView.Name = "keysGridView";
            this.keysGridView.OptionsView.ShowGroupPanel = false;
            this.keysGridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.keysGridView_CustomDrawCell);
            this.keysGridView.DoubleClick += new System.EventHandler(this.keysGridView_DoubleClick);
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.addSimpleButton);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelControl1.Location = new System.Drawing.Point(691, 40);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(99, 285);
            this.panelControl1.TabIndex = 2;
            // 
            // addSimpleButton
            // 
            this.addSimpleButton.Image = ((System.Drawing.Image)(resources.GetObject("addSimpleButton.Image")));
            this.addSimpleButton.Location = new System.Drawing.Point(28, 129);
            this.addSimpleButton.Name = "addSimpleButton";
            this.addSimpleButton.Size = new System.Drawing.Size(42, 42);
            this.addSimpleButton.TabIndex = 0;
            this.addSimpleButton.Click += new System.EventHandler(this.addSimpleButton_Click);
            // 
            // showallKeysCheckEdit
            // 
            this.showallKeysCheckEdit.Dock = System.Windows.Forms.DockStyle.Top;
            this.showallKeysCheckEdit.Location = new System.Drawing.Point(2, 21);
            this.showallKeysCheckEdit.Name = "showallKeysCheckEdit";
            this.showallKeysCheckEdit.Properties.Caption = "Show all keys";
            this.showallKeysCheckEdit.Size = new System.Drawing.Size(788, 19);
            this.showallKeysCheckEdit.TabIndex = 0;
            this.showallKeysCheckEdit.ToolTip = "Informational, only enabled rows can be used.";
            this.showallKeysCheckEdit.CheckedChanged += new System.EventHandler(this.showallKeysCheckEdit_CheckedChanged);
            // 
            // groupControlAutoDetect
            // 
            this.groupControlAutoDetect.Controls.Add(this.cancelSimpleButton);
            this.groupControlAutoDetect.Controls.Add(this.applySimpleButton);
            this.groupControlAutoDetect.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupControlAutoDetect.Location = new System.Drawing.Point(0, 490);
            this.groupControlAutoDetect.Name = "groupControlAutoDetect";
            this.groupControlAutoDetect.Size = new System.Drawing.Size(792, 63);
            this.groupControlAutoDetect.TabIndex = 0;
            this.groupControlAutoDetect.Text = "Auto Detect Types and Map Fields";
            // 
            // cancelSimpleButton
            // 
            this.cancelSimpleButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cancelSimpleButton.Image = ((System.Drawing.Image)(resources.GetObject("cancelSimpleButton.Image")));
            this.cancelSimpleButton.Location = new System.Drawing.Point(184, 28);
            this.cancelSimpleButton.Name = "cancelSimpleButton";
            this.cancelSimpleButton.Size = new System.Drawing.Size(125, 23);
            this.cancelSimpleButton.TabIndex = 0;
            this.cancelSimpleButton.Text = "Cancel";
            this.cancelSimpleButton.Click += new System.EventHandler(this.cancelSimpleButton_Click);
            // 
            // applySimpleButton
            // 
            this.applySimpleButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.applySimpleButton.Image = ((System.Drawing.Image)(resources.GetObject("applySimpleButton.Image")));
            this.applySimpleButton.Location = new System.Drawing.Point(25, 28);
            this.applySimpleButton.Name = "applySimpleButton";
            this.applySimpleButton.Size = new System.Drawing.Size(125, 23);
            this.applySimpleButton.TabIndex = 0;
            this.applySimpleButton.Text = "Apply";
            this.applySimpleButton.Visible = false;
            this.applySimpleButton.Click += new System.EventHandler(this.applySimpleButton_Click);
            // 
            // groupControlSelectedKeys
            // 
            this.groupControlSelectedKeys.Controls.Add(this.choosenKeysGgridControl);
            this.groupControlSelectedKeys.Controls.Add(this.panelControl2);
            this.groupControlSelectedKeys.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupControlSelectedKeys.Location = new System.Drawing.Point(0, 332);
            this.groupControlSelectedKeys.Name = "groupControlSelectedKeys";
            this.groupControlSelectedKeys.Size = new System.Drawing.Size(792, 153);
            this.groupControlSelectedKeys.TabIndex = 0;
            this.groupControlSelectedKeys.Text = "Selected Keys";
            // 
            // choosenKeysGgridControl
            // 
            this.choosenKeysGgridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.choosenKeysGgridControl.Location = new System.Drawing.Point(2, 21);
            this.choosenKeysGgridControl.MainView = this.choosenKeysGridView;
            this.choosenKeysGgridControl.Name = "choosenKeysGgridControl";
            this.choosenKeysGgridControl.Size = new System.Drawing.Size(689, 130);
            this.choosenKeysGgridControl.TabIndex = 4;
            this.choosenKeysGgridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.choosenKeysGridView});
            // 
            // choosenKeysGridView
            // 
            this.choosenKeysGridView.GridControl = this.choosenKeysGgridControl;
            this.choosenKeysGridView.Name = "choosenKeysGridView";
            this.choosenKeysGridView.OptionsView.ShowGroupPanel = false;
            // 
            // panelControl2
            // 
            this.panelControl2.Controls.Add(this.removeSimpleButton);
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelControl2.Location = new System.Drawing.Point(691, 21);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(99, 130);
            this.panelControl2.TabIndex = 3;
            // 
            // removeSimpleButton
            // 
            this.removeSimpleButton.Image = ((System.Drawing.Image)(resources.GetObject("removeSimpleButton.Image")));
            this.removeSimpleButton.Location = new System.Drawing.Point(28, 44);
            this.removeSimpleButton.Name = "removeSimpleButton";
            this.removeSimpleButton.Size = new System.Drawing.Size(42, 42);
            this.removeSimpleButton.TabIndex = 0;
            this.removeSimpleButton.Click += new System.EventHandler(this.removeSimpleButton_Click);
            // 
            // splitterControl1
            // 
            this.splitterControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitterControl1.Location = new System.Drawing.Point(0, 327);
            this.splitterControl1.Name = "splitterControl1";
            this.splitterControl1.Size = new System.Drawing.Size(792, 5);
            this.splitterControl1.TabIndex = 1;
            this.splitterControl1.TabStop = false;
            // 
            // splitterControl2
            // 
            this.splitterControl2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitterControl2.Location = new System.Drawing.Point(0, 485);
            this.splitterControl2.Name = "splitterControl2";
            this.splitterControl2.Size = new System.Drawing.Size(792, 5);
            this.splitterControl2.TabIndex = 2;
            this.splitterControl2.TabStop = false;
            // 
            // MatchingKeysEditForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(792, 553);
            this.Controls.Add(this.groupControlAllKeys);
            this.Controls.Add(this.splitterControl1);
            this.Controls.Add(this.groupControlSelectedKeys);
            this.Controls.Add(this.splitterControl2);
            this.Controls.Add(this.groupControlAutoDetect);

            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MatchingKeysEditForm";
            this.ShowInTaskbar = false;
            this.Text = "Keys";
            
            ((System.ComponentModel.ISupportInitialize)(this.groupControlAllKeys)).EndInit();
            this.groupControlAllKeys.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.keysGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.keysGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.showallKeysCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlAutoDetect)).EndInit();
            this.groupControlAutoDetect.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControlSelectedKeys)).EndInit();
            this.groupControlSelectedKeys.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.choosenKeysGgridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.choosenKeysGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            
            this.ResumeLayout(false);
        }

        #endregion
    }
}
