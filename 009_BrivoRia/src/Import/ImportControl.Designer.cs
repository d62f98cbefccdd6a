namespace BrivoRia.Import
{
    partial class ImportControl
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
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.ColumnsSelector = new ColumnSelectorControl();
            this.SourcePreview = new SourcePreviewControl();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl1.Horizontal = false;
            this.splitContainerControl1.Location = new System.Drawing.Point(0, 0);
            this.splitContainerControl1.Name = "splitContainerControl1";
            // 
            // splitContainerControl1.Panel1
            // 
            this.splitContainerControl1.Panel1.Controls.Add(this.ColumnsSelector);
            this.splitContainerControl1.Panel1.Text = "Panel1";
            // 
            // splitContainerControl1.Panel2
            // 
            this.splitContainerControl1.Panel2.Controls.Add(this.SourcePreview);
            this.splitContainerControl1.Panel2.Text = "Panel2";
            this.splitContainerControl1.Size = new System.Drawing.Size(731, 424);
            this.splitContainerControl1.SplitterPosition = 255;
            this.splitContainerControl1.TabIndex = 10;
            this.splitContainerControl1.Text = "splitContainerControl1";
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.Caption = "Ole DB";
            this.barButtonItem1.Id = 14;
            this.barButtonItem1.Name = "barButtonItem1";
            // 
            // ColumnsSelector
            // 
            this.ColumnsSelector.DataSource = null;
            this.ColumnsSelector.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ColumnsSelector.IsMasterSource = false;
            this.ColumnsSelector.IsToMatchSource = false;
            this.ColumnsSelector.ItemDefinitionColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(255)))));
            this.ColumnsSelector.Location = new System.Drawing.Point(0, 0);
            this.ColumnsSelector.Name = "ColumnsSelector";
            this.ColumnsSelector.RequiredAttributeColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(255)))));
            this.ColumnsSelector.ScoringAttributeColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(255)))));
            this.ColumnsSelector.Size = new System.Drawing.Size(731, 255);
            this.ColumnsSelector.SourceName = "[[[[[[[[[[[[[[[[[[[Source]]]]]]]]]]]]]]]]]]]";
            this.ColumnsSelector.TabIndex = 0;
            this.ColumnsSelector.ToMatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.ColumnsSelector.ActiveFieldChanged += new System.EventHandler(this.ColumnsSelector_ActiveFieldChanged);
            this.ColumnsSelector.ColumnStateChanged += new System.EventHandler(this.ColumnsSelector_ColumnStateChanged);
            // 
            // SourcePreview
            // 
            this.SourcePreview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SourcePreview.HighlightColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(255)))), ((int)(((byte)(225)))));
            this.SourcePreview.ItemDefinitionColor = System.Drawing.Color.Empty;
            this.SourcePreview.Location = new System.Drawing.Point(0, 0);
            this.SourcePreview.Name = "SourcePreview";
            this.SourcePreview.RequiredAttributeColor = System.Drawing.Color.Empty;
            this.SourcePreview.ScoringAttributeColor = System.Drawing.Color.Empty;
            this.SourcePreview.ShowAllColumns = false;
            this.SourcePreview.Size = new System.Drawing.Size(731, 163);
            this.SourcePreview.Source = null;
            this.SourcePreview.TabIndex = 0;
            this.SourcePreview.ToMatchColor = System.Drawing.Color.Empty;
            this.SourcePreview.ShowAllColumnsButtonPressed += new System.EventHandler(this.SourcePreview_ShowAllColumnsButtonPressed);
            // 
            // ImportControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainerControl1);
            this.Name = "ImportControl";
            this.Size = new System.Drawing.Size(731, 424);
            this.Load += new System.EventHandler(this.ImportControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private SourcePreviewControl SourcePreview;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private ColumnSelectorControl ColumnsSelector;
    }
}
