/*
 * Lists output formats in a grid and lets the user add, edit, remove and clone them from a
 * toolbar. BindData loads the formats from the vocabulary service, while writes go through the
 * output column service and are usually followed by a rebind so the grid shows stored data. Each
 * completed add, edit, remove, clone or focus change ends the same way: it reads the grid's
 * focused row into currentFormat, copies it to DMController.CurrentFormat and raises
 * FormatChanged. Initialize registers the Add, Edit and Remove items with the master view, which
 * then asks RefreshCommandState whether each item is enabled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BrivoRia.BusinessLayer.Services;
using BrivoRia.Core.Entities.Data;
using ProductMatch.Common.UI.Controls;
using ProductMatch.Common.UI.Contracts;


namespace BrivoRia.Output
{
    public class FormatControl : BaseUserControl
    {
        #region Fields

        /// <summary>
        /// Backing store for CurrentFormat. The property setter only moves grid focus, while
        /// CurrentFormatChanged and FormatChangedOnCloneFormat overwrite this field directly from
        /// the focused grid row.
        /// </summary>
        private Format currentFormat;

        #endregion

        #region Events

        /// <summary>
        /// Raised after currentFormat and DMController.CurrentFormat have been updated, so handlers
        /// can read either value.
        /// </summary>
        public event EventHandler FormatChanged;

        #endregion

        #region Constructors

        public FormatControl()
        {
            // Builds the grid and toolbar and wires their events. No data is loaded until
            // RefreshData is called.
            InitializeComponent();
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Replaces the grid's data source with every format from the service. If a default format
        /// exists and the current format has a different ProjectId, the selection switches to the
        /// default. For example, a current ProjectId of 2 against a default ProjectId of 1 makes
        /// the default current. When CurrentFormat is null, no switch happens and focus is left to
        /// the grid.
        /// </summary>
        private void BindData()
        {
            using (IVocabularyService service = ServiceFactory.CreateVocabularyService(true))
            {
                var formats = service.GetAllFormats();
                FormatGrid.DataSource = formats;
                var defaultFormat = formats.FirstOrDefault(f => f.IsDefault);
                if (defaultFormat != null && CurrentFormat != null && CurrentFormat.ProjectId != defaultFormat.ProjectId)
                {
                    CurrentFormat = defaultFormat;
                    // The setter above has only moved grid focus. This call reads the focused row
                    // back, updates DMController and notifies listeners.
                    CurrentFormatChanged();
                }
            }
            FormatGridView.RefreshData();
        }

        /// <summary>
        /// Raises the event when the current format changed.
        /// </summary>
        /// <param name="e"></param>
        private void OnFormatChanged(EventArgs e)
        {
            if (FormatChanged != null)
            {
                // Handlers are invoked on the control's UI thread when this runs from another
                // thread.
                if (InvokeRequired)
                    Invoke(FormatChanged, this, e);
                else
                    FormatChanged(this, e);
            }
        }

        public Format CurrentFormat
        {
            get { return currentFormat; }
            // A null value is ignored. Otherwise the row with a matching Id gets focus, which may
            // raise FocusedRowChanged and run CurrentFormatChanged before the field is assigned.
            // If no row matches, focus stays where it was but the field is still set to value.
            set
            {
                if (value == null)
                    return;
                for (int i = 0; i < FormatGridView.RowCount; i++)
                {
                    if (((Format)FormatGridView.GetRow(i)).Id == value.Id)
                    {
                        FormatGridView.FocusedRowHandle = i;
                        break;
                    }
                }
                currentFormat = value;
            }
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Creates a format from the dialog's name and description. The grid is rebound before
        /// FormatChangedOnCloneFormat looks for the new Id, because the new row does not exist in
        /// the grid until then. RestoreFormatState runs only when the dialog was confirmed.
        /// </summary>
        private void MenuAdd_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            using (var dialog = new EditFormatDialog {IsNewFormat = true})
            {
                if (dialog.ShowDialog() != DialogResult.OK)
                    return;
                Format newFormat;
                using (IOutputColumnService service = ServiceFactory.CreateOutputColumnService(true))
                {
                    newFormat = service.AddFormat(dialog.FormatName, dialog.FormatDescription);
                    // Runs inside the service scope, right after the new Id is known.
                    dialog.UpdateCategorySelectionForNewFormat(newFormat.Id);
                }
                BindData();
                FormatChangedOnCloneFormat(newFormat);
                dialog.RestoreFormatState();
            }
        }

        /// <summary>
        /// Pre-fills the dialog from the current format. On OK, the bound object is changed in
        /// place and then saved. No rebind follows, so the grid shows the edited object itself.
        /// </summary>
        private void MenuEdit_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (CurrentFormat == null)
                return;
            using (var dialog = new EditFormatDialog {IsNewFormat = false})
            {
                dialog.FormatName = CurrentFormat.Name;
                dialog.FormatDescription = CurrentFormat.Description;
                dialog.FormatId = CurrentFormat.Id;
                if (dialog.ShowDialog() != DialogResult.OK)
                    return;
                CurrentFormat.Name = dialog.FormatName;
                CurrentFormat.Description = dialog.FormatDescription;
                using (IOutputColumnService service = ServiceFactory.CreateOutputColumnService(true))
                    service.EditFormat(CurrentFormat);
                CurrentFormatChanged();
            }
        }

        /// <summary>
        /// Checks run in a fixed order: a format must be selected, the default cannot be removed,
        /// the user must confirm, the last format cannot go, and a format with stored data cannot
        /// go. After removal the grid is rebound, and whatever row it then focuses becomes current.
        /// </summary>
        private void MenuRemove_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (CurrentFormat == null)
                return;
            if (CurrentFormat.IsDefault)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("Can't remove Default format.", "Error",
                                                           MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            if (DevExpress.XtraEditors.XtraMessageBox.Show("Selected format will be removed. Do you want to proceed?",
                                                           "Confirmation",
                                                           MessageBoxButtons.YesNo,
                                                           MessageBoxIcon.Question) !=
                DialogResult.Yes)
                return;
            // A false result from this check blocks the removal.
            if (!DMController.DataContext.CheckRemoveLastFormat())
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("Can't remove all formats.", "Error",
                                                           MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            // Unlike the check above, a true result here blocks the removal.
            if (DMController.DataContext.CheckRemoveFormat(CurrentFormat.Id))
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("Can't remove this format because there are stored data for that format.", "Error",
                                                           MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            using (IOutputColumnService service = ServiceFactory.CreateOutputColumnService(true))
                service.RemoveFormat(CurrentFormat.Id);

            BindData();
            CurrentFormatChanged();

        }

        private void FormatGridView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            CurrentFormatChanged();
        }

        /// <summary>
        /// If no row is focused, for example when the grid is empty, the cast gives null. That null
        /// is passed to DMController and the event is still raised.
        /// </summary>
        private void CurrentFormatChanged()
        {
            currentFormat = FormatGridView.GetFocusedRow() as Format;
            DMController.CurrentFormat = CurrentFormat;
            OnFormatChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Walks rows in visible order, which is sorted by Name, and skips non-data rows such as
        /// group rows. Only Format objects are collected.
        /// </summary>
        private List<Format> GetFormatsList()
        {
            var result = new List<Format>();
            for (var i = 0; i < FormatGridView.RowCount; i++)
            {
                var rowHandle = FormatGridView.GetVisibleRowHandle(i);
                if (!FormatGridView.IsDataRow(rowHandle))
                    continue;

                var format = FormatGridView.GetRow(rowHandle) as Format;
                if (format != null)
                {
                    result.Add(format);
                }
            }

            return result;
        }

        /// <summary>
        /// Focuses the row whose Id matches addedFormat, using visible row handles. There is no
        /// break, so the last match wins, and if nothing matches the focus is unchanged. The rest
        /// repeats CurrentFormatChanged.
        /// </summary>
        private void FormatChangedOnCloneFormat(Format addedFormat)
        {
            for (int i = 0; i < FormatGridView.RowCount; i++)
            {
                var rowHandle = FormatGridView.GetVisibleRowHandle(i);
                if (!FormatGridView.IsDataRow(rowHandle))
                    continue;
                var format = FormatGridView.GetRow(rowHandle) as Format;
                if (format != null && format.Id == addedFormat.Id)
                {
                    FormatGridView.FocusedRowHandle = rowHandle;
                }
            }
            currentFormat = FormatGridView.GetFocusedRow() as Format;
            DMController.CurrentFormat = CurrentFormat;
            OnFormatChanged(EventArgs.Empty);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Public entry point for reloading the list from the service.
        /// </summary>
        public void RefreshData()
        {
            BindData();
        }

        #endregion

        #region BaseUserControl overrides

        /// <summary>
        /// Allows the UI to initialize itself.
        /// </summary>
        /// <param name="masterView"></param>
        public override void Initialize(IMasterView masterView)
        {
            // Commands are keyed by item name, and RefreshCommandState compares against the same
            // names.
            masterView.RegisterUICommand(new UICommand(MenuAdd.Name, MenuAdd, this));
            masterView.RegisterUICommand(new UICommand(MenuEdit.Name, MenuEdit, this));
            masterView.RegisterUICommand(new UICommand(MenuRemove.Name, MenuRemove, this));
        }

        /// <summary>
        /// Refreshes the state of the given command.
        /// </summary>
        /// <param name="commandName"></param>
        /// <param name="flag"></param>
        public override void RefreshCommandState(string commandName, out Core.Entities.CommandFlag flag)
        {
            // Zero means no flags are set. Edit and Remove are disabled when there is no data
            // source or no rows; every other command gets zero.
            flag = 0;
            if (commandName == MenuRemove.Name || commandName == MenuEdit.Name)
            {
                if (FormatGrid.DataSource == null || FormatGridView.RowCount == 0)
                    flag = Core.Entities.CommandFlag.Disabled;
            }
        }

        /// <summary>
        /// Builds a unique name based on "New Format". With no matching names, the result is "New
        /// Format". If the only match is exactly "New Format", the result is "New Format 1".
        /// Otherwise numeric suffixes are collected; for example "New Format", "New Format 1" and
        /// "New Format 3" give indexes [1,3] and the result "New Format 2".
        /// </summary>
        private string GenerateNameForClonedFormat()
        {
            string defaultFormatName = "New Format";
            var existItems =
                GetFormatsList().Where(format => format.Name.StartsWith(defaultFormatName)).Select(format => format.Name).ToArray();
            if (!existItems.Any())
                return defaultFormatName;
            if (existItems.Count() == 1 && existItems[0].Length == defaultFormatName.Length)
                return defaultFormatName + " 1";

            var indexes = new List<int>();
            foreach (var item in existItems)
            {
                if (item.Length > defaultFormatName.Length)
                {
                    // Trim lets "New Format  7" parse as 7. A suffix that is not a number, as in
                    // "New Formatting", fails TryParse and is skipped.
                    var indexString = item.Substring(defaultFormatName.Length, item.Length - defaultFormatName.Length).Trim();
                    var index = 0;
                    if (Int32.TryParse(indexString, out index))
                        indexes.Add(index);
                }
            }
            var firstFreeIndex = GetFirstFreeIndex(indexes);

            return String.Format("{0} {1}", defaultFormatName, firstFreeIndex > 0 ? firstFreeIndex.ToString() : "");
        }

        /// <summary>
        /// Sorts the list in place and returns the smallest unused positive gap. For example, [2,5]
        /// gives 1, [1,2,4] gives 3, [1,1,2] gives 3, and an empty list gives 1.
        /// </summary>
        private int GetFirstFreeIndex(List<int> items)
        {
            items.Sort();
            if (items.Any() && items[0] > 1)
                return 1;
            for (int i = 0; i < items.Count - 1; i++)
            {
                if (items[i + 1] - items[i] > 1)
                    return items[i] + 1;
            }
            return items.Any() ? items.Last() + 1 : 1;
        }

        /// <summary>
        /// Clone selected format.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MenuClone_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (CurrentFormat == null)
                return;

            // Opens the add dialog pre-filled with a generated name and the current description.
            // The new format must be created first because CloneFormat copies the source format's
            // content into the new Id.
            using (var dialog = new EditFormatDialog())
            {
                try
                {
                    dialog.IsNewFormat = true;
                    dialog.FormatName = GenerateNameForClonedFormat();
                    dialog.FormatDescription = CurrentFormat.Description;
                    if (dialog.ShowDialog() != DialogResult.OK)
                        return;
                    CurrentFormat.Name = dialog.FormatName;
                    CurrentFormat.Description = dialog.FormatDescription;
                    Format newFormat = null;

                    using (IOutputColumnService service = ServiceFactory.CreateOutputColumnService(true))
                    {
                        newFormat = service.AddFormat(dialog.FormatName, dialog.FormatDescription);
                        service.CloneFormat(CurrentFormat.Id, newFormat.Id);
                    }
                    BindData();
                    FormatChangedOnCloneFormat(newFormat);
                }
                finally
                {
                    // Runs on cancel as well as on success, unlike the Add path.
                    dialog.RestoreFormatState();
                }
            }
        }

        /// <summary>
        /// GetInvocationList returns a snapshot, so removing handlers while iterating over it is
        /// fine. Without subscribers, nothing happens.
        /// </summary>
        public void UnsubscribeFromFormatChangedEventHandlers()
        {
            if (this.FormatChanged == null)
                return;
            var handlers = this.FormatChanged.GetInvocationList();
            foreach (var handler in handlers)
            {
                this.FormatChanged -= handler as EventHandler;
            }
        }

        #endregion

        #region Component Designer generated code

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraGrid.GridControl FormatGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView FormatGridView;
        private DevExpress.XtraGrid.Columns.GridColumn NameColumn;
        private DevExpress.XtraGrid.Columns.GridColumn DescriptionColumn;
        private DevExpress.XtraBars.BarManager BarManager;
        private DevExpress.XtraBars.Bar ToolBar;
        private DevExpress.XtraBars.BarButtonItem MenuAdd;
        private DevExpress.XtraBars.BarButtonItem MenuEdit;
        private DevExpress.XtraBars.BarButtonItem MenuRemove;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem MenuClone;
        private DevExpress.XtraGrid.Columns.GridColumn IsDefaultColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit IsDefaultCheckEdit;

        /// <summary>
        /// BarManager was created with components as its container, so it is disposed here along
        /// with the other container members.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The grid view sorts ascending by Name, and the IsDefault column is
        /// read-only and shows a picture when checked. FocusedRowChanged is wired here, which is
        /// what keeps the current format in step with the user's selection. All four toolbar items,
        /// Clone included, get click handlers.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            var addSuperToolTip = new DevExpress.Utils.SuperToolTip();
            var addToolTipTitle = new DevExpress.Utils.ToolTipTitleItem();
            var editSuperToolTip = new DevExpress.Utils.SuperToolTip();
            var editToolTipTitle = new DevExpress.Utils.ToolTipTitleItem();
            var removeSuperToolTip = new DevExpress.Utils.SuperToolTip();
            var removeToolTipTitle = new DevExpress.Utils.ToolTipTitleItem();
            var cloneSuperToolTip = new DevExpress.Utils.SuperToolTip();
            var cloneToolTipTitle = new DevExpress.Utils.ToolTipTitleItem();
            FormatGrid = new DevExpress.XtraGrid.GridControl();
            FormatGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            IsDefaultColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            IsDefaultCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            NameColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            DescriptionColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            BarManager = new DevExpress.XtraBars.BarManager(components);
            ToolBar = new DevExpress.XtraBars.Bar();
            MenuAdd = new DevExpress.XtraBars.BarButtonItem();
            MenuEdit = new DevExpress.XtraBars.BarButtonItem();
            MenuRemove = new DevExpress.XtraBars.BarButtonItem();
            MenuClone = new DevExpress.XtraBars.BarButtonItem();
            barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            ((System.ComponentModel.ISupportInitialize)FormatGrid).BeginInit();
            ((System.ComponentModel.ISupportInitialize)FormatGridView).BeginInit();
            ((System.ComponentModel.ISupportInitialize)IsDefaultCheckEdit).BeginInit();
            ((System.ComponentModel.ISupportInitialize)BarManager).BeginInit();
            SuspendLayout();
            //
            // FormatGrid
            //
            FormatGrid.Cursor = Cursors.Default;
            FormatGrid.Dock = DockStyle.Fill;
            FormatGrid.Location = new System.Drawing.Point(0, 31);
            FormatGrid.MainView = FormatGridView;
            FormatGrid.Name = "FormatGrid";
            FormatGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {IsDefaultCheckEdit});
            FormatGrid.Size = new System.Drawing.Size(301, 495);
            FormatGrid.TabIndex = 1;
            FormatGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {FormatGridView});
            //
            // FormatGridView
            //
            FormatGridView.Columns.AddRange(new[] {IsDefaultColumn, NameColumn, DescriptionColumn});
            FormatGridView.GridControl = FormatGrid;
            FormatGridView.Name = "FormatGridView";
            FormatGridView.OptionsView.ShowGroupPanel = false;
            FormatGridView.SortInfo.AddRange(new[]
                {
                    new DevExpress.XtraGrid.Columns.GridColumnSortInfo(NameColumn, DevExpress.Data.ColumnSortOrder.Ascending)
                });
            FormatGridView.FocusedRowChanged += FormatGridView_FocusedRowChanged;
            //
            // IsDefaultColumn
            //
            IsDefaultColumn.Caption = " ";
            IsDefaultColumn.ColumnEdit = IsDefaultCheckEdit;
            IsDefaultColumn.FieldName = "IsDefault";
            IsDefaultColumn.Name = "IsDefaultColumn";
            IsDefaultColumn.OptionsColumn.AllowEdit = false;
            IsDefaultColumn.OptionsColumn.ReadOnly = true;
            IsDefaultColumn.Visible = true;
            IsDefaultColumn.VisibleIndex = 0;
            IsDefaultColumn.Width = 24;
            //
            // IsDefaultCheckEdit
            //
            IsDefaultCheckEdit.AutoHeight = false;
            IsDefaultCheckEdit.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
            IsDefaultCheckEdit.Name = "IsDefaultCheckEdit";
            IsDefaultCheckEdit.PictureChecked = BrivoRia.Properties.Resources.apply_16;
            //
            // NameColumn
            //
            NameColumn.Caption = "Name";
            NameColumn.FieldName = "Name";
            NameColumn.Name = "NameColumn";
            NameColumn.OptionsColumn.AllowFocus = false;
            NameColumn.Visible = true;
            NameColumn.VisibleIndex = 1;
            NameColumn.Width = 155;
            //
            // DescriptionColumn
            //
            DescriptionColumn.Caption = "Description";
            DescriptionColumn.FieldName = "Description";
            DescriptionColumn.Name = "DescriptionColumn";
            DescriptionColumn.OptionsColumn.AllowFocus = false;
            DescriptionColumn.Visible = true;
            DescriptionColumn.VisibleIndex = 2;
            DescriptionColumn.Width = 104;
            //
            // BarManager
            //
            BarManager.Bars.AddRange(new[] {ToolBar});
            BarManager.DockControls.Add(barDockControlTop);
            BarManager.DockControls.Add(barDockControlBottom);
            BarManager.DockControls.Add(barDockControlLeft);
            BarManager.DockControls.Add(barDockControlRight);
            BarManager.Form = this;
            BarManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {MenuAdd, MenuEdit, MenuRemove, MenuClone});
            BarManager.MaxItemId = 4;
            //
            // ToolBar
            //
            ToolBar.BarName = "Tools";
            ToolBar.DockCol = 0;
            ToolBar.DockRow = 0;
            ToolBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            ToolBar.LinksPersistInfo.AddRange(new[]
                {
                    new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, MenuAdd,
                                                            DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
                    new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, MenuEdit,
                                                            DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
                    new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, MenuRemove, "",
                                                            true, true, true, 0, null,
                                                            DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
                    new DevExpress.XtraBars.LinkPersistInfo(
                        DevExpress.XtraBars.BarLinkUserDefines.Caption | DevExpress.XtraBars.BarLinkUserDefines.PaintStyle,
                        MenuClone, "Clone", false, true, true, 0, null,
                        DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph)
                });
            ToolBar.OptionsBar.AllowQuickCustomization = false;
            ToolBar.OptionsBar.DrawDragBorder = false;
            ToolBar.OptionsBar.UseWholeRow = true;
            ToolBar.Text = "Tools";
            //
            // MenuAdd
            //
            MenuAdd.Caption = "Add";
            MenuAdd.Id = 0;
            MenuAdd.Name = "MenuAdd";
            addToolTipTitle.Text = "Add new standard";
            addSuperToolTip.Items.Add(addToolTipTitle);
            MenuAdd.SuperTip = addSuperToolTip;
            MenuAdd.ItemClick += MenuAdd_ItemClick;
            //
            // MenuEdit
            //
            MenuEdit.Caption = "Edit";
            MenuEdit.Glyph = BrivoRia.Properties.Resources.file_edit;
            MenuEdit.Id = 1;
            MenuEdit.Name = "MenuEdit";
            editToolTipTitle.Text = "Edit selected standard";
            editSuperToolTip.Items.Add(editToolTipTitle);
            MenuEdit.SuperTip = editSuperToolTip;
            MenuEdit.ItemClick += MenuEdit_ItemClick;
            //
            // MenuRemove
            //
            MenuRemove.Caption = "Remove";
            MenuRemove.Glyph = BrivoRia.Properties.Resources.delete_16;
            MenuRemove.Id = 2;
            MenuRemove.Name = "MenuRemove";
            removeToolTipTitle.Text = "Remove selected standard";
            removeSuperToolTip.Items.Add(removeToolTipTitle);
            MenuRemove.SuperTip = removeSuperToolTip;
            MenuRemove.ItemClick += MenuRemove_ItemClick;
            //
            // MenuClone
            //
            MenuClone.Caption = "Clone";
            MenuClone.Glyph = BrivoRia.Properties.Resources.copy;
            MenuClone.Id = 3;
            MenuClone.Name = "MenuClone";
            cloneToolTipTitle.Text = "Clone selected standard";
            cloneSuperToolTip.Items.Add(cloneToolTipTitle);
            MenuClone.SuperTip = cloneSuperToolTip;
            MenuClone.ItemClick += MenuClone_ItemClick;
            //
            // barDockControlTop
            //
            barDockControlTop.CausesValidation = false;
            barDockControlTop.Dock = DockStyle.Top;
            barDockControlTop.Location = new System.Drawing.Point(0, 0);
            barDockControlTop.Size = new System.Drawing.Size(301, 31);
            //
            // barDockControlBottom
            //
            barDockControlBottom.CausesValidation = false;
            barDockControlBottom.Dock = DockStyle.Bottom;
            barDockControlBottom.Location = new System.Drawing.Point(0, 526);
            barDockControlBottom.Size = new System.Drawing.Size(301, 0);
            //
            // barDockControlLeft
            //
            barDockControlLeft.CausesValidation = false;
            barDockControlLeft.Dock = DockStyle.Left;
            barDockControlLeft.Location = new System.Drawing.Point(0, 31);
            barDockControlLeft.Size = new System.Drawing.Size(0, 495);
            //
            // barDockControlRight
            //
            barDockControlRight.CausesValidation = false;
            barDockControlRight.Dock = DockStyle.Right;
            barDockControlRight.Location = new System.Drawing.Point(301, 31);
            barDockControlRight.Size = new System.Drawing.Size(0, 495);
            //
            // FormatControl
            //
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(FormatGrid);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            Name = "FormatControl";
            Size = new System.Drawing.Size(301, 526);
            ((System.ComponentModel.ISupportInitialize)FormatGrid).EndInit();
            ((System.ComponentModel.ISupportInitialize)FormatGridView).EndInit();
            ((System.ComponentModel.ISupportInitialize)IsDefaultCheckEdit).EndInit();
            ((System.ComponentModel.ISupportInitialize)BarManager).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
