/*
 * Shows the standardized products of one chosen category in a grid and lets the user tick rows and
 * approve or disapprove them. ReloadData fills the category lookup with product counts, and
 * closing the lookup editor asks DMController to save matched attributes for the chosen category.
 * Engine notifications then form a chain: when "Categorize all and save matched attribute values
 * to database" has executed, a reload-table task is started; when "Reload table with approval
 * results" has executed, the grid is rebuilt from that task's data. Approve and Disapprove send
 * the ticked product ids to DMController, write the new status into the grid and clear every tick.
 * The m_isActivated flag gates both ReloadData and the notification handling.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using BrivoRia.BusinessLayer.Services;
using BrivoRia.Core;
using BrivoRia.Core.Entities;
using BrivoRia.Core.Entities.Data;
using BrivoRia.Core.Entities.Security;
using BrivoRia.Core.Extensions;
using BrivoRia.Core.Settings;
using BrivoRia.Engine;
using BrivoRia.Engine.Tasks;
using BrivoRia.Properties;
using BrivoRia.ProcessingEngine.Tasks;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPrinting.Native;
using ProductMatch.Common.UI.Contracts;
using ProductMatch.Common.UI.Controls;
using ProductMatch.Common.UI.Help;
using ProductMatch.Common.UI.UIHelpers;

namespace BrivoRia.DataGovernance
{
    partial class StandardizedProductsControl : BaseUserControl, IEngineNotified, IControlHelp, IDeactivatable
    {
        #region private fields

        /// <summary>
        /// Set by Activated and cleared by Deactivate; while false, ReloadData and
        /// EngineNotification return at once.
        /// </summary>
        private bool m_isActivated;
        /// <summary>
        /// Hidden grid column holding each row's product Guid; the name is also handed to the
        /// reload-table task.
        /// </summary>
        private const string c_idColumnName = "ProductItemId";
        /// <summary>
        /// Tick-box column: InitializeGrid resets it to false on every row, and it is the only grid
        /// column left editable.
        /// </summary>
        private const string c_selectConfirmColumnName = "IsConfirmed";
        /// <summary>
        /// Column that receives the approved or disapproved description text after
        /// StoreConfirmStatus.
        /// </summary>
        private const string c_confirmColumnName = "Status";
        /// <summary>
        /// Kept between starting the reload-table task and its completion notification, which reads
        /// BestCategoryId and StandardizationTable from this same object.
        /// </summary>
        private ReloadConfirmedProductsTableTaskData m_reloadTableTaskData;
        /// <summary>
        /// Mirrors the enabled state that MonitorButtonsAvailability gives Approve and Disapprove,
        /// so RefreshCommandState can combine it with the approve-mode setting.
        /// </summary>
        private bool m_approveDisapproveShouldBeEnabled;

        #endregion

        #region constructors

        /// <summary>
        /// Standardization grid
        /// </summary>
        public StandardizedProductsControl()
        {
            InitializeComponent();

            DataGridColumnsHelper.FitForProductMatch(m_standardizedProductsGridView, true);

            // No category is chosen yet, so EditValue is null and every bar item except the
            // category lookup is disabled.
            MonitorButtonsAvailability();

            m_isActivated = false;

            // Closing the category editor is what triggers saving matched attributes for the newly
            // chosen category.
            m_categoryLookupBarItem.HiddenEditor += CategoryLookupBarItemOnHiddenEditor;
            var categoryView = m_categoryLookupGrid.View;
            if (categoryView != null)
                DataGridColumnsHelper.DisableColumnsDropOut(categoryView);

            DataGridColumnsHelper.DisableColumnsDropOut(m_standardizedProductsGridView);
        }

        #endregion

        #region properties

        public string TopicId
        {
            get { return "datagovernance.html"; }
        }

        #endregion

        #region Overriden from IView

        public override void Activated()
        {
            m_isActivated = true;
        }

        public override void ReloadData()
        {
            if (!m_isActivated)
                return;

            // Without loaded rules, a rule reload is requested instead; its "Reload rules"
            // notification calls ReloadData again once executed.
            if (Session.Current.RuleHash == null || DMController.AnalyzeRules == null)
            {
                DMController.Engine.ReloadRulesTask(new ReloadRulesTaskData());
                return;
            }

            InitalizeCategoryLookup();
            m_standardizedProductsGridView.RefreshData();
        }

        public override void Closing()
        {
        }

        public override void Initialize(IMasterView masterView)
        {
            // Registering both buttons lets the master view ask RefreshCommandState for their
            // state by button name.
            masterView.RegisterUICommand(new UICommand(m_approveBarButton.Name, m_approveBarButton, this));
            masterView.RegisterUICommand(new UICommand(m_disapproveBarButton.Name, m_disapproveBarButton, this));
        }

        /// <summary>
        /// Either button is reported Disabled when approve mode is off or no row is ticked; any
        /// other command name, or both conditions true, leaves None.
        /// </summary>
        public override void RefreshCommandState(string commandName, out CommandFlag flag)
        {
            flag = CommandFlag.None;
            if (commandName == m_approveBarButton.Name)
            {
                if (!AnalyseSettings.Current.EnableApproveMode || !m_approveDisapproveShouldBeEnabled)
                {
                    flag = CommandFlag.Disabled;
                    return;
                }
            }
            else if (commandName == m_disapproveBarButton.Name)
            {
                if (!AnalyseSettings.Current.EnableApproveMode || !m_approveDisapproveShouldBeEnabled)
                {
                    flag = CommandFlag.Disabled;
                }
            }
        }

        #endregion

        /// <summary>
        /// Clears columns, data and the chosen category, so a later MonitorButtonsAvailability call
        /// sees no category and the next grid load starts from empty.
        /// </summary>
        public void Deactivate()
        {
            m_isActivated = false;
            m_standardizedProductsGridView.Columns.Clear();
            m_standardizedProductsGrid.DataSource = null;
            m_categoryLookupBarItem.EditValue = null;
        }

        #region Implementation of IEngineNotified

        /// <summary>
        /// Tasks are matched by their exact name string; only the Executed state triggers any
        /// action.
        /// </summary>
        void IEngineNotified.EngineNotification(EngineNotification notification)
        {
            if (!m_isActivated)
                return;

            var taskName = notification.TaskName;

            if (taskName == "Reload rules")
            {
                if (notification.TaskState == TaskState.Executed)
                    //everything have to be reloaded and work once more
                    ReloadData();
                return;
            }
            if (taskName == "Categorize all and save matched attribute values to database")
            {
                if (notification.TaskState == TaskState.Executed)
                {
                    // A null lookup value is passed as Guid.Empty; the task data is stored so the
                    // completion notification can use it.
                    m_reloadTableTaskData = new ReloadConfirmedProductsTableTaskData(
                        (Guid) (m_categoryLookupBarItem.EditValue ?? Guid.Empty), c_idColumnName);
                    DMController.Engine.ReloadConfirmedProductsTable(m_reloadTableTaskData);
                }
                return;
            }
            if (taskName == "Reload table with approval results")
            {
                if (notification.TaskState == TaskState.Executed)
                {
                    InitializeGrid(m_reloadTableTaskData);
                    // For a real category this passes false, which enables Select All and disables
                    // the other buttons, matching the ticks InitializeGrid has just cleared.
                    MonitorButtonsAvailability(m_reloadTableTaskData.BestCategoryId == Guid.Empty);
                }
            }
        }

        #endregion

        #region private members

        /// <summary>
        /// Builds the lookup table from per-definition product counts: rows whose definition id is
        /// null are skipped, and an id missing from DMController.DefinitionsInfo throws
        /// ArgumentException. DefinitionId is the value member and stays hidden; the name, path and
        /// count columns are read-only.
        /// </summary>
        private void InitalizeCategoryLookup()
        {
            IList<Tuple<Guid?, int>> categoryStatistic;
            // The service is disposed right after the counts are read; the rest works on the
            // returned list.
            using (var dataSource = ServiceFactory.CreateDataSourceService(true))
                categoryStatistic = dataSource.GetProductAmountByDefinition();

            //define the category source
            DataTable categoryTable = new DataTable("CategoryTable");
            categoryTable.AddColumn(typeof (CategoryInfo).GetProperty("DefinitionId"));
            categoryTable.AddColumn(typeof (CategoryInfo).GetProperty("DefinitionName"), "Category");
            categoryTable.AddColumn(typeof (CategoryInfo).GetProperty("CategoryPath"), "Full Category Path");
            categoryTable.Columns.Add("Products Amount", typeof (int));
            foreach (Tuple<Guid?, int> statistic in categoryStatistic)
            {
                DataRow newRow = categoryTable.NewRow();
                if (statistic.Item1.HasValue)
                {
                    CategoryInfo ci;
                    if (!DMController.DefinitionsInfo.TryGetValue(statistic.Item1.Value, out ci))
                        throw new ArgumentException(
                            String.Format("{0} collection doesn't contain record for {1}", "DefinitionsInfo",
                                          statistic.Item1));

                    newRow["DefinitionId"] = ci.DefinitionId;
                    newRow["DefinitionName"] = ci.DefinitionName;
                    newRow["CategoryPath"] = ci.CategoryPath;
                    // Index 3 is the "Products Amount" column added above.
                    newRow[3] = statistic.Item2;

                    categoryTable.Rows.Add(newRow);
                }
            }
            m_categoryLookupGrid.DataSource = categoryTable;
            m_categoryLookupGrid.DisplayMember = "DefinitionName";
            m_categoryLookupGrid.ValueMember = "DefinitionId";
            m_categoryLookupGrid.PopulateViewColumns();
            m_categoryLookupGrid.View.Columns["DefinitionId"].Visible = false;

            m_categoryLookupGrid.View.Columns.ForEach(c =>
            {
                c.OptionsColumn.AllowEdit = false;
                c.BestFit();
            });
            if (categoryTable.Rows.Count > 0)
            {
                // Longest display name in characters; a null name counts as 0. Max is only safe
                // because the row count was checked first.
                var len = (from DataRow r in categoryTable.Rows
                           select (r[m_categoryLookupGrid.DisplayMember] as string)?.Length ?? 0).Max();

                // For example, a 20-character longest name at 8.25 pt gives 20 × (int)9.9 = 180
                // pixels, capped at half the top dock width (456 at the designed 912).
                m_categoryLookupBarItem.Width = Math.Min(barDockControlTop.Width/2,
                    len*(int) (m_categoryLookupBarItem.Font.SizeInPoints*1.2));
            }
        }

        /// <summary>
        /// Saves for Guid.Empty when the editor closes with no category selected.
        /// </summary>
        private void CategoryLookupBarItemOnHiddenEditor(object sender, ItemClickEventArgs e)
        {
            if (e.Item == m_categoryLookupBarItem)
            {
                DMController.SaveMatchedAttributes((Guid) (m_categoryLookupBarItem.EditValue ?? Guid.Empty));
            }
        }

        /// <summary>
        /// Does nothing for an empty category and throws ArgumentNullException for an empty result
        /// table. It clears every tick, binds the table, hides the id column, best-fits all columns
        /// except Data and Description, and locks every column except the tick column.
        /// </summary>
        private void InitializeGrid(ReloadConfirmedProductsTableTaskData taskData)
        {
            if (taskData.BestCategoryId == Guid.Empty)
                return;

            if (taskData.StandardizationTable.DataTableOutput.Rows.Count == 0)
                throw new ArgumentNullException("GetMatchedAttributesDataTable",
                    "Matched Attributes data table is empty while must contain a few elements");

            foreach (DataRow row in taskData.StandardizationTable.DataTableOutput.Rows)
                row[c_selectConfirmColumnName] = false;

            #region Assing data source to the View and Cleanup it's Appearance

            // The previous binding is cleared before the new table is assigned.
            m_standardizedProductsGrid.DataSource = null;
            m_standardizedProductsGrid.DataSource = taskData.StandardizationTable.DataTableOutput;
            m_standardizedProductsGridView.Columns[c_idColumnName].Visible = false;

            var customColumns = m_standardizedProductsGridView.Columns.Where(c => !(c.FieldName == "Data" || c.FieldName == "Description"));
            customColumns.ToList().ForEach(c => c.BestFit());
            customColumns.ToList().ForEach(c => c.Resize(c.Width));

            m_standardizedProductsGridView.Columns.Where(c => c.FieldName != c_selectConfirmColumnName).ToList().ForEach(c => c.OptionsColumn.AllowEdit = false);

            #endregion
        }

        #region Edit ConfirmedColumn logic

        /// <summary>
        /// The changing value is committed at once so that MonitorButtonsAvailability, which reads
        /// the cells, sees the new tick instead of the old one.
        /// </summary>
        private void standardizedProductsGridView_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            m_standardizedProductsGridView.SetRowCellValue(e.RowHandle, e.Column, e.Value);
            MonitorButtonsAvailability();
        }

        #region Select all / Deselect all

        private void selectAll_ItemClick(object sender, ItemClickEventArgs e)
        {
            ChangeConfirmedColumnFilling(true);
        }

        private void deselectAll_ItemClick(object sender, ItemClickEventArgs e)
        {
            ChangeConfirmedColumnFilling(false);
        }

        #endregion

        #region ---

        /// <summary>
        /// Sets the tick on every row the view currently shows. true then disables Select All and
        /// enables the others; false does the opposite.
        /// </summary>
        private void ChangeConfirmedColumnFilling(bool bChecked)
        {
            for (int i = 0; i < m_standardizedProductsGridView.RowCount; i++)
            {
                m_standardizedProductsGridView.SetRowCellValue(i, c_selectConfirmColumnName, bChecked);
            }
            MonitorButtonsAvailability(bChecked);
        }

        /// <summary>
        /// Ids of ticked rows in row order. The bool cast relies on the tick column never holding
        /// DBNull, which InitializeGrid ensures by setting every row to false.
        /// </summary>
        private List<Guid> ProductIdWithConfirmedColumnFilled()
        {
            var resultGuidArray = new List<Guid>(m_standardizedProductsGridView.RowCount);
            for (int i = 0; i < m_standardizedProductsGridView.RowCount; i++)
            {
                if ((bool) m_standardizedProductsGridView.GetRowCellValue(i, c_selectConfirmColumnName))
                    resultGuidArray.Add((Guid) m_standardizedProductsGridView.GetRowCellValue(i, c_idColumnName));
            }
            return resultGuidArray;
        }

        #endregion

        #region Monitor Buttons Availability

        /// <summary>
        /// With no category, everything but the lookup is disabled. Otherwise, for example with 10
        /// rows: 3 ticked enables all four buttons; 0 ticked enables only Select All; 10 ticked
        /// disables Select All and enables the rest.
        /// </summary>
        private void MonitorButtonsAvailability(bool? selectAllDisable = null)
        {
            if ((Guid) (m_categoryLookupBarItem.EditValue ?? Guid.Empty) == Guid.Empty)
            {
                m_barManager.Items.Cast<BarItem>().Where(item => item.Name != m_categoryLookupBarItem.Name).ForEach(
                    item => item.Enabled = false);
                return;
            }

            if (selectAllDisable.HasValue) //use state sent as a parameter
            {
                //select all can't be enabled if Deselect ALL is meaning that all records are selected.
                m_selectAll.Enabled = !selectAllDisable.Value;
                //at least one row selected
                m_approveDisapproveShouldBeEnabled = m_deselectAll.Enabled = m_approveBarButton.Enabled =
                                                                             m_disapproveBarButton.Enabled =
                                                                             selectAllDisable.Value;
            }
            else
            {
                var productIds = ProductIdWithConfirmedColumnFilled();
                //select all can't be enabled if there is no row left to select
                m_selectAll.Enabled = productIds.Count < m_standardizedProductsGridView.RowCount;
                //at least one row selected
                m_approveDisapproveShouldBeEnabled = m_deselectAll.Enabled = m_approveBarButton.Enabled =
                    (m_disapproveBarButton.Enabled = (productIds.Count != 0));
            }
        }

        #endregion

        #endregion

        #region Approve/Disapprove Buttons Implementation

        private void approve_ItemClick(object sender, ItemClickEventArgs e)
        {
            StoreConfirmStatus(true);
        }

        private void disapprove_ItemClick(object sender, ItemClickEventArgs e)
        {
            StoreConfirmStatus(false);
        }

        #endregion

        #region StoreConfirmStatus

        /// <summary>
        /// Approve sends the raw data looked up for the ticked ids, while Disapprove sends the ids
        /// themselves. The grid's status text is then updated and all ticks are cleared, which also
        /// resets the buttons. An empty selection is still passed to DMController.
        /// </summary>
        private void StoreConfirmStatus(bool bConfirmed)
        {
            List<Guid> productGuids = ProductIdWithConfirmedColumnFilled();

            using (var dataSource = ServiceFactory.CreateDataSourceService(true))
                if (bConfirmed)
                    DMController.ApproveAll(dataSource.GetRawDataByProductItemIds(productGuids));
                else
                    DMController.DisapproveAll(productGuids);

            ReloadConfirmationColumnValues(productGuids, bConfirmed);
            ChangeConfirmedColumnFilling(false);
        }

        /// <summary>
        /// The Contains lookup scans the list, so the cost grows with rows times ticked products.
        /// </summary>
        private void ReloadConfirmationColumnValues(List<Guid> productGuids, bool bConfirmed)
        {
            //nothing to recalculate
            if (productGuids.Count == 0)
                return;

            for (int i = 0; i < m_standardizedProductsGridView.RowCount; i++)
            {
                if (productGuids.Contains((Guid) m_standardizedProductsGridView.GetRowCellValue(i, c_idColumnName)))
                    m_standardizedProductsGridView.SetRowCellValue(i, c_confirmColumnName,
                        ConfirmationColumnValueGenerator(bConfirmed));
            }
        }

        /// <summary>
        /// Maps the approve flag to the description text of the matching ApproveStatus value.
        /// </summary>
        private static string ConfirmationColumnValueGenerator(bool bConfirmed)
        {
            return bConfirmed
                       ? ApproveStatus.Approved.GetDescription()
                       : ApproveStatus.Disapproved.GetDescription();
        }

        private static string ConfirmationColumnValueGenerator(ApproveStatus statusValue)
        {
            return statusValue.GetDescription();
        }

        #endregion

        #endregion
    }
}
