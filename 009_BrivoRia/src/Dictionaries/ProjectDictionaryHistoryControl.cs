/*
 * Shows the current project's dictionaries in the upper grid and the data sets of the focused
 * dictionary in the lower grid, where data sets can be ticked on or off and each toggle is saved
 * at once through the dictionary service. Moving focus in the upper grid reloads the lower grid
 * and raises OnDictionaryFocusedChanged. Toggling a data set raises OnDictionaryDataSourceChanged,
 * and a saved edit raises OnProjectDictionaryChanged. ReloadData remembers the focused dictionary,
 * fetches the list again, then refocuses that dictionary by caption. Reloads run on Activated, on
 * the Refresh button and on DMController.SourceChanged, which is hooked at load.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using BrivoRia.BusinessLayer.Entities;
using BrivoRia.BusinessLayer.Interfaces;
using BrivoRia.BusinessLayer.Services;
using BrivoRia.Core.Entities;
using BrivoRia.Core.Helpers;
using BrivoRia.Storage.MsSqlStorage;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using ProductMatch.Common.UI;
using ProductMatch.Common.UI.Contracts;
using BrivoRia.Core.Entities.Security;

namespace BrivoRia.Dictionaries
{
    public partial class ProjectDictionaryHistoryControl: ProductMatch.Common.UI.Controls.BaseUserControl
    {
        /// <summary>
        /// Holds the dictionary that was focused before a reload. After the reload only its Caption
        /// is used, to find the matching row in the new list.
        /// </summary>
        private ProjectDictionaryInfo savedCurrentProjectDictionary;

        /// <summary>
        /// Raised after the edit dialog closes with OK and reports changes, once RefreshData has
        /// run.
        /// </summary>
        [Category("Custom")]
        public event EventHandler OnProjectDictionaryChanged;

        /// <summary>
        /// Raised after a data set's IsSelected flag is toggled and written through the service.
        /// </summary>
        [Category("Custom")]
        public event EventHandler OnDictionaryDataSourceChanged;

        /// <summary>
        /// Raised when the focused dictionary row changes and at the end of RefreshData.
        /// </summary>
        [Category("Custom")]
        public event EventHandler OnDictionaryFocusedChanged;

        
        public ProjectDictionaryHistoryControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Filters the lower grid's list down to ticked rows. When no data sets are bound it
        /// returns a new empty list instead of null.
        /// </summary>
        public List<vwAllDictionaryDataSet> SelectedSources
        {
            get
            {
                if( DataSetSource==null )
                    return new List<vwAllDictionaryDataSet>();

                return DataSetSource.Where(s => s.IsSelected).ToList();
            }
        }

        /// <summary>
        /// The getter returns the focused row of the upper grid, or null when there is none. The
        /// setter ignores null and any value whose Caption is not in the list. Otherwise it focuses
        /// the first row, searching from row 0, whose caption matches.
        /// </summary>
        public ProjectDictionaryInfo CurrentProjectDictionary
        {
            get
            {
                return (ProjectDictionaryInfo)ProjectDictionaryGridView.GetFocusedRow();
            }

            set
            {
                if (value == null)
                    return;

                if ((ProjectDictionarySource != null) && ProjectDictionarySource.Any(d => d.Caption == value.Caption))
                {
                    ProjectDictionaryGridView.FocusedRowHandle = ProjectDictionaryGridView.LocateByValue(0, DictionaryCaptionColumn, value.Caption);
                }
            }
        }

        /// <summary>
        /// Projects the ticked data sets to their DataSetId values. For example, two ticked rows
        /// give a two-element list.
        /// </summary>
        public List<Guid> GetSelectedDataSourceId()
        {
            if( SelectedSources==null )
                return new List<Guid>();

            return SelectedSources.Select(ds => ds.DataSetId).ToList();
        }

        /// <summary>
        /// Reads the upper grid's DataSource back through an as-cast, so anything bound that is not
        /// a List&lt;ProjectDictionaryInfo&gt; reads as null.
        /// </summary>
        public List<ProjectDictionaryInfo> ProjectDictionarySource
        {
            get
            {
                return ProjectDictionaryHistoryGrid.DataSource as List<ProjectDictionaryInfo>;
            }

            set
            {
                ProjectDictionaryHistoryGrid.DataSource = value;
            }
        }

        /// <summary>
        /// Same pattern for the lower grid: a DataSource of any other type reads as null.
        /// </summary>
        internal List<vwAllDictionaryDataSet> DataSetSource
        {
            get
            {
                return DataSetGrid.DataSource as List<vwAllDictionaryDataSet>;
            }
            set
            {
                DataSetGrid.DataSource = value;
            }
        }

        private void SaveCurrentProjectDictionary()
        {
            savedCurrentProjectDictionary = CurrentProjectDictionary;
        }

        /// <summary>
        /// Chooses focus in this order: the saved dictionary, found by caption; otherwise the first
        /// dictionary in the list. If the list is empty, focus is left to the grid. The view is
        /// then refreshed.
        /// </summary>
        private void RestoredCurrentProjectDictionary()
        {
            if (savedCurrentProjectDictionary != null)
            {
                ProjectDictionaryGridView.FocusedRowHandle = ProjectDictionaryGridView.LocateByValue(0, DictionaryCaptionColumn, savedCurrentProjectDictionary.Caption);
            }
            else if ((ProjectDictionarySource != null)
            && (ProjectDictionarySource.Count > 0)
            )
            {
                ProjectDictionaryGridView.FocusedRowHandle = ProjectDictionaryGridView.LocateByValue(0, DictionaryCaptionColumn, ProjectDictionarySource.First().Caption);
            }

            ProjectDictionaryGridView.RefreshData();
        }

        /// <summary>
        /// Registers the five ribbon items with the host under their control Name.
        /// RefreshCommandState later receives those same names as commandName.
        /// </summary>
        public override void Initialize(IMasterView masterView)
        {
            masterView.RegisterUICommand(new UICommand(NewButton.Name, NewButton, this));
            masterView.RegisterUICommand(new UICommand(EditButton.Name, EditButton, this));
            masterView.RegisterUICommand(new UICommand(RefreshButton.Name, RefreshButton, this));
            masterView.RegisterUICommand(new UICommand(DeleteButton.Name, DeleteButton, this));
            masterView.RegisterUICommand(new UICommand(UserHistoryTogleCheck.Name, UserHistoryTogleCheck, this));
        }

        /// <summary>
        /// The flag starts at None and each rule can overwrite it. With no open project, every
        /// command is hidden. Delete and Edit are also hidden when no dictionary is focused. For
        /// example, with a project open and nothing focused, "EditButton" gives Unvisible and
        /// "RefreshButton" gives None.
        /// </summary>
        public override void RefreshCommandState(string commandName, out CommandFlag flag)
        {
            flag = CommandFlag.None;
            
            if (Session.Current.CurrentProject == null)
                flag = CommandFlag.Unvisible;
            
            if( commandName==DeleteButton.Name && CurrentProjectDictionary==null )
                flag = CommandFlag.Unvisible;

            if (commandName == EditButton.Name && CurrentProjectDictionary == null)
                flag = CommandFlag.Unvisible;
                
        }
 
        /// <summary>
        /// Skips the reload entirely when no project is open.
        /// </summary>
        public override void Activated()
        {
            if (Session.Current.CurrentProject == null)
                return;

            ReloadData();
        }

        /// <summary>
        /// Fetches every project dictionary from the service. The focus handler is detached while
        /// the DataSource is replaced, so rebinding does not run ReloadDataSets or raise the focus
        /// event. Instead the data sets are reloaded once, explicitly, before the handler is
        /// attached again.
        /// </summary>
        private void RefreshProjectDictionaryList()
        {
            using (IDictionaryService service = ServiceFactory.CreateDictionaryService(true))
            {
                List<ProjectDictionaryInfo> dictList = service.GetAllProjectDictionariesInfo();

                ProjectDictionaryGridView.FocusedRowChanged -= ProjectDictionaryGridView_FocusedRowChanged;
                ProjectDictionarySource = dictList;

                if ((ProjectDictionarySource != null) || (ProjectDictionarySource.Count>0))
                {
                    ReloadDataSets();
                    DataSetGridView.RefreshData();
                }

                ProjectDictionaryGridView.FocusedRowChanged += ProjectDictionaryGridView_FocusedRowChanged;
            }
        }

        /// <summary>
        /// Unlike ReloadData, this does not restore the earlier focus. It raises
        /// OnDictionaryFocusedChanged once, because the focus handler stayed silent during
        /// rebinding.
        /// </summary>
        public void RefreshData()
        {
            RefreshProjectDictionaryList();
            DoOnDictionaryFocusedChanged();
        }

        /// <summary>
        /// The save must come before the refresh, because rebinding replaces the row objects and
        /// the focused row along with them.
        /// </summary>
        public override void ReloadData()
        {
            SaveCurrentProjectDictionary();
            RefreshProjectDictionaryList();
            RestoredCurrentProjectDictionary();
        }

        public override void Closing()
        {
        }

        /// <summary>
        /// Binds the focused dictionary's own ProjectDictionaryDataSets list, so ticking rows
        /// changes that dictionary's objects. The grid is cleared when there is no dictionary or no
        /// list.
        /// </summary>
        private void ReloadDataSets()
        {
            if ( ( CurrentProjectDictionary != null ) && ( CurrentProjectDictionary.ProjectDictionaryDataSets != null ) )
            {
                DataSetSource = CurrentProjectDictionary.ProjectDictionaryDataSets;
            }
            else
                DataSetSource = null;
        }

        private vwAllDictionaryDataSet CurrentDataSet
        {
            get
            {
                return (vwAllDictionaryDataSet) DataSetGridView.GetFocusedRow();
            }
        }

        /// <summary>
        /// Opens the dialog on the focused dictionary. Only OK together with a data or settings
        /// change fetches the list again and raises OnProjectDictionaryChanged; Cancel or an
        /// unchanged dialog leaves the grid as it is.
        /// </summary>
        private void EditDictionary()
        {
            using (CreateEditDictionaryDialog dialog = new CreateEditDictionaryDialog())
            {
                dialog.EditItem = CurrentProjectDictionary;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    if (dialog.IsChanged || dialog.IsSettingsChanged)
                    {
                        RefreshData();
                        DoOnProjectDictionaryChanged();
                    }
                }
            }
        }

        private void DoOnProjectDictionaryChanged()
        {
            if (OnProjectDictionaryChanged != null)
            {
                OnProjectDictionaryChanged(this, EventArgs.Empty);
            }
        }

        private void DoOnDictionaryDataSourceChanged()
        {
            if (OnDictionaryDataSourceChanged != null)
            {
                OnDictionaryDataSourceChanged(this, EventArgs.Empty);
            }
        }

        private void DoOnDictionaryFocusedChanged()
        {
            if (OnDictionaryFocusedChanged != null)
            {
                OnDictionaryFocusedChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Copies the editor's checked state onto the focused data set, then saves it straight
        /// away, one service call per click.
        /// </summary>
        private void SelectItemCheckEdit_CheckStateChanged(object sender, EventArgs e)
        {
            DevExpress.XtraEditors.CheckEdit editor = (DevExpress.XtraEditors.CheckEdit)sender;
            CurrentDataSet.IsSelected = editor.Checked;

            using( IDictionaryService service = ServiceFactory.CreateDictionaryService(true) )
            {
                service.UpdateProjectDictionaryDataSet( CurrentDataSet );
                DoOnDictionaryDataSourceChanged();
            }
        }

        /// <summary>
        /// Only a focused dictionary with a positive ProjectDictionaryId is passed to
        /// DMController.RemoveDictionary.
        /// </summary>
        private void DeleteButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if( ( CurrentProjectDictionary != null ) && ( CurrentProjectDictionary.ProjectDictionaryId > 0 ) )
                using (IDictionaryService service = ServiceFactory.CreateDictionaryService(true))
                {
                    DMController.RemoveDictionary(CurrentProjectDictionary.ProjectDictionaryId);
                }
        }

        private void RefreshButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ReloadData();
        }

        /// <summary>
        /// After a dictionary is created, the list is fetched again and the new entry is focused by
        /// the caption the dialog returns in EditItem.
        /// </summary>
        private void NewButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            using (CreateEditDictionaryDialog dialog = new CreateEditDictionaryDialog())
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    RefreshProjectDictionaryList();
                    ProjectDictionaryGridView.FocusedRowHandle = ProjectDictionaryGridView.LocateByValue(0, DictionaryCaptionColumn, dialog.EditItem.Caption);
                }
            }
        }

        private void EditButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            EditDictionary();
        }

        private void UserHistoryTogleCheck_CheckedChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
        }

        /// <summary>
        /// Keeps the lower grid and any listeners in step with the dictionary focused in the upper
        /// grid.
        /// </summary>
        private void ProjectDictionaryGridView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            ReloadDataSets();
            DoOnDictionaryFocusedChanged();
        }

        private void ProjectDictionaryHistoryGrid_DoubleClick(object sender, EventArgs e)
        {
            EditDictionary();
        }

        /// <summary>
        /// Attached to DMController.SourceChanged in the Load handler, so changes raised there
        /// refresh the list.
        /// </summary>
        private void Project_SourceChanged(object sender, EventArgs e)
        {
            RefreshData();
        }

        /// <summary>
        /// Space flips the focused data set's flag and saves it, just as a checkbox click does.
        /// Other keys, and an empty grid, are ignored.
        /// </summary>
        private void DataSetGrid_KeyDown(object sender, KeyEventArgs e)
        {
            if (CurrentDataSet == null)
                return;

            if (e.KeyCode == Keys.Space)
            {
                CurrentDataSet.IsSelected = !CurrentDataSet.IsSelected;

                using( IDictionaryService service = ServiceFactory.CreateDictionaryService(true) )
                {
                    service.UpdateProjectDictionaryDataSet( CurrentDataSet );
                    DoOnDictionaryDataSourceChanged();
                }
            }
        }

        /// <summary>
        /// Hooks DMController.SourceChanged each time the Load event fires.
        /// </summary>
        private void ProjectDictionaryHistoryControl_Load(object sender, EventArgs e)
        {
            DMController.SourceChanged += new EventHandler(Project_SourceChanged);
        }
    }
}
