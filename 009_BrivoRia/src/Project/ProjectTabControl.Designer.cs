using BrivoRia.Controls.Navigation;
using BrivoRia.Import;
using BrivoRia.Output;
using cymetix.Data.MatchControl;
using cymetix.Data.MatchDefinition;
using ProductMatch.Common.UI.Controls;

namespace BrivoRia.Project
{
    partial class ProjectTabControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private DevExpress.XtraBars.Docking.DockManager dockManager;
        private DevExpress.XtraTab.XtraTabControl TabControl;
        private DevExpress.XtraTab.XtraTabPage SelectSourceTab;
        private DevExpress.XtraBars.Docking.DockPanel NavigationPanel;
        private DevExpress.XtraBars.Docking.ControlContainer NavigationDockPanel;
        private SourceChooseControl SourceChooseControl;
        private DevExpress.XtraTab.XtraTabPage MasterDataTab;
        private DevExpress.XtraTab.XtraTabPage HierarchyTab;
        private DevExpress.XtraTab.XtraTabPage AssignOutputTab;
        private DevExpress.XtraTab.XtraTabPage StandardizationTab;
        private MasterDataControl MasterDataControl;
        private BrivoRia.Hierarchy.HierarchyControl HierarchyControl;
        private AssignOutputControl AssignOutputControl;
        private BrivoRia.Controls.Navigation.NavigationControl NavigationControl;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton BackButton;
        private DevExpress.XtraEditors.SimpleButton NextButton;
        private DevExpress.XtraEditors.SimpleButton CancelButton;
        private DevExpress.XtraTab.XtraTabPage MatchDefinitionTab;
        private DevExpress.XtraTab.XtraTabPage MatchDefinitionResultTab;
        private BrivoRia.Output.MainStandardizationControl MainStandardizationControl;
        private MatchDefinitionControl MatchDefinitionControl;
        private MatchControl MatchDefinitionResults;
        private DevExpress.XtraTab.XtraTabPage FinalExportTab;
        private FinalExportControl FinalExportControl;
        private MasterDataTabControl MasterDataTabControl;
        private DevExpress.XtraTab.XtraTabPage DataGovernanceTab;
        private BrivoRia.DataGovernance.MainDataGovernanceControl MainDataGovernanceControl;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProjectTabControl));
            dockManager = new DevExpress.XtraBars.Docking.DockManager(components);
            NavigationPanel = new DevExpress.XtraBars.Docking.DockPanel();
            NavigationDockPanel = new DevExpress.XtraBars.Docking.ControlContainer();
            NavigationControl = new NavigationControl();
            TabControl = new DevExpress.XtraTab.XtraTabControl();
            SelectSourceTab = new DevExpress.XtraTab.XtraTabPage();
            SourceChooseControl = new SourceChooseControl();
            MasterDataTab = new DevExpress.XtraTab.XtraTabPage();
            this.MasterDataTabControl = new MasterDataTabControl();
            HierarchyTab = new DevExpress.XtraTab.XtraTabPage();
            HierarchyControl = new BrivoRia.Hierarchy.HierarchyControl();
            AssignOutputTab = new DevExpress.XtraTab.XtraTabPage();
            AssignOutputControl = new AssignOutputControl();
            DataGovernanceTab = new DevExpress.XtraTab.XtraTabPage();
            MainDataGovernanceControl = new BrivoRia.DataGovernance.MainDataGovernanceControl();
            StandardizationTab = new DevExpress.XtraTab.XtraTabPage();
            MainStandardizationControl = new MainStandardizationControl();
            MatchDefinitionTab = new DevExpress.XtraTab.XtraTabPage();
            MatchDefinitionControl = new MatchDefinitionControl(); 
            MatchDefinitionResultTab = new DevExpress.XtraTab.XtraTabPage();
            MatchDefinitionResults = new MatchControl();
            FinalExportTab = new DevExpress.XtraTab.XtraTabPage();
            FinalExportControl = new FinalExportControl();
            MasterDataControl = new MasterDataControl();
            panelControl1 = new DevExpress.XtraEditors.PanelControl();
            BackButton = new DevExpress.XtraEditors.SimpleButton();
            NextButton = new DevExpress.XtraEditors.SimpleButton();
            CancelButton = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(dockManager)).BeginInit();
            NavigationPanel.SuspendLayout();
            NavigationDockPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(TabControl)).BeginInit();
            TabControl.SuspendLayout();
            SelectSourceTab.SuspendLayout();
            MasterDataTab.SuspendLayout();
            HierarchyTab.SuspendLayout();
            AssignOutputTab.SuspendLayout();
            DataGovernanceTab.SuspendLayout();
            StandardizationTab.SuspendLayout();
            MatchDefinitionTab.SuspendLayout();
            MatchDefinitionResultTab.SuspendLayout();
            FinalExportTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(panelControl1)).BeginInit();
            panelControl1.SuspendLayout();
            SuspendLayout();
            // 
            // dockManager
            // 
            dockManager.Form = this;
            dockManager.RootPanels.AddRange(new DevExpress.XtraBars.Docking.DockPanel[] { NavigationPanel });
            dockManager.TopZIndexControls.AddRange(new string[] { "DevExpress.XtraBars.BarDockControl", "DevExpress.XtraBars.StandaloneBarDockControl", "System.Windows.Forms.StatusBar", "System.Windows.Forms.MenuStrip", "System.Windows.Forms.StatusStrip", "DevExpress.XtraBars.Ribbon.RibbonStatusBar", "DevExpress.XtraBars.Ribbon.RibbonControl", "DevExpress.XtraBars.Navigation.OfficeNavigationBar", "DevExpress.XtraBars.Navigation.TileNavPane" });
            // 
            // NavigationPanel
            // 
            NavigationPanel.Controls.Add(NavigationDockPanel);
            NavigationPanel.Dock = DevExpress.XtraBars.Docking.DockingStyle.Left;
            NavigationPanel.ID = new System.Guid("5a66ca27-3e0c-4803-bfba-d8101d1ffaa8");
            NavigationPanel.Location = new System.Drawing.Point(0, 0);
            NavigationPanel.Name = "NavigationPanel";
            NavigationPanel.OriginalSize = new System.Drawing.Size(363, 200);
            NavigationPanel.Size = new System.Drawing.Size(363, 652);
            NavigationPanel.Text = "Navigation";
            // 
            // NavigationDockPanel
            // 
            NavigationDockPanel.Controls.Add(NavigationControl);
            NavigationDockPanel.Location = new System.Drawing.Point(4, 23);
            NavigationDockPanel.Name = "NavigationDockPanel";
            NavigationDockPanel.Size = new System.Drawing.Size(354, 625);
            NavigationDockPanel.TabIndex = 0;
            // 
            // NavigationControl
            // 
            NavigationControl.AutoScroll = true;
            NavigationControl.BackColor = System.Drawing.Color.DeepSkyBlue;
            NavigationControl.Dock = System.Windows.Forms.DockStyle.Fill;
            NavigationControl.Location = new System.Drawing.Point(0, 0);
            NavigationControl.Name = "NavigationControl";
            NavigationControl.SelectedIndex = 0;
            NavigationControl.Size = new System.Drawing.Size(354, 625);
            NavigationControl.TabIndex = 0;
            NavigationControl.StepSelected += NavigationControl_StepSelected;
            // 
            // TabControl
            // 
            TabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            TabControl.Location = new System.Drawing.Point(363, 0);
            TabControl.Name = "TabControl";
            TabControl.SelectedTabPage = SelectSourceTab;
            TabControl.Size = new System.Drawing.Size(647, 607);
            TabControl.TabIndex = 1;
            TabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] { SelectSourceTab, MasterDataTab, HierarchyTab, DataGovernanceTab, AssignOutputTab, StandardizationTab, MatchDefinitionTab, MatchDefinitionResultTab, FinalExportTab });
            TabControl.SelectedPageChanged += TabControl_SelectedPageChanged;
            // 
            // SelectSourceTab
            // 
            SelectSourceTab.Controls.Add(SourceChooseControl);
            SelectSourceTab.Name = "SelectSourceTab";
            SelectSourceTab.Size = new System.Drawing.Size(641, 579);
            SelectSourceTab.Tag = "0";
            SelectSourceTab.Text = "1. Data In";
            // 
            // SourceChooseControl
            // 
            SourceChooseControl.Dock = System.Windows.Forms.DockStyle.Fill;
            SourceChooseControl.Location = new System.Drawing.Point(0, 0);
            SourceChooseControl.Name = "SourceChooseControl";
            SourceChooseControl.Size = new System.Drawing.Size(641, 579);
            SourceChooseControl.TabIndex = 0;
            SourceChooseControl.DataSourceSelected += SourceChooseControl_DataSourceSelected;
            // 
            // MasterDataTab
            // 
            MasterDataTab.Controls.Add(this.MasterDataTabControl);
            MasterDataTab.Name = "MasterDataTab";
            MasterDataTab.Size = new System.Drawing.Size(641, 579);
            MasterDataTab.Tag = "1";
            MasterDataTab.Text = "2. Master Data";
            // 
            // MasterDataTabControl
            // 
            this.MasterDataTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MasterDataTabControl.Location = new System.Drawing.Point(0, 0);
            this.MasterDataTabControl.Name = "MasterDataTabControl";
            this.MasterDataTabControl.Size = new System.Drawing.Size(641, 579);
            this.MasterDataTabControl.TabIndex = 0;
            //
            // HierarchyTab
            // 
            HierarchyTab.Controls.Add(HierarchyControl);
            HierarchyTab.Name = "HierarchyTab";
            HierarchyTab.Size = new System.Drawing.Size(641, 579);
            HierarchyTab.Tag = "2";
            HierarchyTab.Text = "3. Categorization";
            // 
            // HierarchyControl
            // 
            HierarchyControl.Dock = System.Windows.Forms.DockStyle.Fill;
            HierarchyControl.Location = new System.Drawing.Point(0, 0);            
            HierarchyControl.Name = "HierarchyControl";
            HierarchyControl.Size = new System.Drawing.Size(641, 579);
            HierarchyControl.TabIndex = 0;
            // 
            // AssignOutputTab
            // 
            AssignOutputTab.Controls.Add(AssignOutputControl);
            AssignOutputTab.Name = "AssignOutputTab";
            AssignOutputTab.Size = new System.Drawing.Size(641, 579);
            AssignOutputTab.Tag = "4";
            AssignOutputTab.Text = "5. Assign Output";
            // 
            // AssignOutputControl
            // 
            AssignOutputControl.Dock = System.Windows.Forms.DockStyle.Fill;
            AssignOutputControl.Location = new System.Drawing.Point(0, 0);
            AssignOutputControl.Name = "AssignOutputControl";
            AssignOutputControl.Size = new System.Drawing.Size(641, 579);
            AssignOutputControl.TabIndex = 0;
            AssignOutputControl.AssignOutputUpdated += AssignOutputControl_AssignOutputUpdated;
            // 
            // DataGovernanceTab
            // 
            DataGovernanceTab.Controls.Add(MainDataGovernanceControl);
            DataGovernanceTab.Name = "DataGovernanceTab";
            DataGovernanceTab.Size = new System.Drawing.Size(641, 579);
            DataGovernanceTab.Tag = "3";
            DataGovernanceTab.Text = "4. Data Governance";
            // 
            // MainDataGovernanceControl
            // 
            MainDataGovernanceControl.Dock = System.Windows.Forms.DockStyle.Fill;
            MainDataGovernanceControl.Location = new System.Drawing.Point(0, 0);
            MainDataGovernanceControl.Name = "MainDataGovernanceControl";
            MainDataGovernanceControl.Size = new System.Drawing.Size(641, 579);
            MainDataGovernanceControl.TabIndex = 0;
            // 
            // StandardizationTab
            // 
            StandardizationTab.Controls.Add(MainStandardizationControl);
            StandardizationTab.Name = "StandardizationTab";
            StandardizationTab.Size = new System.Drawing.Size(641, 579);
            StandardizationTab.Tag = "5";
            StandardizationTab.Text = "6. Standardization";
            // 
            // MainStandardizationControl
            // 
            MainStandardizationControl.Dock = System.Windows.Forms.DockStyle.Fill;
            MainStandardizationControl.Location = new System.Drawing.Point(0, 0);
            MainStandardizationControl.Name = "MainStandardizationControl";
            MainStandardizationControl.Size = new System.Drawing.Size(641, 579);
            MainStandardizationControl.TabIndex = 15;
            //
            // MatchDefinitionTab
            // 
            MatchDefinitionTab.Controls.Add(MatchDefinitionControl);
            MatchDefinitionTab.Name = "MatchDefinitionTab";
            MatchDefinitionTab.PageEnabled = false;
            MatchDefinitionTab.Size = new System.Drawing.Size(641, 579);
            MatchDefinitionTab.Tag = "6";
            MatchDefinitionTab.Text = "7. Match Definition";
            // 
            // MatchDefinitionControl
            // 
            MatchDefinitionControl.CategoryForGalbeRelMathcing = "";
            MatchDefinitionControl.Dock = System.Windows.Forms.DockStyle.Fill;
            MatchDefinitionControl.Location = new System.Drawing.Point(0, 0);
            MatchDefinitionControl.Name = "MatchDefinitionControl";
            MatchDefinitionControl.Project = null;
            MatchDefinitionControl.SelectedCategoriesNames = ((System.Collections.Generic.List<string>)(resources.GetObject("MatchDefinitionControl.SelectedCategoriesNames")));
            MatchDefinitionControl.Size = new System.Drawing.Size(641, 579);
            MatchDefinitionControl.TabIndex = 0;
            // 
            // MatchDefinitionResultTab
            // 
            MatchDefinitionResultTab.Controls.Add(MatchDefinitionResults);
            MatchDefinitionResultTab.Name = "MatchDefinitionResultTab";
            MatchDefinitionResultTab.PageEnabled = false;
            MatchDefinitionResultTab.Size = new System.Drawing.Size(641, 579);
            MatchDefinitionResultTab.Tag = "7";
            MatchDefinitionResultTab.Text = "8. Result";
            // 
            // MatchDefinitionResults
            // 
            MatchDefinitionResults.Dock = System.Windows.Forms.DockStyle.Fill;
            MatchDefinitionResults.GroupDataRows = null;
            MatchDefinitionResults.Indexer = null;
            MatchDefinitionResults.Location = new System.Drawing.Point(0, 0);
            MatchDefinitionResults.Name = "MatchDefinitionResults";
            MatchDefinitionResults.OnMatchDone = null;
            MatchDefinitionResults.Project = null;
            MatchDefinitionResults.Size = new System.Drawing.Size(641, 579);
            MatchDefinitionResults.StartTime = new System.DateTime(((long)(0)));
            MatchDefinitionResults.TabIndex = 0;
            // 
            // FinalExportTab
            // 
            FinalExportTab.Controls.Add(FinalExportControl);
            FinalExportTab.Name = "FinalExportTab";
            FinalExportTab.PageEnabled = false;
            FinalExportTab.Size = new System.Drawing.Size(641, 579);
            FinalExportTab.Tag = "8";
            FinalExportTab.Text = "9. Final Export";
            // 
            // FinalExportControl
            // 
            FinalExportControl.Dock = System.Windows.Forms.DockStyle.Fill;
            FinalExportControl.FuzzyLevel = 0F;
            FinalExportControl.GroupDataRows = null;
            FinalExportControl.Indexer = null;
            FinalExportControl.Location = new System.Drawing.Point(0, 0);
            FinalExportControl.Name = "FinalExportControl";
            FinalExportControl.Project = null;
            FinalExportControl.Size = new System.Drawing.Size(641, 579);
            FinalExportControl.TabIndex = 0;
            // 
            // MasterDataControl
            // 
            MasterDataControl.Location = new System.Drawing.Point(0, 0);
            MasterDataControl.Name = "MasterDataControl";
            MasterDataControl.Size = new System.Drawing.Size(888, 595);
            MasterDataControl.TabIndex = 0;
            // 
            // panelControl1
            // 
            panelControl1.Controls.Add(BackButton);
            panelControl1.Controls.Add(NextButton);
            panelControl1.Controls.Add(CancelButton);
            panelControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            panelControl1.Location = new System.Drawing.Point(0, 607);
            panelControl1.Name = "panelControl1";
            panelControl1.Padding = new System.Windows.Forms.Padding(3);
            panelControl1.Size = new System.Drawing.Size(1010, 45);
            panelControl1.TabIndex = 3;
            // 
            // BackButton
            // 
            BackButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            BackButton.Location = new System.Drawing.Point(706, 6);
            BackButton.Name = "BackButton";
            BackButton.Size = new System.Drawing.Size(75, 23);
            BackButton.TabIndex = 2;
            BackButton.Text = "< Back";
            BackButton.Click += BackButton_Click;
            // 
            // NextButton
            // 
            NextButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            NextButton.Location = new System.Drawing.Point(787, 6);
            NextButton.Name = "NextButton";
            NextButton.Size = new System.Drawing.Size(75, 23);
            NextButton.TabIndex = 1;
            NextButton.Text = "Next >";
            NextButton.Click += NextButton_Click;
            // 
            // CancelButton
            // 
            CancelButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            CancelButton.Location = new System.Drawing.Point(881, 6);
            CancelButton.Name = "CancelButton";
            CancelButton.Size = new System.Drawing.Size(121, 23);
            CancelButton.TabIndex = 0;
            CancelButton.Text = "Switch to Dashboard";
            CancelButton.Click += CancelButton_Click;
            // 
            // ProjectTabControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(TabControl);
            Controls.Add(NavigationPanel);
            Controls.Add(panelControl1);
            Name = "ProjectTabControl";
            Size = new System.Drawing.Size(1010, 652);
            Load += new System.EventHandler(ProjectTabControl_Load);
            PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(ProjectTabControl_PreviewKeyDown);
            Resize += new System.EventHandler(ProjectTabControl_Resize);
            ((System.ComponentModel.ISupportInitialize)(dockManager)).EndInit();
            NavigationPanel.ResumeLayout(false);
            NavigationDockPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(TabControl)).EndInit();
            TabControl.ResumeLayout(false);
            SelectSourceTab.ResumeLayout(false);
            MasterDataTab.ResumeLayout(false);
            HierarchyTab.ResumeLayout(false);
            AssignOutputTab.ResumeLayout(false);
            DataGovernanceTab.ResumeLayout(false);
            StandardizationTab.ResumeLayout(false);
            MatchDefinitionTab.ResumeLayout(false);
            MatchDefinitionResultTab.ResumeLayout(false);
            FinalExportTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(panelControl1)).EndInit();
            panelControl1.ResumeLayout(false);
            ResumeLayout(false);

        }

#endregion


    }
}
