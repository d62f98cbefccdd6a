/*
 * Shows the output standardization history in a read-only grid with checkbox multi-select, and
 * exposes the focused row and the checked rows to the hosting code. ReloadData fetches the
 * standards from the output column service, rebinds the grid and then refocuses a row. That row is
 * the newest standard when LoadLastStandardization is set, and otherwise the one focused before
 * the reload. Activated and the Refresh toolbar button both go through ReloadData. Focus changes
 * raise StandardSelected, and also StandardChanged when LoadLastStandardization is set.
 */
using BrivoRia.BusinessLayer.Entities;
using BrivoRia.BusinessLayer;
using BrivoRia.BusinessLayer.Services;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ProductMatch.Common.UI.Controls;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Columns;

namespace GardeLio.DataMatch.MatchDefinition
{
    public partial class StandardHistoryControlForMD : BaseUserControl
    {
        public StandardHistoryControlForMD()
        {
            InitializeComponent();
        }

        public bool LoadLastStandardization { get; set; }
        private bool isStandardRestored = false;

        private Guid? loadedStandardId = null;
        public Guid? LoadedStandardId
        {
            get { return loadedStandardId; }
            set
            {
                // Setting the id repaints the control and makes the grid re-read its rows.
                loadedStandardId = value;
                this.Refresh();
                this.StandardGridView.RefreshData();
            }
        }


        public StandardizationHistoryInfo CurrentStandard
        {
            get { return StandardGridView.GetFocusedRow() as StandardizationHistoryInfo; }
        }

        /// <summary>
        /// Returns null, not an empty list, when no row is checked.
        /// </summary>
        public List<Guid> SelectedStandards
        {
            get
            {
                if (StandardGridView.SelectedRowsCount > 0)
                {
                    var selected = new List<Guid>();
                    for (int i = 0; i < StandardGridView.SelectedRowsCount; i++)
                    {
                        // Negative handles are group rows, not data rows, so they are skipped. The
                        // list can therefore be empty even when SelectedRowsCount is positive.
                        if (StandardGridView.GetSelectedRows()[i] >= 0)
                        {
                            selected.Add(((StandardizationHistoryInfo)(StandardGridView.GetRow(StandardGridView.GetSelectedRows()[i]))).StandardId);
                        }
                    }

                    return selected;
                }

                return null;

            }
        }


        /// <summary>
        /// Walks the checked rows the same way as SelectedStandards but keys each row by its
        /// StandardId. Dictionary.Add throws if the same id appears twice.
        /// </summary>
        public Dictionary<Guid, StandardizationHistoryInfo> SelectedStandardsDescriptions
        {
            get
            {
                if (StandardGridView.SelectedRowsCount > 0)
                {
                    var selected = new Dictionary<Guid, StandardizationHistoryInfo>();
                    for (int i = 0; i < StandardGridView.SelectedRowsCount; i++)
                    {
                        if (StandardGridView.GetSelectedRows()[i] >= 0)
                        {
                            var row = ((StandardizationHistoryInfo)(StandardGridView.GetRow(StandardGridView.GetSelectedRows()[i])));    
                            selected.Add(((StandardizationHistoryInfo)(StandardGridView.GetRow(StandardGridView.GetSelectedRows()[i]))).StandardId, row);
                        }
                    }

                    return selected;
                }

                return null;
            }
        }
 

        [Category("Custom")]
        public event EventHandler StandardChanged;

        [Category("Custom")]
        public event EventHandler StandardSelected;


        public override void Activated()
        {
            this.ReloadData();
        }

        public override void ReloadData()
        {
            using (var columnService = ServiceFactory.CreateOutputColumnService(false))
            {
                var standards = columnService.GetOutputStandards();
                // The handler stays detached while the data source is swapped, so rebinding does
                // not raise selection events. It is re-attached before the focus is set below, so
                // that final focus change does notify listeners.
                this.StandardGridView.FocusedRowChanged -= new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.StandardGridView_FocusedRowChanged);
                // Read before rebinding, because CurrentStandard reads the focused row and
                // rebinding can change it.
                Guid? previousStandardId = CurrentStandard != null ? CurrentStandard.StandardId : (Guid?)null;
                StandardGridControl.DataSource = standards;
                Guid? standardIdToSelect;
                if (LoadLastStandardization)
                {
                    // The standard with the latest CreateDate wins. For example, with entries made
                    // at 09:00 and 10:30, the 10:30 one is chosen. An empty list yields null.
                    var lastStandard = standards.OrderBy(i => i.CreateDate).LastOrDefault();
                    standardIdToSelect = lastStandard != null ? lastStandard.StandardId : (Guid?)null;
                }
                else
                    standardIdToSelect = previousStandardId;
                this.StandardGridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.StandardGridView_FocusedRowChanged);

                if (standardIdToSelect.HasValue)
                {
                    // Searches the StandardId column, starting from row handle 0, for the row
                    // holding this id.
                    StandardGridView.FocusedRowHandle = StandardGridView.LocateByValue(0, StandardId, standardIdToSelect);
                }
                else
                {
                    // With no id to restore, focus falls back to row handle 0.
                    StandardGridView.FocusedRowHandle = 0;
                }

            }

            //Expand all groups
            this.StandardGridView.ExpandAllGroups();
        }

        private void MenuRefresh_ItemClick(object sender, ItemClickEventArgs e)
        {
            ReloadData();
        }

        private void StandardHistoryControlForMD_Load(object sender, EventArgs e)
        {

        }

        private void StandardGridView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            // StandardChanged is raised only in last-standardization mode, while StandardSelected
            // is raised on every focus change.
            if (LoadLastStandardization && StandardChanged != null)
                StandardChanged(this, EventArgs.Empty);

            if (StandardSelected != null)
                StandardSelected(this, EventArgs.Empty);

            this.StandardGridView.RefreshData();
        }

    }
}
