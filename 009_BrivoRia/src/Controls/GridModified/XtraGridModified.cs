/*
 * A DevExpress grid view that, once attached to its grid control, gives that control a right-click
 * menu with two items that open a Google search on the focused cell's text. One item searches the
 * words separately and the other searches them as a quoted exact phrase. The menu is built in
 * AddToGridControl, not in the constructors, because it is assigned to GridControl.
 * AddToolStripMenuItem therefore works only after attachment. The components container made in
 * InitializeComponent owns the menu and is released in Dispose.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using System.Text;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

using BrivoRia.Utils;

using DevExpress.XtraGrid.Views.Grid;


namespace BrivoRia.Controls.GridModified
{
    public class XtraGridModified : GridView
    {
        private ContextMenuStrip contextMenuStrip;
        private ToolStripMenuItem phraseSearchToolStripMenuItem;
        private ToolStripMenuItem searchToolStripMenuItem;
        private IContainer components;




        public XtraGridModified()
        {
            InitializeComponent();
        }

        public XtraGridModified(GridControl gridControl)
            : base(gridControl)
        {
            InitializeComponent();
        }

        protected override void OnColumnAdded(GridColumn column)
        {
            base.OnColumnAdded(column);
        }

        protected override void OnColumnChanged(GridColumn column)
        {
            base.OnColumnChanged(column);
        }

        protected override void AddToGridControl()
        {
            base.AddToGridControl();
            // Runs after the base attach, so GridControl is available when the menu is assigned to
            // it.
            initGoogleSearchComponents();
        }


        /// <summary>
        /// Must be called after the view is attached, since contextMenuStrip is created only then.
        /// The item is skipped if any existing item has exactly the same text (case-sensitive). For
        /// example, two calls with "Copy" add one item. New items appear after the two search
        /// items.
        /// </summary>
        public void AddToolStripMenuItem(string text, Image image, EventHandler onClick)
        {
            bool exists = false;
            for (int index = 0; index < contextMenuStrip.Items.Count; index++)
            {
                if (contextMenuStrip.Items[index].Text == text)
                {
                    exists = true;
                    break;
                }
            }

            if (!exists)
            {
                contextMenuStrip.Items.Add(text, image, onClick);
            }
        }

        private void initGoogleSearchComponents() 
        {
            // Passing components registers the strip in the container, so disposing the view also
            // disposes the menu.
            contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);

            // Both item images are read by name from the resources of the TestForm_DoNotDelete
            // type, so those resource entries must exist there.
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(cymetix.GridModified.TestForm_DoNotDelete));
            this.phraseSearchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.searchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();

            // This replaces any context menu the grid control already had, and the menu applies to
            // the whole control rather than to single cells.
            this.GridControl.ContextMenuStrip = this.contextMenuStrip;
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.searchToolStripMenuItem,
            this.phraseSearchToolStripMenuItem});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new System.Drawing.Size(97, 48);
            // 
            // searchToolStripMenuItem
            // 
            this.searchToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("searchToolStripMenuItem.Image")));
            this.searchToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.searchToolStripMenuItem.Name = "searchToolStripMenuItem";
            this.searchToolStripMenuItem.Size = new System.Drawing.Size(96, 22);
            this.searchToolStripMenuItem.Text = "google search";
            this.searchToolStripMenuItem.Click += new System.EventHandler(this.searchToolStripMenuItem_Click);
            // 
            // phraseSearchToolStripMenuItem
            // 
            this.phraseSearchToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("phraseSearchToolStripMenuItem.Image")));
            this.phraseSearchToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.phraseSearchToolStripMenuItem.Name = "phraseSearchToolStripMenuItem";
            this.phraseSearchToolStripMenuItem.Size = new System.Drawing.Size(96, 22);
            this.phraseSearchToolStripMenuItem.Text = "google exact phrase search";
            this.phraseSearchToolStripMenuItem.Click += new System.EventHandler(this.phraseSearchToolStripMenuItem_Click);
            
        }

        private void phraseSearchToolStripMenuItem_Click(object sender, EventArgs e)
        {
            googleSearch(true);
        }

        private void searchToolStripMenuItem_Click(object sender, EventArgs e)
        {
            googleSearch(false);
        }

        /// <summary>
        /// Builds the query from the focused cell's value and does nothing when it is null. For
        /// example, "New  York" splits into New and York, because RemoveEmptyEntries drops the
        /// extra space. That gives q=New+York, or q="New+York" for a phrase search.
        /// </summary>
        private void googleSearch(bool phraseSearch)
        {
            if (FocusedValue != null)
            {
                string[] words = FocusedValue.ToString().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                StringBuilder sb = new StringBuilder("http://www.google.com/search?q=");
                
                if(phraseSearch)
                {
                    sb.Append("\"");
                }

                for (int i = 0; i < words.Length; i++)
                {
                    // Each word is percent-escaped on its own, so characters such as & or + inside
                    // a word stay part of the query. The literal + added between words acts as a
                    // space.
                    sb.Append(Uri.EscapeDataString(words[i]));
                    if (i != (words.Length - 1))
                        sb.Append("+");
                }

                if (phraseSearch)
                {
                    sb.Append("\"");
                }

                // Hands the URL to Process.Start, which launches it outside the application.
                Process.Start(sb.ToString());
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates only the container that initGoogleSearchComponents later passes to the context
        /// menu.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
