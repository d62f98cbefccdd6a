/*
 * Shows one grid row per ImportField in the bound ImportFieldCollection and lets the user tick
 * check boxes that give each source column a role in the import. IsMasterSource and
 * IsToMatchSource decide which role columns are shown. The check-edit handlers write flags onto
 * the focused row's field (ActiveField) and keep roles exclusive: one master role per field, one
 * item-name field, one hyperlink and one picture field across rows, and one raw-matching part per
 * field. They then refresh the view and raise ColumnStateChanged. Focus moves raise
 * ActiveFieldChanged, and the handlers need a focused ImportField row because they dereference
 * ActiveField or FocusedField.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BrivoRia.Core.Collections;
using BrivoRia.Core.Entities;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using log4net;

namespace BrivoRia.Import
{
    public partial class ColumnSelectorControl : XtraUserControl
    {
        #region Private Variables

        /// <summary>
        /// Names the five master roles that SetMasterChackedStates treats as mutually exclusive on
        /// a single field.
        /// </summary>
        private enum MasterCheckedStates { ItemDefenition, RequiredAttribute, ScoringAttribute, AttributeColumn, ValueColumn };
        private static readonly ILog log = LogManager.GetLogger(typeof(ColumnSelectorControl));

        /// <summary>
        /// Backing values for IsMasterSource and IsToMatchSource. Column visibility is changed only
        /// by those setters, not by these fields.
        /// </summary>
        private bool isMasterSource;
        private bool isToMatchSource;

        #endregion

        #region Public Properties

        [Browsable(false)]
        public Color ItemDefinitionColor
        {
            get { return ColumnItemDefinition.AppearanceCell.BackColor; }
            set
            {
                ColumnItemDefinition.AppearanceCell.BackColor = value;
            }
        }

        [Browsable(false)]
        public Color RequiredAttributeColor
        {
            get { return ColumnRequiredAttribute.AppearanceCell.BackColor; }
            set
            {
                ColumnRequiredAttribute.AppearanceCell.BackColor = value;
            }
        }

        [Browsable(false)]
        public Color ScoringAttributeColor
        {
            get { return ColumnScoringAttribute.AppearanceCell.BackColor; }
            set
            {
                ColumnScoringAttribute.AppearanceCell.BackColor = value;
            }
        }

        /// <summary>
        /// The getter reports only the text-for-matching column's colour. The setter paints the
        /// item-name, hyperlink, picture and value columns too.
        /// </summary>
        [Category("View Apperance")]
        public Color ToMatchColor
        {
            get { return ColumnTextForMatching.AppearanceCell.BackColor; }
            set
            {
                ColumnTextForMatching.AppearanceCell.BackColor = value;
                ColumnItemName.AppearanceCell.BackColor = value;
                HyperlinkColumn.AppearanceCell.BackColor = value;
                PictureLinkColumn.AppearanceCell.BackColor = value;
                ColumnValueColumn.AppearanceCell.BackColor = value;
            }
        }

        /// <summary>
        /// The getter returns the caption with the added brackets, so writing back a value that was
        /// read nests them. Setting "Sheet1" gives "[Sheet1]", and setting null or empty gives
        /// "[[Source]]".
        /// </summary>
        [Browsable(false)]
        public string SourceName
        {
            get { return ColumnSourceName.Caption; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = @"[Source]";

                ColumnSourceName.Caption = string.Format("[{0}]", value);
            }
        }

        /// <summary>
        /// Shows or hides all five master-role columns together. Only when true are they moved to
        /// positions 1 to 5, right after the source column.
        /// </summary>
        public bool IsMasterSource
        {
            get { return isMasterSource; }
            set
            {
                isMasterSource = value;
                ColumnItemDefinition.Visible = value;
                ColumnRequiredAttribute.Visible = value;
                ColumnScoringAttribute.Visible = value;

                ColumnDynamicAttribute.Visible = value;
                ColumnDynamicValue.Visible = value;

                if (value)
                {
                    ColumnItemDefinition.VisibleIndex = 1;
                    ColumnRequiredAttribute.VisibleIndex = 2;
                    ColumnScoringAttribute.VisibleIndex = 3;

                    ColumnDynamicAttribute.VisibleIndex = 4;
                    ColumnDynamicValue.VisibleIndex = 5;
                }
            }
        }

        /// <summary>
        /// ImportSettings.Current.UseRawDataSeparation is read only at the time of setting. With
        /// separation on, the three title, attributes and description part columns replace the
        /// single text-for-matching column, and a later change of the setting shows only after this
        /// property is set again. HyperlinkColumn and PictureLinkColumn are given indices twice;
        /// the later values, 8 and 9, are the ones that stay.
        /// </summary>
        public bool IsToMatchSource
        {
            get { return isToMatchSource; }
            set
            {
                isToMatchSource = value;
                ColumnItemName.Visible = value;
                ColumnTextForMatching.Visible = (value & !Core.Settings.ImportSettings.Current.UseRawDataSeparation);
                ColumnTextTitle.Visible = (value & Core.Settings.ImportSettings.Current.UseRawDataSeparation);
                ColumnTextAttributes.Visible = (value & Core.Settings.ImportSettings.Current.UseRawDataSeparation);
                ColumnTextDescription.Visible = (value & Core.Settings.ImportSettings.Current.UseRawDataSeparation);
                HyperlinkColumn.Visible = value;
                PictureLinkColumn.Visible = value;
                ColumnValueColumn.Visible = value;

                if (value)
                {
                    ColumnItemName.VisibleIndex = 5;
                    HyperlinkColumn.VisibleIndex = 10;
                    PictureLinkColumn.VisibleIndex = 11;
                    ColumnTextForMatching.VisibleIndex = 6;
                    ColumnValueColumn.VisibleIndex = 7;
                    HyperlinkColumn.VisibleIndex = 8;
                    PictureLinkColumn.VisibleIndex = 9;

                }
            }
        }

        /// <summary>
        /// The getter yields null when the grid is bound to anything other than an
        /// ImportFieldCollection.
        /// </summary>
        public ImportFieldCollection DataSource
        {
            set { Grid.DataSource = value; }
            get { return Grid.DataSource as ImportFieldCollection; }
        }

        public bool HasFields
        {
            get { return MainView.RowCount > 0; }
        }

        /// <summary>
        /// Null when no row is focused or the focused row is not an ImportField. FocusedField
        /// returns the same object.
        /// </summary>
        public ImportField ActiveField
        {
            get { return MainView.GetFocusedRow() as ImportField; }
        }

        public ImportField FocusedField
        {
            get { return MainView.GetFocusedRow() as ImportField; }
        }

        /// <summary>
        /// Always true; no check is made.
        /// </summary>
        public bool IsValid { get { return true; } }
        #endregion

        #region Events

        public event EventHandler ActiveFieldChanged;

        public event EventHandler ColumnStateChanged;

        #endregion

        #region Constructor

        public ColumnSelectorControl()
        {
            InitializeComponent();
        }

        #endregion

        #region Public Methods

        public void CloseEditor()
        {
            MainView.CloseEditor();
        }

        public void RefreshData()
        {
            MainView.RefreshData();
        }

        #endregion

        #region Private Methods

        private void OnActiveFieldChanged(EventArgs e)
        {
            if (ActiveFieldChanged != null)
                ActiveFieldChanged(this, e);
        }

        /// <summary>
        /// Assigns all five role flags on the active field, so at most the chosen one ends up true.
        /// For example, ticking Required on a field whose ItemDefinition is true leaves only
        /// RequiredAttribute true and sets the weight from RequiredAttributeScoring. Passing false
        /// clears every role and zeroes the weight.
        /// </summary>
        private void SetMasterChackedStates(MasterCheckedStates newState, bool value)
        {
            ActiveField.ItemDefinition = ((newState == MasterCheckedStates.ItemDefenition) && value);
            ActiveField.RequiredAttribute = (newState == MasterCheckedStates.RequiredAttribute) && value;
            ActiveField.ScoringAttribute = (newState == MasterCheckedStates.ScoringAttribute) && value;
            ActiveField.IsDynamicAttribute = (newState == MasterCheckedStates.AttributeColumn) && value;
            ActiveField.IsDynamicValue = (newState == MasterCheckedStates.ValueColumn) && value;

            // On unchecking, the method returns early without raising ColumnStateChanged itself;
            // the calling handler still raises it.
            if (!value)
            {
                ActiveField.WeightForScoring = 0;
                MainView.RefreshData();
                return;
            }

            // Each role takes its default weight from the application settings. An enum value
            // outside the five throws.
            switch (newState)
            {
                case MasterCheckedStates.ItemDefenition:
                    ActiveField.WeightForScoring = Properties.Settings.Default.ItemDefinitionScoring;
                    break;
                case MasterCheckedStates.RequiredAttribute:
                    ActiveField.WeightForScoring = Properties.Settings.Default.RequiredAttributeScoring;
                    break;
                case MasterCheckedStates.ScoringAttribute:
                    ActiveField.WeightForScoring = Properties.Settings.Default.ScoringAtributeScoring;
                    break;
                case MasterCheckedStates.AttributeColumn:
                    ActiveField.WeightForScoring = Properties.Settings.Default.DynamicAttributeScoring;
                    break;

                case MasterCheckedStates.ValueColumn:
                    ActiveField.WeightForScoring = Properties.Settings.Default.DynamicValueScoring;
                    break;
                default:
                    throw new ArgumentOutOfRangeException("newState");
            }

            // The calling handler raises ColumnStateChanged again after this, so listeners see it
            // twice when a role is checked and once when it is unchecked.
            MainView.RefreshData();
            OnColumnStateChanged();
        }

        private void OnColumnStateChanged()
        {
            if (ColumnStateChanged != null)
                ColumnStateChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Walks the view's rows by index from 0 to RowCount - 1 and sets ItemName true only on the
        /// active field, false on every other. A row that is not an ImportField is logged when
        /// error logging is on, then skipped.
        /// </summary>
        private void ResetAllItemNames()
        {
            for (int i = 0; i < MainView.RowCount; i++)
            {
                var field = MainView.GetRow(i) as ImportField;
                if (field == null)
                {
                    if (log.IsErrorEnabled)
                        log.ErrorFormat("Invalid data detected.. {0}", MainView.GetRow(i));
                    continue;
                }
                field.ItemName = ActiveField == field;
            }

            MainView.RefreshData();
        }

        #endregion

        #region Grid Control Events

        /// <summary>
        /// Selects the newly focused row, then passes the grid's event args on to
        /// ActiveFieldChanged listeners.
        /// </summary>
        private void MainView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            MainView.SelectRow(MainView.FocusedRowHandle);
            OnActiveFieldChanged(e);
        }

        #region Row Check Events

        /// <summary>
        /// These role handlers run on EditValueChanging, so the flags are set from e.NewValue
        /// before the editor's own value is posted.
        /// </summary>
        void MasterDefenitionCheckEdit_EditValueChanging(object sender, ChangingEventArgs e)
        {
            SetMasterChackedStates(MasterCheckedStates.ItemDefenition, (bool)e.NewValue);
            OnColumnStateChanged();
        }

        void MasterRequiredCheckEdit_EditValueChanging(object sender, ChangingEventArgs e)
        {
            SetMasterChackedStates(MasterCheckedStates.RequiredAttribute, (bool)e.NewValue);
            OnColumnStateChanged();
        }

        void MasterScoringCheckEdit_EditValueChanging(object sender, ChangingEventArgs e)
        {
            SetMasterChackedStates(MasterCheckedStates.ScoringAttribute, (bool)e.NewValue);
            OnColumnStateChanged();
        }

        void DynamicAttributeCheckBox_EditValueChanging(object sender, ChangingEventArgs e)
        {
            SetMasterChackedStates(MasterCheckedStates.AttributeColumn, (bool)e.NewValue);
            OnColumnStateChanged();
        }

        void DynamicValueCheckBox_EditValueChanging(object sender, ChangingEventArgs e)
        {
            SetMasterChackedStates(MasterCheckedStates.ValueColumn, (bool)e.NewValue);
            OnColumnStateChanged();
        }

        /// <summary>
        /// A field that already is the item name cannot be unchecked, so exactly one stays marked
        /// once chosen. Marking a new one clears all others and drops raw-matching text from it.
        /// </summary>
        void ItemNameCheckEdit_EditValueChanging(object sender, ChangingEventArgs e)
        {
            if (ActiveField.ItemName)
            {
                e.Cancel = true;
            }
            else
            {
                ResetAllItemNames();
                ActiveField.TextForRowMatching = false;
                OnColumnStateChanged();
            }
        }

        /// <summary>
        /// The item-name field cannot also be matching text. ColumnStateChanged fires even when the
        /// change is cancelled.
        /// </summary>
        void TextForMatchingCheckEdit_EditValueChanging(object sender, ChangingEventArgs e)
        {
            e.Cancel = ActiveField.ItemName;
            OnColumnStateChanged();
        }

        /// <summary>
        /// Clears IsHyperlink on every field except the active one; the active field's own value
        /// comes from the grid edit. With no collection bound, the method returns before refreshing
        /// or raising the event.
        /// </summary>
        private void HyperlinkCheckRepositoryItem_CheckedChanged(object sender, EventArgs e)
        {
            if (DataSource == null) return;
            foreach (var field in DataSource)
            {
                if (field == ActiveField) continue;
                field.IsHyperlink = false;
            }
            
            MainView.RefreshData();

            OnColumnStateChanged();
        }

        /// <summary>
        /// Same rule as the hyperlink handler, applied to IsPictureLink.
        /// </summary>
        private void PictureLinkEditRepositoryItem_CheckedChanged(object sender, EventArgs e)
        {
            if (DataSource == null) return;
            foreach (var field in DataSource)
            {
                if (field == ActiveField) continue;
                field.IsPictureLink = false;
            }

            MainView.RefreshData();


            OnColumnStateChanged();
        }

        /// <summary>
        /// Clears the other two raw-matching parts only on this field, not on other rows, and
        /// raises no ColumnStateChanged.
        /// </summary>
        private void TitleCheckRepositoryItem_CheckedChanged(object sender, EventArgs e)
        {
            FocusedField.AttributesForRawMatching = false;
            FocusedField.DescriptionForRawMatching = false;
            MainView.RefreshData();
        }

        private void AttributesCheckRepositoryItem_CheckedChanged(object sender, EventArgs e)
        {
            FocusedField.TitleForRawMatching = false;
            FocusedField.DescriptionForRawMatching = false;
            MainView.RefreshData();
        }

        private void DescriptionCheckRepositoryItem_CheckedChanged(object sender, EventArgs e)
        {
            FocusedField.TitleForRawMatching = false;
            FocusedField.AttributesForRawMatching = false;
            MainView.RefreshData();
        }

        /// <summary>
        /// The item-name field cannot be the value column. ColumnStateChanged fires whether or not
        /// the edit is cancelled.
        /// </summary>
        private void ValueColumnCheckRepositoryItem_EditValueChanging(object sender, ChangingEventArgs e)
        {
            e.Cancel = ActiveField.ItemName;
            OnColumnStateChanged();
        }


        #endregion
        #endregion
    }

}
