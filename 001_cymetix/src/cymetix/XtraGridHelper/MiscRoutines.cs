/*
 * Static helpers that set up an XtraGrid GridView: they switch columns between read-only and
 * editable, put check box, progress bar, spin or button editors on columns, set fonts, header and
 * cell colors, add a row count footer, fit column widths to the control, custom-draw colored
 * headers, and swap data sources. Each editor is first added to the grid control's RepositoryItems
 * and then assigned as a column's ColumnEdit. AssignDataSourceAndPreserveColumnsSettings must take
 * a snapshot with GetColumnInfos before the columns are cleared, then apply it with SetColumnInfos
 * once the new source is bound. The global UseMultiDataSourceMatchOnMatch option is read by both
 * FitColumnsOfView and AssignDataSource to hide source columns and move the "Data Source" column
 * first.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.LookAndFeel;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;

namespace cymetix.XtraGridHelper
{
	class MiscRoutines
	{
        /// <summary>
        /// Stops at the first column that has a ColumnEdit. ConvertBooleanColumnsToCheckBoxes uses
        /// this to skip a grid that already has editors, so calling it twice does not add a second
        /// set of check boxes.
        /// </summary>
        private static bool gridHasEditors(GridView gridView)
        {
            bool gridIsEditable = false;

            foreach (GridColumn gridColumn in gridView.Columns)
            {
                if (gridColumn.ColumnEdit != null)
                {
                    gridIsEditable = true;
                    break;
                }
            }

            return gridIsEditable;
        }

		/// <summary>
		/// Applies the single-column helper to each column by index; an empty column collection
		/// does nothing.
		/// </summary>
		public static void MakeColumnsReadOnlyWithoutTextSelection (GridView gridView)
		{
			for (int i = 0; i < gridView.Columns.Count; i ++)
			{
				MakeSingleColumnReadOnlyWithoutTextSelection (gridView, i);
			}
		}

        public static void MakeColumnsReadOnly(GridView gridView)
        {
            for (int i = 0; i < gridView.Columns.Count; i++)
            {
                MakeSingleColumnReadOnly(gridView, i);
            }
        }

		/// <summary>
		/// With AllowEdit false the in-place editor never opens, so cell text cannot be selected;
		/// ReadOnly is set as well.
		/// </summary>
		public static void MakeSingleColumnReadOnlyWithoutTextSelection(GridView gridView, int columnIndex)
		{
            gridView.Columns[columnIndex].OptionsColumn.AllowEdit = false;
            gridView.Columns[columnIndex].OptionsColumn.ReadOnly = true;
		}

        /// <summary>
        /// With AllowEdit true and ReadOnly true the editor can still open, so text can be selected
        /// and copied, but the value cannot be changed.
        /// </summary>
        public static void MakeSingleColumnReadOnly(GridView gridView, int columnIndex)
        {
            gridView.Columns[columnIndex].OptionsColumn.AllowEdit = true;
            gridView.Columns[columnIndex].OptionsColumn.ReadOnly = true;
        }

        /// <summary>
        /// Reverses both read-only helpers by setting AllowEdit true and ReadOnly false.
        /// </summary>
        public static void MakeColumnEditable (GridView gridView, int colIndex)
        {
            gridView.Columns[colIndex].OptionsColumn.AllowEdit = true;
            gridView.Columns[colIndex].OptionsColumn.ReadOnly = false;
        }

        /// <summary>
        /// Converts all columns which contain boolean data type to checkboxes.
        /// </summary>
        /// <param name="gridView"></param>
        public static void ConvertBooleanColumnsToCheckBoxes(GridView gridView)
        {
            object dataSource = gridView.DataSource;

            // Only a VirtualListDynamic source is handled; any other data source leaves the grid
            // unchanged.
            if (dataSource is VirtualListDynamic)
            {
                VirtualListDynamic virtualListDynamic = dataSource as VirtualListDynamic;

                // Also, convert columns to checkboxes, they are all readonly because virtual data

                if (virtualListDynamic.RecordCount > 0 && !gridHasEditors(gridView))
                {
                    // BeginInit on the control and then on the view batches the editor changes;
                    // EndInit is called in the opposite order afterwards.
                    gridView.GridControl.BeginInit();
                    gridView.BeginInit();

                    // A column's type is judged from row 0 alone, which is why RecordCount must be
                    // above zero. A column whose row 0 value is null stays a text column even if
                    // later rows hold bools.
                    for (int i = 0; i < virtualListDynamic.ColumnCount; i ++)
                    {
                        object rowZeroColumnValue = virtualListDynamic.Values.GetData(0, i);

                        if (rowZeroColumnValue != null && rowZeroColumnValue.GetType() == typeof(bool))
                        {
                            // Passes the data-source column index. ConvertSingleColumnToCheckBox
                            // turns it into a grid column through its name, so grid columns in a
                            // different order still get the right editor.
                            ConvertSingleColumnToCheckBox(gridView, i);
                        }
                    }

                    gridView.EndInit();
                    gridView.GridControl.EndInit();
                }

            }
        }

        public static void ConvertSingleColumnToCheckBox(GridView gridView, int colIndex)
        {
            object dataSource = gridView.DataSource;

            if (dataSource is VirtualListDynamic)
            {
                VirtualListDynamic virtualListDynamic = dataSource as VirtualListDynamic;

                // Also, convert columns to checkboxes, they are all readonly because virtual data

                RepositoryItemCheckEdit checkEdit = new RepositoryItemCheckEdit();
                // The name carries the index, so data column 3 gives "repositoryItemCheckEdit3".
                checkEdit.Name = "repositoryItemCheckEdit" + colIndex;
                gridView.GridControl.RepositoryItems.Add(checkEdit);
                // The grid column is looked up by the field name the virtual list reports for this
                // index, not by its position in the grid.
                gridView.Columns[virtualListDynamic.GetColumnName(colIndex)].ColumnEdit = checkEdit;

            }
        }
    
		public static void SetGridFont(GridView view, System.Drawing.Font font)
		{
			// The same Font instance is given to every appearance object of the view.
			foreach (AppearanceObject ao in view.Appearance)
			{
				ao.Font = font;
			}
		}

		/// <summary>
		/// The Count summary goes on the first visible column only. If no column is visible, no
		/// summary is set up, but the footer is still turned on.
		/// </summary>
		public static void DisplayRowsCountInFooter (GridView view)
		{
            // May be used on a grid with all columns invisble...

			GridColumn col = null;

			for (int i = 0; i < view.Columns.Count; i ++)
			{
                if (view.Columns[i].Visible)
				{
					col = view.Columns[i];
					col.SummaryItem.DisplayFormat = "Count={0}";
					col.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Count;
                    col.Visible = true;

					// A 100 pixel minimum width leaves room for the "Count=N" text; wider columns
					// keep their width.
					int width = 100;

					if (col.Width < width)
					{
						col.Width = width;
					}
					break;
				}
			}

			view.OptionsView.ShowFooter = true;
		}

	
		/// <summary>
		/// The body is empty, so calling this has no effect.
		/// </summary>
		public static void BestFitBasedOnTopRows(GridView view, int nuumberOfTopRows)
		{
		}

		/// <summary>
		/// Written as an event handler: sender is cast to GridControl, and the code runs only when
		/// the control has exactly one view.
		/// </summary>
		public static void FitColumnsOfView(object sender, EventArgs e)
		{
			GridControl gridControl = sender as GridControl;



			if (gridControl.ViewCollection.Count == 1)
			{
				GridView view = gridControl.ViewCollection[0] as GridView;

				gridControl.BeginInit();
				view.BeginInit();

				// Get total widths

				int totalWidth = 0;
                
				for (int i = 0; i < view.Columns.Count; i ++)
				{
					GridColumn column = view.Columns[i];
                    // Only visible columns that are not grouped (GroupIndex -1) count toward the
                    // total. A column hidden later in this same pass has already had its width
                    // added.
                    if (column.Visible && column.GroupIndex == -1)
                    {
                        totalWidth += column.Width;
                    }

                    if (GardeLio.DataMatch.DataMatch.GlobalMatchOptions.Current.UseMultiDataSourceMatchOnMatch)
                    {
                        if(column.FieldName == "Data source name")
                        {
                            view.Columns[i].Visible = false;
                        }

                        if (column.FieldName == "Source Id" || column.FieldName == "Source Id A" ||
                            column.FieldName == "Source Id B" || column.FieldName == "Data Source A" ||
                            column.FieldName == "Data Source B")
                        {
                            view.Columns[i].Visible = false;
                        }

                        if(column.FieldName == "Data Source")
                        {
                            // Moves the "Data Source" column to the first visible position and
                            // sets its caption.
                            view.Columns[i].VisibleIndex = 0;
                            view.Columns[i].Caption = "Data Source";
                        }
                    }
				}
                
				// Forty pixels are subtracted from the control width to give the target width.
				int gridControlClientWidth = gridControl.Width - 40;

				// Optionally resize...

				if (totalWidth < gridControlClientWidth && totalWidth > 0)
				{
					for (int i = 0; i < view.Columns.Count; i ++)
					{
						GridColumn column = view.Columns[i];
						// Scales each width by target/total, and only widens because totalWidth is
						// below the target. Example: a 540 pixel control gives 500; columns of 100
						// and 150 (total 250) become 200 and 300. Integer division can leave the
						// sum a few pixels short. The loop covers all columns, including hidden
						// and grouped ones that were not counted.
						int allocation = column.Width * gridControlClientWidth / totalWidth;

						if (column.Width != allocation)
						{
							column.Width = allocation;
						}
					}
				}

				view.EndInit();
				gridControl.EndInit();
			}
		}

        public static void ChangeColumnVisible(GridView view, int colIndex, bool visible)
        {
            // An index outside the column range is ignored without error, and Visible is written
            // only when it changes.
            if (colIndex >= 0 && colIndex < view.Columns.Count)
            {
                if (view.Columns[colIndex].Visible != visible)
                {
                    view.Columns[colIndex].Visible = visible;
                }
            }
        }

        /// <summary>
        /// Builds on the two-argument overload, so an existing progress bar editor is reused, then
        /// turns off the default look and feel so the given skin name applies.
        /// </summary>
        public static DevExpress.XtraEditors.Repository.RepositoryItemProgressBar SetColumnAsProgressbar(GridView view, int colIndex, string skinName, System.Drawing.Color backColor, System.Drawing.Color foreColor, bool boldFont, bool solid)
        {
            DevExpress.XtraEditors.Repository.RepositoryItemProgressBar repositoryItemProgressBar = SetColumnAsProgressbar(view, colIndex);

            repositoryItemProgressBar.LookAndFeel.UseDefaultLookAndFeel = false;
            repositoryItemProgressBar.LookAndFeel.SkinName = skinName;

            GridColumn gridColumn = view.Columns[colIndex];

            gridColumn.AppearanceCell.BackColor = backColor;
            gridColumn.AppearanceCell.ForeColor = foreColor;

            gridColumn.AppearanceCell.Options.UseBackColor = true;
            // UseFont is turned on even when boldFont is false, so the cell keeps its current
            // font.
            gridColumn.AppearanceCell.Options.UseFont = true;
            gridColumn.AppearanceCell.Options.UseForeColor = true;

            if (boldFont)
            {
                // Makes a bold copy of the cell's current font.
                gridColumn.AppearanceCell.Font = new System.Drawing.Font(gridColumn.AppearanceCell.Font, System.Drawing.FontStyle.Bold);
            }

            // A solid bar uses Skin style with the given skin name; otherwise Office2003 style is
            // used.
            if (solid)
            {
                repositoryItemProgressBar.LookAndFeel.Style = LookAndFeelStyle.Skin;
            }
            else
            {
                repositoryItemProgressBar.LookAndFeel.Style = LookAndFeelStyle.Office2003;
            }

            return repositoryItemProgressBar;
        }


		/// <summary>
		/// Returns early and leaves default painting when there is no column, while the
		/// drag-and-drop flag IsDragAndDropStarted is set, or when the header back color has zero
		/// RGB with a regular font. The last case treats an unset header color as no custom color.
		/// </summary>
		public static void GridView_CustomDrawColumnHeader(object sender, ColumnHeaderCustomDrawEventArgs e) 
		{
			

			if (e.Column == null || ProductMatch.Common.UI.UIHelpers.DataGridColumnsHelper.IsDragAndDropStarted) return; 

			if(e.Column.AppearanceHeader.BackColor.R == 0 && e.Column.AppearanceHeader.BackColor.G == 0 && e.Column.AppearanceHeader.BackColor.B == 0 && e.Column.AppearanceHeader.Font.Style == System.Drawing.FontStyle.Regular)
			{
				return;
			}

			
			System.Drawing.Brush b;
			System.Drawing.Rectangle r = e.Bounds;
			// Draw the header, using a custom background color
			ControlPaint.DrawBorder3D(e.Graphics, e.Bounds);
			// The gradient brush is taken from the event's cache, so it is not disposed here.
			b = e.Cache.GetGradientBrush(r, e.Column.AppearanceHeader.BackColor,
				e.Column.AppearanceHeader.BackColor2, e.Column.AppearanceHeader.GradientMode);
			// Shrinking by one pixel on each side keeps the fill inside the 3D border drawn just
			// before.
			r.Inflate(-1,-1);
			e.Graphics.FillRectangle(b, r);
			// Draw the caption
			e.Appearance.DrawString(e.Cache, e.Info.Caption, e.Info.CaptionRect);
			// Draw inner elements (filter button)
			foreach (DevExpress.Utils.Drawing.DrawElementInfo ei in e.Info.InnerElements) {
				// Inner elements such as the filter button are painted by their own painters, so
				// they still show after the default drawing is turned off.
				DevExpress.Utils.Drawing.ObjectPainter.DrawObject(e.Cache, ei.ElementPainter, ei.ElementInfo);
			}
			// Mark as handled to prevent default painting
			e.Handled = true;

		}



        public static DevExpress.XtraEditors.Repository.RepositoryItemProgressBar SetColumnAsProgressbar(GridView view, int colIndex)
        {
            DevExpress.XtraEditors.Repository.RepositoryItemProgressBar repositoryItemProgressBar = null;

            // If the column already has a progress bar editor it is returned as is. Repeated calls
            // add no new repository items and keep earlier settings.
            if (! (view.Columns[colIndex].ColumnEdit is DevExpress.XtraEditors.Repository.RepositoryItemProgressBar))
            {
                repositoryItemProgressBar = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
                // ShowTitle with PercentView shows the value as percentage text on the bar.
                repositoryItemProgressBar.ShowTitle = true;
                repositoryItemProgressBar.PercentView = true;
                view.GridControl.RepositoryItems.Add(repositoryItemProgressBar);
                view.Columns[colIndex].ColumnEdit = repositoryItemProgressBar;
            }
            else
            {
                repositoryItemProgressBar = view.Columns[colIndex].ColumnEdit as DevExpress.XtraEditors.Repository.RepositoryItemProgressBar;
            }

            return repositoryItemProgressBar;
        }

        public static void SetColumnAsSpinEdit(GridView view, int colIndex, bool isFloatValue)
        {
            // Each call creates and registers a new spin editor; IsFloatValue chooses between
            // decimal and whole-number entry.
            DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit spinEdit = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            spinEdit.IsFloatValue = isFloatValue;
            view.GridControl.RepositoryItems.Add(spinEdit);
            view.Columns[colIndex].ColumnEdit = spinEdit;
        }

        public delegate void RepositoryItemButtonEdit_ButtonClickDelegate (object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e);

        public static void SetColumnAsButtonEdit (GridView view, int colIndex, string displayText, RepositoryItemButtonEdit_ButtonClickDelegate onButtonClick)
        {
            DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            repositoryItemButtonEdit.Buttons[0].Kind = DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph;
            repositoryItemButtonEdit.Buttons[0].Caption = displayText;
            repositoryItemButtonEdit.CreateDefaultButton();
            view.GridControl.RepositoryItems.Add(repositoryItemButtonEdit);
            view.Columns[colIndex].ColumnEdit = repositoryItemButtonEdit;
            // The custom delegate type cannot be passed as the event handler directly, so its
            // Invoke method is wrapped in a ButtonPressedEventHandler.
            repositoryItemButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(onButtonClick.Invoke);

        }

        public static void AssignDataSourceAndPreserveColumnsSettings(GridControl gridControl, object dataSource)
        {
            // Does nothing when the control has no views or the source is already bound. Only the
            // first view is used.
            if (gridControl.Views.Count > 0 && gridControl.DataSource != dataSource)
            {
                GridView gridView = gridControl.Views[0] as GridView;
                List<GridColumnInfo> gridColumnInfoList = GetColumnInfos(gridView);
                // The source is set to null and the columns are cleared before the new source is
                // bound, so the columns are rebuilt for it. The snapshot taken before this step is
                // then applied by field name.
                gridControl.DataSource = null;
                gridView.Columns.Clear();
                gridControl.DataSource = dataSource;
                SetColumnInfos(gridView, gridColumnInfoList);
            }
        }

        public static void AssignDataSource(GridControl gridControl, object dataSource)
        {
            if (gridControl.Views.Count > 0 && gridControl.DataSource != dataSource)
            {
                GridView gridView = gridControl.Views[0] as GridView;
                gridControl.DataSource = null;
                gridView.Columns.Clear();
                gridControl.DataSource = dataSource;

                // Under the option, only "Data source name" and "Source Id" are hidden and "Data
                // Source" is moved first. FitColumnsOfView hides more columns and also sets the
                // caption.
                if(GardeLio.DataMatch.DataMatch.GlobalMatchOptions.Current.UseMultiDataSourceMatchOnMatch)
                {
                    for(int j = 0; j < gridView.Columns.Count; j++)
                    {
                        if (gridView.Columns[j].FieldName == "Data source name" || gridView.Columns[j].FieldName == "Source Id")
                        {
                            gridView.Columns[j].Visible = false;
                        }

                        if(gridView.Columns[j].FieldName == "Data Source")
                        {
                            gridView.Columns[j].VisibleIndex = 0;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Immutable snapshot of one column's layout, matched back to a column by FieldName.
        /// </summary>
        public class GridColumnInfo
        {
            public readonly string FieldName;
            public readonly int Width;
            public readonly bool ShowInCustomizationForm;
            public readonly bool Visible;

            public GridColumnInfo(string fieldName, int width, bool showInCustomizationForm, bool visible)
            {
                FieldName = fieldName;
                Width = width;
                ShowInCustomizationForm = showInCustomizationForm;
                Visible = visible;
            }
        }

        public static List<GridColumnInfo> GetColumnInfos(GridView view)
        {
            List<GridColumnInfo> gridColumnInfoList = new List<GridColumnInfo>();

            for (int i = 0; i < view.Columns.Count; i ++)
            {
                GridColumn column = view.Columns[i];
                // One entry is stored per column, visible or not, in collection order.
                GridColumnInfo gridColumnInfo = new GridColumnInfo(column.FieldName, column.Width, column.OptionsColumn.ShowInCustomizationForm, column.Visible);
                gridColumnInfoList.Add(gridColumnInfo);
            }

            return gridColumnInfoList;
        }

        public static void SetColumnInfos(GridView view, List<GridColumnInfo> columnInfos)
        {
            for (int i = 0; i < columnInfos.Count; i ++)
            {
                GridColumnInfo gridColumnInfo = columnInfos[i];
                // Field names the new source lacks are skipped by the null check. Columns that are
                // new to the source keep their default layout.
                GridColumn gridColumn = view.Columns[gridColumnInfo.FieldName];

                if (gridColumn != null)
                {
                    gridColumn.Width = gridColumnInfo.Width;
                    gridColumn.OptionsColumn.ShowInCustomizationForm = gridColumnInfo.ShowInCustomizationForm;
                    gridColumn.Visible = gridColumnInfo.Visible;
                }
            }
        }

        public static void RefreshDataExceptFocusedRow(GridView view)
        {
            // Redraws each row handle from 0 up to RowCount - 1 except the focused row.
            for (int i = 0; i < view.RowCount; i++)
            {
                if (i != view.FocusedRowHandle)
                {
                    view.RefreshRow(i);
                }
            }
        }

        public static void SetColumnHeaderColors(GridView view, int colIndex, System.Drawing.Color backColor, System.Drawing.Color backColor2, System.Drawing.Color foreColor)
        {
            // Sets the header gradient colors that GridView_CustomDrawColumnHeader paints. A black
            // back color with a regular font makes that handler fall back to default drawing.
            view.Columns[colIndex].AppearanceHeader.BackColor = backColor;
            view.Columns[colIndex].AppearanceHeader.BackColor2 = backColor2;
            view.Columns[colIndex].AppearanceHeader.ForeColor = foreColor;
        }

        public static void SetColumnColors(GridView view, int colIndex, System.Drawing.Color backColor, System.Drawing.Color foreColor)
        {
            // Sets cell colors only; the appearance Use options are not turned on here, unlike in
            // the progress bar overload.
            view.Columns[colIndex].AppearanceCell.BackColor = backColor;
            view.Columns[colIndex].AppearanceCell.ForeColor = foreColor;
        }
    }
}
