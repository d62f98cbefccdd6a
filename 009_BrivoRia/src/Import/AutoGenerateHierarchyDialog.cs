/*
 * Reads a master table through the data source service in the constructor and keeps it as a master
 * DataSource. Its fields become SourceElement rows in a grid, where the user sets each column's
 * use and weight. OK is accepted only when some column is a category. GetHierarchy then asks the
 * definition service to generate the hierarchy from the table and the columns not set to None.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BrivoRia.BusinessLayer.Entities;
using BrivoRia.BusinessLayer.Services;
using BrivoRia.Core.DataStorage;
using BrivoRia.Core.DefinitionHierarchy;
using BrivoRia.Core.Enumerators;
using BrivoRia.Dialogs;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace BrivoRia.Import
{
    /// <summary>
    /// Builds a category hierarchy from a master data table: each column is marked as a category
    /// level, an attribute or neither, and GetHierarchy generates the hierarchy from the marked
    /// columns.
    /// </summary>
    public class AutoGenerateHierarchyDialog : BaseDialog
    {
        private readonly DataSource source;
        private readonly List<SourceElement> elements;
        private readonly GridControl ElementsGrid;
        private readonly GridView ElementsView;

        public AutoGenerateHierarchyDialog(Guid masterDataId)
        {
            // The table is loaded while the dialog is being constructed, so a failing service call
            // surfaces as an exception from the constructor. The service is disposed once the data
            // is copied into source.
            using (IDataSourceService service = ServiceFactory.CreateDataSourceService(true))
            {
                var masterTable = service.GetMasterTable(masterDataId);
                source = new DataSource { IsMaster = true, Fields = masterTable.Fields, Data = masterTable.Datas };
            }
            // Cast throws InvalidCastException if any field is not an ImportField.
            elements = source.Fields.Cast<Core.Entities.ImportField>().Select(field => new SourceElement(field)).ToList();

            ElementsGrid = new GridControl { Dock = DockStyle.Fill, Name = "ElementsGrid" };
            ElementsView = new GridView();
            var sourceTypeEdit = new RepositoryItemComboBox();
            // Offers every SourceType value; with the text editor disabled, only these values can
            // be chosen.
            sourceTypeEdit.Items.AddRange(Enum.GetValues(typeof(SourceType)));
            sourceTypeEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            ElementsGrid.RepositoryItems.Add(sourceTypeEdit);
            ElementsView.Columns.AddRange(new[]
            {
                new GridColumn { Caption = "Column", FieldName = "Name", Visible = true, VisibleIndex = 0 },
                new GridColumn { Caption = "Use as", FieldName = "SourceType", Visible = true, VisibleIndex = 1, ColumnEdit = sourceTypeEdit },
                new GridColumn { Caption = "Weight", FieldName = "Weight", Visible = true, VisibleIndex = 2 }
            });
            ElementsView.Columns["Name"].OptionsColumn.AllowEdit = false;
            ElementsView.GridControl = ElementsGrid;
            ElementsGrid.MainView = ElementsView;
            ElementsGrid.ViewCollection.Add(ElementsView);
            ElementsGrid.DataSource = elements;
            var content = new Panel { Dock = DockStyle.Fill, Padding = new Padding(0, 0, 0, 40) };
            content.Controls.Add(ElementsGrid);
            Controls.Add(content);
            Controls.SetChildIndex(content, Controls.Count - 1);
            ClientSize = new System.Drawing.Size(465, 395);
            OkButton.Location = new System.Drawing.Point(300, 360);
            CancelButton.Location = new System.Drawing.Point(380, 360);
            StartPosition = FormStartPosition.CenterParent;
            Text = "Generate Hierarchy";
        }

        public SortedDictionary<string, IHierarchyNode> GetHierarchy()
        {
            using (IDefinitionService service = ServiceFactory.CreateDefinitionService(true))
            {
                // Columns marked None are left out. A new definition service is created for each
                // call, so repeated calls generate the hierarchy again.
                return service.GenerateHierarchy(source, elements.Where(element => element.SourceType != SourceType.None).ToList());
            }
        }

        protected override bool ValidateUserInput()
        {
            ElementsView.CloseEditor();
            // Commits the open cell first so a just-chosen type counts; without a Category column
            // the method returns false and shows no message.
            return elements.Any(element => element.SourceType == SourceType.Category);
        }
    }
}
