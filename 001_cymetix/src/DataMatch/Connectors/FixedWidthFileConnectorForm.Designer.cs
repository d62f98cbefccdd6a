namespace DataMatch.Connectors {
  partial class FixedWidthFileConnectorForm {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
      this.schemaDefinitionControl = new cymetix.Data.FixedWidth.SchemaDefinitionControl();
      ((System.ComponentModel.ISupportInitialize)(this.okCancelPanelControl)).BeginInit();
      this.okCancelPanelControl.SuspendLayout();
      this.SuspendLayout();
      // 
      // cancelSimpleButton
      // 
      this.cancelSimpleButton.Location = new System.Drawing.Point(2962, 4);
      // 
      // ok_SimpleButton
      // 
      this.ok_SimpleButton.Click += new System.EventHandler(this.ok_SimpleButton_Click);
      // 
      // okCancelPanelControl
      // 
      this.okCancelPanelControl.Location = new System.Drawing.Point(0, 603);
      this.okCancelPanelControl.Size = new System.Drawing.Size(923, 30);
      // 
      // schemaDefinitionControl
      // 
      this.schemaDefinitionControl.Dock = System.Windows.Forms.DockStyle.Fill;
      this.schemaDefinitionControl.FixedWidthFile = null;
      this.schemaDefinitionControl.Location = new System.Drawing.Point(0, 0);
      this.schemaDefinitionControl.Name = "schemaDefinitionControl";
      this.schemaDefinitionControl.Size = new System.Drawing.Size(923, 633);
      this.schemaDefinitionControl.TabIndex = 1;
      this.schemaDefinitionControl.TopRowsPreview = null;
      // 
      // FixedWidthFileConnectorForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(923, 633);
      this.Controls.Add(this.schemaDefinitionControl);
      this.Name = "FixedWidthFileConnectorForm";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Fixed Record Width File";
      this.Controls.SetChildIndex(this.schemaDefinitionControl, 0);
      this.Controls.SetChildIndex(this.okCancelPanelControl, 0);
      ((System.ComponentModel.ISupportInitialize)(this.okCancelPanelControl)).EndInit();
      this.okCancelPanelControl.ResumeLayout(false);
      this.ResumeLayout(false);

    }

    #endregion

    private cymetix.Data.FixedWidth.SchemaDefinitionControl schemaDefinitionControl;
  }
}
