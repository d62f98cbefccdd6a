namespace BrivoRia.Dialogs
{
  partial class FilterBuilderDialog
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
      this.FilterEditor = new DevExpress.XtraEditors.FilterControl();
      ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider)).BeginInit();
      this.SuspendLayout();
      // 
      // OkButton
      // 
      this.OkButton.Location = new System.Drawing.Point(345, 254);
      // 
      // CancelButton
      // 
      this.CancelButton.Location = new System.Drawing.Point(419, 254);
      // 
      // FilterEditor
      // 
      this.FilterEditor.Cursor = System.Windows.Forms.Cursors.Arrow;
      this.FilterEditor.Location = new System.Drawing.Point(12, 13);
      this.FilterEditor.Name = "FilterEditor";
      this.FilterEditor.Size = new System.Drawing.Size(475, 235);
      this.FilterEditor.TabIndex = 2;
      this.FilterEditor.Text = "FilterEditor";
      // 
      // FilterBuilderDialog
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(499, 289);
      this.Controls.Add(this.FilterEditor);
      this.Name = "FilterBuilderDialog";
      this.Text = "Filter editor";
      this.Controls.SetChildIndex(this.FilterEditor, 0);
      this.Controls.SetChildIndex(this.OkButton, 0);
      this.Controls.SetChildIndex(this.CancelButton, 0);
      ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider)).EndInit();
      this.ResumeLayout(false);
    }

    private DevExpress.XtraEditors.FilterControl FilterEditor;
  }
}
