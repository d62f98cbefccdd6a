/*
 * Lists saved standardization results in a grouped, read-only grid with a ribbon for refresh,
 * delete and a history toggle, and reports focus and double-click changes to the host through
 * events. ReloadData fetches the results from the output column service, rebinds the grid and
 * picks the row to focus: the newest result, the previously focused one, or, once per control, the
 * id that Closing saved in application settings. The toggle mirrors
 * OutputSettings.Current.KeepStandardHistory inverted, and a lock counter stops it writing back
 * when the setting changes elsewhere. The row whose id equals LoadedStandardId is painted light
 * blue.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using BrivoRia.BusinessLayer.Entities;
using BrivoRia.BusinessLayer.Services;
using BrivoRia.Core.Entities;
using BrivoRia.Core.Settings;
using BrivoRia.Dialogs;
using BrivoRia.Properties;

using DevExpress.XtraEditors;

using ProductMatch.Common.UI.Contracts;
using ProductMatch.Common.UI.Controls;
using ProductMatch.Common.UI.Help;

namespace BrivoRia.Output
{
    public partial class StandardHistoryControl : BaseUserControl, IControlHelp
    {
        #region Privates
        
        /// <summary>
        /// Set by the first reload that applies the saved LastUsedStandardId, so later reloads keep
        /// the user's current focus instead of jumping back to it.
        /// </summary>
        private bool isStandardRestored;

        /// <summary>
        /// Nesting depth of LockUI calls; the toggle handler ignores changes while it is above
        /// zero.
        /// </summary>
        private int lockCount;

        private int loadedStandardRow;

        /// <summary>
        /// Id highlighted by StandardGridView_RowCellStyle; null means no row is highlighted.
        /// </summary>
        private Guid? loadedStandardId = null;

        #endregion

        #region Constructors

        public StandardHistoryControl()
            : base()
        {
            this.InitializeComponent();
        }

        #endregion

        #region Events

        [Category("Custom")]
        public event EventHandler StandardChanged;

        [Category("Custom")]
        public event EventHandler StandardSelected;

        [Category("Custom")]
        public event EventHandler LastFormatRemoved;

        #endregion

        #region Public properties
      
        /// <summary>
        /// Null when nothing is focused or the focused row is not a result, such as a group row.
        /// </summary>
        public StandardizationHistoryInfo CurrentStandard
        {
            get { return this.StandardGridView.GetFocusedRow() as StandardizationHistoryInfo; }
        }

        /// <summary>
        /// Negative handles belong to group rows and are skipped. Returns null, not an empty list,
        /// when no row is selected.
        /// </summary>
        public List<Guid> SelectedStandards
        {
            get
            {
                if (this.StandardGridView.SelectedRowsCount > 0)
                {
                    var selectedStandards = new List<Guid>();

                    for (int i = 0; i < this.StandardGridView.SelectedRowsCount; i++)
                        if (this.StandardGridView.GetSelectedRows()[i] >= 0)
                        {
                            selectedStandards.Add(
                                (this.StandardGridView.GetRow(this.StandardGridView.GetSelectedRows()[i]) as StandardizationHistoryInfo)
                                .StandardId);
                        }

                    return selectedStandards;
                }
                else
                    return null;
            }
        }
        /// <summary>
        /// Same walk as SelectedStandards, mapping each id to its row object; null when no row is
        /// selected.
        /// </summary>
        public Dictionary<Guid,StandardizationHistoryInfo> SelectedStandardsDescriptions
        {
            get
            {
                if (this.StandardGridView.SelectedRowsCount > 0)
                {
                    var selectedStandards = new Dictionary<Guid, StandardizationHistoryInfo>();

                    for (int i = 0; i < this.StandardGridView.SelectedRowsCount; i++)
                        if (this.StandardGridView.GetSelectedRows()[i] >= 0)
                        {
                            var sti = this.StandardGridView.GetRow(this.StandardGridView.GetSelectedRows()[i]) as StandardizationHistoryInfo ;
                            selectedStandards.Add(
                                (this.StandardGridView.GetRow(this.StandardGridView.GetSelectedRows()[i]) as StandardizationHistoryInfo)
                                .StandardId, sti);
                        }

                    return selectedStandards;
                }
                else
                    return null;
            }

        }
        /// <summary>
        /// When true, each reload focuses the newest result by CreateDate and every focus change
        /// also raises StandardChanged.
        /// </summary>
        public bool LoadLastStandardization { get; set; }

        /// <summary>
        /// Setting it repaints the grid so the light-blue highlight moves to the new row.
        /// </summary>
        public Guid? LoadedStandardId
        {
            get
            {
               return this.loadedStandardId;
            }
            set
            {
                this.loadedStandardId = value;
               this.Refresh();
                this.StandardGridView.RefreshData();
            }
        }

        /// <summary>
        /// Counts data rows only, not group rows; OnFormatRemoved checks it for zero after a
        /// delete.
        /// </summary>
        public int SavedStandardsCount
        {
            get
            {
                return StandardGridView.DataRowCount;
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Commands are keyed by the ribbon item names, the same names RefreshCommandState compares
        /// against.
        /// </summary>
        public override void Initialize(IMasterView masterView)
        {
            masterView.RegisterUICommand(new UICommand(this.RefreshButton.Name, this.RefreshButton, this));
            masterView.RegisterUICommand(new UICommand(this.DeleteButton.Name, this.DeleteButton, this));
            masterView.RegisterUICommand(new UICommand(this.UserHistoryTogleCheck.Name, this.UserHistoryTogleCheck, this));
        }

        /// <summary>
        /// Only Delete has a rule: it is disabled when no row is focused; every other command gets
        /// CommandFlag.None.
        /// </summary>
        public override void RefreshCommandState(string commandName, out Core.Entities.CommandFlag flag)
        {
            flag = CommandFlag.None;

            if (commandName == this.DeleteButton.Name)
            {
                if (this.CurrentStandard == null)
                {
                    flag = CommandFlag.Disabled;
                }
            }   
        }

        public override void Activated() 
        { 
            this.ReloadData();
        }

        public override void ReloadData()
        {
            using (var serv = ServiceFactory.CreateOutputColumnService(false))
            {
                var standards = serv.GetOutputStandards();
                // The handler is detached while the data source is replaced so rebinding raises
                // neither StandardChanged nor StandardSelected for an intermediate row.
                this.StandardGridView.FocusedRowChanged -= new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.StandardGridView_FocusedRowChanged);
               
                // Read before rebinding, since the focused row changes once the data source does.
                var previousStandardId = CurrentStandard != null ? CurrentStandard.StandardId : (Guid?)null;

                this.StandardGrid.DataSource = standards;

                // Holds a standard id; it becomes a row handle only at the LocateByValue call.
                Guid? focusedRowHandle;

                if (LoadLastStandardization)
                {
                    // Example: results created at 9:00, 10:00 and 11:00 give the 11:00 id; an
                    // empty list gives null, and row 0 is focused.
                    var lastStandard = standards.OrderBy(i=>i.CreateDate).LastOrDefault();
                    focusedRowHandle = lastStandard != null ? lastStandard.StandardId : (Guid?)null;
                }
                else
                {
                    focusedRowHandle = previousStandardId;

                    // The saved id overrides the previous focus, but only on the first reload that
                    // finds one; Guid.Empty, written by Closing when nothing was focused, means
                    // nothing was saved.
                    if (!isStandardRestored && Settings.Default.LastUsedStandardId != Guid.Empty)
                    {
                        focusedRowHandle = Settings.Default.LastUsedStandardId;
                        isStandardRestored = true;
                    }
                }

                // Reattached before focusing so the final focus change reaches the host.
                this.StandardGridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.StandardGridView_FocusedRowChanged);

                // LocateByValue finds the row handle whose StandardId column holds the id; without
                // an id the first row, handle 0, is focused.
                this.StandardGridView.FocusedRowHandle = focusedRowHandle.HasValue ? StandardGridView.LocateByValue(0, this.StandardId, focusedRowHandle) : 0; 
            }

            // The view is grouped, so groups are expanded after every reload to keep result rows
            // visible.
            this.StandardGridView.ExpandAllGroups();
        }

        public override void Closing()
        {
            // Stores the focused id for the first reload of the next session.
            Settings.Default.LastUsedStandardId = CurrentStandard != null ? CurrentStandard.StandardId : Guid.Empty;
            Settings.Default.Save();
        }

        #endregion

        #region Privates events

        private void StandardHistoryControl_Load(object sender, EventArgs e)
        {
            this.StandardGridView.ExpandAllGroups();
            // When the setting changes elsewhere, the toggle is updated under a lock so
            // UserHistoryTogleCheck_CheckedChanged does not write and save it back.
            OutputSettings.Current.KeepStandardHistoryChanged += delegate 
            {
                this.LockUI();
                try
                {
                    this.UserHistoryTogleCheck.Checked = !OutputSettings.Current.KeepStandardHistory;
                }
                finally
                {
                    this.UnlockUI();
                }
            };

            // The initial sync uses the same lock; the toggle is checked when history is not kept.
            this.LockUI();
            try
            {
                this.UserHistoryTogleCheck.Checked = !OutputSettings.Current.KeepStandardHistory;
            }
            finally
            {
                this.UnlockUI();
            }
        }

        private void RefreshButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.ReloadData();
        }

        private void StandardGrid_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // A double-click raises StandardChanged whatever LoadLastStandardization is, unlike a
            // focus change.
            if (StandardChanged != null)
                StandardChanged(this, EventArgs.Empty);
        }

        private void StandardGridView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            if (LoadLastStandardization && StandardChanged != null)
                StandardChanged(this, EventArgs.Empty);

            if (StandardSelected != null)
                StandardSelected(this, EventArgs.Empty);

            // Refreshing makes the grid run the cell-style handler again.
            this.StandardGridView.RefreshData();
        }


        private void DeleteButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Deletes only the focused result, not the checked ones, and only after the user
            // answers Yes.
            if (this.CurrentStandard != null
                && XtraMessageBox.Show(this, "Selected Output results will be deleted permanently. Are you sure?", "Delete output results", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                using (var serv = ServiceFactory.CreateOutputColumnService(false))
                {
                    serv.DeleteStandard(this.CurrentStandard.StandardId);
                    // The reload comes before OnFormatRemoved so SavedStandardsCount reflects the
                    // deletion.
                    this.ReloadData();
                    this.OnFormatRemoved();
                }
            }
        }

        private void OnFormatRemoved()
        {
            // Raised with null event arguments once the grid holds no data rows.
            if(SavedStandardsCount == 0 && this.LastFormatRemoved != null)
            {
                this.LastFormatRemoved(this, null);
            }
        }

        #endregion

        private void UserHistoryTogleCheck_CheckedChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (this.IsUILocked)
                return;

            // Inverted: checked means KeepStandardHistory is false; the setting is saved at once.
            OutputSettings.Current.KeepStandardHistory = !this.UserHistoryTogleCheck.Checked;
            OutputSettings.Current.Save();
        }

        private void StandardGridView_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            // Only the row matching LoadedStandardId turns light blue; other result rows, and
            // every row while it is null, get white.
            if (this.LoadedStandardId != null)
            {
                var row = this.StandardGridView.GetRow(e.RowHandle) as StandardizationHistoryInfo;
                if (row != null)
                {
                    if (row.StandardId == this.LoadedStandardId)
                    {
                        e.Appearance.BackColor = System.Drawing.Color.LightBlue;
                    }
                    else
                        e.Appearance.BackColor = System.Drawing.Color.White;
                }
            }
            else
                e.Appearance.BackColor = System.Drawing.Color.White;
        }

        /// <summary>
        /// A counter rather than a flag, so nested LockUI/UnlockUI pairs hold the lock until the
        /// outermost ends; the try/finally blocks keep each pair matched.
        /// </summary>
        private bool IsUILocked
        {
            get { return this.lockCount != 0; }
        }

        private void LockUI()
        {
            this.lockCount++;
        }

        private void UnlockUI()
        {
            this.lockCount--;
        }


        #region IControlHelp Members

        public string TopicId
        {
            get { return "standardization.html"; }
        }

        #endregion

    }
}
