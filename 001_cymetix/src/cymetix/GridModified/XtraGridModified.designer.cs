using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;
using cymetix.XtraGridHelper;

namespace cymetix.GridModified
{
	public class XtraGridModified : DevExpress.XtraGrid.Views.Grid.GridView
	{
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
		private System.Windows.Forms.ToolStripMenuItem phraseSearchToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem searchToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem recordSearchToolStripMenuItem;
		private cymetix.XtraGridHelper.GridSelectionControl gridSelectionControl;
		private System.ComponentModel.IContainer components;

        public XtraGridModified()
        {
            InitializeComponent();
        }

        public XtraGridModified(DevExpress.XtraGrid.GridControl gridControl)
            : base(gridControl)
        {
            InitializeComponent();
        }

        public GridSelectionControl GridSelectionControl
        {
            get
            {
                return this.gridSelectionControl;
            }
            set
            {
                this.gridSelectionControl = value;
            }
        }

		protected override void OnColumnAdded(GridColumn column)
		{

			base.OnColumnAdded (column);
		}

		protected override void OnColumnChanged(GridColumn column)
		{
			base.OnColumnChanged (column);
		}

		protected override void AddToGridControl()
		{
			base.AddToGridControl ();

			this.initGoogleSearchComponents();
		}

		public void AddToolStripMenuItem(string text, Image image, EventHandler onClick)
		{
			bool exist = false;
			for (int i = 0;i < this.contextMenuStrip.Items.Count;i++)
			{
				if (this.contextMenuStrip.Items[i].Text == text)
				{
					exist = true;
					break;
				}
			}
			if (!exist)
			{
				this.contextMenuStrip.Items.Add(text,image,onClick);
			}
		}

		private void initGoogleSearchComponents()
		{
			this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TestForm_DoNotDelete));
			this.phraseSearchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.searchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.recordSearchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			((Control)base.GridControl).ContextMenuStrip = contextMenuStrip;
			// 
			// contextMenuStrip
			// 
			this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.searchToolStripMenuItem,
				this.phraseSearchToolStripMenuItem,
				this.recordSearchToolStripMenuItem});
			this.contextMenuStrip.Name = "contextMenuStrip";
			this.contextMenuStrip.Size = new System.Drawing.Size(97, 48);
			// 
			// searchToolStripMenuItem
			// 
			this.searchToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("searchToolStripMenuItem.Image")));
			this.searchToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.searchToolStripMenuItem.Name = "searchToolStripMenuItem";
			this.searchToolStripMenuItem.Size = new System.Drawing.Size(96, 22);
			this.searchToolStripMenuItem.Text = "Google search";
			this.searchToolStripMenuItem.Click += new System.EventHandler(this.searchToolStripMenuItem_Click);
			// 
			// phraseSearchToolStripMenuItem
			// 
			this.phraseSearchToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("phraseSearchToolStripMenuItem.Image")));
			this.phraseSearchToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.phraseSearchToolStripMenuItem.Name = "phraseSearchToolStripMenuItem";
			this.phraseSearchToolStripMenuItem.Size = new System.Drawing.Size(96, 22);
			this.phraseSearchToolStripMenuItem.Text = "Google phrase search";
			this.phraseSearchToolStripMenuItem.Click += new System.EventHandler(this.phraseSearchToolStripMenuItem_Click);
			// 
			// recordSearchToolStripMenuItem
			// 
			this.recordSearchToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("recordSearchToolStripMenuItem.Image")));
			this.recordSearchToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.recordSearchToolStripMenuItem.Name = "phraseSearchToolStripMenuItem";
			this.recordSearchToolStripMenuItem.Size = new System.Drawing.Size(96, 22);
			this.recordSearchToolStripMenuItem.Text = "Google search whole record";
			this.recordSearchToolStripMenuItem.Click += new System.EventHandler(this.searchRecordToolStripMenuItem_Click);
		}

		private void phraseSearchToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			googleSearch(true);
		}

		private void searchToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			googleSearch(false);
		}

		private void searchRecordToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			googleSearchWholeRecord();
		}

		private void googleSearch(bool phraseSearch)
		{
			if (this.FocusedValue != null)
			{
				string[] str = this.FocusedValue.ToString().Split(new char[] {' '},StringSplitOptions.RemoveEmptyEntries);
				System.Text.StringBuilder link = new System.Text.StringBuilder("http://www.Google.com/search?q=");
				if (phraseSearch)
				{
					link.Append(Uri.EscapeDataString("\""));
				}
				for (int i = 0;i < str.Length;i++)
				{
					link.Append(Uri.EscapeDataString(str[i]));
					if (i != str.Length - 1)
					{
						link.Append("+");
					}
				}
				if (phraseSearch)
				{
					link.Append(Uri.EscapeDataString("\""));
				}
				System.Diagnostics.Process.Start(link.ToString());
				
			}		
	
		}

		private void googleSearchWholeRecord()
		{
			if (this.FocusedRowHandle != Int32.MinValue)
			{
				bool first = false;
				
				System.Text.StringBuilder link = new System.Text.StringBuilder("http://www.Google.com/search?q=");
				for (int i = 0;i < Columns.Count;i++)
				{
					GridColumn column = Columns[i];
					if (column.Visible)
					{
						string value = this.GetRowCellDisplayText(FocusedRowHandle,column);
						if (!string.IsNullOrEmpty(value))
						{
							if (first)
							{
								link.Append("+");
							}
							first = true;
							string[] strs = value.Split(new char[] {' '},StringSplitOptions.RemoveEmptyEntries);
							for (int j = 0;j < strs.Length;j++)
							{
								link.Append(Uri.EscapeDataString(strs[j]));
								if (j != strs.Length - 1)
								{
									link.Append("+");
								}
							}
						}
					}
				}
				if (first)
				{
					System.Diagnostics.Process.Start(link.ToString());
				}
			}
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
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
		}
		#endregion
	}
}
