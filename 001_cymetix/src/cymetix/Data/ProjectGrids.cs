/*
 * Builds one DevExpress grid view for each GridNames member and keeps them reachable by that
 * member. The constructor creates each GridControl with its filtered-export view, registers each
 * view with the shared GridFiltersStorage, and parents each grid to a hidden Form so the controls
 * have a container. Dispose tears down the form, the views and the storage entries together.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using cymetix.XtraCopmonents;
using DevExpress.XtraGrid.Views.Grid;

namespace cymetix.Data
{
    using System;

    public class ProjectGrids : IDisposable
    {

        List<GridViewFilteredExport> gridViews = new List<GridViewFilteredExport>();
        GridFiltersStorage gridFiltersStorage;
        Form invisibleForm;
        
        public ProjectGrids(GridFiltersStorage gridFiltersStorage)
        {
            this.gridFiltersStorage = gridFiltersStorage;
            this.initGrids();
        }
        public GridViewFilteredExport this[GridNames gridName]
        {
            get
            {
                // Views were added in loop order starting at 0, so this lookup needs GridNames
                // values to run from 0 to Count-1 without gaps.
                return gridViews[(int)gridName];
            }
        }
        public int Count
        {
            get
            {
                return Enum.GetNames(typeof(GridNames)).Length;
            }
        }
        private void initGrids()
        {
            invisibleForm = new Form();
            for (int i = 0; i < Count; i++)
            {
                GridControl grid = new GridControl();
                GridViewFilteredExport gridView = new GridViewFilteredExport(grid);
                gridView.HorzScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Always;
                gridView.Name = ((GridNames)i).ToString();
                grid.ViewCollection.Add(gridView);
                grid.MainView = gridView;
                gridViews.Add(gridView);
                gridFiltersStorage.AddOrReplace(gridView);
                invisibleForm.Controls.Add(grid);
            }
        }

        public void Dispose()
        {
            // Disposes the hidden form first, then each view, and clears the storage. The fields
            // end as null, so the instance can't be used after this call.
            this.invisibleForm.Dispose();
            for (int i = 0; i < this.gridViews.Count; i++)
            {
                this.gridViews[i].Dispose();
                this.gridViews[i] = null;
            }
            this.gridViews.Clear();
            this.gridViews = null;
            this.gridFiltersStorage.Clear();
            this.gridFiltersStorage = null;
        }
    }
}
