namespace cymetix.CSharp
{
    partial class GetAssemblyNameForm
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
     this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
     this.assemblyNameTextEdit = new DevExpress.XtraEditors.TextEdit();
     ((System.ComponentModel.ISupportInitialize)(this.okCancelPanelControl)).BeginInit();
     this.okCancelPanelControl.SuspendLayout();
     ((System.ComponentModel.ISupportInitialize)(this.assemblyNameTextEdit.Properties)).BeginInit();
     this.SuspendLayout();
     // 
     // cancelSimpleButton
     // 
     this.cancelSimpleButton.Location = new System.Drawing.Point(324, 2);
     // 
     // ok_SimpleButton
     // 
     this.ok_SimpleButton.Click += new System.EventHandler(this.ok_SimpleButton_Click);
     // 
     // okCancelPanelControl
     // 
     this.okCancelPanelControl.Location = new System.Drawing.Point(0, 37);
     this.okCancelPanelControl.Size = new System.Drawing.Size(419, 30);
     // 
     // labelControl1
     // 
     this.labelControl1.Location = new System.Drawing.Point(20, 13);
     this.labelControl1.Name = "labelControl1";
     this.labelControl1.Size = new System.Drawing.Size(78, 13);
     this.labelControl1.TabIndex = 0;
     this.labelControl1.Text = "Assembly name:";
     // 
     // assemblyNameTextEdit
     // 
     this.assemblyNameTextEdit.Location = new System.Drawing.Point(105, 9);
     this.assemblyNameTextEdit.Name = "assemblyNameTextEdit";
     this.assemblyNameTextEdit.Size = new System.Drawing.Size(294, 20);
     this.assemblyNameTextEdit.TabIndex = 1;
     // 
     // GetAssemblyNameForm
     // 
     this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
     this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
     this.ClientSize = new System.Drawing.Size(419, 67);
     this.Controls.Add(this.assemblyNameTextEdit);
     this.Controls.Add(this.labelControl1);
     this.Name = "GetAssemblyNameForm";
     this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
     this.Controls.SetChildIndex(this.labelControl1, 0);
     this.Controls.SetChildIndex(this.assemblyNameTextEdit, 0);
     this.Controls.SetChildIndex(this.okCancelPanelControl, 0);
     ((System.ComponentModel.ISupportInitialize)(this.okCancelPanelControl)).EndInit();
     this.okCancelPanelControl.ResumeLayout(false);
     ((System.ComponentModel.ISupportInitialize)(this.assemblyNameTextEdit.Properties)).EndInit();
     this.ResumeLayout(false);
     this.PerformLayout();

 }

 #endregion

 private DevExpress.XtraEditors.LabelControl labelControl1;
 private DevExpress.XtraEditors.TextEdit assemblyNameTextEdit;
    }
}
