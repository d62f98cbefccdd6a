/*
 * A caption bar that lets the user pick data sets and categories for statistics, or choose to use
 * all of either through two check boxes. The constructor checks both boxes and turns on check
 * boxes in the category selector before it subscribes its handlers, so those starting values raise
 * no events. A check box change enables or disables the matching selector, reloads the lists and
 * then re-raises the change. Selector changes are passed on as they come, and callers read the
 * choices through the four read-only properties.
 */
namespace BrivoRia.Statistic
{
    using BrivoRia.Core.Entities.Security;
    using BrivoRia.Hierarchy.Definitions;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public class StatisticWindowCaption : UserControl
    {
        private IContainer components;
        private SelectDataSetForStatisticControl SelectDataSourceControl;
        private DevExpress.XtraEditors.CheckEdit CheckEditUseAllDefinitions;
        private ShowAttributeHierarhy SelectDefinitionsControl;
        private DevExpress.XtraEditors.CheckEdit CheckEditUseAllDataSets;
        private DevExpress.XtraLayout.LayoutControl panelControl1ConvertedLayout;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.Converter.LayoutConverter layoutConverter1;

        /// <summary>
        /// These four events re-raise changes from the inner controls, so a parent only subscribes
        /// here.
        /// </summary>
        public event EventHandler DataSourceSelectionChanged;

        public event EventHandler DefinitionsSelectionChanged;

        public event EventHandler UseAllDataSetsSelectionChanged;

        public event EventHandler UseAllDefinitionsSelectionChanged;

        public StatisticWindowCaption()
        {
            this.InitializeComponent();
            this.CheckEditUseAllDefinitions.Checked = true;
            this.CheckEditUseAllDataSets.Checked = true;
            // This overrides the false value that InitializeComponent assigns just before.
            this.SelectDefinitionsControl.ShowCheckBoxes = true;
            // The handlers are attached only after the defaults above are set, so those
            // assignments reach no subscriber.
            this.SelectDataSourceControl.SelectionChanged += new EventHandler(this.SelectDataSourceControl_SelectionChanged);
            this.SelectDefinitionsControl.SelectionChanged += new EventHandler(this.SelectDefinitionsControl_SelectionChanged);
            this.CheckEditUseAllDataSets.CheckedChanged += new EventHandler(this.CheckEditUseAllDataSets_CheckedChanged);
            this.CheckEditUseAllDefinitions.CheckedChanged += new EventHandler(this.CheckEditUseAllDefinitions_CheckedChanged);
        }

        /// <summary>
        /// Availability and the lists are refreshed before subscribers are told, so a handler
        /// reading the properties sees the new state. The sender passed on is the check box itself.
        /// </summary>
        private void CheckEditUseAllDataSets_CheckedChanged(object sender, EventArgs e)
        {
            this.UpdateSelectorControlsAvailability();
            if (this.UseAllDataSetsSelectionChanged != null)
            {
                this.UseAllDataSetsSelectionChanged(sender, e);
            }
        }

        private void CheckEditUseAllDefinitions_CheckedChanged(object sender, EventArgs e)
        {
            this.UpdateSelectorControlsAvailability();
            if (this.UseAllDefinitionsSelectionChanged != null)
            {
                this.UseAllDefinitionsSelectionChanged(sender, e);
            }
        }

        /// <summary>
        /// The components container owns the layout converter created in InitializeComponent.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.SelectDataSourceControl = new SelectDataSetForStatisticControl();
            this.CheckEditUseAllDefinitions = new DevExpress.XtraEditors.CheckEdit();
            this.panelControl1ConvertedLayout = new DevExpress.XtraLayout.LayoutControl();
            this.SelectDefinitionsControl = new ShowAttributeHierarhy();
            this.CheckEditUseAllDataSets = new DevExpress.XtraEditors.CheckEdit();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutConverter1 = new DevExpress.XtraLayout.Converter.LayoutConverter(this.components);
            this.CheckEditUseAllDefinitions.Properties.BeginInit();
            this.panelControl1ConvertedLayout.BeginInit();
            this.panelControl1ConvertedLayout.SuspendLayout();
            this.CheckEditUseAllDataSets.Properties.BeginInit();
            this.layoutControlGroup1.BeginInit();
            this.layoutControlItem1.BeginInit();
            this.layoutControlItem2.BeginInit();
            this.layoutControlItem3.BeginInit();
            this.layoutControlItem4.BeginInit();
            this.emptySpaceItem1.BeginInit();
            base.SuspendLayout();
            this.SelectDataSourceControl.Location = new Point(0x47, 2);
            this.SelectDataSourceControl.Name = "SelectDataSourceControl";
            this.SelectDataSourceControl.Padding = new Padding(0, 3, 0, 0);
            this.SelectDataSourceControl.Size = new Size(0x63, 0x1a);
            this.SelectDataSourceControl.TabIndex = 2;
            this.CheckEditUseAllDefinitions.Location = new Point(0x1d3, 5);
            this.CheckEditUseAllDefinitions.Name = "CheckEditUseAllDefinitions";
            this.CheckEditUseAllDefinitions.Properties.Caption = "Use All Catagories";
            this.CheckEditUseAllDefinitions.Size = new Size(0x72, 0x13);
            this.CheckEditUseAllDefinitions.StyleController = this.panelControl1ConvertedLayout;
            this.CheckEditUseAllDefinitions.TabIndex = 15;
            this.panelControl1ConvertedLayout.Controls.Add(this.SelectDataSourceControl);
            this.panelControl1ConvertedLayout.Controls.Add(this.CheckEditUseAllDefinitions);
            this.panelControl1ConvertedLayout.Controls.Add(this.SelectDefinitionsControl);
            this.panelControl1ConvertedLayout.Controls.Add(this.CheckEditUseAllDataSets);
            this.panelControl1ConvertedLayout.Location = new Point(0, 0);
            this.panelControl1ConvertedLayout.Name = "panelControl1ConvertedLayout";
            this.panelControl1ConvertedLayout.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle?(new Rectangle(0x30f, 0x13c, 0x1a3, 0x1c5));
            this.panelControl1ConvertedLayout.Root = this.layoutControlGroup1;
            this.panelControl1ConvertedLayout.Size = new Size(0x2b7, 0x21);
            this.panelControl1ConvertedLayout.TabIndex = 9;
            this.SelectDefinitionsControl.CurrentId = new Guid("00000000-0000-0000-0000-000000000000");
            this.SelectDefinitionsControl.IsDefinitionOnly = false;
            this.SelectDefinitionsControl.IsMustBeValue = false;
            this.SelectDefinitionsControl.IsSelectAttribute = false;
            this.SelectDefinitionsControl.Location = new Point(0x14d, 2);
            this.SelectDefinitionsControl.Name = "SelectDefinitionsControl";
            this.SelectDefinitionsControl.Padding = new Padding(0, 3, 0, 0);
            this.SelectDefinitionsControl.SelectItemId = new Guid("00000000-0000-0000-0000-000000000000");
            this.SelectDefinitionsControl.ShowCheckBoxes = false;
            this.SelectDefinitionsControl.Size = new Size(130, 0x1a);
            this.SelectDefinitionsControl.TabIndex = 1;
            this.CheckEditUseAllDataSets.Location = new Point(0xae, 5);
            this.CheckEditUseAllDataSets.Name = "CheckEditUseAllDataSets";
            this.CheckEditUseAllDataSets.Properties.Caption = "Use All Datasets";
            this.CheckEditUseAllDataSets.Size = new Size(100, 0x13);
            this.CheckEditUseAllDataSets.StyleController = this.panelControl1ConvertedLayout;
            this.CheckEditUseAllDataSets.TabIndex = 14;
            this.layoutControlGroup1.CustomizationFormText = "Root";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { this.layoutControlItem1, this.layoutControlItem2, this.layoutControlItem3, this.layoutControlItem4, this.emptySpaceItem1 });
            this.layoutControlGroup1.Location = new Point(0, 0);
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Size = new Size(0x2b7, 0x21);
            this.layoutControlGroup1.Text = "Root";
            this.layoutControlGroup1.TextVisible = false;
            this.layoutControlItem1.Control = this.SelectDataSourceControl;
            this.layoutControlItem1.CustomizationFormText = "Data Sources";
            this.layoutControlItem1.Location = new Point(0, 0);
            this.layoutControlItem1.MaxSize = new Size(0, 30);
            this.layoutControlItem1.MinSize = new Size(0xac, 30);
            this.layoutControlItem1.Name = "SelectDataSetForStatisticControlitem";
            this.layoutControlItem1.Size = new Size(0xac, 0x21);
            this.layoutControlItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem1.Text = "Data Sources";
            this.layoutControlItem1.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItem1.TextSize = new Size(0x40, 13);
            this.layoutControlItem1.TextToControlDistance = 5;
            this.layoutControlItem2.Control = this.CheckEditUseAllDefinitions;
            this.layoutControlItem2.CustomizationFormText = "CheckEditUseAllDefinitionsitem";
            this.layoutControlItem2.Location = new Point(0x1d1, 0);
            this.layoutControlItem2.MaxSize = new Size(0x76, 30);
            this.layoutControlItem2.MinSize = new Size(0x76, 30);
            this.layoutControlItem2.Name = "CheckEditUseAllDefinitionsitem";
            this.layoutControlItem2.Size = new Size(0x76, 0x21);
            this.layoutControlItem2.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem2.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 3, 0);
            this.layoutControlItem2.Text = "CheckEditUseAllDefinitionsitem";
            this.layoutControlItem2.TextSize = new Size(0, 0);
            this.layoutControlItem2.TextToControlDistance = 0;
            this.layoutControlItem2.TextVisible = false;
            this.layoutControlItem3.Control = this.SelectDefinitionsControl;
            this.layoutControlItem3.CustomizationFormText = "Categories";
            this.layoutControlItem3.Location = new Point(0x114, 0);
            this.layoutControlItem3.MaxSize = new Size(0, 30);
            this.layoutControlItem3.MinSize = new Size(0x7a, 30);
            this.layoutControlItem3.Name = "ShowAttributeHierarhyitem";
            this.layoutControlItem3.Size = new Size(0xbd, 0x21);
            this.layoutControlItem3.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem3.Text = "Categories";
            this.layoutControlItem3.TextSize = new Size(0x34, 13);
            this.layoutControlItem4.Control = this.CheckEditUseAllDataSets;
            this.layoutControlItem4.ControlAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.layoutControlItem4.CustomizationFormText = "CheckEditUseAllDataSetsitem";
            this.layoutControlItem4.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.layoutControlItem4.Location = new Point(0xac, 0);
            this.layoutControlItem4.MaxSize = new Size(0x68, 30);
            this.layoutControlItem4.MinSize = new Size(0x68, 30);
            this.layoutControlItem4.Name = "CheckEditUseAllDataSetsitem";
            this.layoutControlItem4.Size = new Size(0x68, 0x21);
            this.layoutControlItem4.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem4.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 3, 0);
            this.layoutControlItem4.Text = "CheckEditUseAllDataSetsitem";
            this.layoutControlItem4.TextSize = new Size(0, 0);
            this.layoutControlItem4.TextToControlDistance = 0;
            this.layoutControlItem4.TextVisible = false;
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new Point(0x245, 0);
            this.emptySpaceItem1.MaxSize = new Size(0, 30);
            this.emptySpaceItem1.MinSize = new Size(10, 30);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new Size(0x70, 0x21);
            this.emptySpaceItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem1.Text = "emptySpaceItem1";
            this.emptySpaceItem1.TextSize = new Size(0, 0);
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.panelControl1ConvertedLayout);
            base.Name = "StatisticWindowCaption";
            base.Size = new Size(0x2b7, 0x21);
            this.CheckEditUseAllDefinitions.Properties.EndInit();
            this.panelControl1ConvertedLayout.EndInit();
            this.panelControl1ConvertedLayout.ResumeLayout(false);
            this.CheckEditUseAllDataSets.Properties.EndInit();
            this.layoutControlGroup1.EndInit();
            this.layoutControlItem1.EndInit();
            this.layoutControlItem2.EndInit();
            this.layoutControlItem3.EndInit();
            this.layoutControlItem4.EndInit();
            this.emptySpaceItem1.EndInit();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Until this method or a check box change runs, both selectors stay enabled even though
        /// both boxes start checked.
        /// </summary>
        public void ParentControl_Load(object sender, EventArgs e)
        {
            this.UpdateSelectorControlsAvailability();
        }

        /// <summary>
        /// Does nothing while there is no current project. When called off the UI thread, the work
        /// is marshalled through the synchronous Invoke. The category list is reloaded and its
        /// first element selected only while "use all categories" is unchecked.
        /// </summary>
        public void RefreshSourcesList()
        {
            if (Session.Current.CurrentProject != null)
            {
                if (base.InvokeRequired)
                {
                    base.Invoke(new MethodInvoker(() => {
                        this.SelectDataSourceControl.ReloadData();
                        if (!this.CheckEditUseAllDefinitions.Checked)
                        {
                            this.SelectDefinitionsControl.ReloadData();
                            this.SelectDefinitionsControl.SelectFirstElement();
                        }
                    }));
                }
                else
                {
                    this.SelectDataSourceControl.ReloadData();
                    if (!this.CheckEditUseAllDefinitions.Checked)
                    {
                        this.SelectDefinitionsControl.ReloadData();
                        this.SelectDefinitionsControl.SelectFirstElement();
                    }
                }
            }
        }

        /// <summary>
        /// The inner selector, not this control, is passed on as the sender.
        /// </summary>
        private void SelectDataSourceControl_SelectionChanged(object sender, EventArgs e)
        {
            if (this.DataSourceSelectionChanged != null)
            {
                this.DataSourceSelectionChanged(sender, e);
            }
        }

        private void SelectDefinitionsControl_SelectionChanged(object sender, EventArgs e)
        {
            if (this.DefinitionsSelectionChanged != null)
            {
                this.DefinitionsSelectionChanged(sender, e);
            }
        }

        /// <summary>
        /// A selector is disabled while its "use all" box is checked. Every call also reloads the
        /// data-set list through RefreshSourcesList.
        /// </summary>
        private void UpdateSelectorControlsAvailability()
        {
            this.SelectDataSourceControl.Enabled = !this.CheckEditUseAllDataSets.Checked;
            this.SelectDefinitionsControl.Enabled = !this.CheckEditUseAllDefinitions.Checked;
            this.RefreshSourcesList();
        }

        /// <summary>
        /// Returns the selector's checked categories whatever the "use all" box says. That flag is
        /// read separately through UseAllDefinitionsChecked.
        /// </summary>
        public List<Guid> CheckedDefinitions
        {
            get
            {
                return this.SelectDefinitionsControl.CheckedDefinitions;
            }
        }

        /// <summary>
        /// Like CheckedDefinitions, this ignores the "use all" box, which is read through
        /// UseAllDataSetsChecked.
        /// </summary>
        public List<Guid> SelectedDataSets
        {
            get
            {
                return this.SelectDataSourceControl.SelectedDataSets;
            }
        }

        public bool UseAllDataSetsChecked
        {
            get
            {
                return this.CheckEditUseAllDataSets.Checked;
            }
        }

        public bool UseAllDefinitionsChecked
        {
            get
            {
                return this.CheckEditUseAllDefinitions.Checked;
            }
        }
    }
}
