namespace BrivoRia.Attributes.GenerateWizard {
    partial class CreateRegularExpressionControl {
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.AttributeValuesGrid = new DevExpress.XtraGrid.GridControl();
            this.AttributeValueGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.ValueColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.AttributeBaseTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.CreateWordButton = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AttributeValuesGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AttributeValueGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AttributeBaseTextEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.AttributeValuesGrid);
            this.groupControl1.Location = new System.Drawing.Point(5, 54);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(200, 200);
            this.groupControl1.TabIndex = 1;
            this.groupControl1.Text = "Selected attribute values";
            // 
            // AttributeValuesGrid
            // 
            this.AttributeValuesGrid.Cursor = System.Windows.Forms.Cursors.Default;
            this.AttributeValuesGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AttributeValuesGrid.Location = new System.Drawing.Point(2, 21);
            this.AttributeValuesGrid.MainView = this.AttributeValueGridView;
            this.AttributeValuesGrid.Name = "AttributeValuesGrid";
            this.AttributeValuesGrid.Size = new System.Drawing.Size(196, 177);
            this.AttributeValuesGrid.TabIndex = 0;
            this.AttributeValuesGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.AttributeValueGridView});
            // 
            // AttributeValueGridView
            // 
            this.AttributeValueGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.ValueColumn});
            this.AttributeValueGridView.GridControl = this.AttributeValuesGrid;
            this.AttributeValueGridView.Name = "AttributeValueGridView";
            this.AttributeValueGridView.OptionsBehavior.Editable = false;
            this.AttributeValueGridView.OptionsBehavior.ReadOnly = true;
            this.AttributeValueGridView.OptionsCustomization.AllowGroup = false;
            // 
            // ValueColumn
            // 
            this.ValueColumn.Caption = "Value";
            this.ValueColumn.FieldName = "AttributeValue";
            this.ValueColumn.Name = "ValueColumn";
            this.ValueColumn.Visible = true;
            this.ValueColumn.VisibleIndex = 0;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(7, 8);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(73, 13);
            this.labelControl2.TabIndex = 6;
            this.labelControl2.Text = "Attribute string";
            // 
            // AttributeBaseTextEdit
            // 
            this.AttributeBaseTextEdit.Location = new System.Drawing.Point(5, 27);
            this.AttributeBaseTextEdit.Name = "AttributeBaseTextEdit";
            this.AttributeBaseTextEdit.Size = new System.Drawing.Size(200, 20);
            this.AttributeBaseTextEdit.TabIndex = 5;
            // 
            // CreateWordButton
            // 
            this.CreateWordButton.Location = new System.Drawing.Point(211, 229);
            this.CreateWordButton.Name = "CreateWordButton";
            this.CreateWordButton.Size = new System.Drawing.Size(95, 23);
            this.CreateWordButton.TabIndex = 7;
            this.CreateWordButton.Text = "Generate";
            // 
            // CreateRegularExpressionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.CreateWordButton);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.AttributeBaseTextEdit);
            this.Controls.Add(this.groupControl1);
            this.Name = "CreateRegularExpression";
            this.Size = new System.Drawing.Size(500, 260);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.AttributeValuesGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AttributeValueGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AttributeBaseTextEdit.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraGrid.GridControl AttributeValuesGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView AttributeValueGridView;
        private DevExpress.XtraGrid.Columns.GridColumn ValueColumn;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.TextEdit AttributeBaseTextEdit;
        private DevExpress.XtraEditors.SimpleButton CreateWordButton;


    }
}
