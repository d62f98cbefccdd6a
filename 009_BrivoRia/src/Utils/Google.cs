/*
 * Opens a Google search in the system's default URL handler, for text given directly or for the
 * cell values of a grid's focused row. The text is split into words, each word is percent-escaped,
 * and the words are joined with plus signs into the query. Errors from starting the process are
 * logged and swallowed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrivoRia.Core.Entities;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using log4net;

namespace BrivoRia.Utils
{
    public static class Google
    {
        private const string GoogleUrl = "http://www.google.com";
        private static readonly ILog log = LogManager.GetLogger(typeof (Google));

        public static void Search(GridView view, bool wholeRow)
        {
            // Nothing happens without a view or when the focused row handle is negative.
            if (view == null || view.FocusedRowHandle < 0) return;

            var values = new List<string>();
            foreach (GridColumn colomn in view.Columns)
            {
                if (colomn.Visible)
                {
                    // With wholeRow false only the focused column's value is taken, and hidden
                    // columns are always skipped.
                    if (wholeRow || view.FocusedColumn == colomn)
                    {
                        // RichTextBoxHtml cell values contribute their Text, and all other values
                        // contribute the grid's display text.
                        var cellValue = view.GetFocusedRowCellValue(colomn) as RichTextBoxHtml;
                        if (cellValue != null)
                        {
                            values.Add(cellValue.Text);
                        }
                        else
                        {
                            values.Add(view.GetFocusedRowCellDisplayText(colomn));
                        }
                    }
                }
            }

            Search(string.Join(" ", values.ToArray()), false);
        }

        public static void Search(string strToSearch, bool phraseSearch)
        {
            try
            {
                if (strToSearch == null) return;
                // "a  b&c" gives the query a+b%26c; an empty string still opens a search with an
                // empty query.
                var words = strToSearch.Split(new[]{' '}, StringSplitOptions.RemoveEmptyEntries);
                var phraceQuote = phraseSearch ? "\"\"" : string.Empty;
                System.Diagnostics.Process.Start(GoogleUrl + string.Format(
                            "{0}{1}{2}{3}",
                            "/search?q=",
                            phraceQuote,
                            string.Join("+", words.Select(Uri.EscapeDataString)),
                            phraceQuote));
            }
            catch (Exception exp)
            {
                log.Error(exp);
            }
        }
    }
}
