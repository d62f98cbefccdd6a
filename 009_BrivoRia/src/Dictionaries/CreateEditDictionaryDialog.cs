/*
 * Drives a modal dialog that creates a new project dictionary or edits an existing one, chosen by
 * whether the caller set EditItem before showing it. On load it fetches every dictionary, for the
 * name checks, and the selectable data sets, which it binds to the folder-grouped grid and ticks
 * where the edited dictionary already uses them. ValidateUserInput checks the name and type. Only
 * when the form closes with OK does CreateDictionary or SaveDictionary write the record, its
 * settings XML and its data-set links through the dictionary service. Either path then calls
 * GenerateDictionary to hand the result to DMController for processing.
 */
namespace BrivoRia.Dictionaries
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Forms;
    using System.Xml.Serialization;
    using BrivoRia.BusinessLayer.Entities;
    using BrivoRia.Core.Extensions;
    using BrivoRia.Dialogs;
    using BrivoRia.Properties;
    using BrivoRia.Storage.MsSqlStorage;
    using DevExpress.XtraEditors.DXErrorProvider;
    using global::System.IO;

    using global::BrivoRia.BusinessLayer.Services;
    using global::BrivoRia.Core.Utils;
    using global::BrivoRia.Dictionaries.Entity;

    using global::ProductMatch.Common.UI.Help;

    public partial class CreateEditDictionaryDialog : BaseDialog, IControlHelp
    {
        #region Properties

        /// <summary>
        /// Set by the caller before the dialog loads to edit an existing dictionary; if it is null,
        /// the dialog creates one and fills this property itself, so after an OK close it holds the
        /// reloaded saved record.
        /// </summary>
        public ProjectDictionaryInfo EditItem { get; set; }

        /// <summary>
        /// Every project dictionary, loaded once in the Load handler; used for the duplicate-name
        /// check and for GetDefaultName.
        /// </summary>
        private List<ProjectDictionaryInfo> dictionaries;

        /// <summary>
        /// True after SaveDictionary removed or added at least one data-set link; CreateDictionary
        /// never sets it.
        /// </summary>
        public bool IsChanged
        {
            get { return isChanged; }
        }

        /// <summary>
        /// True after SaveDictionary found that the MD5 hash of the serialized settings differs
        /// from the stored SettingsHash.
        /// </summary>
        public bool IsSettingsChanged
        {
            get { return isSettingsChanged; }
        }

        /// <summary>
        /// Fixed help topic key returned for IControlHelp.
        /// </summary>
        public string TopicId
        {
            get { return "dictionary-edit"; }
        }

        private bool IsNewDictionary { get; set; }

        /// <summary>
        /// Raw text of the type combo, null when nothing is chosen; the setter accepts any string,
        /// including one not among the combo items.
        /// </summary>
        private string DictionaryTypeCaption
        {
            get
            {
                if (DictionaryTypeComboBox.EditValue == null)
                    return null;

                return DictionaryTypeComboBox.EditValue.ToString();
            }
            set
            {
                DictionaryTypeComboBox.EditValue = value;
            }
        }

        /// <summary>
        /// Reads and writes the name trimmed; a non-string EditValue reads as null, which
        /// validation treats as empty.
        /// </summary>
        private string DictionaryCaption
        {
            get { return (NameEdit.EditValue as string)?.Trim(); }
            set { NameEdit.EditValue = value?.Trim(); }
        }

        private string DictionaryDescription
        {
            get { return (DescriptionEdit.EditValue as string)?.Trim(); }
            set { DescriptionEdit.EditValue = value?.Trim(); }
        }

        /// <summary>
        /// Binds straight to the grid, so ticking a check box in the grid changes IsSelected on
        /// these objects.
        /// </summary>
        private List<vwAllSource> DataSetSource
        {
            get { return DataSetGrid.DataSource as List<vwAllSource>; }
            set { DataSetGrid.DataSource = value; }
        }

        /// <summary>
        /// Rebuilt on every read by filtering the bound list for IsSelected, so it reflects the
        /// current check boxes; it is empty, never null, before any data is bound.
        /// </summary>
        private List<vwAllSource> SelectedSources
        {
            get 
            {
                return DataSetSource == null
                           ? new List<vwAllSource>()
                           : DataSetSource.Where(s => s.IsSelected == true).ToList();
            }
        }

        #endregion

        #region Constructors

        public CreateEditDictionaryDialog()
        {
            this.InitializeComponent();
        }
        #endregion

        #region Methods

        /// <summary>
        /// Runs every field check before returning, so the name and the type can both be flagged at
        /// once; the duplicate-name check runs only when those checks passed and the dictionary
        /// list has loaded.
        /// </summary>
        protected override bool ValidateUserInput()
        {
            bool result = true;

            if (string.IsNullOrWhiteSpace(this.DictionaryCaption))
            {
                this.ErrorProvider.SetError(NameEdit, "Name can't be empty. Please specify dictionaty name.", ErrorType.Critical);
                result = false;
            }

            string caption = DictionaryTypeComboBox.EditValue?.ToString();
            
            if (string.IsNullOrWhiteSpace(caption))
            {
                ErrorProvider.SetError(DictionaryTypeComboBox,
                                       "Dictionary type can't be empty. Please specify dictionaty type.", ErrorType.Critical);
                result = false;
            }
            else
            {
                DictionaryType dictionaryType;
                // Parsing ignores case, so "attributes" is accepted as well as "Attributes"; text
                // that names no DictionaryType member is rejected here.
                if (!Enum.TryParse(DictionaryTypeComboBox.EditValue?.ToString(), true, out dictionaryType))
                {
                    ErrorProvider.SetError(DictionaryTypeComboBox,
                                           "Incorrect dictionary type. Please select one of the valid values.", ErrorType.Critical);
                    result = false;
                }
            }

            if (result && this.dictionaries != null)
            {
                if (IsNewDictionary)
                {
                    // The comparison is exact and case-sensitive against the trimmed name; for
                    // example "Dictionary 1" clashes with an existing "Dictionary 1" but not with
                    // "dictionary 1".
                    if (this.dictionaries.Any(d => d.Caption == DictionaryCaption))
                    {
                        this.ErrorProvider.SetError(this.NameEdit, string.Format("The dictionary name [{0}] is already exist. Please specify other dictionary name.", DictionaryCaption), ErrorType.Critical);
                        result = false;
                    }
                }
                else
                {
                    if (EditItem != null)
                    {
                        // The record being edited is excluded by its id, so keeping its current
                        // name passes.
                        if (this.dictionaries.Any(d => d.Caption == DictionaryCaption && d.ProjectDictionaryId != EditItem.ProjectDictionaryId))
                        {
                            this.ErrorProvider.SetError(this.NameEdit, string.Format("The dictionary name [{0}] is already exist. Please specify other dictionary name.", DictionaryCaption), ErrorType.Critical);
                            result = false;
                        }
                    }
                    else
                    {
                        // In edit mode the name cannot be checked without the edited record, so
                        // its absence is reported as an error on the name field.
                        ErrorProvider.SetError(this.NameEdit, string.Format("The edit dictionary [{0}] is missed!", DictionaryCaption), ErrorType.Critical);
                        result = false;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Maps the checked sources to their Ids; yields an empty list when nothing is bound or
        /// checked.
        /// </summary>
        private List<Guid> GetSelectedDataSourceId()
        {
            return SelectedSources == null
                       ? new List<Guid>()
                       : SelectedSources.Select(ds => ds.Id).ToList();
        }

        /// <summary>
        /// Tries "Dictionary 1", "Dictionary 2" and so on until a caption is unused; with
        /// "Dictionary 1" and "Dictionary 2" taken it returns "Dictionary 3". It needs the
        /// dictionaries list to have been loaded first.
        /// </summary>
        private string GetDefaultName()
        {
            int count = 0;
            string caption;
            do
            {
                caption = String.Format("Dictionary {0}", ++count);
            } while (dictionaries.Find(d => d.Caption == caption) != null);
            return caption;
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// Builds the processing object for the saved dictionary's type, fills it with the stored
        /// dictionary and only its selected data-set links, and passes it to DMController. It does
        /// nothing while EditItem is null.
        /// </summary>
        private void GenerateDictionary()
        {
            if (this.EditItem != null)
            {
                CustomDictionaryOfProject customDictionaryOfProject;
                switch (this.EditItem.DictionaryType)
                {
                    case DictionaryType.Vocabulary:
                        customDictionaryOfProject = new CustomDictionaryWords();
                        break;
                    case DictionaryType.Numeric:
                        customDictionaryOfProject = new CustomDictionaryNumbers();
                        break;
                    case DictionaryType.Regexp:
                        customDictionaryOfProject = new CustomDictionaryRegexp();
                        break;
                    case DictionaryType.Attributes:
                        customDictionaryOfProject = new CustomDictionaryAttributs();
                        break;
                    // Any type without a case of its own is processed as a word dictionary.
                    default:
                        customDictionaryOfProject = new CustomDictionaryWords();
                        break;
                }

                using (var service = ServiceFactory.CreateDictionaryService(true))
                {
                    customDictionaryOfProject.ProjectGuid = this.EditItem.ProjectId;
                    customDictionaryOfProject.DSettings = this.EditItem.Settings;
                    customDictionaryOfProject.Dictionary = service.GetProjectDictionary(this.EditItem.ProjectDictionaryId);
                    customDictionaryOfProject.DataSets = service.GetProjectDictionaryDataSets(this.EditItem.ProjectDictionaryId).Where(ds => ds.IsSelected).ToList();
                }

                // Processing is skipped when no data set is selected and the settings are
                // unchanged; a settings change forces regeneration even with no data sets.
                if (customDictionaryOfProject.DataSets.Count() > 0 || IsSettingsChanged)
                {
                    customDictionaryOfProject.RegenerateDictionary = IsSettingsChanged;
                    DMController.ProcessingDictionary(customDictionaryOfProject);
                }
            }
        }

        /// <summary>
        /// Brings the stored links into line with the grid: links whose data set is now unticked
        /// are removed, newly ticked data sets get new links, and the settings are re-serialized
        /// and compared by hash. The record is then updated, reloaded and regenerated only if
        /// something changed.
        /// </summary>
        private void SaveDictionary()
        {
            using (var service = ServiceFactory.CreateDictionaryService(true))
            {
                var deleteItems =
                    EditItem.ProjectDictionaryDataSets.Where(
                        d => !SelectedSources.Select(ds => ds.Id).Contains(d.DataSetId)).ToList();

                // Set here rather than accumulated, so a later addition can only switch it to
                // true.
                isChanged = deleteItems.Count > 0;
                if (isChanged)
                    DMController.RemoveDictionaryDataSets(deleteItems.Select(i => i.ProjectDictionaryDataSetId).ToArray());

                using (ServiceFactory.CreateDataSourceService(true))
                {
                    foreach (var newItem in SelectedSources)
                    {
                        // Add new items
                        if (!EditItem.ProjectDictionaryDataSets.Select(ds => ds.DataSetId).Contains(newItem.Id))
                        {
                            var pd = new ProjectDictionary_DataSet
                            {
                                ProjectDictionaryId = EditItem.ProjectDictionaryId,
                                DataSetId = newItem.Id,
                                IsSelected = true,
                                IsGenerated = false
                            };
                            pd.ProjectDictionaryDataSetId = service.AddNewProjectDictionaryDataSet(pd);
                            isChanged = true;
                        }
                    }
                }

                // Removed links are also dropped from the in-memory collection after the new links
                // were added, since the loop above compares against the links as they were before
                // the edit.
                deleteItems.ForEach(d => EditItem.ProjectDictionaryDataSets.Remove(d));

                XmlSerializer serializer = new XmlSerializer(typeof(DictionarySettings));
                StringWriter stringWriter = new StringWriter();
                serializer.Serialize(stringWriter, EditItem.Settings);
                
                string settings = stringWriter.ToString();
                // Settings changes are detected by hashing the serialized XML, so setting a field
                // to the value it already had counts as no change.
                var hash = CryptoUtils.GetMd5Hash(settings);
                if (string.Compare(EditItem.SettingsHash, hash) != 0)
                {
                    EditItem.SettingsHash = hash;
                    EditItem.DictionarySettings = settings;
                    isSettingsChanged = true;
                }

                EditItem.Caption = DictionaryCaption;
                EditItem.Description = DictionaryDescription;

                service.UpdateProjectDictionary(EditItem);
                // Reloaded so GenerateDictionary works on the stored state, including the links
                // just added.
                EditItem = service.GetProjectDictionariesInfo(EditItem.ProjectDictionaryId);
                
                if (IsSettingsChanged || IsChanged)
                {
                    GenerateDictionary();
                }
            }
        }

        /// <summary>
        /// Inserts a new dictionary record, then a link for each ticked data set, reloads the
        /// record and generates it. If the insert returns an id of zero or less, nothing else is
        /// saved or generated.
        /// </summary>
        private void CreateDictionary()
        {
            var projectDictionary = new ProjectDictionary();

            using (var service = ServiceFactory.CreateDictionaryService(true))
            {
                // Text that is not a valid type name falls back to Vocabulary.
                projectDictionary.DictionaryType = (byte)EnumExtensions.TryParseEnum(DictionaryTypeCaption, true, DictionaryType.Vocabulary);
                // For an Attributes dictionary SaveRelation is switched on before serialization,
                // so the stored XML and its hash both include it.
                if (projectDictionary.DictionaryType == (byte)DictionaryType.Attributes)
                    EditItem.Settings.SaveRelation = true;

                XmlSerializer serializer = new XmlSerializer(typeof(DictionarySettings));
                StringWriter stringWriter = new StringWriter();
                serializer.Serialize(stringWriter, EditItem.Settings);

                string settings = stringWriter.ToString();
                projectDictionary.DictionaryCaption = DictionaryCaption;
                projectDictionary.DictionaryDescription = DictionaryDescription;
                projectDictionary.DictionarySettings = settings;
                projectDictionary.SettingsHash = CryptoUtils.GetMd5Hash(settings);
                
                projectDictionary.ProjectDictionaryId = service.AddNewProjectDictionary(projectDictionary);
                if (projectDictionary.ProjectDictionaryId > 0)
                {
                    this.EditItem = service.GetProjectDictionariesInfo(projectDictionary.ProjectDictionaryId);
                    using (ServiceFactory.CreateDataSourceService(true))
                    {
                        foreach (var newItem in SelectedSources)
                        {
                            var pd = new ProjectDictionary_DataSet
                            {
                                ProjectDictionaryId = projectDictionary.ProjectDictionaryId,
                                DataSetId = newItem.Id,
                                IsSelected = true,
                                IsGenerated = false
                            };
                            pd.ProjectDictionaryDataSetId = service.AddNewProjectDictionaryDataSet(pd);
                            // Only links that received a positive id are added to the local
                            // collection.
                            if (pd.ProjectDictionaryDataSetId > 0)
                            {
                                projectDictionary.ProjectDictionary_DataSets.Add(pd);
                            }
                        }
                    }
                    this.EditItem = service.GetProjectDictionariesInfo(this.EditItem.ProjectDictionaryId);

                    GenerateDictionary();
                }
            }
        }

        /// <summary>
        /// Flags create mode before anything else, because EditItem is replaced further down for a
        /// new dictionary.
        /// </summary>
        private void CreateEditDictionaryDialog_Load(object sender, EventArgs e)
        {
            this.IsNewDictionary = this.EditItem == null;

            // Only these two types can be chosen from the list.
            DictionaryTypeComboBox.Properties.Items.Add("Vocabulary");
            DictionaryTypeComboBox.Properties.Items.Add("Attributes");


            using (var service = ServiceFactory.CreateDictionaryService(true))
            {
                this.dictionaries = service.GetAllProjectDictionariesInfo();
            }

            using (var dataSourceService = ServiceFactory.CreateDataSourceService(true))
            {
                var sources = new List<vwAllSource>();
                sources.AddRange(
                    dataSourceService.GetAllSources()
                        .Where(ds => ds.IsSelected == true).ToList());
                // Only sources whose IsSelected is true are offered, and their flag is then
                // cleared so it can mean "linked to this dictionary"; for example a source used by
                // the edited dictionary shows as ticked, every other one as unticked.
                sources.ForEach(s => s.IsSelected = false);
                if (EditItem != null && EditItem.ProjectDictionaryDataSets != null)
                    sources.ForEach(s => s.IsSelected = EditItem.ProjectDictionaryDataSets.Any(d => d.DataSetId == s.Id));
                DataSetSource = sources;
                // The designer groups the view by folder, so the groups are expanded after binding
                // to show every row.
                DataSetGridView.ExpandAllGroups();
            }

            if (IsNewDictionary)
            {
                // A new dictionary gets an empty info object with default settings, so the
                // settings button and CreateDictionary can rely on EditItem and its Settings being
                // non-null.
                this.EditItem = new ProjectDictionaryInfo();
                DictionaryCaption = GetDefaultName();
                this.EditItem.Settings = new DictionarySettings();
            }
            else
            {
                DictionaryCaption = EditItem.Caption;
                DictionaryDescription = EditItem.Description;
                DictionaryTypeCaption = EditItem.DictionaryTypeName;
                // The type of an existing dictionary cannot be changed.
                DictionaryTypeComboBox.Enabled = false;

                // When the record arrives without parsed settings, they are rebuilt from the
                // stored DictionarySettings XML string.
                if (EditItem.Settings == null)
                {
                    EditItem.Settings = new DictionarySettings();
                    XmlSerializer serializer = new XmlSerializer(typeof(DictionarySettings));
                    StringReader reader = new StringReader(this.EditItem.DictionarySettings);
                    EditItem.Settings = (DictionarySettings)serializer.Deserialize(reader);
                }
            }

            // Without write rights the dialog can still be opened, but OK is disabled so it cannot
            // be confirmed.
            if (!DMController.UserHasRightsToWrite)
                OkButton.Enabled = false;
        }
        #endregion

        private bool isChanged;
        private bool isSettingsChanged;

        /// <summary>
        /// Opens the settings dialog for the type currently in the combo (Vocabulary when it is
        /// empty or unparseable) and keeps its result only when that dialog returns OK.
        /// </summary>
        private void DictionarySettingsButton_Click(object sender, EventArgs e)
        {
            var dictionarySettingsDialog = new DictionarySettingsDialog
                                               {
                                                   DSettings = EditItem.Settings,
                                                   Type =  EnumExtensions.TryParseEnum(DictionaryTypeCaption, true, DictionaryType.Vocabulary)
                                               };

            if (dictionarySettingsDialog.ShowDialog() == DialogResult.OK)
                EditItem.Settings = dictionarySettingsDialog.DSettings;
        }

        /// <summary>
        /// Saving happens after the form has closed, and only when it closed with OK; any other
        /// close discards the edits.
        /// </summary>
        private void CreateEditDictionaryDialog_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (this.DialogResult != DialogResult.OK)
                return;

            if (IsNewDictionary)
            {
                CreateDictionary();
            }
            else
            {
                SaveDictionary();
            }
        }
    }
}
