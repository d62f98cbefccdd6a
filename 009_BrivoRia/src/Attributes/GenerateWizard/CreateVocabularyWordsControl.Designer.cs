namespace BrivoRia.Attributes.GenerateWizard {
    partial class CreateVocabularyWordsControl {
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
            this.VariationGrid = new DevExpress.XtraGrid.GridControl();
            this.VariationGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.WordColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.WordTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.CreateWordButton = new DevExpress.XtraEditors.SimpleButton();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.WordVariationGrid = new DevExpress.XtraGrid.GridControl();
            this.WordVariationGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.AddWordButton = new DevExpress.XtraEditors.SimpleButton();
            this.AddVariationButton = new DevExpress.XtraEditors.SimpleButton();
            this.AddAllVariationButton = new DevExpress.XtraEditors.SimpleButton();
            this.AttributeBaseTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.VariationGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.VariationGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.WordTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.WordVariationGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.WordVariationGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AttributeBaseTextEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.VariationGrid);
            this.groupControl1.Location = new System.Drawing.Point(5, 54);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(200, 200);
            this.groupControl1.TabIndex = 0;
            this.groupControl1.Text = "Selected words";
            // 
            // VariationGrid
            // 
            this.VariationGrid.Cursor = System.Windows.Forms.Cursors.Default;
            this.VariationGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.VariationGrid.Location = new System.Drawing.Point(2, 21);
            this.VariationGrid.MainView = this.VariationGridView;
            this.VariationGrid.Name = "VariationGrid";
            this.VariationGrid.Size = new System.Drawing.Size(196, 177);
            this.VariationGrid.TabIndex = 0;
            this.VariationGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.VariationGridView});
            // 
            // VariationGridView
            // 
            this.VariationGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.WordColumn});
            this.VariationGridView.GridControl = this.VariationGrid;
            this.VariationGridView.Name = "VariationGridView";
            this.VariationGridView.OptionsBehavior.Editable = false;
            this.VariationGridView.OptionsBehavior.ReadOnly = true;
            this.VariationGridView.OptionsCustomization.AllowGroup = false;
            // 
            // WordColumn
            // 
            this.WordColumn.Caption = "Word";
            this.WordColumn.FieldName = "Word";
            this.WordColumn.Name = "WordColumn";
            this.WordColumn.Visible = true;
            this.WordColumn.VisibleIndex = 0;
            // 
            // WordTextEdit
            // 
            this.WordTextEdit.Location = new System.Drawing.Point(345, 27);
            this.WordTextEdit.Name = "WordTextEdit";
            this.WordTextEdit.Size = new System.Drawing.Size(200, 20);
            this.WordTextEdit.TabIndex = 1;
            // 
            // CreateWordButton
            // 
            this.CreateWordButton.Location = new System.Drawing.Point(222, 230);
            this.CreateWordButton.Name = "CreateWordButton";
            this.CreateWordButton.Size = new System.Drawing.Size(95, 23);
            this.CreateWordButton.TabIndex = 2;
            this.CreateWordButton.Text = "Create";
            // 
            // groupControl2
            // 
            this.groupControl2.Controls.Add(this.WordVariationGrid);
            this.groupControl2.Location = new System.Drawing.Point(345, 54);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new System.Drawing.Size(200, 200);
            this.groupControl2.TabIndex = 3;
            this.groupControl2.Text = "Words variation";
            // 
            // WordVariationGrid
            // 
            this.WordVariationGrid.Cursor = System.Windows.Forms.Cursors.Default;
            this.WordVariationGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.WordVariationGrid.Location = new System.Drawing.Point(2, 21);
            this.WordVariationGrid.MainView = this.WordVariationGridView;
            this.WordVariationGrid.Name = "WordVariationGrid";
            this.WordVariationGrid.Size = new System.Drawing.Size(196, 177);
            this.WordVariationGrid.TabIndex = 0;
            this.WordVariationGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.WordVariationGridView});
            // 
            // WordVariationGridView
            // 
            this.WordVariationGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1});
            this.WordVariationGridView.GridControl = this.WordVariationGrid;
            this.WordVariationGridView.Name = "WordVariationGridView";
            this.WordVariationGridView.OptionsBehavior.Editable = false;
            this.WordVariationGridView.OptionsBehavior.ReadOnly = true;
            this.WordVariationGridView.OptionsCustomization.AllowGroup = false;
            // 
            // gridColumn1
            // 
            this.gridColumn1.Caption = "Word";
            this.gridColumn1.FieldName = "Word";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 0;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(347, 8);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(80, 13);
            this.labelControl1.TabIndex = 4;
            this.labelControl1.Text = "Vocabulary word";
            // 
            // AddWordButton
            // 
            this.AddWordButton.Image = global::BrivoRia.Properties.Resources.add2;
            this.AddWordButton.Location = new System.Drawing.Point(222, 80);
            this.AddWordButton.Name = "AddWordButton";
            this.AddWordButton.Size = new System.Drawing.Size(95, 23);
            this.AddWordButton.TabIndex = 2;
            this.AddWordButton.Text = "Add  word";
            // 
            // AddVariationButton
            // 
            this.AddVariationButton.Image = global::BrivoRia.Properties.Resources.navigate_right;
            this.AddVariationButton.Location = new System.Drawing.Point(222, 111);
            this.AddVariationButton.Name = "AddVariationButton";
            this.AddVariationButton.Size = new System.Drawing.Size(95, 23);
            this.AddVariationButton.TabIndex = 2;
            this.AddVariationButton.Text = "Add variation";
            // 
            // AddAllVariationButton
            // 
            this.AddAllVariationButton.Image = global::BrivoRia.Properties.Resources.navigate_end;
            this.AddAllVariationButton.Location = new System.Drawing.Point(222, 141);
            this.AddAllVariationButton.Name = "AddAllVariationButton";
            this.AddAllVariationButton.Size = new System.Drawing.Size(95, 23);
            this.AddAllVariationButton.TabIndex = 2;
            this.AddAllVariationButton.Text = "All variation";
            // 
            // AttributeBaseTextEdit
            // 
            this.AttributeBaseTextEdit.Location = new System.Drawing.Point(5, 27);
            this.AttributeBaseTextEdit.Name = "AttributeBaseTextEdit";
            this.AttributeBaseTextEdit.Size = new System.Drawing.Size(200, 20);
            this.AttributeBaseTextEdit.TabIndex = 1;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(7, 8);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(73, 13);
            this.labelControl2.TabIndex = 4;
            this.labelControl2.Text = "Attribute string";
            // 
            // CreateVocabularyWordsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.groupControl2);
            this.Controls.Add(this.AddAllVariationButton);
            this.Controls.Add(this.AddVariationButton);
            this.Controls.Add(this.AddWordButton);
            this.Controls.Add(this.CreateWordButton);
            this.Controls.Add(this.AttributeBaseTextEdit);
            this.Controls.Add(this.WordTextEdit);
            this.Controls.Add(this.groupControl1);
            this.Name = "CreateVocabularyWords";
            this.Size = new System.Drawing.Size(550, 260);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.VariationGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.VariationGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.WordTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.WordVariationGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.WordVariationGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AttributeBaseTextEdit.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraGrid.GridControl VariationGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView VariationGridView;
        private DevExpress.XtraGrid.Columns.GridColumn WordColumn;
        private DevExpress.XtraEditors.TextEdit WordTextEdit;
        private DevExpress.XtraEditors.SimpleButton CreateWordButton;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private DevExpress.XtraGrid.GridControl WordVariationGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView WordVariationGridView;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SimpleButton AddWordButton;
        private DevExpress.XtraEditors.SimpleButton AddVariationButton;
        private DevExpress.XtraEditors.SimpleButton AddAllVariationButton;
        private DevExpress.XtraEditors.TextEdit AttributeBaseTextEdit;
        private DevExpress.XtraEditors.LabelControl labelControl2;


    }
}
