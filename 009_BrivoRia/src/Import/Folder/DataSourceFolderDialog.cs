/*
 * Shows the project's folders as a checked list, with a check on each folder that holds the data
 * source. On OK it sends the whole set of checked folder ids for that data source to the data
 * source service. Initialize must run before the form is shown, since it sets the data source id
 * and loads the list. The Add folder button stores a new folder at once through AddFolderDialog,
 * then reloads the list with the new folder checked.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using BrivoRia.BusinessLayer.Entities;
using BrivoRia.BusinessLayer.Services;
using BrivoRia.Dialogs;
using DevExpress.XtraEditors;

namespace BrivoRia.Import.Folder
{
    /// <summary>
    /// The folders of the current project, checked where a data source is put; OK puts the data
    /// source into the checked folders. New folders can be added.
    /// </summary>
    public class DataSourceFolderDialog : BaseDialog
    {
        private readonly CheckedListBox FoldersListBox;
        private readonly SimpleButton AddFolderButton;
        /// <summary>
        /// Guid.Empty until Initialize sets it.
        /// </summary>
        private Guid dataSetId;

        public DataSourceFolderDialog()
        {
            FoldersListBox = new CheckedListBox { Location = new System.Drawing.Point(12, 12), Size = new System.Drawing.Size(300, 200), CheckOnClick = true, IntegralHeight = false };
            AddFolderButton = new SimpleButton { Text = "Add folder...", Location = new System.Drawing.Point(12, 222) };
            AddFolderButton.Click += AddFolderButton_Click;
            Controls.Add(FoldersListBox);
            Controls.Add(AddFolderButton);
            ClientSize = new System.Drawing.Size(324, 257);
            OkButton.Location = new System.Drawing.Point(156, 222);
            CancelButton.Location = new System.Drawing.Point(237, 222);
            StartPosition = FormStartPosition.CenterParent;
            Text = "Put Data Source to Folder";
        }

        public void Initialize(Guid dataSetId)
        {
            this.dataSetId = dataSetId;
            FillFolders();
        }

        protected override bool ValidateUserInput()
        {
            // Sends the full checked set, which is an empty list when nothing is checked.
            var folderIds = FoldersListBox.CheckedItems.Cast<FolderItem>().Select(item => item.Folder.FolderId).ToList();
            using (var service = ServiceFactory.CreateDataSourceService(true))
            {
                service.PutDataSourceInFolder(dataSetId, folderIds);
            }
            return true;
        }

        private void FillFolders()
        {
            // Clears first so a reload after adding a folder does not list folders twice.
            FoldersListBox.Items.Clear();
            using (var service = ServiceFactory.CreateDataSourceService(true))
            {
                foreach (var folder in service.GetDataSetFolders(dataSetId))
                {
                    // IsSelected from the service sets each folder's initial check.
                    FoldersListBox.Items.Add(new FolderItem(folder), folder.IsSelected);
                }
            }
        }

        private void AddFolderButton_Click(object sender, EventArgs e)
        {
            using (var dialog = new AddFolderDialog())
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    // Read before FillFolders, which rebuilds the items from the service and drops
                    // the current checks. The loop below checks each reloaded item whose id is in
                    // this list, so the new folder comes up checked.
                    var checkedIds = FoldersListBox.CheckedItems.Cast<FolderItem>().Select(item => item.Folder.FolderId).ToList();
                    checkedIds.Add(dialog.FolderId);
                    FillFolders();
                    for (int i = 0; i < FoldersListBox.Items.Count; i++)
                    {
                        if (checkedIds.Contains(((FolderItem)FoldersListBox.Items[i]).Folder.FolderId))
                        {
                            FoldersListBox.SetItemChecked(i, true);
                        }
                    }
                }
            }
        }

        private class FolderItem
        {
            public FolderItem(DataSetFolderListItem folder)
            {
                Folder = folder;
            }

            public DataSetFolderListItem Folder { get; private set; }

            public override string ToString()
            {
                return Folder.FolderName;
            }
        }
    }
}
