/*
 * Lists the project's visible patterns in a grid whose check marks come from
 * GridCheckMarksSelection. The caller sets SelectedPatternsId before showing the dialog. On Load
 * the grid is filled from the regexp service and each row whose Id is in that list is checked. On
 * OK the list is rebuilt from the checked rows only, so a given Id that matches no listed pattern
 * is dropped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BrivoRia.BusinessLayer.Services;
using BrivoRia.Core.Entities.Security;
using BrivoRia.Dialogs;
using BrivoRia.Storage.MsSqlStorage;
using BrivoRia.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace BrivoRia.RegularExpressions
{
    /// <summary>
    /// The patterns of the project, checked where chosen; SelectedPatternsId is the chosen set,
    /// given and returned.
    /// </summary>
    public class SelectPatternDialog : BaseDialog
    {
        private readonly GridControl PatternsGrid;
        private readonly GridView PatternsView;
        /// <summary>
        /// Holds the check state by row handle. Rows are addressed by handles 0 to RowCount - 1,
        /// both when checking them and when reading them back.
        /// </summary>
        private readonly GridCheckMarksSelection selection;

        public SelectPatternDialog()
        {
            SelectedPatternsId = new List<Guid>();
            PatternsGrid = new GridControl { Location = new System.Drawing.Point(12, 12), Size = new System.Drawing.Size(460, 330) };
            PatternsView = new GridView();
            PatternsView.Columns.AddRange(new[]
            {
                new GridColumn { Caption = "Pattern", FieldName = "Name", Visible = true, VisibleIndex = 1 },
                new GridColumn { Caption = "Category", FieldName = "CategoryName", Visible = true, VisibleIndex = 2 },
                new GridColumn { Caption = "Example", FieldName = "MatchExample", Visible = true, VisibleIndex = 3 }
            });
            // Only the data columns are locked; the view itself is left editable.
            foreach (GridColumn column in PatternsView.Columns)
            {
                column.OptionsColumn.AllowEdit = false;
            }
            PatternsView.GridControl = PatternsGrid;
            PatternsGrid.MainView = PatternsView;
            PatternsGrid.ViewCollection.Add(PatternsView);
            Controls.Add(PatternsGrid);
            selection = new GridCheckMarksSelection(PatternsView);
            ClientSize = new System.Drawing.Size(484, 387);
            OkButton.Location = new System.Drawing.Point(316, 352);
            CancelButton.Location = new System.Drawing.Point(397, 352);
            StartPosition = FormStartPosition.CenterParent;
            Text = "Select Patterns";
            Load += SelectPatternDialog_Load;
        }

        public List<Guid> SelectedPatternsId { get; set; }

        protected override bool ValidateUserInput()
        {
            // Each row handle is kept if it is checked and mapped to the Id of its Regexp. With
            // three rows and rows 0 and 2 checked, the result holds those two Ids.
            SelectedPatternsId = Enumerable.Range(0, PatternsView.RowCount)
                .Where(selection.IsRowSelected)
                .Select(rowHandle => ((Regexp)PatternsView.GetRow(rowHandle)).Id)
                .ToList();
            return true;
        }

        private void SelectPatternDialog_Load(object sender, EventArgs e)
        {
            using (var service = ServiceFactory.CreateRegexpService(true))
            {
                // Needs a current project. The grid holds only the patterns the service returns as
                // visible for it.
                PatternsGrid.DataSource = service.GetVisibleRegexpList(Session.Current.CurrentProject.Id);
            }
            for (int rowHandle = 0; rowHandle < PatternsView.RowCount; rowHandle++)
            {
                // Checks each row whose Id was given and unchecks all the others.
                selection.SelectRow(rowHandle, SelectedPatternsId.Contains(((Regexp)PatternsView.GetRow(rowHandle)).Id));
            }
        }
    }
}
