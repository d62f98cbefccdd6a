using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using System.Drawing;
using System.Windows.Forms;

namespace ProductMatch.Common.UI.UIHelpers
{
	public static class DataGridColumnsHelper
	{
		/// <summary>
		/// Disables drag and dropping columns out of DataGrid
		/// </summary>
		/// <param name="gridView"></param>
		public static void DisableColumnsDropOut(this GridView gridView)
		{
			// Each call adds another set of handlers, so calling this twice on one view runs every
			// handler twice.
			gridView.DragObjectStart += new DevExpress.XtraGrid.Views.Base.DragObjectStartEventHandler(GridView_DragObjectStart);
			gridView.DragObjectDrop += new DevExpress.XtraGrid.Views.Base.DragObjectDropEventHandler(GridView_DragObjectDrop);
			gridView.DragObjectOver += new DevExpress.XtraGrid.Views.Base.DragObjectOverEventHandler(GridView_DragObjectOver);
		}

		/// <summary>
		/// Hides the group panel and adds alternating row colors to the specified grid view.
		/// </summary>
		/// <param name="gridView">GridView instance</param>
		public static void FitForProductMatch(this GridView gridView, bool isHorzScrollBarVisible)
		{
			// Switch off Group Panel
			gridView.OptionsView.ShowGroupPanel = false;
			gridView.OptionsView.HeaderFilterButtonShowMode = DevExpress.XtraEditors.Controls.FilterButtonShowMode.SmartTag;
			gridView.Appearance.EvenRow.BackColor = Color.LightCyan;
			gridView.Appearance.OddRow.BackColor = Color.LavenderBlush;
			gridView.OptionsView.EnableAppearanceEvenRow = true;
			gridView.OptionsView.EnableAppearanceOddRow = true;
			gridView.OptionsView.AllowCellMerge = false;

			// Fixed column widths plus an always-visible bar let wide grids scroll instead of
			// squeezing columns to fit the view.
			if (isHorzScrollBarVisible)
			{
				gridView.HorzScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Always;
				gridView.ScrollStyle = DevExpress.XtraGrid.Views.Grid.ScrollStyleFlags.LiveHorzScroll;
				gridView.OptionsView.ColumnAutoWidth = false;
			}
		}

		/// <summary>
		/// Returns true if a drag operation is in progress.
		/// </summary>
		public static bool IsDragAndDropStarted { get { return isDragAndDropStarted; } }

		/// <summary>
		/// Static, so it is one flag shared by every grid that called DisableColumnsDropOut, not
		/// one per grid.
		/// </summary>
		private static bool isDragAndDropStarted;

		public static void GridView_DragObjectStart(object sender, DevExpress.XtraGrid.Views.Base.DragObjectStartEventArgs e)
		{
			isDragAndDropStarted = true;
		}

		public static void GridView_DragObjectDrop(object sender, DevExpress.XtraGrid.Views.Base.DragObjectDropEventArgs e)
		{
			// Only a drop clears the flag; a drag that ends any other way leaves it set.
			isDragAndDropStarted = false;
		}

		public static void GridView_DragObjectOver(object sender, DevExpress.XtraGrid.Views.Base.DragObjectOverEventArgs e)
		{
			// If we are dragging a column header and not dropping it onto any other column header
			if (e.DragObject is GridColumn && e.DropInfo.Index < 0)
			{
				e.DropInfo.Valid = false;
			}
		}
	}
}
