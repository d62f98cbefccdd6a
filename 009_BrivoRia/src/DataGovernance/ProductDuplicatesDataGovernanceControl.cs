using BrivoRia.BusinessLayer.Services;
using ProductMatch.Common.UI.Controls;
using ProductMatch.Common.UI.Contracts;
using ProductMatch.Common.UI.Help;
using System;
using System.Linq;
using System.Windows.Forms;
using BrivoRia.Engine;
using BrivoRia.Core.Entities.Security;
using BrivoRia.BusinessLayer.Entities;
using ProductMatch.Common.UI.UIHelpers;
using BrivoRia.Core.Entities;

namespace BrivoRia.DataGovernance
{ 
    public partial class ProductDuplicatesDataGovernanceControl : BaseUserControl, IEngineNotified, IControlHelp
    {
        /// <summary>
        /// Used to fetch appropriate data through DataLoader
        /// </summary>
        private Guid selectedColumnId;
        /// <summary>
        /// the constructor
        /// </summary>
        public ProductDuplicatesDataGovernanceControl()
        {
            InitializeComponent();

            //Setup the message for combobox
            ItemColumnsLookUpEdit.Properties.NullValuePrompt = "Select a column...";
            ItemColumnsLookUpEdit.Properties.NullValuePromptShowForEmptyValue = true;

            //HACK: By setting a parameter in FitForProductMatch diable the autofit functionality.)
            DataGridColumnsHelper.FitForProductMatch(DuplicateDetaildGridView, false);

            //Disable dropout of columns from gridview.
            DataGridColumnsHelper.DisableColumnsDropOut(DuplicatesGridView);
            DataGridColumnsHelper.DisableColumnsDropOut(DuplicateDetaildGridView);
        }

        /// <summary>
        /// Process message from DataEngine
        /// </summary>
        public void EngineNotification(EngineNotification notification)
        {
        }

        public override void Activated()
        {
            ReloadData();
        }

        /// <summary>
        /// Reload data for all grids to avoid the following issue: in the other area of the application(Product Explorer) product was modified, 
        /// But in the duplicated Control it remains unmodified. 
        /// </summary>
        public override void ReloadData()
        {
            // Load the data when the control is activated, this is needed in case
            // the user switches the control without saving a change that was done in another control
            BindColumnFilterControl();
        }

        /// <summary>
        /// Returns help topic ID.
        /// </summary>
        public string TopicId
        {
            get
            {
                return @"datagovernance.htm";
            }
        }

        private void StartSerachDuplicatesButton_Click(object sender, EventArgs e)
        {
            FindDuplicates();
        }

        private void BindColumnFilterControl()
        {
            using (IDataSourceService service = ServiceFactory.CreateDataSourceService(true))
            {
                var columns = service.GetAllImportFields();

                //Extend the main section of the control - allow visibility of multiple columns.
                ItemColumnsLookUpEdit.Properties.Columns.Clear();
                // Columns are cleared first because this runs on every activation, and they would
                // pile up otherwise.
                ItemColumnsLookUpEdit.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("ImportField.FieldName", "Column Name"));
                ItemColumnsLookUpEdit.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("DataSetCaption", "Data Set Caption"));
                ItemColumnsLookUpEdit.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("DataSetName", "Data Set Name"));
                ItemColumnsLookUpEdit.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("RowsCount", "Rows Count"));

                ItemColumnsLookUpEdit.Properties.DisplayMember = "ImportField.FieldName";
                // The lookup lists the fields ordered by data set caption.
                ItemColumnsLookUpEdit.Properties.DataSource = columns.OrderBy(f => f.DataSetCaption);

                //Locate the correct item to set to represent the current value
                BrivoRia.Core.Entities.ImportFieldInfo newSelectedValue = columns.FirstOrDefault(f => f.ImportField.UId == selectedColumnId);
                // No match when the id is Guid.Empty or the selected column is no longer among the
                // import fields. The editor then keeps whatever value it already holds.
                if (newSelectedValue != null)
                {
                    // Setting EditValue raises EditValueChanged, which stores the same UId again,
                    // so the selection survives the reload.
                    ItemColumnsLookUpEdit.EditValue = newSelectedValue;
                }
            }
        }
        /// <summary>
        /// Creates the request and fetches the raw data for the defined column
        /// </summary>
        private void FindDuplicates()
        {
            ImportFieldInfo columnToSearchDupplicates = ItemColumnsLookUpEdit.GetSelectedDataRow() as BrivoRia.Core.Entities.ImportFieldInfo;
            // With nothing selected the button does nothing and the grids keep their content.
            if (columnToSearchDupplicates == null) { return; }

            using (IDataSourceService service = ServiceFactory.CreateDataSourceService(true))
            {
                // The fetch runs before the grids are cleared. If it throws, the previous results
                // stay visible.
                var duplicateProductsByColumnValue = service.GetRawDataWithDuplicatesByColumn(columnToSearchDupplicates.ImportField);
                // This also clears the details grid, which would otherwise show records for a
                // duplicate from the earlier search.
                ClearDataSources();
                DuplicatesGridControl.DataSource = duplicateProductsByColumnValue;
            }
        }

        private void DuplicatesGridView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            var selectedDuplicateFromGrid = DuplicatesGridView.GetRow(e.FocusedRowHandle) as DuplicateProductInfo;

            // Null when the grid is empty or no data row is focused. The details grid is then left
            // as it is.
            if (selectedDuplicateFromGrid == null) { return; }

            using (IDataSourceService service = ServiceFactory.CreateDataSourceService(true))
            {
                DuplicateDetailsGridControl.DataSource = null; //clean up the control - otherwise, the focus is lost in DuplicatesGridControl.
                DuplicateDetailsGridControl.DataSource = service.GetDuplicatedProductsByField(selectedDuplicateFromGrid);//pass the whole product object
            }
        }
        /// <summary>
        /// Clean the data sources.
        /// </summary>
        private void ClearDataSources()
        {
            DuplicateDetailsGridControl.DataSource = null;
            DuplicatesGridControl.DataSource = null;
        }

        private void ProductDuplicatesDataGovernanceControl_Load(object sender, EventArgs e)
        {
            //Initialize local column id to default value in a case we switch the database(different hosting.)
            selectedColumnId = Guid.Empty;
            Session.Current.SessionChanging += (o, guid) =>
            {
                // Grids would otherwise keep showing rows loaded in the previous session.
                ClearDataSources();
                //Clear local parameter to avoid false loads, because we are using this value to load the grids.
                selectedColumnId = Guid.Empty;
            };
        }

        private void ItemColumnsLookUpEdit_EditValueChanged(object sender, EventArgs e)
        {
            ImportFieldInfo columnToSearch = ItemColumnsLookUpEdit.GetSelectedDataRow() as ImportFieldInfo;

            // A null selection keeps the previous id, so clearing the editor does not forget the
            // column.
            if (columnToSearch != null)
            {
                // The id is kept instead of the row object because every reload fetches a new
                // field list, and the selection is found again by UId.
                selectedColumnId = columnToSearch.ImportField.UId;
            }
        }
    }
}
