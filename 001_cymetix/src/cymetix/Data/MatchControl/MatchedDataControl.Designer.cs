namespace cymetix.Data.MatchControl
{
    partial class MatchedDataControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private cymetix.XtraGridHelper.VirtualListDynamic matchVirtualList;

        public cymetix.XtraGridHelper.VirtualListDynamic MatchVirtualList
        {
            get
            {
                return matchVirtualList;
            }
            set
            {
                matchVirtualList = value;                

                matchedGridView.Columns.Clear();
                matchedGridControl.DataSource = matchVirtualList;
            }
        }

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
            this.matchedGridControl = new DevExpress.XtraGrid.GridControl();
            this.matchedGridView = new cymetix.GridModified.XtraGridModified();
            ((System.ComponentModel.ISupportInitialize)(this.matchedGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.matchedGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // matchedGridControl
            // 
            this.matchedGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.matchedGridControl.EmbeddedNavigator.Name = "";
            this.matchedGridControl.Location = new System.Drawing.Point(0, 0);
            this.matchedGridControl.MainView = this.matchedGridView;
            this.matchedGridControl.Name = "matchedGridControl";
            this.matchedGridControl.Size = new System.Drawing.Size(730, 620);
            this.matchedGridControl.TabIndex = 4;
            this.matchedGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.matchedGridView});
            // 
            // matchedGridView
            // 
            this.matchedGridView.GridControl = this.matchedGridControl;
            this.matchedGridView.Name = "matchedGridView";
            this.matchedGridView.OptionsView.ColumnAutoWidth = false;
            // 
            // MatchedDataControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.matchedGridControl);
            this.Name = "MatchedDataControl";
            this.Size = new System.Drawing.Size(730, 620);
            ((System.ComponentModel.ISupportInitialize)(this.matchedGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.matchedGridView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraGrid.GridControl matchedGridControl;
        private cymetix.GridModified.XtraGridModified matchedGridView;


    }
}
