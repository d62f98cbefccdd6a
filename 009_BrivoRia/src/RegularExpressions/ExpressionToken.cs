/*
 * Shows three lists of WordTokens in a tabbed window, one read-only grid per tab, and every grid
 * has the same Text, Position and Expression columns. The caller assigns the three public lists
 * after construction and before the form is shown. The grids are bound to them only in the Load
 * handler, so a list assigned after Load does not appear.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace BrivoRia.RegularExpressions
{
    /// <summary>
    /// The tokens a sample was split into when its pattern was generated: the stored expressions
    /// found in it, its words, and the expressions chosen for the pattern.
    /// </summary>
    public class ExpressionToken : XtraForm
    {
        /// <summary>
        /// Set by the caller before the form loads, each list feeds the grid of one tab:
        /// Expressions, Words and Chosen, in that order.
        /// </summary>
        public List<WordTokens> ExpressionTokens;
        public List<WordTokens> WordList;
        public List<WordTokens> BestTokens;

        public ExpressionToken()
        {
            var tabs = new DevExpress.XtraTab.XtraTabControl { Dock = DockStyle.Fill };
            var expressionsGrid = AddPage(tabs, "Expressions");
            var wordsGrid = AddPage(tabs, "Words");
            var bestGrid = AddPage(tabs, "Chosen");
            Controls.Add(tabs);
            ClientSize = new System.Drawing.Size(600, 400);
            StartPosition = FormStartPosition.CenterParent;
            Text = "Expression Tokens";
            // Binding waits for Load because the fields are still null when the constructor runs.
            // Each grid takes whatever list its field holds at that moment.
            Load += (sender, e) =>
            {
                expressionsGrid.DataSource = ExpressionTokens;
                wordsGrid.DataSource = WordList;
                bestGrid.DataSource = BestTokens;
            };
        }

        /// <summary>
        /// Builds one tab holding a grid and returns the grid so the constructor can bind it later.
        /// Each page gets its own GridView, whose columns read the Word, Position and Expression
        /// properties of the bound items by name.
        /// </summary>
        private static GridControl AddPage(DevExpress.XtraTab.XtraTabControl tabs, string caption)
        {
            var page = new DevExpress.XtraTab.XtraTabPage { Text = caption };
            var grid = new GridControl { Dock = DockStyle.Fill };
            var view = new GridView();
            view.Columns.AddRange(new[]
            {
                new GridColumn { Caption = "Text", FieldName = "Word", Visible = true, VisibleIndex = 0 },
                new GridColumn { Caption = "Position", FieldName = "Position", Visible = true, VisibleIndex = 1 },
                new GridColumn { Caption = "Expression", FieldName = "Expression", Visible = true, VisibleIndex = 2 }
            });
            // The grids only display the tokens; their cells cannot be edited.
            view.OptionsBehavior.Editable = false;
            // The view is linked both ways, as the grid's MainView and as a member of its
            // ViewCollection.
            view.GridControl = grid;
            grid.MainView = view;
            grid.ViewCollection.Add(view);
            page.Controls.Add(grid);
            tabs.TabPages.Add(page);
            return grid;
        }
    }
}
