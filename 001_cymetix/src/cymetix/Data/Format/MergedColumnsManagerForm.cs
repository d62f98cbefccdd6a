/*
 * Dialog that lists the merged column groups held by a CalculatedFieldsManager in a grid and lets
 * the user add, edit or remove them. The caller must set CalculatedFieldsManager after
 * construction, because that setter is what binds the grid through a VirtualListDynamic wrapper.
 * Add and edit open a modal MergeColumnsForm over the same manager and the output fields given to
 * the constructor. After that dialog closes, the grid is refreshed and the edit and remove buttons
 * are enabled only while rows remain. Remove deletes the focused row's entry from the manager once
 * the user confirms.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors; 
using DevExpress.XtraGrid.Views.Grid;

namespace cymetix.Data.Format
{   
    public class MergedColumnsManagerForm : DevExpress.XtraEditors.XtraForm
	{
        private readonly Fields outputFieldsList;

        private CalculatedFieldsManager calculatedFieldsManager;
        
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.GroupControl columnsGroupControl;
        private DevExpress.XtraEditors.PanelControl buttonsPanelControl;
        private DevExpress.XtraEditors.SimpleButton editSimpleButton;
        private DevExpress.XtraEditors.SimpleButton removeSimpleButton;
        private DevExpress.XtraEditors.SimpleButton addGroupSimpleButton;
        private DevExpress.XtraGrid.GridControl mergedColumnsGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView mergedColumnsGridView;
        protected DevExpress.XtraEditors.SimpleButton ok_SimpleButton;
        private HelpProvider helpProvider;
        
		public MergedColumnsManagerForm(Fields outputFieldsList)
        {			
            InitializeComponent();

			this.outputFieldsList = outputFieldsList;
        }

        /// <summary>
        /// Maps the focused grid row handle to its position in the manager's list; yields
        /// int.MinValue, the same value checked as the no-row handle, when nothing is focused.
        /// </summary>
        private int focusedIndexInManager
        {
            get
            {
                int index = int.MinValue;
                if (mergedColumnsGridView.FocusedRowHandle != int.MinValue)
                {
                    index = mergedColumnsGridView.GetDataSourceRowIndex(mergedColumnsGridView.FocusedRowHandle);
                }
                return index;                
            }        
        }
       
        #region Public Methods

        #region Properties

        public CalculatedFieldsManager CalculatedFieldsManager
        {
            get 
            {
                return calculatedFieldsManager;
            }
            // Rebinds the grid on every assignment, so this must happen before the form is shown;
            // with an empty manager the edit and remove buttons start disabled.
            set 
            {
                calculatedFieldsManager = value;

                mergedColumnsGridControl.DataSource = new cymetix.XtraGridHelper.VirtualListDynamic(
                    calculatedFieldsManager);
                enableDisableButtons(mergedColumnsGridView.RowCount > 0);
            }
        }

        #endregion

        #endregion

        #region Private Methods

        #region Events
        /// <summary>
        /// Opens the merge dialog without an index; the refresh afterwards makes the grid show
        /// whatever the dialog left in the shared manager.
        /// </summary>
        private void addGroupSimpleButton_Click(object sender, System.EventArgs e)
        {
            MergeColumnsForm mergeColumnsForm = new MergeColumnsForm(CalculatedFieldsManager, 
                outputFieldsList);
            mergeColumnsForm.ShowDialog(this);
            mergedColumnsGridView.RefreshData();
            enableDisableButtons(mergedColumnsGridView.RowCount > 0);
        }

        /// <summary>
        /// Uses the data-source index rather than the row handle, since sorting or filtering can
        /// make the two differ; with no focused row nothing is removed even after OK.
        /// </summary>
        private void removeSimpleButton_Click(object sender, System.EventArgs e)
        {
            if (XtraMessageBox.Show("Do you want to remove the fields?", "", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                if (mergedColumnsGridView.FocusedRowHandle != int.MinValue)
                {
                    int newIndex = mergedColumnsGridView.GetDataSourceRowIndex(
                        mergedColumnsGridView.FocusedRowHandle);
                    calculatedFieldsManager.Remove(calculatedFieldsManager[newIndex]);
                    mergedColumnsGridView.RefreshData();
                    enableDisableButtons(mergedColumnsGridView.RowCount > 0);
                }
            }
        }

        /// <summary>
        /// Passes focusedIndexInManager, which is int.MinValue when no row is focused; the button
        /// is normally disabled whenever the grid is empty.
        /// </summary>
        private void editSimpleButton_Click(object sender, System.EventArgs e)
        {
            MergeColumnsForm mergeColumnsForm = new MergeColumnsForm(this.CalculatedFieldsManager,
                focusedIndexInManager, outputFieldsList);
            mergeColumnsForm.ShowDialog(this);
            mergedColumnsGridView.RefreshData();
            enableDisableButtons(mergedColumnsGridView.RowCount > 0);
        }

        private void ok_SimpleButton_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }
        
        #endregion

        /// <summary>
        /// Application.DoEvents processes pending window messages so the new enabled state is
        /// painted before the handler returns.
        /// </summary>
        private void enableDisableButtons(bool value)
        {
            this.editSimpleButton.Enabled = value;
            this.removeSimpleButton.Enabled = value;
            Application.DoEvents();
        }
        #endregion
        
		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = 
                new System.ComponentModel.ComponentResourceManager(
                typeof(MergedColumnsManagerForm));
            this.columnsGroupControl = 
                new DevExpress.XtraEditors.GroupControl();
            this.mergedColumnsGridControl = 
                new DevExpress.XtraGrid.GridControl();
            this.mergedColumnsGridView = 
                new DevExpress.XtraGrid.Views.Grid.GridView();
            this.buttonsPanelControl = 
                new DevExpress.XtraEditors.PanelControl();
            this.ok_SimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.editSimpleButton = 
                new DevExpress.XtraEditors.SimpleButton();
            this.removeSimpleButton = 
                new DevExpress.XtraEditors.SimpleButton();
            this.addGroupSimpleButton = 
                new DevExpress.XtraEditors.SimpleButton();
            this.helpProvider = new System.Windows.Forms.HelpProvider();
            ((System.ComponentModel.ISupportInitialize)
                (this.columnsGroupControl)).BeginInit();
            this.columnsGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)
                (this.mergedColumnsGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mergedColumnsGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)
                (this.buttonsPanelControl)).BeginInit();
            this.buttonsPanelControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // columnsGroupControl
            // 
            this.columnsGroupControl.Controls.Add(this.mergedColumnsGridControl);
            this.columnsGroupControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.columnsGroupControl.Location = new System.Drawing.Point(0, 0);
            this.columnsGroupControl.Name = "columnsGroupControl";
            this.columnsGroupControl.Size = new System.Drawing.Size(537, 245);
            this.columnsGroupControl.TabIndex = 0;
            this.columnsGroupControl.Text = "Merged Columns";
            // 
            // mergedColumnsGridControl
            // 
            this.mergedColumnsGridControl.Dock = 
                System.Windows.Forms.DockStyle.Fill;
            this.mergedColumnsGridControl.Location = new System.Drawing.Point(2, 22);
            this.mergedColumnsGridControl.MainView = 
                this.mergedColumnsGridView;
            this.mergedColumnsGridControl.Name = 
                "mergedColumnsGridControl";
            this.mergedColumnsGridControl.Size = new System.Drawing.Size(533, 221);
            this.mergedColumnsGridControl.TabIndex = 0;
            this.mergedColumnsGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.mergedColumnsGridView});
            // 
            // mergedColumnsGridView
            // 
            this.mergedColumnsGridView.GridControl = 
                this.mergedColumnsGridControl;
            this.mergedColumnsGridView.Name = 
                "mergedColumnsGridView";
            this.mergedColumnsGridView.OptionsView.ShowGroupPanel = false;
            // 
			// buttonsPanelControl
			// 
            this.buttonsPanelControl.Controls.Add(
                this.ok_SimpleButton);
            this.buttonsPanelControl.Controls.Add(
                this.editSimpleButton);
            this.buttonsPanelControl.Controls.Add(
                this.removeSimpleButton);
            this.buttonsPanelControl.Controls.Add(
                this.addGroupSimpleButton);
            this.buttonsPanelControl.Dock = 
                System.Windows.Forms.DockStyle.Right;
            this.buttonsPanelControl.Location = new System.Drawing.Point(537, 0);
            this.buttonsPanelControl.Name = "buttonsPanelControl";
            this.buttonsPanelControl.Size = new System.Drawing.Size(91, 245);
            this.buttonsPanelControl.TabIndex = 1; 
			// 
			// ok_SimpleButton
			// 
            this.ok_SimpleButton.Anchor = 
                ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left))));
            this.ok_SimpleButton.Image = (System.Drawing.Image)(resources.GetObject("ok_SimpleButton.Image"));
            this.ok_SimpleButton.Location = new System.Drawing.Point(8, 193);
            this.ok_SimpleButton.Name = "ok_SimpleButton";
            this.ok_SimpleButton.Size = new System.Drawing.Size(75, 40);
            this.ok_SimpleButton.TabIndex = 13;
            this.ok_SimpleButton.Text = "OK";
            this.ok_SimpleButton.Click += 
                new System.EventHandler(this.ok_SimpleButton_Click);
            // 
            // editSimpleButton
            // 
            this.editSimpleButton.Image = (System.Drawing.Image)(resources.GetObject("editSimpleButton.Image"));
            this.editSimpleButton.Location = new System.Drawing.Point(8, 111);
            this.editSimpleButton.Name = "editSimpleButton";
            this.editSimpleButton.Size = new System.Drawing.Size(75, 40);
            this.editSimpleButton.TabIndex = 2;
            this.editSimpleButton.Text = "Edit";
            this.editSimpleButton.Visible = false;
            this.editSimpleButton.Click += 
                new System.EventHandler(this.editSimpleButton_Click);
            // 
            // removeSimpleButton
            // 
            this.removeSimpleButton.Image = (System.Drawing.Image)(resources.GetObject("removeSimpleButton.Image"));
            this.removeSimpleButton.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.removeSimpleButton.Location = new System.Drawing.Point(28, 61);
            this.removeSimpleButton.Name = "removeSimpleButton";
            this.removeSimpleButton.Size = new System.Drawing.Size(35, 35);
            this.removeSimpleButton.TabIndex = 1;
            this.removeSimpleButton.ToolTip = "Remove Group";
            this.removeSimpleButton.Click += 
                new System.EventHandler(this.removeSimpleButton_Click);
            // 
            // addGroupSimpleButton
            // 
            this.addGroupSimpleButton.Image = (System.Drawing.Image)(resources.GetObject("addGroupSimpleButton.Image"));
            this.addGroupSimpleButton.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.addGroupSimpleButton.Location = new System.Drawing.Point(28, 20);
            this.addGroupSimpleButton.Name = "addGroupSimpleButton";
            this.addGroupSimpleButton.Size = new System.Drawing.Size(35, 35);
            this.addGroupSimpleButton.TabIndex = 1;
            this.addGroupSimpleButton.ToolTip = "Add Group";
            this.addGroupSimpleButton.Click += 
                new System.EventHandler(this.addGroupSimpleButton_Click);
            // 
            // HelpProvider
            // 
            this.helpProvider.HelpNamespace = "datamatchhelp.chm";
            // 
            // MergedColumnsManagerForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(628, 245);
            this.Controls.Add(this.columnsGroupControl);
            this.Controls.Add(this.buttonsPanelControl);
            this.helpProvider.SetHelpKeyword(this, "merge-columns.html ");
            this.helpProvider.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MergedColumnsManagerForm";
            this.helpProvider.SetShowHelp(this, true);
            this.StartPosition = 
                System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Merger";
            ((System.ComponentModel.ISupportInitialize)
                (this.columnsGroupControl)).EndInit();
            this.columnsGroupControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)
                (this.mergedColumnsGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mergedColumnsGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)
                (this.buttonsPanelControl)).EndInit();
            this.buttonsPanelControl.ResumeLayout(false);
            this.ResumeLayout(false);
        }
		#endregion
		#endregion
	}
}
