/*
 * Pairs a category filter with an output-columns view and keeps the columns view pointed at the
 * currently checked categories. Activated and ReloadData both refresh the filter before reading
 * its selection, then pass the ids and the current format to the columns view. Checking a category
 * or changing the columns raises AssignOutputUpdated, which allows the next step only when at
 * least one category is checked.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ProductMatch.Common.UI.Controls;

namespace BrivoRia.Output
{
    /// <summary>
    /// The Assign Output step: the categories to standardize on the left, the output columns of
    /// those categories on the right. Standardization reads the chosen categories from it.
    /// </summary>
    public class AssignOutputControl : BaseUserControl
    {
        private DefinitionFilterControl DefinitionFilterControl;
        private OutputColumnsControl OutputColumnsControl;
        private SplitContainer SplitContainer;

        /// <summary>
        /// Raised when the chosen categories or their columns change; the argument tells whether
        /// the next step can be taken.
        /// </summary>
        public event EventHandler<EnableNextButtonEventArgs> AssignOutputUpdated;

        public AssignOutputControl()
        {
            InitializeComponent();
            DefinitionFilterControl.ChekedDefinitionChanged += DefinitionFilterControl_ChekedDefinitionChanged;
            OutputColumnsControl.ColumnsChanged += (sender, e) => OnAssignOutputUpdated();
        }

        public List<Guid> GetSelectedDefinitionIds()
        {
            return DefinitionFilterControl.SelectedDefinitionIds;
        }

        public override void Activated()
        {
            // Registered on the shared controller storage before any data is loaded.
            DMController.Storage.AssignOutputControl = this;
            // Refreshed first, so the ids read next match the current data.
            DefinitionFilterControl.RefreshData();
            OutputColumnsControl.DefinitionsIds = GetSelectedDefinitionIds();
            OutputColumnsControl.CurrentFormatId = DMController.CurrentFormat.Id;
            // The first show activates the columns view, while ReloadData below reloads it
            // instead.
            OutputColumnsControl.Activated();
            OutputColumnsControl.BindData();
        }

        public override void ReloadData()
        {
            DefinitionFilterControl.RefreshData();
            OutputColumnsControl.DefinitionsIds = GetSelectedDefinitionIds();
            OutputColumnsControl.CurrentFormatId = DMController.CurrentFormat.Id;
            OutputColumnsControl.ReloadData();
            OutputColumnsControl.BindData();
        }

        private void DefinitionFilterControl_ChekedDefinitionChanged(object sender, EventArgs e)
        {
            OutputColumnsControl.DefinitionsIds = GetSelectedDefinitionIds();
            // Only the ids change here; the format id set on activation is kept.
            OutputColumnsControl.ReloadData();
            OnAssignOutputUpdated();
        }

        private void OnAssignOutputUpdated()
        {
            // With no category checked, the count is 0 and the argument is false, so the next step
            // is not allowed.
            AssignOutputUpdated?.Invoke(this, new EnableNextButtonEventArgs(GetSelectedDefinitionIds().Count > 0));
        }

        private void InitializeComponent()
        {
            SplitContainer = new SplitContainer();
            DefinitionFilterControl = new DefinitionFilterControl();
            OutputColumnsControl = new OutputColumnsControl();
            SplitContainer.SuspendLayout();
            SuspendLayout();
            DefinitionFilterControl.Dock = DockStyle.Fill;
            DefinitionFilterControl.Name = "DefinitionFilterControl";
            OutputColumnsControl.Dock = DockStyle.Fill;
            OutputColumnsControl.Name = "OutputColumnsControl";
            SplitContainer.Dock = DockStyle.Fill;
            SplitContainer.Name = "SplitContainer";
            SplitContainer.Panel1.Controls.Add(DefinitionFilterControl);
            SplitContainer.Panel2.Controls.Add(OutputColumnsControl);
            SplitContainer.SplitterDistance = 260;
            Controls.Add(SplitContainer);
            Name = "AssignOutputControl";
            Size = new System.Drawing.Size(641, 579);
            SplitContainer.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
