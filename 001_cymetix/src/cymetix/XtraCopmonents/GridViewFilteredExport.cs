/*
 * Extends the modified grid view with an "Export filtered data" button that sits in the filter
 * panel and appears only while a filter is active. It also exposes cell values by row and column
 * index, along with a Fields collection. AddToGridControl creates the button hidden and adds it to
 * the grid control. OnActiveFilterChanged toggles its visibility, and the filter-panel draw
 * handler repositions it on each paint. The button exists only after AddToGridControl has run, so
 * the filter-change and draw handlers need that call to come first.
 */
using System;
using DevExpress.Data.Filtering;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Drawing;
using DevExpress.XtraGrid.Views.Base;
using cymetix.XtraGridHelper;

namespace cymetix.XtraCopmonents
{
	public class GridViewFilteredExport : cymetix.GridModified.XtraGridModified, IContainer2CoordsMapper, cymetix.Data.IFields
	{
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// The cast picks the GridControl overload, so a designer-created view starts with no grid
		/// attached.
		/// </summary>
		public GridViewFilteredExport() : this(((DevExpress.XtraGrid.GridControl) (null))) {}


		private cymetix.Data.Fields fields = new cymetix.Data.Fields();

		public GridViewFilteredExport(DevExpress.XtraGrid.GridControl gridControl)
			: base(gridControl)
		{
			InitializeComponent();

			CustomDrawFilterPanel += new CustomDrawObjectEventHandler(GridViewFilteredExport_CustomDrawFilterPanel);
		}

		/// <summary>
		/// Null until AddToGridControl runs; every other member that touches the button relies on
		/// it being set.
		/// </summary>
		private SimpleButton ExportFilteredSimpleButton { get; set; }

		public string ActiveFilterString
		{
			get { return base.ActiveFilterString; }
			set { base.ActiveFilterString = value; }
		}

		private void adjustExportButtonPosition()
		{
			// Places the button 5 px above the grid's bottom edge; for a grid bottom of 273 and a
			// button height of 23, Top becomes 245.
			ExportFilteredSimpleButton.Top = GridControl.Bottom - ExportFilteredSimpleButton.Height - 5;
			ExportFilteredSimpleButton.BringToFront();
		}

		protected override void AddToGridControl()
		{
			base.AddToGridControl();

			ExportFilteredSimpleButton = new SimpleButton();
			ExportFilteredSimpleButton.Text = "Export filtered data";
			ExportFilteredSimpleButton.Width = 110;
			ExportFilteredSimpleButton.Visible = false;
			// The button cannot take focus, so clicking it leaves keyboard focus on the grid.
			ExportFilteredSimpleButton.AllowFocus = false;
			GridControl.Controls.Add(ExportFilteredSimpleButton);
		}

		protected override void OnActiveFilterChanged(object sender, EventArgs e)
		{
			base.OnActiveFilterChanged(sender, e);
			// Shown while at least one filter condition exists; clearing the filter hides it
			// again.
			ExportFilteredSimpleButton.Visible = ActiveFilter.Count > 0;
		}

		void GridViewFilteredExport_CustomDrawFilterPanel(object sender, CustomDrawObjectEventArgs e)
		{
		    // The as-cast assumes the panel info is always GridFilterPanelInfoArgs; any other type
		    // would make the next line fail.
		    var gridFilterPanelInfoArgs = e.Info as GridFilterPanelInfoArgs;
            var gap = 2;
			// The button starts 15 px right of the filter text and extends 2 px above and below
			// the close button. With text right 120, close top 5 and height 14, it gets left 135,
			// top 3 and height 18.
			positionExportButton(gridFilterPanelInfoArgs.TextBounds.Right + 15, gridFilterPanelInfoArgs.CloseButtonInfo.Bounds.Top - gap, gridFilterPanelInfoArgs.CloseButtonInfo.Bounds.Height + 2 * gap);
		}

		/// <summary>
		/// Only properties that differ are assigned, and messages are pumped only then, so repeated
		/// paints with an unchanged layout do no extra work.
		/// </summary>
		private void positionExportButton(int left, int top, int height)
		{
			bool isChanged = false;

			if(ExportFilteredSimpleButton.Left != left)
			{
				ExportFilteredSimpleButton.Left = left;
				isChanged = true;
			}

			if(ExportFilteredSimpleButton.Top != top)
			{
				ExportFilteredSimpleButton.Top = top;
				isChanged = true;
			}

			if(ExportFilteredSimpleButton.Height != height)
			{
				ExportFilteredSimpleButton.Height = height;
				isChanged = true;
			}

			if(isChanged)
			{
				// Processes pending window messages so the moved button repaints during the
				// current draw.
				System.Windows.Forms.Application.DoEvents();
			}
		}

		#region IContainer2CoordsMapper Members

		public object GetData(int rowIndex, int colIndex)
		{
			// rowIndex goes straight to GetRowCellValue as a row handle, and colIndex indexes the
			// full Columns collection.
			return GetRowCellValue(rowIndex, Columns[colIndex]);
		}

		public void SetData(object obj, int rowIndex, int colIndex)
		{}

		/// <summary>
		/// Uses the view's RowCount, so the count follows the current filter.
		/// </summary>
		public int RecordCount { get {return RowCount;} }
		public int ColumnCount { get {return Columns.Count;} }

		public string GetColumnName(int colIndex)
		{
			// Returns the bound field name, not the caption.
			return Columns[colIndex].FieldName;
		}

		#endregion

		#region IFields Members

		public cymetix.Data.Fields Fields
		{
			// Always the same instance created with the view.
			get { return fields; }
		}

		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Only names the component; no child components are created here.
		/// </summary>
		private void InitializeComponent()
		{
			this.Name = "GridViewFilteredExport";
		}
	}
}
