/*
 * A name and description form whose validation step also stores the folder. When the name is not
 * blank, it adds the trimmed values through the data source service and keeps the new folder's id
 * in FolderId.
 */
using System;
using System.Windows.Forms;
using BrivoRia.BusinessLayer.Services;
using BrivoRia.Dialogs;
using DevExpress.XtraEditors;

namespace BrivoRia.Import.Folder
{
    /// <summary>
    /// Adds a folder for data sources to the current project; FolderId is the new folder's id.
    /// </summary>
    public class AddFolderDialog : BaseDialog
    {
        private readonly TextEdit NameTextEdit;
        private readonly MemoEdit DescriptionMemoEdit;

        public AddFolderDialog()
        {
            NameTextEdit = new TextEdit { Location = new System.Drawing.Point(90, 12), Size = new System.Drawing.Size(230, 20), TabIndex = 0 };
            // Limits typed text to 100 characters, counted before trimming.
            NameTextEdit.Properties.MaxLength = 100;
            DescriptionMemoEdit = new MemoEdit { Location = new System.Drawing.Point(90, 38), Size = new System.Drawing.Size(230, 70), TabIndex = 1 };
            Controls.Add(new LabelControl { Text = "Name:", Location = new System.Drawing.Point(12, 15) });
            Controls.Add(NameTextEdit);
            Controls.Add(new LabelControl { Text = "Description:", Location = new System.Drawing.Point(12, 41) });
            Controls.Add(DescriptionMemoEdit);
            ClientSize = new System.Drawing.Size(332, 155);
            OkButton.Location = new System.Drawing.Point(164, 120);
            CancelButton.Location = new System.Drawing.Point(245, 120);
            StartPosition = FormStartPosition.CenterParent;
            Text = "Add Folder";
        }

        /// <summary>
        /// Guid.Empty until ValidateUserInput has stored a folder.
        /// </summary>
        public Guid FolderId { get; private set; }

        protected override bool ValidateUserInput()
        {
            // A name of only spaces counts as missing: the error text is set on the name box and
            // nothing is stored.
            if (string.IsNullOrWhiteSpace(NameTextEdit.Text))
            {
                NameTextEdit.ErrorText = "Folder name should be specified";
                return false;
            }
            using (var service = ServiceFactory.CreateDataSourceService(true))
            {
                // Trims both values, so "  Sales " is stored as "Sales".
                FolderId = service.AddNewFolder(new Storage.MsSqlStorage.Folder
                {
                    Name = NameTextEdit.Text.Trim(),
                    Description = DescriptionMemoEdit.Text.Trim()
                });
            }
            return true;
        }
    }
}
