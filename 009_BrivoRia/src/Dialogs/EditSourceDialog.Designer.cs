namespace BrivoRia.Dialogs
{
  partial class EditSourceDialog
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
      this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
      this.SourceNameEdit = new DevExpress.XtraEditors.TextEdit();
      this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
      this.DescriptionEdit = new DevExpress.XtraEditors.MemoEdit();
      this.SelectFolderComboBox = new DevExpress.XtraEditors.ComboBoxEdit();
      this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
      this.AddNewFolderButton = new DevExpress.XtraEditors.SimpleButton();
      ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.SourceNameEdit.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
      this.groupControl1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.DescriptionEdit.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.SelectFolderComboBox.Properties)).BeginInit();
      this.SuspendLayout();
      // 
      // OkButton
      // 
      this.OkButton.Location = new System.Drawing.Point(265, 230);
      this.OkButton.TabIndex = 1;
      // 
      // CancelButton
      // 
      this.CancelButton.Location = new System.Drawing.Point(339, 230);
      this.CancelButton.TabIndex = 2;
      // 
      // labelControl1
      // 
      this.labelControl1.Location = new System.Drawing.Point(12, 16);
      this.labelControl1.Name = "labelControl1";
      this.labelControl1.Size = new System.Drawing.Size(75, 13);
      this.labelControl1.TabIndex = 2;
      this.labelControl1.Text = "Source caption:";
      // 
      // SourceNameEdit
      // 
      this.SourceNameEdit.Location = new System.Drawing.Point(93, 13);
      this.SourceNameEdit.Name = "SourceNameEdit";
      this.SourceNameEdit.Size = new System.Drawing.Size(313, 20);
      this.SourceNameEdit.TabIndex = 0;
      // 
      // groupControl1
      // 
      this.groupControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.groupControl1.Controls.Add(this.DescriptionEdit);
      this.groupControl1.Location = new System.Drawing.Point(12, 65);
      this.groupControl1.Name = "groupControl1";
      this.groupControl1.Size = new System.Drawing.Size(394, 159);
      this.groupControl1.TabIndex = 9;
      this.groupControl1.Text = "Description";
      // 
      // DescriptionEdit
      // 
      this.DescriptionEdit.Dock = System.Windows.Forms.DockStyle.Fill;
      this.DescriptionEdit.Location = new System.Drawing.Point(2, 21);
      this.DescriptionEdit.Name = "DescriptionEdit";
      this.DescriptionEdit.Size = new System.Drawing.Size(390, 136);
      this.DescriptionEdit.TabIndex = 0;
      // 
      // SelectFolderComboBox
      // 
      this.SelectFolderComboBox.Location = new System.Drawing.Point(93, 39);
      this.SelectFolderComboBox.Name = "SelectFolderComboBox";
      this.SelectFolderComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.SelectFolderComboBox.Size = new System.Drawing.Size(280, 20);
      this.SelectFolderComboBox.TabIndex = 10;
      this.SelectFolderComboBox.SelectedIndexChanged += new System.EventHandler(this.SelectFolderComboBox_SelectedIndexChanged);
      // 
      // labelControl2
      // 
      this.labelControl2.Location = new System.Drawing.Point(12, 42);
      this.labelControl2.Name = "labelControl2";
      this.labelControl2.Size = new System.Drawing.Size(68, 13);
      this.labelControl2.TabIndex = 11;
      this.labelControl2.Text = "Source folder:";
      // 
      // AddNewFolderButton
      // 
      this.AddNewFolderButton.Image = global::BrivoRia.Properties.Resources.add2;
      this.AddNewFolderButton.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
      this.AddNewFolderButton.Location = new System.Drawing.Point(380, 37);
      this.AddNewFolderButton.Name = "AddNewFolderButton";
      this.AddNewFolderButton.Size = new System.Drawing.Size(25, 24);
      this.AddNewFolderButton.TabIndex = 12;
      this.AddNewFolderButton.ToolTip = "Add new folder";
      this.AddNewFolderButton.Click += new System.EventHandler(this.AddNewFolderButton_Click);
      // 
      // EditSourceDialog
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(419, 265);
      this.Controls.Add(this.AddNewFolderButton);
      this.Controls.Add(this.labelControl2);
      this.Controls.Add(this.SelectFolderComboBox);
      this.Controls.Add(this.groupControl1);
      this.Controls.Add(this.SourceNameEdit);
      this.Controls.Add(this.labelControl1);
      this.MinimumSize = new System.Drawing.Size(206, 104);
      this.Name = "EditSourceDialog";
      this.Text = "Edit Source";
      this.Load += new System.EventHandler(this.EditSourceDialog_Load);
      this.Controls.SetChildIndex(this.labelControl1, 0);
      this.Controls.SetChildIndex(this.SourceNameEdit, 0);
      this.Controls.SetChildIndex(this.OkButton, 0);
      this.Controls.SetChildIndex(this.CancelButton, 0);
      this.Controls.SetChildIndex(this.groupControl1, 0);
      this.Controls.SetChildIndex(this.SelectFolderComboBox, 0);
      this.Controls.SetChildIndex(this.labelControl2, 0);
      this.Controls.SetChildIndex(this.AddNewFolderButton, 0);
      ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.SourceNameEdit.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
      this.groupControl1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.DescriptionEdit.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.SelectFolderComboBox.Properties)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    private DevExpress.XtraEditors.LabelControl labelControl1;
    private DevExpress.XtraEditors.TextEdit SourceNameEdit;
    private DevExpress.XtraEditors.GroupControl groupControl1;
    private DevExpress.XtraEditors.MemoEdit DescriptionEdit;
    private DevExpress.XtraEditors.ComboBoxEdit SelectFolderComboBox;
    private DevExpress.XtraEditors.LabelControl labelControl2;
    private DevExpress.XtraEditors.SimpleButton AddNewFolderButton;
  }
}
