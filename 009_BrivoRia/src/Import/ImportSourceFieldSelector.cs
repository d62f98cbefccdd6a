/*
 * Shows a source's field roles in ColumnSelectorControl above a read-only preview grid of its
 * rows. Assigning Source pushes its name, fields and master or to-match kind into the selector and
 * rebinds the preview. OK is accepted only when the selector reports itself valid after the open
 * cell is committed.
 */
using System.Windows.Forms;
using BrivoRia.Core.DataStorage;
using BrivoRia.Dialogs;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace BrivoRia.Import
{
    /// <summary>
    /// The fields of a source being imported with the role of each (category, required or scoring
    /// attribute, text to match, ...), above a preview of its rows. The roles are edited in
    /// Source.Fields.
    /// </summary>
    public class ImportSourceFieldSelector : BaseDialog
    {
        private DataSource source;
        private readonly ColumnSelectorControl ColumnSelector;
        private readonly GridControl PreviewGrid;
        private readonly GridView PreviewView;

        public ImportSourceFieldSelector()
        {
            ColumnSelector = new ColumnSelectorControl { Dock = DockStyle.Top, Height = 260, Name = "ColumnSelector" };
            PreviewGrid = new GridControl { Dock = DockStyle.Fill, Name = "PreviewGrid" };
            PreviewView = new GridView();
            PreviewView.OptionsBehavior.Editable = false;
            PreviewView.GridControl = PreviewGrid;
            PreviewGrid.MainView = PreviewView;
            PreviewGrid.ViewCollection.Add(PreviewView);
            var content = new Panel { Dock = DockStyle.Fill, Padding = new Padding(0, 0, 0, 40) };
            content.Controls.Add(PreviewGrid);
            // Added after the grid, so the top-docked selector is docked first and the fill-docked
            // grid takes the rest of the panel.
            content.Controls.Add(ColumnSelector);
            Controls.Add(content);
            Controls.SetChildIndex(content, Controls.Count - 1);
            ClientSize = new System.Drawing.Size(785, 555);
            OkButton.Location = new System.Drawing.Point(620, 520);
            CancelButton.Location = new System.Drawing.Point(700, 520);
            StartPosition = FormStartPosition.CenterParent;
            Text = "Select Fields";
        }

        public DataSource Source
        {
            get { return source; }
            set
            {
                source = value;
                ColumnSelector.SourceName = value == null ? null : value.TableName;
                // A non-null source is either master or to-match, never both; null clears both
                // flags.
                ColumnSelector.IsMasterSource = value != null && value.IsMaster;
                ColumnSelector.IsToMatchSource = value != null && !value.IsMaster;
                ColumnSelector.DataSource = value == null ? null : value.Fields;
                // Old columns are cleared and PopulateColumns builds columns from the new data, so
                // the preview follows whichever source was assigned last.
                PreviewView.Columns.Clear();
                PreviewGrid.DataSource = value == null ? null : value.Data;
                PreviewView.PopulateColumns();
            }
        }

        protected override bool ValidateUserInput()
        {
            // Commits the cell being edited so IsValid sees its value.
            ColumnSelector.CloseEditor();
            return ColumnSelector.IsValid;
        }
    }
}
