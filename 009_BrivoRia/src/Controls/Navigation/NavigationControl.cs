/*
 * Turns nine NavigationItem children into a single-choice step list. The chosen step is stored as
 * an integer and matched against each item's TabIndex. A click on an item runs
 * NavigationItem_Selected, which clears the other items and sets SelectedIndex. The SelectedIndex
 * setter updates the highlight and raises StepSelected. An integer lock counter makes nested
 * selection and highlight calls return early while one is already running.
 */
using BrivoRia.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace BrivoRia.Controls.Navigation
{
    public class NavigationControl : UserControl
    {
        #region Defines
        [Category("Navigation")]
        public event EventHandler<StepSelectedEventArgs> StepSelected;
        #endregion

        #region Construction
        public NavigationControl()
        {
            InitializeComponent();

            // The backing field already holds 0, so the setter returns early here: no highlight
            // and no StepSelected event. The first highlight is applied in the Load handler.
            SelectedIndex = 0;
        }
        #endregion

        #region Properties
        /// <summary>
        /// The value is compared with each item's TabIndex, not with its position in Controls. A
        /// value that no item has, such as 12, leaves every item unselected but still raises
        /// StepSelected.
        /// </summary>
        [Category("Navigation")]
        public int SelectedIndex
        {
            get { return m_selectedStep; }
            set
            {
                if (m_selectedStep == value) return;

                m_selectedStep = value;

                // This does nothing while a click is being handled, because the click handler
                // already holds the lock.
                HighlightSelectedItem();

                StepSelected?.Invoke(this, new StepSelectedEventArgs(value));
            }
        }
        #endregion

        #region Controls
        private List<NavigationItem> NavigationItems
        {
            // The list is rebuilt on every access and sorted by TabIndex, so index n is the item
            // whose TabIndex is n (0 to 8).
            get { return Controls.OfType<NavigationItem>().OrderBy(item => item.TabIndex).ToList(); }
        }
        #endregion

        #region Processing
        public void SetMenuItemAccessibility(int index, bool isEnabled)
        {
            // An index outside 0 to 8 throws from the List indexer. For example, index 3 reaches
            // the item with TabIndex 3 and Tag "4".
            NavigationItems[index].Enabled = isEnabled;
        }
        #endregion

        #region Events
        /// <summary>
        /// This is a counter rather than a flag, so nested LockUI/UnlockUI pairs stay balanced.
        /// </summary>
        private int m_uilockCount = 0;
        private int m_selectedStep;

        private void NavigationItem_Selected(object sender, EventArgs e)
        {
            // While the lock is held, further Selected events are ignored until this call unlocks
            // in finally.
            if (IsUiLocked) return;

            LockUI();
            try
            {
                var currentItem = (NavigationItem)sender;

                // Only the other items are cleared. This method never changes the clicked item's
                // own IsSelected.
                foreach (var item in Controls.OfType<NavigationItem>().Where(item => item != currentItem))
                {
                    item.IsSelected = false;
                }

                // Because the lock is held, HighlightSelectedItem returns at once here, while
                // StepSelected still fires with the item's TabIndex.
                SelectedIndex = currentItem.TabIndex;
            }
            finally
            {
                UnlockUI();
            }
        }

        private void NavigationControl_Load(object sender, EventArgs e)
        {
            DataSourceNavigationItem.Image = Resources.import;
            DataSourceNavigationItem.DisabledImage = Resources.import_gray;

            MasterDataNavigationItem.Image = Resources.configure_32_32;
            MasterDataNavigationItem.DisabledImage = Resources.configure_32_32_gray;

            HierarchyNavigationItem.Image = Resources.text_tree;
            HierarchyNavigationItem.DisabledImage = Resources.text_tree_gray;

            AssignOutputNavigationItem.Image = Resources.table;
            AssignOutputNavigationItem.DisabledImage = Resources.table_gray;

            StandardizationNavigationItem.Image = Resources.export;
            StandardizationNavigationItem.DisabledImage = Resources.export_gray;

            DataGovernanceNavigationItem.Image = Resources.GardeLioIcon;
            DataGovernanceNavigationItem.DisabledImage = Resources.text_tree_gray;

            MatchDefinitionNavigationItem.Image = Resources.configure_32_32;
            MatchDefinitionNavigationItem.DisabledImage = Resources.configure_32_32_gray;

            MatchDefinitionResultNavigationItem.Image = Resources.table;
            MatchDefinitionResultNavigationItem.DisabledImage = Resources.table_gray;

            FinalExportNavigationItem.Image = Resources.export;
            FinalExportNavigationItem.DisabledImage = Resources.export_gray;

            // This shows the initial step set in the constructor, which that constructor's setter
            // call skipped.
            HighlightSelectedItem();
        }
        #endregion

        #region UI Locking
        private bool IsUiLocked { get { return m_uilockCount > 0; } }
        private void LockUI() { m_uilockCount++; }
        private void UnlockUI() { m_uilockCount--; }
        #endregion

        #region Helpers

        private void HighlightSelectedItem()
        {
            if (IsUiLocked) return;

            LockUI();
            try
            {
                foreach (var item in Controls.OfType<NavigationItem>())
                {
                    // Exactly the items whose TabIndex equals SelectedIndex end up selected.
                    item.IsSelected = item.TabIndex == SelectedIndex;
                }
            }
            finally
            {
                UnlockUI();
            }
        }
        #endregion

        #region Disposing
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
        #endregion

        #region Generated code
        private IContainer components;

        #region Helper

        private NavigationItem DataSourceNavigationItem;
        private NavigationItem MasterDataNavigationItem;
        private NavigationItem HierarchyNavigationItem;
        private NavigationItem AssignOutputNavigationItem;
        private NavigationItem DataGovernanceNavigationItem;
        private NavigationItem StandardizationNavigationItem;
        private NavigationItem MatchDefinitionNavigationItem;
        private NavigationItem MatchDefinitionResultNavigationItem;
        private NavigationItem FinalExportNavigationItem;
        #endregion

        /// <summary>
        /// TabIndex is the step index, while Tag and the number in NavigationName are one higher.
        /// Items without Dock rely on their fixed Location.
        /// </summary>
        private void InitializeComponent()
        {
            this.DataGovernanceNavigationItem = new BrivoRia.Controls.Navigation.NavigationItem();
            this.FinalExportNavigationItem = new BrivoRia.Controls.Navigation.NavigationItem();
            this.MatchDefinitionResultNavigationItem = new BrivoRia.Controls.Navigation.NavigationItem();
            this.MatchDefinitionNavigationItem = new BrivoRia.Controls.Navigation.NavigationItem();
            this.StandardizationNavigationItem = new BrivoRia.Controls.Navigation.NavigationItem();
            this.AssignOutputNavigationItem = new BrivoRia.Controls.Navigation.NavigationItem();
            this.HierarchyNavigationItem = new BrivoRia.Controls.Navigation.NavigationItem();
            this.MasterDataNavigationItem = new BrivoRia.Controls.Navigation.NavigationItem();
            this.DataSourceNavigationItem = new BrivoRia.Controls.Navigation.NavigationItem();
            this.SuspendLayout();
            // 
            // DataGovernanceNavigationItem
            // 
            this.DataGovernanceNavigationItem.BackColor = System.Drawing.Color.DeepSkyBlue;
            this.DataGovernanceNavigationItem.Cursor = System.Windows.Forms.Cursors.Hand;
            this.DataGovernanceNavigationItem.DisabledImage = null;
            this.DataGovernanceNavigationItem.Dock = System.Windows.Forms.DockStyle.Top;
            this.DataGovernanceNavigationItem.Image = null;
            this.DataGovernanceNavigationItem.IsSelected = false;
            this.DataGovernanceNavigationItem.Location = new System.Drawing.Point(0, 219);
            this.DataGovernanceNavigationItem.Name = "DataGovernanceNavigationItem";
            this.DataGovernanceNavigationItem.NavigationDescription = "Shows data source analysis metrics";
            this.DataGovernanceNavigationItem.NavigationName = "4. Data Governance";
            this.DataGovernanceNavigationItem.Padding = new System.Windows.Forms.Padding(3);
            this.DataGovernanceNavigationItem.Size = new System.Drawing.Size(334, 74);
            this.DataGovernanceNavigationItem.TabIndex = 3;
            this.DataGovernanceNavigationItem.Tag = "4";
            this.DataGovernanceNavigationItem.Selected += new System.EventHandler(this.NavigationItem_Selected);
            // 
            // FinalExportNavigationItem
            // 
            this.FinalExportNavigationItem.BackColor = System.Drawing.Color.DeepSkyBlue;
            this.FinalExportNavigationItem.Cursor = System.Windows.Forms.Cursors.Hand;
            this.FinalExportNavigationItem.DisabledImage = null;
            this.FinalExportNavigationItem.Image = null;
            this.FinalExportNavigationItem.IsSelected = false;
            this.FinalExportNavigationItem.Location = new System.Drawing.Point(0, 584);
            this.FinalExportNavigationItem.Name = "FinalExportNavigationItem";
            this.FinalExportNavigationItem.NavigationDescription = "Final Export of Match Definition.";
            this.FinalExportNavigationItem.NavigationName = "9. Final Export";
            this.FinalExportNavigationItem.Padding = new System.Windows.Forms.Padding(3);
            this.FinalExportNavigationItem.Size = new System.Drawing.Size(314, 74);
            this.FinalExportNavigationItem.TabIndex = 8;
            this.FinalExportNavigationItem.Tag = "9";
            this.FinalExportNavigationItem.Selected += new System.EventHandler(this.NavigationItem_Selected);
            // 
            // MatchDefinitionResultNavigationItem
            // 
            this.MatchDefinitionResultNavigationItem.BackColor = System.Drawing.Color.DeepSkyBlue;
            this.MatchDefinitionResultNavigationItem.Cursor = System.Windows.Forms.Cursors.Hand;
            this.MatchDefinitionResultNavigationItem.DisabledImage = null;
            this.MatchDefinitionResultNavigationItem.Image = null;
            this.MatchDefinitionResultNavigationItem.IsSelected = false;
            this.MatchDefinitionResultNavigationItem.Location = new System.Drawing.Point(0, 515);
            this.MatchDefinitionResultNavigationItem.Name = "MatchDefinitionResultNavigationItem";
            this.MatchDefinitionResultNavigationItem.NavigationDescription = "Result of Match Definition.";
            this.MatchDefinitionResultNavigationItem.NavigationName = "8. Result";
            this.MatchDefinitionResultNavigationItem.Padding = new System.Windows.Forms.Padding(3);
            this.MatchDefinitionResultNavigationItem.Size = new System.Drawing.Size(314, 63);
            this.MatchDefinitionResultNavigationItem.TabIndex = 7;
            this.MatchDefinitionResultNavigationItem.Tag = "8";
            this.MatchDefinitionResultNavigationItem.Selected += new System.EventHandler(this.NavigationItem_Selected);
            // 
            // MatchDefinitionNavigationItem
            // 
            this.MatchDefinitionNavigationItem.BackColor = System.Drawing.Color.DeepSkyBlue;
            this.MatchDefinitionNavigationItem.Cursor = System.Windows.Forms.Cursors.Hand;
            this.MatchDefinitionNavigationItem.DisabledImage = null;
            this.MatchDefinitionNavigationItem.Image = null;
            this.MatchDefinitionNavigationItem.IsSelected = false;
            this.MatchDefinitionNavigationItem.Location = new System.Drawing.Point(0, 446);
            this.MatchDefinitionNavigationItem.Name = "MatchDefinitionNavigationItem";
            this.MatchDefinitionNavigationItem.NavigationDescription = "Match Definition.";
            this.MatchDefinitionNavigationItem.NavigationName = "7. Match Definition";
            this.MatchDefinitionNavigationItem.Padding = new System.Windows.Forms.Padding(3);
            this.MatchDefinitionNavigationItem.Size = new System.Drawing.Size(314, 63);
            this.MatchDefinitionNavigationItem.TabIndex = 6;
            this.MatchDefinitionNavigationItem.Tag = "7";
            this.MatchDefinitionNavigationItem.Selected += new System.EventHandler(this.NavigationItem_Selected);
            // 
            // StandardizationNavigationItem
            // 
            this.StandardizationNavigationItem.BackColor = System.Drawing.Color.DeepSkyBlue;
            this.StandardizationNavigationItem.Cursor = System.Windows.Forms.Cursors.Hand;
            this.StandardizationNavigationItem.DisabledImage = null;
            this.StandardizationNavigationItem.Image = null;
            this.StandardizationNavigationItem.IsSelected = false;
            this.StandardizationNavigationItem.Location = new System.Drawing.Point(0, 367);
            this.StandardizationNavigationItem.Name = "StandardizationNavigationItem";
            this.StandardizationNavigationItem.NavigationDescription = "Save results to external storage.";
            this.StandardizationNavigationItem.NavigationName = "6. Standardization";
            this.StandardizationNavigationItem.Padding = new System.Windows.Forms.Padding(3);
            this.StandardizationNavigationItem.Size = new System.Drawing.Size(324, 73);
            this.StandardizationNavigationItem.TabIndex = 5;
            this.StandardizationNavigationItem.Tag = "6";
            this.StandardizationNavigationItem.Selected += new System.EventHandler(this.NavigationItem_Selected);
            // 
            // AssignOutputNavigationItem
            // 
            this.AssignOutputNavigationItem.BackColor = System.Drawing.Color.DeepSkyBlue;
            this.AssignOutputNavigationItem.Cursor = System.Windows.Forms.Cursors.Hand;
            this.AssignOutputNavigationItem.DisabledImage = null;
            this.AssignOutputNavigationItem.Dock = System.Windows.Forms.DockStyle.Top;
            this.AssignOutputNavigationItem.Image = null;
            this.AssignOutputNavigationItem.IsSelected = false;
            this.AssignOutputNavigationItem.Location = new System.Drawing.Point(0, 293);
            this.AssignOutputNavigationItem.Name = "AssignOutputNavigationItem";
            this.AssignOutputNavigationItem.NavigationDescription = "Customize output columns and rules.";
            this.AssignOutputNavigationItem.NavigationName = "5. Assign Output";
            this.AssignOutputNavigationItem.Padding = new System.Windows.Forms.Padding(3);
            this.AssignOutputNavigationItem.Size = new System.Drawing.Size(334, 74);
            this.AssignOutputNavigationItem.TabIndex = 4;
            this.AssignOutputNavigationItem.Tag = "5";
            this.AssignOutputNavigationItem.Selected += new System.EventHandler(this.NavigationItem_Selected);
            // 
            // HierarchyNavigationItem
            // 
            this.HierarchyNavigationItem.BackColor = System.Drawing.Color.DeepSkyBlue;
            this.HierarchyNavigationItem.Cursor = System.Windows.Forms.Cursors.Hand;
            this.HierarchyNavigationItem.DisabledImage = null;
            this.HierarchyNavigationItem.Dock = System.Windows.Forms.DockStyle.Top;
            this.HierarchyNavigationItem.Image = null;
            this.HierarchyNavigationItem.IsSelected = false;
            this.HierarchyNavigationItem.Location = new System.Drawing.Point(0, 152);
            this.HierarchyNavigationItem.Name = "HierarchyNavigationItem";
            this.HierarchyNavigationItem.NavigationDescription = "Specify categorization settings.";
            this.HierarchyNavigationItem.NavigationName = "3. Categorization";
            this.HierarchyNavigationItem.Padding = new System.Windows.Forms.Padding(3);
            this.HierarchyNavigationItem.Size = new System.Drawing.Size(334, 67);
            this.HierarchyNavigationItem.TabIndex = 2;
            this.HierarchyNavigationItem.Tag = "3";
            this.HierarchyNavigationItem.Selected += new System.EventHandler(this.NavigationItem_Selected);
            // 
            // MasterDataNavigationItem
            // 
            this.MasterDataNavigationItem.BackColor = System.Drawing.Color.DeepSkyBlue;
            this.MasterDataNavigationItem.Cursor = System.Windows.Forms.Cursors.Hand;
            this.MasterDataNavigationItem.DisabledImage = null;
            this.MasterDataNavigationItem.Dock = System.Windows.Forms.DockStyle.Top;
            this.MasterDataNavigationItem.Image = null;
            this.MasterDataNavigationItem.IsSelected = false;
            this.MasterDataNavigationItem.Location = new System.Drawing.Point(0, 68);
            this.MasterDataNavigationItem.Name = "MasterDataNavigationItem";
            this.MasterDataNavigationItem.NavigationDescription = "Create a hierarchy tree from Master Data or customize it manually.";
            this.MasterDataNavigationItem.NavigationName = "2. Master Data";
            this.MasterDataNavigationItem.Padding = new System.Windows.Forms.Padding(3);
            this.MasterDataNavigationItem.Size = new System.Drawing.Size(334, 84);
            this.MasterDataNavigationItem.TabIndex = 1;
            this.MasterDataNavigationItem.Tag = "2";
            this.MasterDataNavigationItem.Selected += new System.EventHandler(this.NavigationItem_Selected);
            // 
            // DataSourceNavigationItem
            // 
            this.DataSourceNavigationItem.BackColor = System.Drawing.Color.DeepSkyBlue;
            this.DataSourceNavigationItem.Cursor = System.Windows.Forms.Cursors.Hand;
            this.DataSourceNavigationItem.DisabledImage = null;
            this.DataSourceNavigationItem.Dock = System.Windows.Forms.DockStyle.Top;
            this.DataSourceNavigationItem.Image = null;
            this.DataSourceNavigationItem.IsSelected = false;
            this.DataSourceNavigationItem.Location = new System.Drawing.Point(0, 0);
            this.DataSourceNavigationItem.Name = "DataSourceNavigationItem";
            this.DataSourceNavigationItem.NavigationDescription = "Select Data Sources or add new.";
            this.DataSourceNavigationItem.NavigationName = "1. Data Sources";
            this.DataSourceNavigationItem.Padding = new System.Windows.Forms.Padding(3);
            this.DataSourceNavigationItem.Size = new System.Drawing.Size(334, 68);
            this.DataSourceNavigationItem.TabIndex = 0;
            this.DataSourceNavigationItem.Tag = "1";
            this.DataSourceNavigationItem.Selected += new System.EventHandler(this.NavigationItem_Selected);
            // 
            // NavigationControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.DeepSkyBlue;
            this.Controls.Add(this.DataGovernanceNavigationItem);
            this.Controls.Add(this.FinalExportNavigationItem);
            this.Controls.Add(this.MatchDefinitionResultNavigationItem);
            this.Controls.Add(this.MatchDefinitionNavigationItem);
            this.Controls.Add(this.StandardizationNavigationItem);
            this.Controls.Add(this.AssignOutputNavigationItem);
            this.Controls.Add(this.HierarchyNavigationItem);
            this.Controls.Add(this.MasterDataNavigationItem);
            this.Controls.Add(this.DataSourceNavigationItem);
            this.Name = "NavigationControl";
            this.Size = new System.Drawing.Size(334, 658);
            this.Load += new System.EventHandler(this.NavigationControl_Load);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
