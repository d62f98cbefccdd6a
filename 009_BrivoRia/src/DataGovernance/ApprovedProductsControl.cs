/*
 * Shows the approved products table in a read-only grid, loading it through engine tasks and only
 * while the control is activated. ReloadData first checks that rule data exists; if not, it asks
 * the engine to reload rules and stops. Otherwise it starts a table reload task whose data object
 * it keeps in a field. EngineNotification then continues the chain: an executed rules reload calls
 * ReloadData again, and an executed table reload binds that kept task data's output to the grid.
 * Activated and Deactivate set the flag that gates both paths.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using BrivoRia.Core.Entities;
using BrivoRia.Core.Entities.Security;
using BrivoRia.Engine.Tasks;
using BrivoRia.ProcessingEngine.Tasks;
using DevExpress.XtraGrid.Columns;
using ProductMatch.Common.UI.Contracts;
using ProductMatch.Common.UI.Controls;
using ProductMatch.Common.UI.Help;
using ProductMatch.Common.UI.UIHelpers;

namespace BrivoRia.DataGovernance
{
    public partial class ApprovedProductsControl : BaseUserControl, IEngineNotified, IControlHelp, IDeactivatable
    {
        /// <summary>
        /// Passed to each table reload task and hidden in the grid once the table is bound.
        /// </summary>
        private const string c_idColumnName = "ProductItemId";

        private bool m_isActivated;
        /// <summary>
        /// Replaced on every table request; the notification handler reads whichever object was
        /// stored last.
        /// </summary>
        private ReloadApprovedProductsTableTaskData m_reloadTableTaskData;

        public ApprovedProductsControl()
        {
            InitializeComponent();
            m_isActivated = false;
            DataGridColumnsHelper.FitForProductMatch( m_approvedProductsGridView, true );
            DataGridColumnsHelper.DisableColumnsDropOut( m_approvedProductsGridView );
        }

        public void EngineNotification( BrivoRia.Engine.EngineNotification notification )
        {
            // While deactivated, finished tasks do not rebind the grid or start further reloads.
            if ( m_isActivated == false )
            {
                return;
            }
            switch ( notification.TaskName )
            {
                case "Reload rules":
                    {
                        // Only the Executed state continues the chain; ReloadData now finds the
                        // rules loaded and requests the table.
                        if ( notification.TaskState == TaskState.Executed )
                            ReloadData();

                        break;
                    }
                case "Reload table with Approved products":
                    {
                        if ( notification.TaskState == TaskState.Executed )
                            InitializeGrid( m_reloadTableTaskData );

                        break;
                    }
            }
        }
        private void InitializeGrid(ReloadApprovedProductsTableTaskData mReloadTableTaskData)
        {
            // Unbinding and clearing the columns first lets the grid build its columns from the
            // new table's schema.
            m_approvedProductsGridControl.DataSource = null;
            m_approvedProductsGridView.Columns.Clear();
            m_approvedProductsGridControl.DataSource = mReloadTableTaskData.StandardizationTable.DataTableOutput;

            GridColumn hiddenColumn = m_approvedProductsGridView.Columns.ColumnByFieldName( c_idColumnName );
            if ( hiddenColumn != null )
            {
                hiddenColumn.Visible = false;
            }

            // Data and Description are left out of best-fit sizing and keep their current widths.
            var cols = m_approvedProductsGridView.Columns.Where( c => c.FieldName != "Data" && c.FieldName != "Description" );

            cols.ToList().ForEach( c => c.BestFit() );
            cols.ToList().ForEach( c => c.Resize( c.Width ) );
            // Every column, hidden ones included, is made read-only.
            m_approvedProductsGridView.Columns.ToList().ForEach( c => c.OptionsColumn.AllowEdit = false );
        }

        #region IControlHelp Members

        public string TopicId
        {
            get
            {
                return "approved-products.htm";
            }
        }

        #endregion

        #region Overrides

        public override void RefreshCommandState(string commandName, out CommandFlag flag)
        {
            // Every command is hidden, whatever its name.
            flag = CommandFlag.Unvisible;
        }

        public override void Activated()
        {
            m_isActivated = true;
        }

        public override void ReloadData()
        {
            if ( ! m_isActivated )
            {
                return;
            }

            // The table is requested only once rule data exists; otherwise the "Reload rules"
            // notification calls this method again.
            if ( Session.Current.RuleHash == null ||
                DMController.AnalyzeRules == null )
            {
                DMController.Engine.ReloadRulesTask( new ReloadRulesTaskData() );
                return;
            }

            InitializeApprovedProductsGrid();
            m_approvedProductsGridView.RefreshData();
        }

        private void InitializeApprovedProductsGrid()
        {
            m_reloadTableTaskData = new ReloadApprovedProductsTableTaskData( c_idColumnName );
            DMController.Engine.ReloadApprovedProductsTable( m_reloadTableTaskData );
        }

        public override void Closing()
        {
        }

        #endregion

        #region IDeactivatable Members

        public void Deactivate()
        {
            m_isActivated = false;
        }

        #endregion
    }
}
