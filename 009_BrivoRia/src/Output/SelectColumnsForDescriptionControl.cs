/*
 * Shows two grids built the same way, one for the description columns and one for the item
 * category columns. Each grid has a Use check, the read-only column name and an order value. The
 * lists passed to the two properties become the grids' data sources, so edits in the grids change
 * those same list objects, and the getters return them.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using BrivoRia.Core.Entities.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace BrivoRia.Output
{
    /// <summary>
    /// Which output columns make up the description and the item category, and in which order.
    /// The grids edit the given lists in place.
    /// </summary>
    public class SelectColumnsForDescriptionControl : XtraUserControl
    {
        private List<OutputColumnForDescription> outputColumnsForDescription;
        private List<OutputColumnForDescription> itemCategoryColumns;
        private GridControl DescriptionGrid;
        private GridView DescriptionView;
        private GridControl ItemCategoryGrid;
        private GridView ItemCategoryView;

        public SelectColumnsForDescriptionControl()
        {
            DescriptionGrid = CreateGrid("Columns for description", out DescriptionView);
            ItemCategoryGrid = CreateGrid("Columns for item category", out ItemCategoryView);
            // CreateGrid puts each grid inside a group, so the group is reached back through
            // Parent.
            var description = (GroupControl)DescriptionGrid.Parent;
            var itemCategory = (GroupControl)ItemCategoryGrid.Parent;
            // Placed, not docked: the dialog sizes this control to its preferred size (AutoSize,
            // GrowAndShrink), and only placed children give it one.
            description.Bounds = new System.Drawing.Rectangle(0, 0, 506, 182);
            // Starts 3 pixels below the first group, which ends at 182, and 185 plus 140 gives
            // 325, the control's height.
            itemCategory.Bounds = new System.Drawing.Rectangle(0, 185, 506, 140);
            Controls.Add(description);
            Controls.Add(itemCategory);
            Size = new System.Drawing.Size(506, 325);
        }

        public List<OutputColumnForDescription> OutputColumnsForDescription
        {
            get { return outputColumnsForDescription; }
            set
            {
                outputColumnsForDescription = value;
                // Bound directly, so the caller's list is edited in place; setting null clears the
                // grid.
                DescriptionGrid.DataSource = value;
            }
        }

        public List<OutputColumnForDescription> ItemCategoryColumns
        {
            get { return itemCategoryColumns; }
            set
            {
                itemCategoryColumns = value;
                // Same as above: the caller's list is bound and edited in place.
                ItemCategoryGrid.DataSource = value;
            }
        }

        private static GridControl CreateGrid(string caption, out GridView view)
        {
            var group = new GroupControl { Text = caption };
            var grid = new GridControl { Dock = DockStyle.Fill };
            view = new GridView();
            // Both grids use these same field names, so the item category list is also shown
            // through UseInDescription and OrderInDescription.
            view.Columns.AddRange(new[]
            {
                new GridColumn { Caption = "Use", FieldName = "UseInDescription", Visible = true, VisibleIndex = 0, Width = 40 },
                new GridColumn { Caption = "Column", FieldName = "OutputColumnName", Visible = true, VisibleIndex = 1 },
                new GridColumn { Caption = "Order", FieldName = "OrderInDescription", Visible = true, VisibleIndex = 2, Width = 60 }
            });
            // The name cannot be edited; only Use and Order can.
            view.Columns["OutputColumnName"].OptionsColumn.AllowEdit = false;
            // The view is linked to the grid, made its main view and registered with it, so it is
            // the view the grid shows.
            view.GridControl = grid;
            grid.MainView = view;
            grid.ViewCollection.Add(view);
            group.Controls.Add(grid);
            return grid;
        }
    }
}
