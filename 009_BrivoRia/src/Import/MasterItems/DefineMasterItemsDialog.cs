/*
 * Hosts AllItemsControl and, on Load, gives it a freshly loaded ProductItemsManager and fills its
 * grid. GetChangedItems asks the control's OperationManager for the items whose type changed, and
 * returns an empty list while that manager is null.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BrivoRia.Dialogs;
using BrivoRia.BusinessLayer.Entities;

namespace BrivoRia.Import.MasterItems
{
    /// <summary>
    /// All items of the project grouped by key, where the user marks master, duplicate and new
    /// items; GetChangedItems returns the items whose type was changed.
    /// </summary>
    public class DefineMasterItemsDialog : BaseDialog
    {
        private readonly AllItemsControl AllItemsControl;

        public DefineMasterItemsDialog()
        {
            AllItemsControl = new AllItemsControl { Dock = DockStyle.Fill, Name = "AllItemsControl" };
            // The bottom padding keeps the control clear of the buttons at y 560.
            var content = new Panel { Dock = DockStyle.Fill, Padding = new Padding(0, 0, 0, 40) };
            content.Controls.Add(AllItemsControl);
            Controls.Add(content);
            Controls.SetChildIndex(content, Controls.Count - 1);
            ClientSize = new System.Drawing.Size(885, 595);
            OkButton.Location = new System.Drawing.Point(720, 560);
            CancelButton.Location = new System.Drawing.Point(800, 560);
            StartPosition = FormStartPosition.CenterParent;
            Text = "Define Master Items";
            Load += DefineMasterItemsDialog_Load;
        }

        public List<MasterDataItem> GetChangedItems()
        {
            // Returns a new empty list rather than null, so callers can iterate without checking.
            return AllItemsControl.OperationManager == null ? new List<MasterDataItem>() : AllItemsControl.OperationManager.GetChangedItems();
        }

        private void DefineMasterItemsDialog_Load(object sender, EventArgs e)
        {
            // Items load when the form loads, not at construction, so constructing the dialog
            // alone loads nothing.
            var manager = new ProductItemsManager();
            manager.LoadProductItems();
            AllItemsControl.ProductItemsManager = manager;
            AllItemsControl.FillGrid();
        }
    }
}
