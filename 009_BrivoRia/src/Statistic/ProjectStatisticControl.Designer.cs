namespace BrivoRia.Statistic
{
    partial class ProjectStatisticControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.Windows.Forms.ListViewGroup listViewGroup1 = new System.Windows.Forms.ListViewGroup("ListViewGroup", System.Windows.Forms.HorizontalAlignment.Left);
            this.StatisticListView = new System.Windows.Forms.ListView();
            this.ParameterColumn = new System.Windows.Forms.ColumnHeader();
            this.ValueColumn = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // StatisticListView
            // 
            this.StatisticListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ParameterColumn,
            this.ValueColumn});
            this.StatisticListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.StatisticListView.FullRowSelect = true;
            listViewGroup1.Header = "ListViewGroup";
            listViewGroup1.Name = "listViewGroup1";
            this.StatisticListView.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
            listViewGroup1});
            this.StatisticListView.Location = new System.Drawing.Point(0, 0);
            this.StatisticListView.Name = "StatisticListView";
            this.StatisticListView.ShowGroups = false;
            this.StatisticListView.Size = new System.Drawing.Size(444, 386);
            this.StatisticListView.TabIndex = 1;
            this.StatisticListView.UseCompatibleStateImageBehavior = false;
            this.StatisticListView.View = System.Windows.Forms.View.Details;
            // 
            // ParameterColumn
            // 
            this.ParameterColumn.Text = "Parameter";
            this.ParameterColumn.Width = 152;
            // 
            // ValueColumn
            // 
            this.ValueColumn.Text = "Value";
            this.ValueColumn.Width = 152;
            // 
            // ProjectStatisticControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.StatisticListView);
            this.Name = "ProjectStatisticControl";
            this.Size = new System.Drawing.Size(444, 386);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ListView StatisticListView;
        private System.Windows.Forms.ColumnHeader ParameterColumn;
        private System.Windows.Forms.ColumnHeader ValueColumn;
    }
}
