/*
 * Edits a data source's caption and description, and optionally the folder it belongs to. On load
 * it reads existing source captions as names to reject and fills the folder combo with a "<None>"
 * entry followed by the project's folders. ValidateUserInput then checks the caption against those
 * names, while choosing a combo entry or adding a folder through AddFolderDialog updates
 * SelectedFolder. When the constructor's flag is false, the folder row is hidden and the
 * description box grows to fill its space.
 */
using System;
using BrivoRia.BusinessLayer.Services;
using BrivoRia.Import.Folder;
using BrivoRia.Storage.MsSqlStorage;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DXErrorProvider = DevExpress.XtraEditors.DXErrorProvider;
using System.Collections.Generic;
using System.Linq;

namespace BrivoRia.Dialogs
{
  public partial class EditSourceDialog : BaseDialog
  {
    /// <summary>
    /// Stays null until the Load handler fills it, and ValidateUserInput reads it.
    /// </summary>
    public List<string> notValidNames;
    ComboBoxItemCollection foldersCollection;
    private Folder _selectedFolder;
    private bool _changeFolder;

    /// <summary>
    /// The changeFolder flag decides whether the folder combo, its label and the add button are
    /// shown.
    /// </summary>
    public EditSourceDialog(bool changeFolder)
    {
      InitializeComponent();
      _changeFolder = changeFolder;
    }

    /// <summary>
    /// Dataset Name
    /// </summary>
    public string DataSetName
    {
      get { return SourceNameEdit.Text; }
      set { SourceNameEdit.Text = value; }
    }

    /// <summary>
    /// Dataset Description
    /// </summary>
    public string DataSetDescription
    {
      get { return DescriptionEdit.Text; }
      set { DescriptionEdit.Text = value; }
    }

    public Folder SelectedFolder
    {
      get { return _selectedFolder; }
      set { _selectedFolder = value; }
    }

    /// <summary>
    /// Validates user input.
    /// </summary>
    /// <returns>True if entered data is valid.</returns>
    protected override bool ValidateUserInput()
    {
      // input fields are valid if:
      // name is not empty
      // not exists dataset with such name
      bool emptyName = string.IsNullOrEmpty(DataSetName);
      // Checked only for a non-empty name, using exact, case-sensitive string matching against
      // captions gathered on load.
      bool duplicateName = !emptyName && notValidNames.Contains(DataSetName);


      // A non-empty name clears the critical error here, and the next call then sets or clears the
      // duplicate warning, so each validation replaces the previous message.
      ErrorProvider.SetError(SourceNameEdit, emptyName ? "Empty name are not allowed." : null, DXErrorProvider.ErrorType.Critical);
      if (!emptyName)
        ErrorProvider.SetError(SourceNameEdit, duplicateName ? "Source with the same name already exists." : null,DXErrorProvider.ErrorType.Warning);



      return !emptyName && !duplicateName;
    }

    private void EditSourceDialog_Load(object sender, EventArgs e)
    {
      using (var service = ServiceFactory.CreateDataSourceService(true))
      {
        notValidNames = service.GetAllSources().Select(ds => ds.DataSetCaption).ToList();
        // Leaves the current caption out of the rejected names, so saving without renaming is not
        // a duplicate; Remove drops only one copy.
        if (!string.IsNullOrEmpty(DataSetName))
          notValidNames.Remove(DataSetName);        
        foldersCollection = SelectFolderComboBox.Properties.Items;
        var folders = service.GetFoldersForCurrentProject();
        foldersCollection.BeginUpdate();
        try
        {
          // The null wrapper always sits at index 0, shown as "<None>", meaning no folder.
          foldersCollection.Add(new FolderWrapper(null));

          foreach (var folder in folders)
          {
            foldersCollection.Add(new FolderWrapper(folder));
          }
        }
        finally
        {
          foldersCollection.EndUpdate();
        }
        // Resets the choice to "<None>", so any SelectedFolder set before loading is discarded.
        SelectFolderComboBox.SelectedIndex = 0;
        _selectedFolder = null;

        SelectFolderComboBox.Visible = _changeFolder;
        labelControl2.Visible = _changeFolder;
        AddNewFolderButton.Visible = _changeFolder;
        if (!_changeFolder)
        {
          // Moves the description box up and grows it by the combo's height, keeping its bottom
          // edge in place; with a 20-pixel combo, Top goes from 65 to 45 and Height from 159 to
          // 179.
          this.groupControl1.Height += this.SelectFolderComboBox.Size.Height;
          this.groupControl1.Top -= this.SelectFolderComboBox.Size.Height;
        }
      }
    }

    private void AddNewFolderButton_Click(object sender, EventArgs e)
    {
      using (AddFolderDialog dialog = new AddFolderDialog())
      {
        if (dialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
        {
          using (var service = ServiceFactory.CreateDataSourceService(true))
          {
            // Loads the folder by the id the add dialog returns. The new entry goes to the end of
            // the list, and selecting its index raises SelectedIndexChanged, which makes it the
            // SelectedFolder.
            FolderWrapper folderWrapper = new FolderWrapper(service.GetFolder(dialog.FolderId));

            foldersCollection.BeginUpdate();
            try
            {
              int index = foldersCollection.Add(folderWrapper);
              SelectFolderComboBox.SelectedIndex = index;
            }
            finally
            {
              foldersCollection.EndUpdate();
            }            
          }
        }
      }
    }

    /// <summary>
    /// Gives the combo a display text: the folder's Name, or "&lt;None&gt;" when Folder is null.
    /// </summary>
    private sealed class FolderWrapper
    {
      public Folder Folder;
      public FolderWrapper(Folder folder)
      {
        Folder = folder;
      }

      public FolderWrapper()
      {
        Folder = new Folder();
      }

      public override string ToString()
      {
        if (Folder != null) return Folder.Name;
        return "<None>";
      }
    }

    private void SelectFolderComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
      // With no selection or a non-wrapper item, the as-cast yields null and SelectedFolder is
      // cleared.
      var wrapper = SelectFolderComboBox.SelectedItem as FolderWrapper;
      if (wrapper != null)
        SelectedFolder = wrapper.Folder;
      else
        SelectedFolder = null;
    }
  }
}
