/*
 * Binds a grid to one WordReplacements object and passes grid events on to its owner through
 * delegate fields. Setting Replacements wraps its WordsVisualizator in a VirtualListDynamic as the
 * grid's data source. Any cell edit raises OnWordsChanged(true), and a change of the column filter
 * raises FilterChanged with the new filter text. Saved asks the same WordsVisualizator, so it
 * reflects the edits made through the grid.
 */
using System;
using System.Windows.Forms;
using cymetix.XtraGridHelper;
using DataMatch;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace cymetix.Data.Format
{
    /// <summary>
    /// Shows the words of a mapped column with their replacements, deletion marks and priorities,
    /// and lets the user edit them; every edit is reported through OnWordsChanged.
    /// </summary>
    public class WordReplacementsControl : DevExpress.XtraEditors.XtraUserControl
    {
        public delegate void FilterChangedDelegate(string filter);

        public MergedFieldControl.WordsChangedDelegate OnWordsChanged;
        public MergedFieldControl.FormatChangedDelegate OnFormatChanged;
        public FilterChangedDelegate FilterChanged;

        private Project project;
        private WordReplacements replacements;
        private readonly DevExpress.XtraBars.BarManager barManager = new DevExpress.XtraBars.BarManager();
        private readonly GridControl wordsGridControl = new GridControl();
        private readonly GridView wordsGridView = new GridView();
        /// <summary>
        /// The filter text last passed on, so FilterChanged fires only when the text actually
        /// differs.
        /// </summary>
        private string lastFilter = "";

        public WordReplacementsControl()
        {
            wordsGridControl.MainView = wordsGridView;
            wordsGridControl.Dock = DockStyle.Fill;
            wordsGridView.GridControl = wordsGridControl;
            wordsGridView.CellValueChanged += wordsGridView_CellValueChanged;
            wordsGridView.ColumnFilterChanged += wordsGridView_ColumnFilterChanged;
            Controls.Add(wordsGridControl);
            barManager.Form = this;
        }

        public Project Project
        {
            get { return project; }
            set { project = value; }
        }

        public DevExpress.XtraBars.BarManager BarManager
        {
            get { return barManager; }
        }

        public DateTime StartTime { get; set; }

        public WordReplacements Replacements
        {
            get { return replacements; }
            set
            {
                replacements = value;
                // A null value clears the grid; otherwise WordReplacements creates the
                // visualizator on first access, and later sets reuse it.
                wordsGridControl.DataSource = replacements == null ? null : new VirtualListDynamic(replacements.WordsVisualizator);
            }
        }

        /// <summary>
        /// True while the words shown have no unsaved edits.
        /// </summary>
        public bool Saved
        {
            // With no replacements there is nothing to save, so the control counts as saved.
            get { return replacements == null || replacements.WordsVisualizator.Saved; }
        }

        private void wordsGridView_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            if (OnWordsChanged != null)
            {
                // The flag is always true here; the handler is optional and is skipped when unset.
                OnWordsChanged(true);
            }
        }

        private void wordsGridView_ColumnFilterChanged(object sender, EventArgs e)
        {
            // A null filter counts as empty, so removing the filter from the initial state
            // compares equal and raises nothing.
            string filter = wordsGridView.ActiveFilterString ?? "";
            if (filter != lastFilter)
            {
                lastFilter = filter;
                if (FilterChanged != null)
                {
                    FilterChanged(filter);
                }
            }
        }
    }
}
