namespace cymetix.GridModified
{
	partial class TestForm_DoNotDelete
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
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TestForm_DoNotDelete));
			this.gridControl = new DevExpress.XtraGrid.GridControl();
			this.gridViewTest = new cymetix.GridModified.XtraGridModified();
			this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.phraseSearchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.searchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewTest)).BeginInit();
			this.contextMenuStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// gridControl
			// 
			this.gridControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridControl.EmbeddedNavigator.Name = "";
			this.gridControl.Location = new System.Drawing.Point(0, 0);
			this.gridControl.MainView = this.gridViewTest;
			this.gridControl.Name = "gridControl";
			this.gridControl.Size = new System.Drawing.Size(458, 273);
			this.gridControl.TabIndex = 0;
			// 
			// gridViewTest
			// 
			this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewTest});
			this.gridViewTest.GridControl = this.gridControl;
			this.gridViewTest.Name = "gridViewTest";
			// 
			// contextMenuStrip
			// 
			this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.phraseSearchToolStripMenuItem,
            this.searchToolStripMenuItem});
			this.contextMenuStrip.Name = "contextMenuStrip";
			this.contextMenuStrip.Size = new System.Drawing.Size(185, 78);
			// 
			// phraseSearchToolStripMenuItem
			// 
			this.phraseSearchToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("phraseSearchToolStripMenuItem.Image")));
			this.phraseSearchToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.phraseSearchToolStripMenuItem.Name = "phraseSearchToolStripMenuItem";
			this.phraseSearchToolStripMenuItem.Size = new System.Drawing.Size(184, 26);
			this.phraseSearchToolStripMenuItem.Text = "brba";
			this.phraseSearchToolStripMenuItem.Click += new System.EventHandler(this.phraseSearchToolStripMenuItem_Click);
			// 
			// searchToolStripMenuItem
			// 
			this.searchToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("searchToolStripMenuItem.Image")));
			this.searchToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.searchToolStripMenuItem.Name = "searchToolStripMenuItem";
			this.searchToolStripMenuItem.Size = new System.Drawing.Size(184, 26);
			this.searchToolStripMenuItem.Text = "jojo";
			this.searchToolStripMenuItem.Click += new System.EventHandler(this.searchToolStripMenuItem_Click);
			// 
			// TestForm_DoNotDelete
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(458, 273);
			this.Controls.Add(this.gridControl);
			this.Name = "TestForm_DoNotDelete";
			this.Text = "DelMeForm1";
			((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewTest)).EndInit();
			this.contextMenuStrip.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private DevExpress.XtraGrid.GridControl gridControl;
		private XtraGridModified gridViewTest;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
		private System.Windows.Forms.ToolStripMenuItem phraseSearchToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem searchToolStripMenuItem;
	}
}
