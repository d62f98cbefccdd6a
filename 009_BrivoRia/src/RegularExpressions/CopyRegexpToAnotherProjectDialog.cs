/*
 * A WinForms dialog that copies one stored regular expression into another project under a name
 * the user chooses. On load it fills the project grid from the project service and, if
 * CurrentRegexpId is set before loading, puts that pattern's name in the editable name box and its
 * expression in the read-only expression box. Focusing a project loads that project's patterns
 * into the right-hand grid and warns on a name clash. Hovering the usages column shows a tooltip
 * backed by a relations cache that lives as long as the dialog. Copy re-checks the name through
 * the service, may take a new name from PatternExistsDialog, then calls CopyToProject and closes
 * with OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BrivoRia.Core.Entities.Security;
using BrivoRia.Dialogs;
using BrivoRia.BusinessLayer.Entities;
using BrivoRia.BusinessLayer.RegularExpression;
using BrivoRia.BusinessLayer.Services;
using BrivoRia.Storage.MsSqlStorage;
using BrivoRia.Utils;
using ProductMatch.Common.UI.Help;

namespace BrivoRia.RegularExpressions
{
    using Project = BrivoRia.Core.Entities.Security.Project;

    public class CopyRegexpToAnotherProjectDialog : BaseDialog, IControlHelp
    {
        /// <summary>
        /// Passed by ref to RegexpHelper.CreateUsagesToolTip, so whatever list the helper stores
        /// here is kept for later mouse moves. It starts null.
        /// </summary>
        private List<RegexpRelationItem> allRegexpRelationsCache;

        public CopyRegexpToAnotherProjectDialog()
        {
            InitializeComponent();
        }

        public Guid CurrentRegexpId { get; set; }

        public string TopicId {
            get { return "copy-pattern.html"; }
        }

        /// <summary>
        /// The focused project row, or null when no row is focused or the focused row is not a
        /// Project.
        /// </summary>
        private Project SelectedProject
        {
            get { return ProjectGridView.GetFocusedRow() as Project; }
        }

        private void RegexpsGrid_MouseMove(object sender, MouseEventArgs e)
        {
            var regexp = GetRegexpByPoint(e.Location);
            using(IRegexpService service = ServiceFactory.CreateRegexpService(true))
            {
                // The hint is hidden whenever the pointer is not over a data cell, so an old
                // tooltip does not stay on screen.
                if(regexp == null)
                {
                    ToolTipController.HideHint();
                    return;
                }
                var hitInfo = RegexpsGridView.CalcHitInfo(e.Location);
                // Only the usages column produces a tooltip; every other cell hides it.
                if (!Equals(hitInfo.Column, UsagesColumn))
                {
                    ToolTipController.HideHint();
                    return;
                }
                RegexpHelper.CreateUsagesToolTip(regexp, service, ref allRegexpRelationsCache, ToolTipController);
            }
        }

        private void CopyRegexpToAnotherProject_Load(object sender, EventArgs e)
        {
            // Projects are bound first, then the source pattern's name and expression are filled
            // in.
            LoadAvailableProjects();
            InitializeSelectedRegexp();
        }

        private void ProjectGridView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            if (SelectedProject != null)
            {
                using (IRegexpService service = ServiceFactory.CreateRegexpService(false))
                {
                    // Each pattern becomes a PatternListItem and the result is kept as a List,
                    // because CheckCopyAbility casts DataSource back to List<PatternListItem>.
                    var regexps = service.GetProjectRegexps(SelectedProject.Id).Select(rg =>
                        new PatternListItem
                        {
                            Id = rg.Id,
                            Name = rg.Name,
                            CategoryName = rg.CategoryName,
                            Description = rg.Description,
                            MatchExample = rg.MatchExample,
                            Regexp = rg.Expression,
                            ShowInUi = rg.ShowInUi,
                            UseForMatch = rg.UseForMatch,
                            ProjectId = rg.ProjectId
                        }).
                                           ToList();
                    RegexpsGrid.DataSource = regexps;
                    CheckCopyAbility();
                }
            }
            else
            {
                // With no focused project the pattern grid is emptied. The name box's error text
                // is left as it was.
                RegexpsGrid.DataSource = null;
            }
        }

        private void RegexpNameTextBox_Validating(object sender, CancelEventArgs e)
        {
            // A blank or whitespace-only name cancels validation and shows the error on the box.
            if(string.IsNullOrWhiteSpace(RegexpNameTextBox.Text.Trim()))
            {
                RegexpNameTextBox.ErrorText = "Pattern can't be empty";
                e.Cancel = true;
            }
        }

        private void CopyRegexpToAnotherProjectDialog_Shown(object sender, EventArgs e)
        {
            RegexpNameTextBox.Focus();
        }

        /// <summary>
        /// CheckCopyAbility sets this text on the name box as an early warning. It does not block
        /// the copy.
        /// </summary>
        private  const string PatternAlreadyExistsInProject = "Pattern with the same name is already exists in selected project. Type other name or select another project";
        private  const string PatternAlreadyExistsOverwrite = "Pattern with the same name is already exists in selected project. Overwrite?";

        private void OkButton_Click(object sender, EventArgs e)
        {
            // OkButton has CausesValidation turned off, so the name is validated explicitly here.
            // Nothing happens if no project is focused.
            if (RegexpNameTextBox.DoValidate() && SelectedProject != null)
            {
                using (IRegexpService service = ServiceFactory.CreateRegexpService(false))
                {
                    string patternName = RegexpNameTextBox.Text.Trim();
                    Regexp regexp = service.GetRegexpByName(patternName, SelectedProject.Id);
                    // A conflict is either a pattern with this name in the target project or a
                    // pattern with no project id.
                    if (regexp != null && (regexp.ProjectId == SelectedProject.Id || regexp.ProjectId == null))
                    {
                        using (var dlg = new PatternExistsDialog(patternName, SelectedProject, true))
                        {
                            // OK replaces the name with the one returned by the dialog. Cancel
                            // returns without copying and leaves this dialog open.
                            if (dlg.ShowDialog(this) == DialogResult.OK)
                            {
                                patternName = dlg.NewName;
                            }
                            else
                            {
                                return;
                            }
                        }
                    }
                    // The source is always CurrentRegexpId. Setting DialogResult after the message
                    // closes the modal form.
                    service.CopyToProject(CurrentRegexpId, patternName, SelectedProject.Id);
                    MessageBox.Show(this, string.Format("The pattern '{0}' was successfully copeid to project '{1}'", patternName, SelectedProject.Name), "Copy Pattern", MessageBoxButtons.OK);
                    DialogResult = DialogResult.OK;
                }
            }
        }

        private void ProjectGridView_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            Project project = ProjectGridView.GetRow(e.RowHandle) as Project;
            // Rows for the session's current project are tinted light yellow.
            if (project != null && project.Id == Session.Current.CurrentProject.Id)
            {
                e.Appearance.BackColor = Color.LightYellow;
            }
        }

        private PatternListItem GetRegexpByPoint(Point point)
        {
            var hitInfo = RegexpsGridView.CalcHitInfo(point);
            // Only a point inside a row cell yields an item. Anywhere else, or a row that is not a
            // PatternListItem, gives null.
            if (hitInfo.InRowCell)
            {
                return RegexpsGridView.GetRow(hitInfo.RowHandle) as PatternListItem;
            }
            return null;
        }

        private void LoadAvailableProjects()
        {
            using (IProjectService service = ServiceFactory.CreateProjectService(false))
            {
                var projects = service.GetAvailableProjects().ToList();
                ProjectGrid.DataSource = projects;
            }
        }

        private void InitializeSelectedRegexp()
        {
            // With Guid.Empty nothing is loaded, so both text boxes stay empty.
            if (CurrentRegexpId != Guid.Empty)
            {
                using (IRegexpService service = ServiceFactory.CreateRegexpService(false))
                {
                    var regexp = service.GetById(CurrentRegexpId);
                    RegexpNameTextBox.Text = regexp.Name;
                    ExpressionTextBox.Text = regexp.Expression;
                }
            }
        }

        private void CheckCopyAbility()
        {
            var selectedRegexps = RegexpsGrid.DataSource as List<PatternListItem>;
            // The check is case-insensitive because both sides are upper-cased. For example, an
            // existing "Email" and a typed " EMAIL " trim and upper-case to the same text, so the
            // warning is set. Otherwise the error is cleared.
            if(SelectedProject != null && selectedRegexps.Where(r => r.Name.ToUpper().Equals(RegexpNameTextBox.Text.Trim().ToUpper(), StringComparison.InvariantCulture)).Count() > 0)
            {
                RegexpNameTextBox.ErrorText = PatternAlreadyExistsInProject;
            }
            else
            {
                RegexpNameTextBox.ErrorText = null;
            }
        }

        /// <summary>
        /// Container that owns the tooltip controller. Dispose releases it.
        /// </summary>
        private IContainer components;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.TextEdit ExpressionTextBox;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.TextEdit RegexpNameTextBox;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private DevExpress.XtraGrid.GridControl ProjectGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView ProjectGridView;
        private DevExpress.XtraGrid.GridControl RegexpsGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView RegexpsGridView;
        private DevExpress.XtraGrid.Columns.GridColumn RegExpColumn;
        private DevExpress.XtraGrid.Columns.GridColumn UsagesColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageEdit RepositoryItemUsagesIndicator;
        private DevExpress.XtraGrid.Columns.GridColumn ProjectNameColumn;
        private DevExpress.XtraGrid.Columns.GridColumn ProjectDescriptionColumn;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.Utils.ToolTipController ToolTipController;

        /// <summary>
        /// The owned components are disposed before the base form disposes itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The name and expression boxes sit across the top, above a split with
        /// available projects on the left and the chosen project's patterns on the right, each pane
        /// at least 150 wide. The usages column binds IsChildRegexp to an image editor showing an
        /// alert icon, and the patterns grid is sorted by name.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CopyRegexpToAnotherProjectDialog));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.ExpressionTextBox = new DevExpress.XtraEditors.TextEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.RegexpNameTextBox = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.ProjectGrid = new DevExpress.XtraGrid.GridControl();
            this.ProjectGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.ProjectNameColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ProjectDescriptionColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.RegexpsGrid = new DevExpress.XtraGrid.GridControl();
            this.RegexpsGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.RegExpColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.UsagesColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.RepositoryItemUsagesIndicator = new DevExpress.XtraEditors.Repository.RepositoryItemImageEdit();
            this.ToolTipController = new DevExpress.Utils.ToolTipController(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ExpressionTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RegexpNameTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ProjectGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProjectGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RegexpsGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RegexpsGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RepositoryItemUsagesIndicator)).BeginInit();
            this.SuspendLayout();
            // 
            // OkButton
            // 
            this.OkButton.CausesValidation = false;
            this.OkButton.Location = new System.Drawing.Point(629, 496);
            this.OkButton.Text = "Copy";
            this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
            // 
            // CancelButton
            // 
            this.CancelButton.Location = new System.Drawing.Point(703, 496);
            // 
            // groupControl1
            // 
            this.groupControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupControl1.Controls.Add(this.ExpressionTextBox);
            this.groupControl1.Controls.Add(this.labelControl2);
            this.groupControl1.Controls.Add(this.RegexpNameTextBox);
            this.groupControl1.Controls.Add(this.labelControl1);
            this.groupControl1.Location = new System.Drawing.Point(12, 12);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(759, 83);
            this.groupControl1.TabIndex = 2;
            this.groupControl1.Text = "Source regular expression";
            // 
            // ExpressionTextBox
            // 
            this.ExpressionTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ExpressionTextBox.Location = new System.Drawing.Point(93, 52);
            this.ExpressionTextBox.Name = "ExpressionTextBox";
            this.ExpressionTextBox.Properties.ReadOnly = true;
            this.ExpressionTextBox.Size = new System.Drawing.Size(661, 20);
            this.ExpressionTextBox.TabIndex = 3;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(5, 55);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(56, 13);
            this.labelControl2.TabIndex = 2;
            this.labelControl2.Text = "Expression:";
            // 
            // RegexpNameTextBox
            // 
            this.RegexpNameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.RegexpNameTextBox.Location = new System.Drawing.Point(93, 25);
            this.RegexpNameTextBox.Name = "RegexpNameTextBox";
            this.RegexpNameTextBox.Properties.MaxLength = 250;
            this.RegexpNameTextBox.Size = new System.Drawing.Size(661, 20);
            this.RegexpNameTextBox.TabIndex = 1;
            this.RegexpNameTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.RegexpNameTextBox_Validating);
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(5, 28);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(40, 13);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "Pattern:";
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainerControl1.Location = new System.Drawing.Point(12, 101);
            this.splitContainerControl1.Name = "splitContainerControl1";
            this.splitContainerControl1.Panel1.Controls.Add(this.ProjectGrid);
            this.splitContainerControl1.Panel1.Controls.Add(this.panelControl1);
            this.splitContainerControl1.Panel1.MinSize = 150;
            this.splitContainerControl1.Panel1.Text = "Panel1";
            this.splitContainerControl1.Panel2.Controls.Add(this.RegexpsGrid);
            this.splitContainerControl1.Panel2.MinSize = 150;
            this.splitContainerControl1.Panel2.Text = "Panel2";
            this.splitContainerControl1.Size = new System.Drawing.Size(759, 389);
            this.splitContainerControl1.SplitterPosition = 295;
            this.splitContainerControl1.TabIndex = 3;
            this.splitContainerControl1.Text = "ProjectSplitContainer";
            // 
            // ProjectGrid
            // 
            this.ProjectGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ProjectGrid.Location = new System.Drawing.Point(0, 25);
            this.ProjectGrid.MainView = this.ProjectGridView;
            this.ProjectGrid.Name = "ProjectGrid";
            this.ProjectGrid.Size = new System.Drawing.Size(295, 364);
            this.ProjectGrid.TabIndex = 0;
            this.ProjectGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.ProjectGridView});
            // 
            // ProjectGridView
            // 
            this.ProjectGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.ProjectNameColumn,
            this.ProjectDescriptionColumn});
            this.ProjectGridView.GridControl = this.ProjectGrid;
            this.ProjectGridView.Name = "ProjectGridView";
            this.ProjectGridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.ProjectGridView.OptionsBehavior.Editable = false;
            this.ProjectGridView.OptionsBehavior.ReadOnly = true;
            this.ProjectGridView.OptionsView.ShowAutoFilterRow = true;
            this.ProjectGridView.OptionsView.ShowGroupExpandCollapseButtons = false;
            this.ProjectGridView.OptionsView.ShowGroupPanel = false;
            this.ProjectGridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.ProjectGridView_CustomDrawCell);
            this.ProjectGridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.ProjectGridView_FocusedRowChanged);
            // 
            // ProjectNameColumn
            // 
            this.ProjectNameColumn.Caption = "Name";
            this.ProjectNameColumn.FieldName = "Name";
            this.ProjectNameColumn.Name = "ProjectNameColumn";
            this.ProjectNameColumn.Visible = true;
            this.ProjectNameColumn.VisibleIndex = 0;
            // 
            // ProjectDescriptionColumn
            // 
            this.ProjectDescriptionColumn.Caption = "Description";
            this.ProjectDescriptionColumn.FieldName = "Description";
            this.ProjectDescriptionColumn.Name = "ProjectDescriptionColumn";
            this.ProjectDescriptionColumn.Visible = true;
            this.ProjectDescriptionColumn.VisibleIndex = 1;
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.labelControl3);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(295, 25);
            this.panelControl1.TabIndex = 1;
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(6, 6);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(85, 13);
            this.labelControl3.TabIndex = 0;
            this.labelControl3.Text = "Available Projects";
            // 
            // RegexpsGrid
            // 
            this.RegexpsGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.RegexpsGrid.Location = new System.Drawing.Point(0, 0);
            this.RegexpsGrid.MainView = this.RegexpsGridView;
            this.RegexpsGrid.Name = "RegexpsGrid";
            this.RegexpsGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.RepositoryItemUsagesIndicator});
            this.RegexpsGrid.Size = new System.Drawing.Size(459, 389);
            this.RegexpsGrid.TabIndex = 2;
            this.RegexpsGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.RegexpsGridView});
            this.RegexpsGrid.MouseMove += new System.Windows.Forms.MouseEventHandler(this.RegexpsGrid_MouseMove);
            // 
            // RegexpsGridView
            // 
            this.RegexpsGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.RegExpColumn,
            this.UsagesColumn});
            this.RegexpsGridView.GridControl = this.RegexpsGrid;
            this.RegexpsGridView.Name = "RegexpsGridView";
            this.RegexpsGridView.OptionsView.ShowAutoFilterRow = true;
            this.RegexpsGridView.OptionsView.ShowGroupPanel = false;
            this.RegexpsGridView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.RegExpColumn, DevExpress.Data.ColumnSortOrder.Ascending)});
            // 
            // RegExpColumn
            // 
            this.RegExpColumn.Caption = "Pattern";
            this.RegExpColumn.FieldName = "Name";
            this.RegExpColumn.Name = "RegExpColumn";
            this.RegExpColumn.OptionsColumn.AllowFocus = false;
            this.RegExpColumn.Visible = true;
            this.RegExpColumn.VisibleIndex = 0;
            this.RegExpColumn.Width = 402;
            // 
            // UsagesColumn
            // 
            this.UsagesColumn.Caption = "Usages";
            this.UsagesColumn.ColumnEdit = this.RepositoryItemUsagesIndicator;
            this.UsagesColumn.FieldName = "IsChildRegexp";
            this.UsagesColumn.Name = "UsagesColumn";
            this.UsagesColumn.OptionsColumn.AllowEdit = false;
            this.UsagesColumn.OptionsColumn.ReadOnly = true;
            this.UsagesColumn.OptionsColumn.ShowInCustomizationForm = false;
            this.UsagesColumn.Width = 117;
            // 
            // RepositoryItemUsagesIndicator
            // 
            this.RepositoryItemUsagesIndicator.Appearance.Image = global::BrivoRia.Properties.Resources.alert_yellow;
            this.RepositoryItemUsagesIndicator.Appearance.Options.UseImage = true;
            this.RepositoryItemUsagesIndicator.AppearanceReadOnly.BackColor = System.Drawing.Color.White;
            this.RepositoryItemUsagesIndicator.AppearanceReadOnly.Image = global::BrivoRia.Properties.Resources.alert_yellow;
            this.RepositoryItemUsagesIndicator.AppearanceReadOnly.Options.UseBackColor = true;
            this.RepositoryItemUsagesIndicator.AppearanceReadOnly.Options.UseImage = true;
            this.RepositoryItemUsagesIndicator.AutoHeight = false;
            this.RepositoryItemUsagesIndicator.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, ((System.Drawing.Image)(resources.GetObject("RepositoryItemUsagesIndicator.Buttons"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "", null, null, true)});
            this.RepositoryItemUsagesIndicator.Name = "RepositoryItemUsagesIndicator";
            this.RepositoryItemUsagesIndicator.ReadOnly = true;
            this.RepositoryItemUsagesIndicator.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.Never;
            this.RepositoryItemUsagesIndicator.ShowMenu = false;
            this.RepositoryItemUsagesIndicator.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // CopyRegexpToAnotherProjectDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(783, 531);
            this.Controls.Add(this.splitContainerControl1);
            this.Controls.Add(this.groupControl1);
            this.HelpButton = true;
            this.MinimumSize = new System.Drawing.Size(206, 104);
            this.Name = "CopyRegexpToAnotherProjectDialog";
            this.Text = "Copy to another project";
            this.Load += new System.EventHandler(this.CopyRegexpToAnotherProject_Load);
            this.Shown += new System.EventHandler(this.CopyRegexpToAnotherProjectDialog_Shown);
            this.Controls.SetChildIndex(this.OkButton, 0);
            this.Controls.SetChildIndex(this.CancelButton, 0);
            this.Controls.SetChildIndex(this.groupControl1, 0);
            this.Controls.SetChildIndex(this.splitContainerControl1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ExpressionTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RegexpNameTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ProjectGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProjectGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RegexpsGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RegexpsGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RepositoryItemUsagesIndicator)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
