/*
 * A read-only form listing the item name and data of each record in rawElements. The list is bound
 * at Load, so a caller sets rawElements after constructing the form and before showing it; a later
 * reassignment does not reach the grid.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using BrivoRia.Core.Entities.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace BrivoRia.Dictionaries
{
    /// <summary>
    /// The records a dictionary element occurs in.
    /// </summary>
    public class ShowNumberExpressionRaw : XtraForm
    {
        public List<RawData> rawElements;

        public ShowNumberExpressionRaw()
        {
            var grid = new GridControl { Dock = DockStyle.Fill };
            var view = new GridView();
            view.Columns.AddRange(new[]
            {
                new GridColumn { Caption = "Item", FieldName = "ItemName", Visible = true, VisibleIndex = 0, Width = 120 },
                new GridColumn { Caption = "Data", FieldName = "Data", Visible = true, VisibleIndex = 1, Width = 480 }
            });
            // Makes every column read-only, since the form only displays records.
            view.OptionsBehavior.Editable = false;
            view.GridControl = grid;
            grid.MainView = view;
            grid.ViewCollection.Add(view);
            Controls.Add(grid);
            ClientSize = new System.Drawing.Size(640, 400);
            StartPosition = FormStartPosition.CenterParent;
            Text = "Records";
            Load += (sender, e) => grid.DataSource = rawElements;
        }
    }
}
