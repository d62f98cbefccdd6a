/*
 * Shows the other attributes of the edited attribute's definition in a grid with check marks and
 * keeps the stored dependencies in step with them. RefreshData loads the list and sets the checks
 * for related rows with the change handler detached, then attaches it; from then on each change in
 * the checks sends the full set of checked Ids to the definition service. Nothing is saved before
 * RefreshData has run once with a non-null item, since only it subscribes the handler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BrivoRia.BusinessLayer.Services;
using BrivoRia.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using PropertyInfo = BrivoRia.Core.Entities.PropertyInfo;

namespace BrivoRia.AttributeValues
{
    /// <summary>
    /// The other attributes of a category, checked where they depend on the edited one. Checking
    /// or clearing one stores the dependencies at once.
    /// </summary>
    public class DependentAttributesEditControl : XtraUserControl
    {
        private readonly PropertyInfo editItem;
        private readonly GridControl AttributesGrid;
        private readonly GridView AttributesView;
        private readonly GridCheckMarksSelection selection;

        public DependentAttributesEditControl(PropertyInfo editItem)
        {
            this.editItem = editItem;
            AttributesGrid = new GridControl { Dock = DockStyle.Fill, Name = "AttributesGrid" };
            AttributesView = new GridView();
            AttributesView.Columns.Add(new GridColumn { Caption = "Attribute", FieldName = "Name", Visible = true, VisibleIndex = 0 });
            // The Name column cannot be edited in the grid, so only the check state of a row
            // changes.
            AttributesView.Columns["Name"].OptionsColumn.AllowEdit = false;
            AttributesView.GridControl = AttributesGrid;
            AttributesGrid.MainView = AttributesView;
            AttributesGrid.ViewCollection.Add(AttributesView);
            Controls.Add(AttributesGrid);
            selection = new GridCheckMarksSelection(AttributesView);
        }

        public void RefreshData()
        {
            if (editItem == null)
            {
                return;
            }
            // Each relation contributes its other end: with the edited Id A, a relation General A,
            // Depent B adds B, and General C, Depent A adds C, so links in either direction show
            // as checked.
            var related = new HashSet<Guid>(editItem.RelationList.Select(r => r.GeneralId == editItem.Id ? r.DepentId : r.GeneralId));
            List<PropertyInfo> attributes;
            using (var service = ServiceFactory.CreateDefinitionService())
            {
                // The edited attribute itself is left out so it cannot be checked as depending on
                // itself.
                attributes = service.GetPropertyListForDefinition(editItem.DefinitionId).Where(p => p.Id != editItem.Id).ToList();
            }
            // Detaching before rebinding stops the row checks set below from triggering saves;
            // removing a handler that is not attached does nothing, so repeated calls never attach
            // it twice.
            selection.SelectionChanged -= Selection_SelectionChanged;
            AttributesGrid.DataSource = attributes;
            for (int i = 0; i < AttributesView.RowCount; i++)
            {
                var attribute = AttributesView.GetRow(i) as PropertyInfo;
                // Every row is set explicitly, checked or cleared, so no check survives from an
                // earlier list.
                selection.SelectRow(i, attribute != null && related.Contains(attribute.Id));
            }
            selection.SelectionChanged += Selection_SelectionChanged;
        }

        private void Selection_SelectionChanged(object sender, EventArgs e)
        {
            // The whole list of checked Ids is rebuilt in row order and sent, so the service
            // receives the complete set on each change, not only the row that changed.
            var dependents = new List<Guid>();
            for (int i = 0; i < AttributesView.RowCount; i++)
            {
                if (selection.IsRowSelected(i))
                {
                    dependents.Add(((PropertyInfo)AttributesView.GetRow(i)).Id);
                }
            }
            // A new service is created and disposed for every change, so each check or clear is
            // stored at once.
            using (var service = ServiceFactory.CreateDefinitionService())
            {
                service.UpdatePropertyDefinbitionDependents(editItem.Id, dependents);
            }
        }
    }
}
