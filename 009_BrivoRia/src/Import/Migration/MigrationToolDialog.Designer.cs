namespace BrivoRia.Import.Migration
{
	public partial class MigrationToolDialog
	{
		private System.ComponentModel.IContainer components;

		private void InitializeComponent()
		{
			this.WizardControl = new DevExpress.XtraWizard.WizardControl();
			this.WelcomeWizardPage = new DevExpress.XtraWizard.WelcomeWizardPage();
			this.SourceDbPage = new DevExpress.XtraWizard.WizardPage();
			this.SourceDbControl = new SourceDbControl();
			this.FinishWizardPage = new DevExpress.XtraWizard.CompletionWizardPage();
			this.DestDbPage = new DevExpress.XtraWizard.WizardPage();
			this.DestDbControl = new DestDbControl();
			this.MigrationProgressPage = new DevExpress.XtraWizard.WizardPage();
			this.MigrationControl = new MigrationControl();
			this.ProjectNamePage = new DevExpress.XtraWizard.WizardPage();
			this.ProjectSelectorControl = new NewProjectControl();
			this.PreviewPage = new DevExpress.XtraWizard.WizardPage();
			this.ProjectGroup = new DevExpress.XtraEditors.GroupControl();
			this.ProjectDescriptionMemo = new DevExpress.XtraEditors.MemoEdit();
			this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
			this.ProjectNameTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.DestGroup = new DevExpress.XtraEditors.GroupControl();
			this.DestMemo = new DevExpress.XtraEditors.MemoEdit();
			this.SourceGroup = new DevExpress.XtraEditors.GroupControl();
			this.SourceMemo = new DevExpress.XtraEditors.MemoEdit();
			this.LoginPage = new DevExpress.XtraWizard.WizardPage();
			this.LoginControl = new LoginToDbControl();
			this.AddDefaultUserPage = new DevExpress.XtraWizard.WizardPage();
			this.RetypePasswordTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.label2 = new System.Windows.Forms.Label();
			this.PasswordTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.label1 = new System.Windows.Forms.Label();
			this.AddUserControl = new BrivoRia.Users.EditUserControl();
			this.SelectEntities = new DevExpress.XtraWizard.WizardPage();
			this.EntitiesGroupControl = new DevExpress.XtraEditors.GroupControl();
			this.MasterDataCheckEdit = new DevExpress.XtraEditors.CheckEdit();
			this.VocabilaryWordsCheckEdit = new DevExpress.XtraEditors.CheckEdit();
			this.SourceRowCheckEdit = new DevExpress.XtraEditors.CheckEdit();
			this.RegexpCheckEdit = new DevExpress.XtraEditors.CheckEdit();
			this.RulesCheckEdit = new DevExpress.XtraEditors.CheckEdit();
			this.AttributesCheckEdit = new DevExpress.XtraEditors.CheckEdit();
			this.CategoriesCheckEdit = new DevExpress.XtraEditors.CheckEdit();
			this.HierarchyCheckBox = new DevExpress.XtraEditors.CheckEdit();
			this.SourceDataCheckBox = new DevExpress.XtraEditors.CheckEdit();
			this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
			this.StatisticGroupControl = new DevExpress.XtraEditors.GroupControl();
			this.StatisticMemo = new DevExpress.XtraEditors.MemoEdit();
			((System.ComponentModel.ISupportInitialize)(this.ErrorProvider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.WizardControl)).BeginInit();
			this.WizardControl.SuspendLayout();
			this.SourceDbPage.SuspendLayout();
			this.DestDbPage.SuspendLayout();
			this.MigrationProgressPage.SuspendLayout();
			this.ProjectNamePage.SuspendLayout();
			this.PreviewPage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ProjectGroup)).BeginInit();
			this.ProjectGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ProjectDescriptionMemo.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ProjectNameTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.DestGroup)).BeginInit();
			this.DestGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.DestMemo.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.SourceGroup)).BeginInit();
			this.SourceGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.SourceMemo.Properties)).BeginInit();
			this.LoginPage.SuspendLayout();
			this.AddDefaultUserPage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.RetypePasswordTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.PasswordTextEdit.Properties)).BeginInit();
			this.SelectEntities.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.EntitiesGroupControl)).BeginInit();
			this.EntitiesGroupControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.MasterDataCheckEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.VocabilaryWordsCheckEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.SourceRowCheckEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.RegexpCheckEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.RulesCheckEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.AttributesCheckEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.CategoriesCheckEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.HierarchyCheckBox.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.SourceDataCheckBox.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.StatisticGroupControl)).BeginInit();
			this.StatisticGroupControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.StatisticMemo.Properties)).BeginInit();
			this.SuspendLayout();
			//
			//OkButton
			//
			this.OkButton.Location = new System.Drawing.Point(12, 399);
			this.OkButton.Visible = false;
			//
			//CancelButton
			//
			this.CancelButton.Location = new System.Drawing.Point(146, 399);
			this.CancelButton.Visible = false;
			//
			//WizardControl
			//
			this.WizardControl.Controls.Add(this.WelcomeWizardPage);
			this.WizardControl.Controls.Add(this.SourceDbPage);
			this.WizardControl.Controls.Add(this.FinishWizardPage);
			this.WizardControl.Controls.Add(this.DestDbPage);
			this.WizardControl.Controls.Add(this.MigrationProgressPage);
			this.WizardControl.Controls.Add(this.ProjectNamePage);
			this.WizardControl.Controls.Add(this.PreviewPage);
			this.WizardControl.Controls.Add(this.LoginPage);
			this.WizardControl.Controls.Add(this.AddDefaultUserPage);
			this.WizardControl.Controls.Add(this.SelectEntities);
			this.WizardControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.WizardControl.Location = new System.Drawing.Point(0, 0);
			this.WizardControl.Name = "WizardControl";
			this.WizardControl.Pages.AddRange(new DevExpress.XtraWizard.BaseWizardPage[] {
				this.WelcomeWizardPage,
				this.SourceDbPage,
				this.DestDbPage,
				this.AddDefaultUserPage,
				this.LoginPage,
				this.ProjectNamePage,
				this.SelectEntities,
				this.PreviewPage,
				this.MigrationProgressPage,
				this.FinishWizardPage
			});
			this.WizardControl.Size = new System.Drawing.Size(647, 434);
			this.WizardControl.SelectedPageChanged += new DevExpress.XtraWizard.WizardPageChangedEventHandler(WizardControl_SelectedPageChanged);
			this.WizardControl.SelectedPageChanging += new DevExpress.XtraWizard.WizardPageChangingEventHandler(WizardControl_SelectedPageChanging);
			this.WizardControl.CancelClick += new System.ComponentModel.CancelEventHandler(WizardControl_CancelClick);
			//
			//WelcomeWizardPage
			//
			this.WelcomeWizardPage.IntroductionText = "This wizard allows you to migrate all data from Product Match 2 to Product Match " + "3";
			this.WelcomeWizardPage.Name = "WelcomeWizardPage";
			this.WelcomeWizardPage.Size = new System.Drawing.Size(430, 301);
			this.WelcomeWizardPage.Text = "Migration tool from Product Match 2.x";
			//
			//SourceDbPage
			//
			this.SourceDbPage.AllowNext = false;
			this.SourceDbPage.Controls.Add(this.SourceDbControl);
			this.SourceDbPage.DescriptionText = "Select source database which was used for Product Match 2";
			this.SourceDbPage.Name = "SourceDbPage";
			this.SourceDbPage.Size = new System.Drawing.Size(615, 289);
			this.SourceDbPage.Text = "Select source Database";
			//
			//SourceDbControl
			//
			this.SourceDbControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.SourceDbControl.Location = new System.Drawing.Point(0, 0);
			this.SourceDbControl.Name = "SourceDbControl";
			this.SourceDbControl.Size = new System.Drawing.Size(615, 289);
			this.SourceDbControl.TabIndex = 0;
			this.SourceDbControl.DbChanged += new System.EventHandler(SourceDbControl_DbChanged);
			//
			//FinishWizardPage
			//
			this.FinishWizardPage.AllowBack = false;
			this.FinishWizardPage.AllowNext = false;
			this.FinishWizardPage.FinishText = "All data have been sucessfully migrated";
			this.FinishWizardPage.Name = "FinishWizardPage";
			this.FinishWizardPage.Size = new System.Drawing.Size(430, 301);
			//
			//DestDbPage
			//
			this.DestDbPage.AllowNext = false;
			this.DestDbPage.Controls.Add(this.DestDbControl);
			this.DestDbPage.DescriptionText = "Select a database to which you want to import data";
			this.DestDbPage.Name = "DestDbPage";
			this.DestDbPage.Size = new System.Drawing.Size(615, 289);
			this.DestDbPage.Text = "Select destination database";
			this.DestDbPage.Visible = false;
			//
			//DestDbControl
			//
			this.DestDbControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.DestDbControl.Location = new System.Drawing.Point(0, 0);
			this.DestDbControl.Name = "DestDbControl";
			this.DestDbControl.Size = new System.Drawing.Size(615, 289);
			this.DestDbControl.TabIndex = 0;
			this.DestDbControl.DbChanged += new System.EventHandler(DestDbControl_DbChanged);
			//
			//MigrationProgressPage
			//
			this.MigrationProgressPage.AllowBack = false;
			this.MigrationProgressPage.AllowNext = false;
			this.MigrationProgressPage.Controls.Add(this.MigrationControl);
			this.MigrationProgressPage.DescriptionText = "Here you can see current progress of Migration";
			this.MigrationProgressPage.Name = "MigrationProgressPage";
			this.MigrationProgressPage.Size = new System.Drawing.Size(615, 289);
			this.MigrationProgressPage.Text = "Migration process";
			//
			//MigrationControl
			//
			this.MigrationControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.MigrationControl.Location = new System.Drawing.Point(0, 0);
			this.MigrationControl.Name = "MigrationControl";
			this.MigrationControl.Size = new System.Drawing.Size(615, 289);
			this.MigrationControl.TabIndex = 0;
			this.MigrationControl.MigrationCompleted += new System.EventHandler<System.EventArgs>(MigrationControl_MigrationCompleted);
			this.MigrationControl.ProjectExists += new System.EventHandler<System.EventArgs>(MigrationControl_ProjectExists);
			//
			//ProjectNamePage
			//
			this.ProjectNamePage.AllowNext = false;
			this.ProjectNamePage.Controls.Add(this.ProjectSelectorControl);
			this.ProjectNamePage.DescriptionText = "Specify new project name";
			this.ProjectNamePage.Name = "ProjectNamePage";
			this.ProjectNamePage.Size = new System.Drawing.Size(615, 289);
			this.ProjectNamePage.Text = "Enter Project name";
			//
			//ProjectSelectorControl
			//
			this.ProjectSelectorControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ProjectSelectorControl.Location = new System.Drawing.Point(0, 0);
			this.ProjectSelectorControl.Name = "ProjectSelectorControl";
			this.ProjectSelectorControl.Size = new System.Drawing.Size(615, 289);
			this.ProjectSelectorControl.TabIndex = 0;
			this.ProjectSelectorControl.ProjectNameChanged += new System.EventHandler<ProjectChangedEventArgs>(ProjectSelectorControl_ProjectNameChanged);
			//
			//PreviewPage
			//
			this.PreviewPage.Controls.Add(this.ProjectGroup);
			this.PreviewPage.Controls.Add(this.DestGroup);
			this.PreviewPage.Controls.Add(this.SourceGroup);
			this.PreviewPage.DescriptionText = "Check migration parameters";
			this.PreviewPage.Name = "PreviewPage";
			this.PreviewPage.Size = new System.Drawing.Size(615, 289);
			this.PreviewPage.Text = "Preview";
			//
			//ProjectGroup
			//
			this.ProjectGroup.Controls.Add(this.ProjectDescriptionMemo);
			this.ProjectGroup.Controls.Add(this.labelControl2);
			this.ProjectGroup.Controls.Add(this.ProjectNameTextEdit);
			this.ProjectGroup.Controls.Add(this.labelControl1);
			this.ProjectGroup.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ProjectGroup.Location = new System.Drawing.Point(400, 0);
			this.ProjectGroup.Name = "ProjectGroup";
			this.ProjectGroup.Size = new System.Drawing.Size(215, 289);
			this.ProjectGroup.TabIndex = 3;
			this.ProjectGroup.Text = "Project Details";
			//
			//ProjectDescriptionMemo
			//
			this.ProjectDescriptionMemo.Location = new System.Drawing.Point(7, 92);
			this.ProjectDescriptionMemo.Name = "ProjectDescriptionMemo";
			this.ProjectDescriptionMemo.Properties.ReadOnly = true;
			this.ProjectDescriptionMemo.Size = new System.Drawing.Size(203, 197);
			this.ProjectDescriptionMemo.TabIndex = 3;
			//
			//labelControl2
			//
			this.labelControl2.Location = new System.Drawing.Point(7, 72);
			this.labelControl2.Name = "labelControl2";
			this.labelControl2.Size = new System.Drawing.Size(94, 13);
			this.labelControl2.TabIndex = 2;
			this.labelControl2.Text = "Project Description:";
			//
			//ProjectNameTextEdit
			//
			this.ProjectNameTextEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.ProjectNameTextEdit.Location = new System.Drawing.Point(7, 45);
			this.ProjectNameTextEdit.Name = "ProjectNameTextEdit";
			this.ProjectNameTextEdit.Properties.ReadOnly = true;
			this.ProjectNameTextEdit.Size = new System.Drawing.Size(203, 20);
			this.ProjectNameTextEdit.TabIndex = 1;
			//
			//labelControl1
			//
			this.labelControl1.Location = new System.Drawing.Point(7, 25);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(68, 13);
			this.labelControl1.TabIndex = 0;
			this.labelControl1.Text = "Project Name:";
			//
			//DestGroup
			//
			this.DestGroup.Controls.Add(this.DestMemo);
			this.DestGroup.Dock = System.Windows.Forms.DockStyle.Left;
			this.DestGroup.Location = new System.Drawing.Point(200, 0);
			this.DestGroup.Name = "DestGroup";
			this.DestGroup.Size = new System.Drawing.Size(200, 289);
			this.DestGroup.TabIndex = 2;
			this.DestGroup.Text = "Dest Database";
			//
			//DestMemo
			//
			this.DestMemo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.DestMemo.Location = new System.Drawing.Point(2, 21);
			this.DestMemo.Name = "DestMemo";
			this.DestMemo.Properties.ReadOnly = true;
			this.DestMemo.Size = new System.Drawing.Size(196, 266);
			this.DestMemo.TabIndex = 0;
			//
			//SourceGroup
			//
			this.SourceGroup.Controls.Add(this.SourceMemo);
			this.SourceGroup.Dock = System.Windows.Forms.DockStyle.Left;
			this.SourceGroup.Location = new System.Drawing.Point(0, 0);
			this.SourceGroup.Name = "SourceGroup";
			this.SourceGroup.Size = new System.Drawing.Size(200, 289);
			this.SourceGroup.TabIndex = 0;
			this.SourceGroup.Text = "Source Database";
			//
			//SourceMemo
			//
			this.SourceMemo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.SourceMemo.Location = new System.Drawing.Point(2, 21);
			this.SourceMemo.Name = "SourceMemo";
			this.SourceMemo.Properties.ReadOnly = true;
			this.SourceMemo.Size = new System.Drawing.Size(196, 266);
			this.SourceMemo.TabIndex = 0;
			//
			//LoginPage
			//
			this.LoginPage.AllowNext = false;
			this.LoginPage.Controls.Add(this.LoginControl);
			this.LoginPage.DescriptionText = "You should login to database to continue a migration";
			this.LoginPage.Name = "LoginPage";
			this.LoginPage.Size = new System.Drawing.Size(615, 289);
			this.LoginPage.Text = "Login to Destination Database";
			this.LoginPage.Visible = false;
			//
			//LoginControl
			//
			this.LoginControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.LoginControl.Location = new System.Drawing.Point(0, 0);
			this.LoginControl.Login = "";
			this.LoginControl.Name = "LoginControl";
			this.LoginControl.Size = new System.Drawing.Size(615, 289);
			this.LoginControl.TabIndex = 0;
			this.LoginControl.LoginChanged += new System.EventHandler<System.EventArgs>(LoginControl_LoginChanged);
			//
			//AddDefaultUserPage
			//
			this.AddDefaultUserPage.AllowNext = false;
			this.AddDefaultUserPage.Controls.Add(this.RetypePasswordTextEdit);
			this.AddDefaultUserPage.Controls.Add(this.label2);
			this.AddDefaultUserPage.Controls.Add(this.PasswordTextEdit);
			this.AddDefaultUserPage.Controls.Add(this.label1);
			this.AddDefaultUserPage.Controls.Add(this.AddUserControl);
			this.AddDefaultUserPage.DescriptionText = "Database doesn't contain any users. You should create an administrator to continue" + " the migration";
			this.AddDefaultUserPage.Name = "AddDefaultUserPage";
			this.AddDefaultUserPage.Size = new System.Drawing.Size(615, 289);
			this.AddDefaultUserPage.Text = "Add Default User";
			this.AddDefaultUserPage.Visible = false;
			//
			//RetypePasswordTextEdit
			//
			this.RetypePasswordTextEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.RetypePasswordTextEdit.Location = new System.Drawing.Point(109, 224);
			this.RetypePasswordTextEdit.Name = "RetypePasswordTextEdit";
			this.RetypePasswordTextEdit.Properties.MaxLength = 20;
			this.RetypePasswordTextEdit.Properties.UseSystemPasswordChar = true;
			this.RetypePasswordTextEdit.Size = new System.Drawing.Size(503, 20);
			this.RetypePasswordTextEdit.TabIndex = 4;
			//
			//label2
			//
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(-1, 227);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(99, 13);
			this.label2.TabIndex = 3;
			this.label2.Text = "Re-type password:";
			//
			//PasswordTextEdit
			//
			this.PasswordTextEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.PasswordTextEdit.Location = new System.Drawing.Point(109, 198);
			this.PasswordTextEdit.Name = "PasswordTextEdit";
			this.PasswordTextEdit.Properties.MaxLength = 20;
			this.PasswordTextEdit.Properties.UseSystemPasswordChar = true;
			this.PasswordTextEdit.Size = new System.Drawing.Size(503, 20);
			this.PasswordTextEdit.TabIndex = 2;
			//
			//label1
			//
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(-1, 201);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(84, 13);
			this.label1.TabIndex = 1;
			this.label1.Text = "Type password:";
			//
			//AddUserControl
			//
			this.AddUserControl.CreateOnlyAdmin = true;
			this.AddUserControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.AddUserControl.IsNewUser = true;
			this.AddUserControl.Location = new System.Drawing.Point(0, 0);
			this.AddUserControl.Name = "AddUserControl";
			this.AddUserControl.Size = new System.Drawing.Size(615, 289);
			this.AddUserControl.TabIndex = 0;
			this.AddUserControl.User = null;
			this.AddUserControl.UserDataChanged += new System.EventHandler(AddUserControl_UserDataChanged);
			//
			//SelectEntities
			//
			this.SelectEntities.Controls.Add(this.EntitiesGroupControl);
			this.SelectEntities.Controls.Add(this.StatisticGroupControl);
			this.SelectEntities.DescriptionText = "Select entities which would be imported into new project";
			this.SelectEntities.Name = "SelectEntities";
			this.SelectEntities.Size = new System.Drawing.Size(615, 289);
			this.SelectEntities.Text = "Select entities for import";
			//
			//EntitiesGroupControl
			//
			this.EntitiesGroupControl.Controls.Add(this.MasterDataCheckEdit);
			this.EntitiesGroupControl.Controls.Add(this.VocabilaryWordsCheckEdit);
			this.EntitiesGroupControl.Controls.Add(this.SourceRowCheckEdit);
			this.EntitiesGroupControl.Controls.Add(this.RegexpCheckEdit);
			this.EntitiesGroupControl.Controls.Add(this.RulesCheckEdit);
			this.EntitiesGroupControl.Controls.Add(this.AttributesCheckEdit);
			this.EntitiesGroupControl.Controls.Add(this.CategoriesCheckEdit);
			this.EntitiesGroupControl.Controls.Add(this.HierarchyCheckBox);
			this.EntitiesGroupControl.Controls.Add(this.SourceDataCheckBox);
			this.EntitiesGroupControl.Controls.Add(this.labelControl3);
			this.EntitiesGroupControl.Dock = System.Windows.Forms.DockStyle.Left;
			this.EntitiesGroupControl.Location = new System.Drawing.Point(0, 0);
			this.EntitiesGroupControl.Name = "EntitiesGroupControl";
			this.EntitiesGroupControl.Size = new System.Drawing.Size(236, 289);
			this.EntitiesGroupControl.TabIndex = 5;
			this.EntitiesGroupControl.Text = "Entities";
			//
			//MasterDataCheckEdit
			//
			this.MasterDataCheckEdit.EditValue = true;
			this.MasterDataCheckEdit.Enabled = false;
			this.MasterDataCheckEdit.Location = new System.Drawing.Point(18, 233);
			this.MasterDataCheckEdit.Name = "MasterDataCheckEdit";
			this.MasterDataCheckEdit.Properties.Caption = "Master Data";
			this.MasterDataCheckEdit.Size = new System.Drawing.Size(125, 19);
			this.MasterDataCheckEdit.TabIndex = 21;
			//
			//VocabilaryWordsCheckEdit
			//
			this.VocabilaryWordsCheckEdit.EditValue = true;
			this.VocabilaryWordsCheckEdit.Enabled = false;
			this.VocabilaryWordsCheckEdit.Location = new System.Drawing.Point(18, 158);
			this.VocabilaryWordsCheckEdit.Name = "VocabilaryWordsCheckEdit";
			this.VocabilaryWordsCheckEdit.Properties.Caption = "Vocabulary Words";
			this.VocabilaryWordsCheckEdit.Size = new System.Drawing.Size(125, 19);
			this.VocabilaryWordsCheckEdit.TabIndex = 21;
			//
			//SourceRowCheckEdit
			//
			this.SourceRowCheckEdit.EditValue = true;
			this.SourceRowCheckEdit.Enabled = false;
			this.SourceRowCheckEdit.Location = new System.Drawing.Point(18, 211);
			this.SourceRowCheckEdit.Name = "SourceRowCheckEdit";
			this.SourceRowCheckEdit.Properties.Caption = "Source Rows";
			this.SourceRowCheckEdit.Size = new System.Drawing.Size(141, 19);
			this.SourceRowCheckEdit.TabIndex = 22;
			//
			//RegexpCheckEdit
			//
			this.RegexpCheckEdit.EditValue = true;
			this.RegexpCheckEdit.Enabled = false;
			this.RegexpCheckEdit.Location = new System.Drawing.Point(18, 135);
			this.RegexpCheckEdit.Name = "RegexpCheckEdit";
			this.RegexpCheckEdit.Properties.Caption = "Regular Expressions";
			this.RegexpCheckEdit.Size = new System.Drawing.Size(141, 19);
			this.RegexpCheckEdit.TabIndex = 22;
			//
			//RulesCheckEdit
			//
			this.RulesCheckEdit.EditValue = true;
			this.RulesCheckEdit.Enabled = false;
			this.RulesCheckEdit.Location = new System.Drawing.Point(18, 112);
			this.RulesCheckEdit.Name = "RulesCheckEdit";
			this.RulesCheckEdit.Properties.Caption = "Rules";
			this.RulesCheckEdit.Size = new System.Drawing.Size(75, 19);
			this.RulesCheckEdit.TabIndex = 20;
			//
			//AttributesCheckEdit
			//
			this.AttributesCheckEdit.EditValue = true;
			this.AttributesCheckEdit.Enabled = false;
			this.AttributesCheckEdit.Location = new System.Drawing.Point(18, 89);
			this.AttributesCheckEdit.Name = "AttributesCheckEdit";
			this.AttributesCheckEdit.Properties.Caption = "Attributes";
			this.AttributesCheckEdit.Size = new System.Drawing.Size(90, 19);
			this.AttributesCheckEdit.TabIndex = 19;
			//
			//CategoriesCheckEdit
			//
			this.CategoriesCheckEdit.EditValue = true;
			this.CategoriesCheckEdit.Enabled = false;
			this.CategoriesCheckEdit.Location = new System.Drawing.Point(18, 66);
			this.CategoriesCheckEdit.Name = "CategoriesCheckEdit";
			this.CategoriesCheckEdit.Properties.Caption = "Categories";
			this.CategoriesCheckEdit.Size = new System.Drawing.Size(90, 19);
			this.CategoriesCheckEdit.TabIndex = 18;
			//
			//HierarchyCheckBox
			//
			this.HierarchyCheckBox.EditValue = true;
			this.HierarchyCheckBox.Location = new System.Drawing.Point(5, 42);
			this.HierarchyCheckBox.Name = "HierarchyCheckBox";
			this.HierarchyCheckBox.Properties.Caption = "Hierarchy";
			this.HierarchyCheckBox.Size = new System.Drawing.Size(88, 19);
			this.HierarchyCheckBox.TabIndex = 16;
			this.HierarchyCheckBox.CheckedChanged += new System.EventHandler(HierarchyCheckBox_CheckedChanged);
			//
			//SourceDataCheckBox
			//
			this.SourceDataCheckBox.EditValue = true;
			this.SourceDataCheckBox.Location = new System.Drawing.Point(5, 186);
			this.SourceDataCheckBox.Name = "SourceDataCheckBox";
			this.SourceDataCheckBox.Properties.Caption = "Source Data";
			this.SourceDataCheckBox.Size = new System.Drawing.Size(103, 19);
			this.SourceDataCheckBox.TabIndex = 17;
			this.SourceDataCheckBox.CheckedChanged += new System.EventHandler(SourceDataCheckBox_CheckedChanged);
			//
			//labelControl3
			//
			this.labelControl3.Location = new System.Drawing.Point(5, 24);
			this.labelControl3.Name = "labelControl3";
			this.labelControl3.Size = new System.Drawing.Size(117, 13);
			this.labelControl3.TabIndex = 15;
			this.labelControl3.Text = "Select entities for import";
			//
			//StatisticGroupControl
			//
			this.StatisticGroupControl.Controls.Add(this.StatisticMemo);
			this.StatisticGroupControl.Dock = System.Windows.Forms.DockStyle.Right;
			this.StatisticGroupControl.Location = new System.Drawing.Point(236, 0);
			this.StatisticGroupControl.Name = "StatisticGroupControl";
			this.StatisticGroupControl.Size = new System.Drawing.Size(379, 289);
			this.StatisticGroupControl.TabIndex = 4;
			this.StatisticGroupControl.Text = "Statistic";
			//
			//StatisticMemo
			//
			this.StatisticMemo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.StatisticMemo.Location = new System.Drawing.Point(2, 21);
			this.StatisticMemo.Name = "StatisticMemo";
			this.StatisticMemo.Properties.ReadOnly = true;
			this.StatisticMemo.Properties.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.StatisticMemo.Size = new System.Drawing.Size(375, 266);
			this.StatisticMemo.TabIndex = 5;
			//
			//MigrationToolDialog
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(647, 434);
			this.Controls.Add(this.WizardControl);
			this.MinimumSize = new System.Drawing.Size(206, 104);
			this.Name = "MigrationToolDialog";
			this.Text = "Migrate data from old project";
			this.Controls.SetChildIndex(this.OkButton, 0);
			this.Controls.SetChildIndex(this.CancelButton, 0);
			this.Controls.SetChildIndex(this.WizardControl, 0);
			((System.ComponentModel.ISupportInitialize)(this.ErrorProvider)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.WizardControl)).EndInit();
			this.WizardControl.ResumeLayout(false);
			this.SourceDbPage.ResumeLayout(false);
			this.DestDbPage.ResumeLayout(false);
			this.MigrationProgressPage.ResumeLayout(false);
			this.ProjectNamePage.ResumeLayout(false);
			this.PreviewPage.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ProjectGroup)).EndInit();
			this.ProjectGroup.ResumeLayout(false);
			this.ProjectGroup.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.ProjectDescriptionMemo.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ProjectNameTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.DestGroup)).EndInit();
			this.DestGroup.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.DestMemo.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.SourceGroup)).EndInit();
			this.SourceGroup.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.SourceMemo.Properties)).EndInit();
			this.LoginPage.ResumeLayout(false);
			this.AddDefaultUserPage.ResumeLayout(false);
			this.AddDefaultUserPage.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.RetypePasswordTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.PasswordTextEdit.Properties)).EndInit();
			this.SelectEntities.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.EntitiesGroupControl)).EndInit();
			this.EntitiesGroupControl.ResumeLayout(false);
			this.EntitiesGroupControl.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.MasterDataCheckEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.VocabilaryWordsCheckEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.SourceRowCheckEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.RegexpCheckEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.RulesCheckEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.AttributesCheckEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.CategoriesCheckEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.HierarchyCheckBox.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.SourceDataCheckBox.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.StatisticGroupControl)).EndInit();
			this.StatisticGroupControl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.StatisticMemo.Properties)).EndInit();
			this.ResumeLayout(false);

		}

		private DevExpress.XtraWizard.WizardControl WizardControl;
		private DevExpress.XtraWizard.WelcomeWizardPage WelcomeWizardPage;
		private DevExpress.XtraWizard.WizardPage SourceDbPage;
		private DevExpress.XtraWizard.CompletionWizardPage FinishWizardPage;
		private DevExpress.XtraWizard.WizardPage DestDbPage;
		private DevExpress.XtraWizard.WizardPage MigrationProgressPage;
		private SourceDbControl SourceDbControl;
		private DestDbControl DestDbControl;
		private DevExpress.XtraWizard.WizardPage ProjectNamePage;
		private NewProjectControl ProjectSelectorControl;
		private DevExpress.XtraWizard.WizardPage PreviewPage;
		private DevExpress.XtraEditors.GroupControl ProjectGroup;
		private DevExpress.XtraEditors.GroupControl DestGroup;
		private DevExpress.XtraEditors.GroupControl SourceGroup;
		private DevExpress.XtraEditors.MemoEdit DestMemo;
		private DevExpress.XtraEditors.MemoEdit SourceMemo;
		private MigrationControl MigrationControl;
		private DevExpress.XtraEditors.MemoEdit ProjectDescriptionMemo;
		private DevExpress.XtraEditors.LabelControl labelControl2;
		private DevExpress.XtraEditors.TextEdit ProjectNameTextEdit;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private DevExpress.XtraWizard.WizardPage LoginPage;
		private DevExpress.XtraWizard.WizardPage AddDefaultUserPage;
		private LoginToDbControl LoginControl;
		private BrivoRia.Users.EditUserControl AddUserControl;
		private DevExpress.XtraEditors.TextEdit RetypePasswordTextEdit;
		private System.Windows.Forms.Label label2;
		private DevExpress.XtraEditors.TextEdit PasswordTextEdit;
		private System.Windows.Forms.Label label1;
		private DevExpress.XtraWizard.WizardPage SelectEntities;
		private DevExpress.XtraEditors.GroupControl EntitiesGroupControl;
		private DevExpress.XtraEditors.GroupControl StatisticGroupControl;
		private DevExpress.XtraEditors.MemoEdit StatisticMemo;
		private DevExpress.XtraEditors.CheckEdit VocabilaryWordsCheckEdit;
		private DevExpress.XtraEditors.CheckEdit RegexpCheckEdit;
		private DevExpress.XtraEditors.CheckEdit RulesCheckEdit;
		private DevExpress.XtraEditors.CheckEdit AttributesCheckEdit;
		private DevExpress.XtraEditors.CheckEdit CategoriesCheckEdit;
		private DevExpress.XtraEditors.CheckEdit HierarchyCheckBox;
		private DevExpress.XtraEditors.CheckEdit SourceDataCheckBox;
		private DevExpress.XtraEditors.LabelControl labelControl3;
		private DevExpress.XtraEditors.CheckEdit MasterDataCheckEdit;
		private DevExpress.XtraEditors.CheckEdit SourceRowCheckEdit;
	}
}
