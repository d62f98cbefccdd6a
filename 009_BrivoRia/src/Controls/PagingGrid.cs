/*
 * Base control that holds paging and sorting state for a grid whose rows are loaded one page at a
 * time. It turns the current page and the grid's sorted columns into a ListAttributes request,
 * applies filters through DevExpressGridHelper, and passes the request to the overridable
 * FillGrid. Subclasses override SetViewCurrentPage, SetViewTotalPages and FillGrid(ListAttributes)
 * to show page numbers and load rows. Two counters prevent re-entry: suspended makes
 * ChangeCurrPage and ColumnFilterChanged return early, and suspendSorting makes StartingSort
 * return early, while a page change or fill is running.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using BrivoRia.Core.Utils.Attributes;
using BrivoRia.Core.Utils.Attributes.Sorting;
using BrivoRia.Utils;

using DevExpress.XtraGrid.Views.Grid;

using ProductMatch.Common.UI.Controls;

namespace BrivoRia.Controls
{
    public class PagingGrid : BaseUserControl
    {
        private int totalPages;
        private int currentPageNumber = 1;
        private int suspended;
        private int suspendSorting;

        #region Properties

        /// <summary>
        /// Page size, 20 unless overridden. It sets both the row window requested in
        /// GetListAttributes and the page count in SetTotalPages.
        /// </summary>
        protected virtual int RecordsPerPage
        {
            get { return 20; }
        }

        private bool IsControlSuspended
        {
            get { return suspended > 0; }
        }

        private bool IsSortingSuspended
        {
            get { return suspendSorting > 0; }
        }

        private int CurrentPageNumber
        {
            get { return currentPageNumber; }
            set
            {
                // An unchanged value does nothing, so the view is not updated again.
                if (value != currentPageNumber)
                {
                    // Clamps the value: with 5 pages, 7 becomes 5 and 0 becomes 1; with 0 pages,
                    // any value at or above 0 becomes 1.
                    if (value >= TotalPages)
                        currentPageNumber = Math.Max(TotalPages, 1);
                    else if (value < 1)
                        currentPageNumber = 1;
                    else
                        currentPageNumber = value;

                    // The view is updated with the control suspended, so any ChangeCurrPage or
                    // ColumnFilterChanged call made meanwhile returns without acting.
                    SuspendControl();

                    try
                    {
                        SetViewCurrentPage(currentPageNumber);
                    }
                    finally
                    {
                        ResumeControl();
                    }
                }
            }
        }

        private int TotalPages
        {
            get { return totalPages; }
            set
            {
                // Pushes the total to the view on every set, even when it is unchanged.
                totalPages = value;
                SetViewTotalPages(totalPages);
            }
        }

        public bool IsFirstPage { get { return CurrentPageNumber == 1; } }
        public bool IsLastPage { get { return CurrentPageNumber == TotalPages; } }

        #endregion


        #region Private Methods

        private ListAttributes GetListAttributes(GridView mainView)
        {
            // With page 3 and 20 per page, the request starts at row 40 and asks for 20 rows.
            var listAttributes = new ListAttributes { Paging = { FirstRowNum = (CurrentPageNumber - 1) * RecordsPerPage, RowCount = RecordsPerPage } };

            // Sort fields keep the order of the grid's SortedColumns, so the first sorted column
            // is the primary sort key.
            var fields = mainView.SortedColumns.Select(column => new SortField(column.FieldName, column.SortOrder));

            listAttributes.SortExpression.Fields.AddRange(fields);

            return listAttributes;
        }

        private void SuspendControl()
        {
            suspended++;
        }

        private void ResumeControl()
        {
            // Counters never go below zero, so an unmatched Resume leaves them at zero.
            suspended = suspended > 0 ? (suspended - 1) : 0;
        }

        private void SuspendSorting()
        {
            suspendSorting++;
        }

        private void ResumeSorting()
        {
            suspendSorting = suspendSorting > 0 ? (suspendSorting - 1) : 0;
        }

        #endregion


        public void ApplyFilters(GridView mainView, ListAttributes listAttributes, List<string> coloredFields, Dictionary<FieldType, List<String>> fields)
        {
            DevExpressGridHelper.ApplyFilters(mainView, listAttributes, coloredFields, fields);
        }

        public void SetTotalPages(double count)
        {
            // With 45 records, ceil(45 / 20) gives 3 pages; with 0 records it gives 0 pages.
            TotalPages = (int)Math.Ceiling(count / RecordsPerPage);


            // Moves back when the current page is past the new total, and resets to page 1 when
            // there is only one page. With 0 pages the setter clamps the value to 1.
            if (CurrentPageNumber > TotalPages || TotalPages == 1)
                CurrentPageNumber = TotalPages;
        }

        public virtual void SetViewCurrentPage(int value)
        {

        }

        public virtual void SetViewTotalPages(int value)
        {

        }

        public virtual void FillGrid(ListAttributes listAttributes) { }

        /// <summary>
        /// Both counters are raised for the whole load, so sort, filter or page events raised while
        /// the grid fills do not start a nested fill. Filters are applied with no colored fields.
        /// </summary>
        public void FillGrid(GridView mainView, Dictionary<FieldType, List<string>> fields)
        {
            try
            {
                SuspendControl();
                SuspendSorting();

                ListAttributes listAttrs = GetListAttributes(mainView);
                ApplyFilters(mainView, listAttrs, null, fields);

                FillGrid(listAttrs);
            }
            finally
            {
                ResumeSorting();
                ResumeControl();
            }
        }

        public void SetFirstPage()
        {
            CurrentPageNumber = 1;
        }

        public void SetPrevPage()
        {
            CurrentPageNumber = CurrentPageNumber - 1;
        }

        public void SetNextPage()
        {
            CurrentPageNumber = CurrentPageNumber + 1;
        }

        public void SetLastPage()
        {
            CurrentPageNumber = TotalPages;
        }

        public int GetCurrentPage()
        {
            return CurrentPageNumber;
        }

        public void ChangeCurrPage(string value)
        {
            // Ignored while the control itself is changing page or filling.
            if (IsControlSuspended) return;

            SuspendSorting();

            try
            {
                // Text that is not a number raises FormatException, which is swallowed, so the
                // page stays unchanged.
                CurrentPageNumber = Int32.Parse(value);
            }
            catch (FormatException) { }
            finally { ResumeSorting(); }
        }

        /// <summary>
        /// Returns if sorting is already suspended, and keeps it suspended during both steps, so a
        /// sort event raised by the reset or the fill cannot re-enter. Resetting to page 1 under
        /// control suspension stops ChangeCurrPage from reacting before the fill runs.
        /// </summary>
        public void StartingSort(GridView mainView, Dictionary<FieldType, List<string>> fields)
        {
            if (IsSortingSuspended) return;
            SuspendSorting();

            SuspendControl();
            try
            {
                CurrentPageNumber = 1;
            }
            finally { ResumeControl(); }

            try
            {
                FillGrid(mainView, fields);
            }
            finally
            {
                ResumeSorting();
            }
        }


        /// <summary>
        /// Refills from the current page and sort whenever a column filter changes, unless a fill
        /// or page change is already in progress.
        /// </summary>
        public void ColumnFilterChanged(GridView mainView, Dictionary<FieldType, List<string>> fields)
        {
            if (IsControlSuspended) return;

            FillGrid(mainView, fields);
        }
    }

}
