/*
 * A WinForms user control that lists a definition's properties as PropertyInfo rows in a
 * DevExpress grid. It draws a status icon and a type label for each row, opens an edit dialog when
 * a name cell is clicked, and writes weight edits back through the definition service. In select
 * mode a check-mark column tracks SelectedAttributesId. SaveSelected copies the grid's check state
 * into that list, and MarkSelectedPatterns copies the list back onto rows after a data refresh.
 * Refresh runs save, refresh and mark in that order, and it creates the check-mark helper on its
 * first call.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BrivoRia.BusinessLayer.Services;
using BrivoRia.Core.Entities;
using BrivoRia.Storage.MsSqlStorage;
using BrivoRia.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace BrivoRia.Hierarchy.Definitions
{
    public partial class EditDefinitionControlCategorization : UserControl
    {
        /// <summary>
        /// Raised with null event args after the attribute dialog closes with OK, so the owner can
        /// reload the rows.
        /// </summary>
        public event EventHandler OnReloadData;

        /// <summary>
        /// Getter yields null when the grid's source is not a List&lt;PropertyInfo&gt;.
        /// </summary>
        public List<PropertyInfo> DataSource
        {
            get { return PropertiesGridControl.DataSource as List<PropertyInfo>; }
            set { PropertiesGridControl.DataSource = value; }
        }

        public Guid DefinitionId { get; set; }

        /// <summary>
        /// Stays null until Refresh runs while SelectMode is true, so every select-mode path checks
        /// it first.
        /// </summary>
        private GridCheckMarksSelection selectionHelper;
        private bool selectMode;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool SelectMode
        {
            get { return selectMode; }
            set { selectMode = value; }
        }

        /// <summary>
        /// Set by a mouse-down on the grid and cleared on mouse-up, so only a press that began in
        /// the grid can open the dialog.
        /// </summary>
        private bool _isKeyDown;

        private bool readOnly;

        /// <summary>
        /// Only the weight column is toggled here; the other data columns are fixed as read-only in
        /// the designer.
        /// </summary>
        public bool ReadOnly
        {
            get { return readOnly; }
            set
            {
                readOnly = value;
                WeightColumn.OptionsColumn.AllowEdit = !readOnly;
                WeightColumn.OptionsColumn.ReadOnly = readOnly;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        private List<Guid> selectedAttributesId;

        /// <summary>
        /// Setting the list only adds check marks for matching ids and never clears rows already
        /// checked. For example, with rows A and B where B is checked, assigning {A} leaves both A
        /// and B checked.
        /// </summary>
        public List<Guid> SelectedAttributesId
        {
            get { return selectedAttributesId; }
            set
            {
                selectedAttributesId = value;
                if (SelectMode)
                {
                    if (selectedAttributesId != null && selectionHelper != null)
                    {
                        // The handler is detached while marking so that a SelectionChanged raised
                        // here cannot run SaveSelected mid-loop and remove ids of rows not yet
                        // marked.
                        selectionHelper.SelectionChanged -= new EventHandler(selectionHelper_SelectionChanged);
                        for (int i = 0; i < PropertiesGridView.RowCount; i++)
                        {
                            var attribute = PropertiesGridView.GetRow(i) as PropertyInfo;
                            if (selectedAttributesId.Contains(attribute.Id))
                            {
                                selectionHelper.SelectRow(i, true);
                            }
                        }
                        selectionHelper.SelectionChanged += new EventHandler(selectionHelper_SelectionChanged);
                    }
                }
            }
        }

        public EditDefinitionControlCategorization()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Guarantees a non-null list before any sync runs; the image column is narrowed after
        /// best-fit because best-fit would widen it.
        /// </summary>
        private void EditDefinitionControl_Load(object sender, EventArgs e)
        {
            if (SelectedAttributesId == null)
                SelectedAttributesId = new List<Guid>();

            PropertiesGridView.BestFitColumns();
            ImageColumn.Width = 22;
        }

        private void PropertiesGridControl_MouseDown(object sender, MouseEventArgs e)
        {
            var hitInfo = PropertiesGridView.CalcHitInfo(e.Location);
            if (hitInfo != null)
                _isKeyDown = true;
        }

        private void PropertiesGridControl_MouseUp(object sender, MouseEventArgs e)
        {
            GridHitInfo hit = PropertiesGridView.CalcHitInfo(e.Location);
            if (hit != null)
            {
                // The dialog opens only when the release lands on a data cell in the name column.
                if (hit.InRowCell && _isKeyDown)
                {
                    var attribute = PropertiesGridView.GetRow(hit.RowHandle) as PropertyInfo;
                    if (hit.Column == AttributeNameColumn)
                    {
                        using (var dialog = new EditAttributeDialog() { EditItem = attribute })
                        {
                            if (dialog.ShowDialog() != DialogResult.OK)
                                return;
                            // Notifies the owner, since the dialog may have changed data this grid
                            // shows.
                            DoOnReloadData();
                        }
                    }
                }
            }
            _isKeyDown = false;
        }

        public void DoOnReloadData()
        {
            if (OnReloadData != null)
                OnReloadData(this, null);
        }

        /// <summary>
        /// Hides Control.Refresh. Checks are saved before the rows refresh so the user's current
        /// choices survive, then they are re-applied to the refreshed rows.
        /// </summary>
        public new void Refresh()
        {
            SaveSelected();

            if (selectionHelper == null && SelectMode)
            {
                selectionHelper = new GridCheckMarksSelection(PropertiesGridView);
                // Puts the check-mark column before the icon column.
                selectionHelper.CheckMarkColumn.VisibleIndex = 0;
                selectionHelper.SelectionChanged += new EventHandler(selectionHelper_SelectionChanged);
            }

            PropertiesGridView.RefreshData();

            MarkSelectedPatterns();
        }

        /// <summary>
        /// Refreshes rows without the save and mark steps, so check marks are not re-synced with
        /// SelectedAttributesId.
        /// </summary>
        public void ReloadData()
        {
            PropertiesGridView.RefreshData();
        }

        private void MarkSelectedPatterns()
        {
            if (SelectedAttributesId == null)
                SelectedAttributesId = new List<Guid>();

            if (SelectMode)
            {
                if (selectionHelper != null)
                {
                    selectionHelper.SelectionChanged -= new EventHandler(selectionHelper_SelectionChanged);
                    for (int i = 0; i < PropertiesGridView.RowCount; i++)
                    {
                        if (SelectedAttributesId.Contains((PropertiesGridView.GetRow(i) as PropertyInfo).Id))
                        {
                            selectionHelper.SelectRow(i, true);
                        }
                    }

                    selectionHelper.SelectionChanged += new EventHandler(selectionHelper_SelectionChanged);
                }
            }
        }

        /// <summary>
        /// A two-way sync over the view's rows: ids of unchecked rows are removed and ids of
        /// checked rows are added. Ids whose rows are not in the view are left alone. For example,
        /// list {A, C} with rows A unchecked and B checked becomes {C, B}.
        /// </summary>
        private void SaveSelected()
        {
            if (SelectedAttributesId == null)
                SelectedAttributesId = new List<Guid>();

            if (SelectMode)
            {
                if (selectionHelper != null)
                {
                    for (int i = 0; i < PropertiesGridView.RowCount; i++)
                    {
                        var attribute = PropertiesGridView.GetRow(i) as PropertyInfo;
                        if (attribute != null)
                        {
                            if (SelectedAttributesId.Contains(attribute.Id) && !selectionHelper.IsRowSelected(i))
                            {
                                SelectedAttributesId.Remove(attribute.Id);
                            }
                            if (selectionHelper.IsRowSelected(i) && !SelectedAttributesId.Contains(attribute.Id))
                            {

                                SelectedAttributesId.Add(attribute.Id);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// For the icon column the image is drawn by hand and Handled stops the default drawing.
        /// For the type column only the display text is replaced, and the default drawing still
        /// runs.
        /// </summary>
        private void PropertiesGridView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            if (e.Column.Name == ImageColumn.Name)
            {
                PropertyInfo attribute = PropertiesGridView.GetRow(e.RowHandle) as PropertyInfo;
                if (attribute != null)
                {
                    var imageIndex = attribute.GetImageIndex();
                    var image = Images.Images[imageIndex];
                    e.Graphics.DrawImage(image, e.Bounds.X, e.Bounds.Y, image.Width, image.Height);
                    e.Handled = true;
                    return;
                }
            }
            else if (e.Column.Name == AttributeTypeColumn.Name)
            {
                PropertyInfo attribute = PropertiesGridView.GetRow(e.RowHandle) as PropertyInfo;
                if (attribute != null)
                {
                    e.DisplayText = attribute.GetAttributeType();
                }
            }
        }

        private void selectionHelper_SelectionChanged(object sender, EventArgs e)
        {
            SaveSelected();
        }

        /// <summary>
        /// Runs when the weight editor loses focus. Text that fails Int16 parsing, such as "abc" or
        /// "40000", is ignored and nothing is saved. A negative value such as "-5" is stored and
        /// shown as 0.
        /// </summary>
        private void AttributeWeightTextEdit_Leave(object sender, EventArgs e)
        {
            PropertyInfo attribute = PropertiesGridView.GetFocusedRow() as PropertyInfo;
            if (attribute != null)
            {
                TextEdit te = sender as TextEdit;
                if (te != null)
                {
                    short value = 0;
                    if (Int16.TryParse(te.Text, out value))
                    {
                        if (value < 0)
                        {
                            value = 0;
                            te.Text = value.ToString();
                        }
                        attribute.Weight = value;

                        using (var service = ServiceFactory.CreateDefinitionService(true))
                        {
                            // Loads the stored property by PropertyId and sends it back with the
                            // row's current flags and values. DefinitionId is passed for both
                            // definition arguments.
                            var prop = service.GetPropertyById(attribute.PropertyId);
                            service.UpdateProperty(prop, attribute.DefinitionId, attribute.DefinitionId, attribute.Weight, attribute.IsRequired, attribute.IsExclude, true, attribute.DefaultValue, attribute.MinValue, attribute.MaxValue, attribute.IsDisabled, string.Empty);
                        }

                        // Redraws the rows so the grid shows the saved weight.
                        PropertiesGridView.RefreshData();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Maps a property's flags to an index in the control's image list and to a type label.
    /// </summary>
    public static class AttributeInfoExtensionMethods
    {
        /// <summary>
        /// Precedence is disabled, then exclude, then required, then the plain case, and
        /// IsInherited picks an alternate index within each branch. For example, exclude with
        /// inherited gives 12, required alone gives 9, and no flags gives 3.
        /// </summary>
        public static int GetImageIndex(this PropertyInfo propInfo)
        {
            if (propInfo.IsDisabled)
                return 15;
            if (propInfo.IsExclude)
            {
                if (propInfo.IsInherited)
                    return 12;
                return 7;
            }
            if (propInfo.IsRequired)
            {
                if (propInfo.IsInherited)
                    return 13;
                return 9;
            }
            if (propInfo.IsInherited)
                return 5;
            return 3;
        }

        /// <summary>
        /// Required is tested before exclude, so a row with both flags is labelled Required, while
        /// GetImageIndex gives that same row an exclude icon.
        /// </summary>
        public static string GetAttributeType(this PropertyInfo propInfo)
        {
            if (propInfo.IsRequired)
                return "Required";
            if (propInfo.IsExclude)
                return "Excude";
            return "Scoring";
        }
    }
}
