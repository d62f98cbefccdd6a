using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace cymetix.Data.Format
{
    partial class MergeColumnsForm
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        #region getInitializeComponent
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MergeColumnsForm));
            this.avaliableColumnsGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.availableColumnsGridControl = new DevExpress.XtraGrid.GridControl();
            this.avaliableColumnsGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.buttonsPanelControl = new DevExpress.XtraEditors.PanelControl();
            this.cancelSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.ok_SimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.typeGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.typeRadioGroup = new DevExpress.XtraEditors.RadioGroup();
            this.simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
            this.removeGroupSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.addGroupSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.columnsToMergeGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.columnsToMergeGridControl = new DevExpress.XtraGrid.GridControl();
            this.columnsToMergeGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.helpProvider = new System.Windows.Forms.HelpProvider();
            ((System.ComponentModel.ISupportInitialize)(this.avaliableColumnsGroupControl)).BeginInit();
            this.avaliableColumnsGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.availableColumnsGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.avaliableColumnsGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonsPanelControl)).BeginInit();
            this.buttonsPanelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.typeGroupControl)).BeginInit();
            this.typeGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.typeRadioGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnsToMergeGroupControl)).BeginInit();
            this.columnsToMergeGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.columnsToMergeGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnsToMergeGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // avaliableColumnsGroupControl
            // 
            this.avaliableColumnsGroupControl.Controls.Add(this.availableColumnsGridControl);
            this.avaliableColumnsGroupControl.Dock = System.Windows.Forms.DockStyle.Left;
            this.avaliableColumnsGroupControl.Location = new System.Drawing.Point(0, 0);
            this.avaliableColumnsGroupControl.Name = "avaliableColumnsGroupControl";
            this.avaliableColumnsGroupControl.Size = new System.Drawing.Size(297, 448);
            this.avaliableColumnsGroupControl.TabIndex = 2;
            this.avaliableColumnsGroupControl.Text = "Available Columns";
            // 
            // availableColumnsGridControl
            // 
            this.availableColumnsGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.availableColumnsGridControl.Location = new System.Drawing.Point(2, 21);
            this.availableColumnsGridControl.MainView = this.avaliableColumnsGridView;
            this.availableColumnsGridControl.Name = "availableColumnsGridControl";
            this.availableColumnsGridControl.Size = new System.Drawing.Size(293, 425);
            this.availableColumnsGridControl.TabIndex = 0;
            this.availableColumnsGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.avaliableColumnsGridView});
            // 
            // avaliableColumnsGridView
            // 
            this.avaliableColumnsGridView.GridControl = this.availableColumnsGridControl;
            this.avaliableColumnsGridView.Name = "avaliableColumnsGridView";
            this.avaliableColumnsGridView.OptionsBehavior.Editable = false;
            this.avaliableColumnsGridView.OptionsView.ShowGroupPanel = false;
            this.avaliableColumnsGridView.DoubleClick += new System.EventHandler(this.avaliableColumnsGridView_DoubleClick);
            // 
            // buttonsPanelControl
            // 
            this.buttonsPanelControl.Controls.Add(this.cancelSimpleButton);
            this.buttonsPanelControl.Controls.Add(this.ok_SimpleButton);
            this.buttonsPanelControl.Controls.Add(this.typeGroupControl);
            this.buttonsPanelControl.Controls.Add(this.simpleButton2);
            this.buttonsPanelControl.Controls.Add(this.removeGroupSimpleButton);
            this.buttonsPanelControl.Controls.Add(this.addGroupSimpleButton);
            this.buttonsPanelControl.Dock = System.Windows.Forms.DockStyle.Left;
            this.buttonsPanelControl.Location = new System.Drawing.Point(297, 0);
            this.buttonsPanelControl.Name = "buttonsPanelControl";
            this.buttonsPanelControl.Size = new System.Drawing.Size(122, 448);
            this.buttonsPanelControl.TabIndex = 3;
            // 
            // cancelSimpleButton
            // 
            this.cancelSimpleButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cancelSimpleButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelSimpleButton.Image = ((System.Drawing.Image)(resources.GetObject("cancelSimpleButton.Image")));
            this.cancelSimpleButton.Location = new System.Drawing.Point(24, 349);
            this.cancelSimpleButton.Name = "cancelSimpleButton";
            this.cancelSimpleButton.Size = new System.Drawing.Size(75, 32);
            this.cancelSimpleButton.TabIndex = 13;
            this.cancelSimpleButton.Text = "Cancel";
            this.cancelSimpleButton.Click += new System.EventHandler(this.cancelSimpleButton_Click);
            // 
            // ok_SimpleButton
            // 
            this.ok_SimpleButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ok_SimpleButton.Image = ((System.Drawing.Image)(resources.GetObject("ok_SimpleButton.Image")));
            this.ok_SimpleButton.Location = new System.Drawing.Point(24, 398);
            this.ok_SimpleButton.Name = "ok_SimpleButton";
            this.ok_SimpleButton.Size = new System.Drawing.Size(75, 32);
            this.ok_SimpleButton.TabIndex = 12;
            this.ok_SimpleButton.Text = "OK";
            this.ok_SimpleButton.Click += new System.EventHandler(this.ok_SimpleButton_Click);
            // 
            // typeGroupControl
            // 
            this.typeGroupControl.Controls.Add(this.typeRadioGroup);
            this.typeGroupControl.Location = new System.Drawing.Point(5, 212);
            this.typeGroupControl.Name = "typeGroupControl";
            this.typeGroupControl.Size = new System.Drawing.Size(113, 100);
            this.typeGroupControl.TabIndex = 3;
            this.typeGroupControl.Text = "Action Type";
            // 
            // typeRadioGroup
            // 
            this.typeRadioGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.typeRadioGroup.Location = new System.Drawing.Point(2, 21);
            this.typeRadioGroup.Name = "typeRadioGroup";
            this.typeRadioGroup.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(true, "Concatenate"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(false, "Fill If Empty"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(false, "Shift")});
            this.typeRadioGroup.Size = new System.Drawing.Size(109, 77);
            this.typeRadioGroup.TabIndex = 2;
            // 
            // simpleButton2
            // 
            this.simpleButton2.Image = ((System.Drawing.Image)(resources.GetObject("simpleButton2.Image")));
            this.simpleButton2.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.simpleButton2.Location = new System.Drawing.Point(44, 130);
            this.simpleButton2.Name = "simpleButton2";
            this.simpleButton2.Size = new System.Drawing.Size(35, 35);
            this.simpleButton2.TabIndex = 1;
            this.simpleButton2.ToolTip = "Add Group";
            this.simpleButton2.Click += new System.EventHandler(this.removeAllSimpleButton_Click);
            // 
            // removeGroupSimpleButton
            // 
            this.removeGroupSimpleButton.Image = ((System.Drawing.Image)(resources.GetObject("removeGroupSimpleButton.Image")));
            this.removeGroupSimpleButton.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.removeGroupSimpleButton.Location = new System.Drawing.Point(44, 89);
            this.removeGroupSimpleButton.Name = "removeGroupSimpleButton";
            this.removeGroupSimpleButton.Size = new System.Drawing.Size(35, 35);
            this.removeGroupSimpleButton.TabIndex = 1;
            this.removeGroupSimpleButton.ToolTip = "Add Group";
            this.removeGroupSimpleButton.Click += new System.EventHandler(this.removeGroupSimpleButton_Click);
            // 
            // addGroupSimpleButton
            // 
            this.addGroupSimpleButton.Image = ((System.Drawing.Image)(resources.GetObject("addGroupSimpleButton.Image")));
            this.addGroupSimpleButton.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.addGroupSimpleButton.Location = new System.Drawing.Point(44, 48);
            this.addGroupSimpleButton.Name = "addGroupSimpleButton";
            this.addGroupSimpleButton.Size = new System.Drawing.Size(35, 35);
            this.addGroupSimpleButton.TabIndex = 1;
            this.addGroupSimpleButton.ToolTip = "Add Group";
            this.addGroupSimpleButton.Click += new System.EventHandler(this.addGroupSimpleButton_Click);
            // 
            // columnsToMergeGroupControl
            // 
            this.columnsToMergeGroupControl.Controls.Add(this.columnsToMergeGridControl);
            this.columnsToMergeGroupControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.columnsToMergeGroupControl.Location = new System.Drawing.Point(419, 0);
            this.columnsToMergeGroupControl.Name = "columnsToMergeGroupControl";
            this.columnsToMergeGroupControl.Size = new System.Drawing.Size(271, 448);
            this.columnsToMergeGroupControl.TabIndex = 4;
            this.columnsToMergeGroupControl.Text = "Columns to Merge";
            // 
            // columnsToMergeGridControl
            // 
            this.columnsToMergeGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.columnsToMergeGridControl.Location = new System.Drawing.Point(2, 21);
            this.columnsToMergeGridControl.MainView = this.columnsToMergeGridView;
            this.columnsToMergeGridControl.Name = "columnsToMergeGridControl";
            this.columnsToMergeGridControl.Size = new System.Drawing.Size(267, 425);
            this.columnsToMergeGridControl.TabIndex = 0;
            this.columnsToMergeGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.columnsToMergeGridView});
            // 
            // columnsToMergeGridView
            // 
            this.columnsToMergeGridView.GridControl = this.columnsToMergeGridControl;
            this.columnsToMergeGridView.Name = "columnsToMergeGridView";
            this.columnsToMergeGridView.OptionsBehavior.Editable = false;
            this.columnsToMergeGridView.OptionsView.ShowGroupPanel = false;
            this.columnsToMergeGridView.DoubleClick += new System.EventHandler(this.columnsToMergeGridView_DoubleClick);
            // 
            // helpProvider
            // 
            this.helpProvider.HelpNamespace = "datamatchhelp.chm";
            // 
            // MergeColumnsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(690, 448);
            this.Controls.Add(this.columnsToMergeGroupControl);
            this.Controls.Add(this.buttonsPanelControl);
            this.Controls.Add(this.avaliableColumnsGroupControl);
            this.helpProvider.SetHelpKeyword(this, "columns-selector.html");
            this.helpProvider.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
            this.helpProvider.SetHelpString(this, "");
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MergeColumnsForm";
            this.helpProvider.SetShowHelp(this, true);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Select Columns";
            this.Resize += new System.EventHandler(this.MergeColumnsForm_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.avaliableColumnsGroupControl)).EndInit();
            this.avaliableColumnsGroupControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.availableColumnsGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.avaliableColumnsGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonsPanelControl)).EndInit();
            this.buttonsPanelControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.typeGroupControl)).EndInit();
            this.typeGroupControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.typeRadioGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnsToMergeGroupControl)).EndInit();
            this.columnsToMergeGroupControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.columnsToMergeGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnsToMergeGridView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        #endregion

        private DevExpress.XtraEditors.GroupControl avaliableColumnsGroupControl;

        private DevExpress.XtraGrid.GridControl availableColumnsGridControl;

        private DevExpress.XtraGrid.Views.Grid.GridView avaliableColumnsGridView;

        private DevExpress.XtraEditors.PanelControl buttonsPanelControl;

        private DevExpress.XtraEditors.SimpleButton removeGroupSimpleButton;

        private DevExpress.XtraEditors.SimpleButton addGroupSimpleButton;

        private DevExpress.XtraEditors.GroupControl columnsToMergeGroupControl;

        private DevExpress.XtraGrid.GridControl columnsToMergeGridControl;

        private DevExpress.XtraGrid.Views.Grid.GridView columnsToMergeGridView;

        private DevExpress.XtraEditors.SimpleButton simpleButton2;

        private DevExpress.XtraEditors.RadioGroup typeRadioGroup;

        private DevExpress.XtraEditors.GroupControl typeGroupControl;

        protected DevExpress.XtraEditors.SimpleButton cancelSimpleButton;

        protected DevExpress.XtraEditors.SimpleButton ok_SimpleButton;
        private HelpProvider helpProvider;


    }
}
