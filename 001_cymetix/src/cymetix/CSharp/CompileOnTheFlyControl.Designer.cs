namespace cymetix.CSharp
{
    partial class CompileOnTheFlyControl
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
     this.referencedAssembliesGroupControl = new DevExpress.XtraEditors.GroupControl();
     this.referencedAssembliesControl = new cymetix.CSharp.ReferencedAssembliesControl();
     this.codeXtraTabControl = new DevExpress.XtraTab.XtraTabControl();
     this.simpleXtraTabPage = new DevExpress.XtraTab.XtraTabPage();
     this.simpleTextEditorControl = new ICSharpCode.TextEditor.TextEditorControl();
     this.advancedXtraTabPage = new DevExpress.XtraTab.XtraTabPage();
     this.splitterControl1 = new DevExpress.XtraEditors.SplitterControl();
     this.compilerErrorsGroupControl = new DevExpress.XtraEditors.GroupControl();
     this.compilerErrorsMemoEdit = new DevExpress.XtraEditors.MemoEdit();
     this.testGroupControl = new DevExpress.XtraEditors.GroupControl();
     this.entryPointComboBoxEdit = new DevExpress.XtraEditors.ComboBoxEdit();
     this.outputTextEdit = new DevExpress.XtraEditors.TextEdit();
     this.inputTextEdit = new DevExpress.XtraEditors.TextEdit();
     this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
     this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
     this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
     this.compileSimpleButton = new DevExpress.XtraEditors.SimpleButton();
     this.splitterControl2 = new DevExpress.XtraEditors.SplitterControl();
     this.splitterControl3 = new DevExpress.XtraEditors.SplitterControl();
     this.codeGroupControl = new DevExpress.XtraEditors.GroupControl();
     ((System.ComponentModel.ISupportInitialize)(this.referencedAssembliesGroupControl)).BeginInit();
     this.referencedAssembliesGroupControl.SuspendLayout();
     ((System.ComponentModel.ISupportInitialize)(this.codeXtraTabControl)).BeginInit();
     this.codeXtraTabControl.SuspendLayout();
     this.simpleXtraTabPage.SuspendLayout();
     ((System.ComponentModel.ISupportInitialize)(this.compilerErrorsGroupControl)).BeginInit();
     this.compilerErrorsGroupControl.SuspendLayout();
     ((System.ComponentModel.ISupportInitialize)(this.compilerErrorsMemoEdit.Properties)).BeginInit();
     ((System.ComponentModel.ISupportInitialize)(this.testGroupControl)).BeginInit();
     this.testGroupControl.SuspendLayout();
     ((System.ComponentModel.ISupportInitialize)(this.entryPointComboBoxEdit.Properties)).BeginInit();
     ((System.ComponentModel.ISupportInitialize)(this.outputTextEdit.Properties)).BeginInit();
     ((System.ComponentModel.ISupportInitialize)(this.inputTextEdit.Properties)).BeginInit();
     ((System.ComponentModel.ISupportInitialize)(this.codeGroupControl)).BeginInit();
     this.codeGroupControl.SuspendLayout();
     this.SuspendLayout();
     // 
     // referencedAssembliesGroupControl
     // 
     this.referencedAssembliesGroupControl.Controls.Add(this.referencedAssembliesControl);
     this.referencedAssembliesGroupControl.Dock = System.Windows.Forms.DockStyle.Top;
     this.referencedAssembliesGroupControl.Location = new System.Drawing.Point(0, 0);
     this.referencedAssembliesGroupControl.Name = "referencedAssembliesGroupControl";
     this.referencedAssembliesGroupControl.Size = new System.Drawing.Size(952, 179);
     this.referencedAssembliesGroupControl.TabIndex = 1;
     this.referencedAssembliesGroupControl.Text = "Referenced Assemblies";
     // 
     // referencedAssembliesControl
     // 
     this.referencedAssembliesControl.CShapProject = null;
     this.referencedAssembliesControl.Dock = System.Windows.Forms.DockStyle.Fill;
     this.referencedAssembliesControl.Location = new System.Drawing.Point(2, 20);
     this.referencedAssembliesControl.Name = "referencedAssembliesControl";
     this.referencedAssembliesControl.Size = new System.Drawing.Size(948, 157);
     this.referencedAssembliesControl.TabIndex = 0;
     // 
     // codeXtraTabControl
     // 
     this.codeXtraTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
     this.codeXtraTabControl.Location = new System.Drawing.Point(2, 20);
     this.codeXtraTabControl.Name = "codeXtraTabControl";
     this.codeXtraTabControl.SelectedTabPage = this.simpleXtraTabPage;
     this.codeXtraTabControl.Size = new System.Drawing.Size(948, 291);
     this.codeXtraTabControl.TabIndex = 2;
     this.codeXtraTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.simpleXtraTabPage,
            this.advancedXtraTabPage});
     // 
     // simpleXtraTabPage
     // 
     this.simpleXtraTabPage.Controls.Add(this.simpleTextEditorControl);
     this.simpleXtraTabPage.Name = "simpleXtraTabPage";
     this.simpleXtraTabPage.Size = new System.Drawing.Size(939, 260);
     this.simpleXtraTabPage.Text = "Simple";
     // 
     // simpleTextEditorControl
     // 
     this.simpleTextEditorControl.Dock = System.Windows.Forms.DockStyle.Fill;
     this.simpleTextEditorControl.IsReadOnly = false;
     this.simpleTextEditorControl.Location = new System.Drawing.Point(0, 0);
     this.simpleTextEditorControl.Name = "simpleTextEditorControl";
     this.simpleTextEditorControl.Size = new System.Drawing.Size(939, 260);
     this.simpleTextEditorControl.TabIndex = 0;
     // 
     // advancedXtraTabPage
     // 
     this.advancedXtraTabPage.Name = "advancedXtraTabPage";
     this.advancedXtraTabPage.Size = new System.Drawing.Size(939, 260);
     this.advancedXtraTabPage.Text = "Advanced";
     // 
     // splitterControl1
     // 
     this.splitterControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
     this.splitterControl1.Location = new System.Drawing.Point(0, 498);
     this.splitterControl1.Name = "splitterControl1";
     this.splitterControl1.Size = new System.Drawing.Size(952, 6);
     this.splitterControl1.TabIndex = 3;
     this.splitterControl1.TabStop = false;
     // 
     // compilerErrorsGroupControl
     // 
     this.compilerErrorsGroupControl.Controls.Add(this.compilerErrorsMemoEdit);
     this.compilerErrorsGroupControl.Dock = System.Windows.Forms.DockStyle.Bottom;
     this.compilerErrorsGroupControl.Location = new System.Drawing.Point(0, 582);
     this.compilerErrorsGroupControl.Name = "compilerErrorsGroupControl";
     this.compilerErrorsGroupControl.Size = new System.Drawing.Size(952, 102);
     this.compilerErrorsGroupControl.TabIndex = 4;
     this.compilerErrorsGroupControl.Text = "Compiler Errors";
     this.compilerErrorsGroupControl.Visible = false;
     // 
     // compilerErrorsMemoEdit
     // 
     this.compilerErrorsMemoEdit.Dock = System.Windows.Forms.DockStyle.Fill;
     this.compilerErrorsMemoEdit.Location = new System.Drawing.Point(2, 20);
     this.compilerErrorsMemoEdit.Name = "compilerErrorsMemoEdit";
     this.compilerErrorsMemoEdit.Size = new System.Drawing.Size(948, 80);
     this.compilerErrorsMemoEdit.TabIndex = 0;
     // 
     // testGroupControl
     // 
     this.testGroupControl.Controls.Add(this.entryPointComboBoxEdit);
     this.testGroupControl.Controls.Add(this.outputTextEdit);
     this.testGroupControl.Controls.Add(this.inputTextEdit);
     this.testGroupControl.Controls.Add(this.labelControl2);
     this.testGroupControl.Controls.Add(this.labelControl3);
     this.testGroupControl.Controls.Add(this.labelControl1);
     this.testGroupControl.Controls.Add(this.compileSimpleButton);
     this.testGroupControl.Dock = System.Windows.Forms.DockStyle.Bottom;
     this.testGroupControl.Location = new System.Drawing.Point(0, 504);
     this.testGroupControl.Name = "testGroupControl";
     this.testGroupControl.Size = new System.Drawing.Size(952, 72);
     this.testGroupControl.TabIndex = 5;
     this.testGroupControl.Text = "Code Test";
     // 
     // entryPointComboBoxEdit
     // 
     this.entryPointComboBoxEdit.Location = new System.Drawing.Point(93, 44);
     this.entryPointComboBoxEdit.Name = "entryPointComboBoxEdit";
     this.entryPointComboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
     this.entryPointComboBoxEdit.Size = new System.Drawing.Size(251, 20);
     this.entryPointComboBoxEdit.TabIndex = 3;
     this.entryPointComboBoxEdit.SelectedIndexChanged += new System.EventHandler(this.entryPointComboBoxEdit_SelectedIndexChanged);
     // 
     // outputTextEdit
     // 
     this.outputTextEdit.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
     this.outputTextEdit.Location = new System.Drawing.Point(442, 45);
     this.outputTextEdit.Name = "outputTextEdit";
     this.outputTextEdit.Size = new System.Drawing.Size(500, 20);
     this.outputTextEdit.TabIndex = 2;
     // 
     // inputTextEdit
     // 
     this.inputTextEdit.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
     this.inputTextEdit.EditValue = "  Type TEST string here";
     this.inputTextEdit.Location = new System.Drawing.Point(442, 21);
     this.inputTextEdit.Name = "inputTextEdit";
     this.inputTextEdit.Size = new System.Drawing.Size(500, 20);
     this.inputTextEdit.TabIndex = 2;
     this.inputTextEdit.EditValueChanged += new System.EventHandler(this.inputTextEdit_EditValueChanged);
     // 
     // labelControl2
     // 
     this.labelControl2.Location = new System.Drawing.Point(350, 48);
     this.labelControl2.Name = "labelControl2";
     this.labelControl2.Size = new System.Drawing.Size(78, 13);
     this.labelControl2.TabIndex = 1;
     this.labelControl2.Text = "Returned value:";
     // 
     // labelControl3
     // 
     this.labelControl3.Location = new System.Drawing.Point(93, 24);
     this.labelControl3.Name = "labelControl3";
     this.labelControl3.Size = new System.Drawing.Size(57, 13);
     this.labelControl3.TabIndex = 1;
     this.labelControl3.Text = "Entry point:";
     // 
     // labelControl1
     // 
     this.labelControl1.Location = new System.Drawing.Point(350, 24);
     this.labelControl1.Name = "labelControl1";
     this.labelControl1.Size = new System.Drawing.Size(83, 13);
     this.labelControl1.TabIndex = 1;
     this.labelControl1.Text = "Input parameter:";
     // 
     // compileSimpleButton
     // 
     this.compileSimpleButton.Location = new System.Drawing.Point(10, 32);
     this.compileSimpleButton.Name = "compileSimpleButton";
     this.compileSimpleButton.Size = new System.Drawing.Size(75, 23);
     this.compileSimpleButton.TabIndex = 0;
     this.compileSimpleButton.Text = "Compile";
     this.compileSimpleButton.Click += new System.EventHandler(this.compileSimpleButton_Click);
     // 
     // splitterControl2
     // 
     this.splitterControl2.Dock = System.Windows.Forms.DockStyle.Bottom;
     this.splitterControl2.Location = new System.Drawing.Point(0, 576);
     this.splitterControl2.Name = "splitterControl2";
     this.splitterControl2.Size = new System.Drawing.Size(952, 6);
     this.splitterControl2.TabIndex = 6;
     this.splitterControl2.TabStop = false;
     // 
     // splitterControl3
     // 
     this.splitterControl3.Dock = System.Windows.Forms.DockStyle.Top;
     this.splitterControl3.Location = new System.Drawing.Point(0, 179);
     this.splitterControl3.Name = "splitterControl3";
     this.splitterControl3.Size = new System.Drawing.Size(952, 6);
     this.splitterControl3.TabIndex = 7;
     this.splitterControl3.TabStop = false;
     // 
     // codeGroupControl
     // 
     this.codeGroupControl.Controls.Add(this.codeXtraTabControl);
     this.codeGroupControl.Dock = System.Windows.Forms.DockStyle.Fill;
     this.codeGroupControl.Location = new System.Drawing.Point(0, 185);
     this.codeGroupControl.Name = "codeGroupControl";
     this.codeGroupControl.Size = new System.Drawing.Size(952, 313);
     this.codeGroupControl.TabIndex = 8;
     this.codeGroupControl.Text = "Code Test";
     // 
     // CompileOnTheFlyControl
     // 
     this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
     this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
     this.Controls.Add(this.codeGroupControl);
     this.Controls.Add(this.splitterControl1);
     this.Controls.Add(this.testGroupControl);
     this.Controls.Add(this.splitterControl3);
     this.Controls.Add(this.referencedAssembliesGroupControl);
     this.Controls.Add(this.splitterControl2);
     this.Controls.Add(this.compilerErrorsGroupControl);
     this.Name = "CompileOnTheFlyControl";
     this.Size = new System.Drawing.Size(952, 684);
     ((System.ComponentModel.ISupportInitialize)(this.referencedAssembliesGroupControl)).EndInit();
     this.referencedAssembliesGroupControl.ResumeLayout(false);
     ((System.ComponentModel.ISupportInitialize)(this.codeXtraTabControl)).EndInit();
     this.codeXtraTabControl.ResumeLayout(false);
     this.simpleXtraTabPage.ResumeLayout(false);
     ((System.ComponentModel.ISupportInitialize)(this.compilerErrorsGroupControl)).EndInit();
     this.compilerErrorsGroupControl.ResumeLayout(false);
     ((System.ComponentModel.ISupportInitialize)(this.compilerErrorsMemoEdit.Properties)).EndInit();
     ((System.ComponentModel.ISupportInitialize)(this.testGroupControl)).EndInit();
     this.testGroupControl.ResumeLayout(false);
     this.testGroupControl.PerformLayout();
     ((System.ComponentModel.ISupportInitialize)(this.entryPointComboBoxEdit.Properties)).EndInit();
     ((System.ComponentModel.ISupportInitialize)(this.outputTextEdit.Properties)).EndInit();
     ((System.ComponentModel.ISupportInitialize)(this.inputTextEdit.Properties)).EndInit();
     ((System.ComponentModel.ISupportInitialize)(this.codeGroupControl)).EndInit();
     this.codeGroupControl.ResumeLayout(false);
     this.ResumeLayout(false);

 }

 #endregion

 private ReferencedAssembliesControl referencedAssembliesControl;
 private DevExpress.XtraEditors.GroupControl referencedAssembliesGroupControl;
 private DevExpress.XtraTab.XtraTabControl codeXtraTabControl;
 private DevExpress.XtraTab.XtraTabPage simpleXtraTabPage;
 private DevExpress.XtraTab.XtraTabPage advancedXtraTabPage;
 private DevExpress.XtraEditors.SplitterControl splitterControl1;
 private DevExpress.XtraEditors.GroupControl compilerErrorsGroupControl;
 private DevExpress.XtraEditors.GroupControl testGroupControl;
 private DevExpress.XtraEditors.SplitterControl splitterControl2;
 private DevExpress.XtraEditors.SplitterControl splitterControl3;
 private DevExpress.XtraEditors.GroupControl codeGroupControl;
 private DevExpress.XtraEditors.TextEdit outputTextEdit;
 private DevExpress.XtraEditors.TextEdit inputTextEdit;
 private DevExpress.XtraEditors.LabelControl labelControl2;
 private DevExpress.XtraEditors.LabelControl labelControl1;
 private DevExpress.XtraEditors.SimpleButton compileSimpleButton;
 private ICSharpCode.TextEditor.TextEditorControl simpleTextEditorControl;
 private DevExpress.XtraEditors.MemoEdit compilerErrorsMemoEdit;
 private DevExpress.XtraEditors.ComboBoxEdit entryPointComboBoxEdit;
 private DevExpress.XtraEditors.LabelControl labelControl3;
    }
}
