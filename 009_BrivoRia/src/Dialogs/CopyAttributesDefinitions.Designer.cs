namespace BrivoRia.Dialogs
{
  partial class CopyAttributesDefinitions
  {
    private System.ComponentModel.IContainer components;

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.Definition = new DevExpress.XtraEditors.CheckedListBoxControl();
      this.GroupDefinitions = new DevExpress.XtraEditors.GroupControl();
      this.OnlyDefinition = new DevExpress.XtraEditors.CheckEdit();
      ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.Definition)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.GroupDefinitions)).BeginInit();
      this.GroupDefinitions.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.OnlyDefinition.Properties)).BeginInit();
      this.SuspendLayout();
      // 
      // OkButton
      // 
      this.OkButton.Location = new System.Drawing.Point(216, 322);
      // 
      // CancelButton
      // 
      this.CancelButton.Location = new System.Drawing.Point(290, 322);
      // 
      // Definition
      // 
      this.Definition.Dock = System.Windows.Forms.DockStyle.Fill;
      this.Definition.Location = new System.Drawing.Point(2, 22);
      this.Definition.Name = "Definition";
      this.Definition.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
      this.Definition.Size = new System.Drawing.Size(342, 261);
      this.Definition.TabIndex = 0;
      // 
      // GroupDefinitions
      // 
      this.GroupDefinitions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.GroupDefinitions.Controls.Add(this.Definition);
      this.GroupDefinitions.Location = new System.Drawing.Point(12, 31);
      this.GroupDefinitions.Name = "GroupDefinitions";
      this.GroupDefinitions.Size = new System.Drawing.Size(346, 285);
      this.GroupDefinitions.TabIndex = 6;
      this.GroupDefinitions.Text = "Categories";
      // 
      // OnlyDefinition
      // 
      this.OnlyDefinition.Location = new System.Drawing.Point(12, 6);
      this.OnlyDefinition.Name = "OnlyDefinition";
      this.OnlyDefinition.Properties.Caption = "Only selected category";
      this.OnlyDefinition.Size = new System.Drawing.Size(346, 19);
      this.OnlyDefinition.TabIndex = 7;
      this.OnlyDefinition.CheckedChanged += new System.EventHandler(this.OnlyDefinition_CheckedChanged);
      // 
      // CopyAttributesDefinitions
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(370, 357);
      this.Controls.Add(this.OnlyDefinition);
      this.Controls.Add(this.GroupDefinitions);
      this.Name = "CopyAttributesDefinitions";
      this.Text = "CopyAttributesDefinitions";
      this.Load += new System.EventHandler(this.CopyAttributesDefinitions_Load);
      this.Controls.SetChildIndex(this.OkButton, 0);
      this.Controls.SetChildIndex(this.CancelButton, 0);
      this.Controls.SetChildIndex(this.GroupDefinitions, 0);
      this.Controls.SetChildIndex(this.OnlyDefinition, 0);
      ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.Definition)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.GroupDefinitions)).EndInit();
      this.GroupDefinitions.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.OnlyDefinition.Properties)).EndInit();
      this.ResumeLayout(false);
    }

    private DevExpress.XtraEditors.CheckedListBoxControl Definition;
    private DevExpress.XtraEditors.GroupControl GroupDefinitions;
    private DevExpress.XtraEditors.CheckEdit OnlyDefinition;
  }
}
