/*
 * Dialog for creating or editing a format, which the user sees as a "Standard". It covers the
 * format's name, its description and which definitions are selected in a DefinitionFilterControl.
 * Callers set IsNewFormat and FormatId before showing it, because the Load handler reads
 * IsNewFormat and validation compares against FormatId. For a new format, Load snapshots the
 * current format's id and selected definition ids. RestoreFormatState later diffs the filter's
 * selection against that snapshot and writes the differences through the definition service.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using BrivoRia.BusinessLayer.Services;
using BrivoRia.Core.Entities.Data;
using DevExpress.XtraEditors;

namespace BrivoRia.Output
{
    /// <summary>
    /// Implements the edit format form.
    /// </summary>
    public class EditFormatDialog : Dialogs.BaseDialog
    {
        #region Private fields

        /// <summary>
        /// Stays null unless Load ran with IsNewFormat set; while it is null, RestoreFormatState
        /// does nothing.
        /// </summary>
        private ClonedFormatState m_clonedFormatState = null;
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.LabelControl m_lblName;
        private DevExpress.XtraEditors.TextEdit m_edName;
        private DevExpress.XtraEditors.GroupControl m_groupDescription;
        private DevExpress.XtraEditors.MemoEdit m_edDescription;
        private DefinitionFilterControl m_definitionFilter;
        #endregion

        #region Constructors

        public EditFormatDialog()
        {
            InitializeComponent();
        }
        #endregion

        #region Properties

        public bool IsNewFormat { get; set; }
        public string FormatName
        {
            get
            {
                return m_edName.EditValue as string;
            }
            set
            {
                m_edName.EditValue = value;
            }
        }

        public string FormatDescription
        {
            get
            {
                return m_edDescription.EditValue as string;
            }
            set
            {
                m_edDescription.EditValue = value;
            }
        }

        public Guid FormatId
        {
            get;
            set;
        }
        #endregion

        #region Public methods

        protected override bool ValidateUserInput()
        {
            bool bEmptyName = String.IsNullOrEmpty(FormatName);
            bool bCollision;
            // The vocabulary service is disposed when this block ends, so both name lookups must
            // happen inside it.
            using (IVocabularyService vocService = ServiceFactory.CreateVocabularyService(true))
            {
                Format foundFormat = vocService.GetFormatByName(FormatName);
                bool formatInstancesTheSame = false;
                // A format found under this name is not a collision when it is the format being
                // edited. For example, keeping format A's own name finds A, and the Ids match. If
                // the name belongs to format B while FormatId is A's, the Ids differ and this
                // counts as a collision.
                if (foundFormat != null
                    && foundFormat.Id == FormatId)
                    formatInstancesTheSame = true;

                bCollision = !formatInstancesTheSame && vocService.GetFormatByName(FormatName) != null;
            }

            // An empty name gets a critical error. Otherwise the error is set to null, which
            // clears it, unless the name collides with another format.
            if (bEmptyName)
                ErrorProvider.SetError(m_edName, "Empty names are not allowed.", DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical);
            else
                ErrorProvider.SetError(m_edName, bCollision ? "Standard with the same name already exists." : null, DevExpress.XtraEditors.DXErrorProvider.ErrorType.Default);


            return !bEmptyName && !bCollision;
        }

        private void EditFormatDialog_Load(object sender, EventArgs e)
        {
            Text = IsNewFormat ? "Create Standard" : "Edit Standard";
            m_definitionFilter.RefreshData();

            if (IsNewFormat)
            {
                // The snapshot is taken after RefreshData so it captures the selection as loaded.
                // It records DMController.CurrentFormat.Id, not FormatId.
                m_clonedFormatState = new ClonedFormatState(DMController.CurrentFormat.Id, m_definitionFilter.SelectedDefinitionIds);
            }
        }

        public void RestoreFormatState()
        {
            if (m_clonedFormatState != null)
            {
                m_clonedFormatState.RestoreFormatState(m_definitionFilter.SelectedDefinitionIds);
            }
        }

        /// <summary>
        /// Starts from a snapshot of the current selection and diffs it against an empty list. As a
        /// result, nothing is passed as added, and every currently selected id goes to the second
        /// AddFormatDefinition call (last argument true) for formatId.
        /// </summary>
        public void UpdateCategorySelectionForNewFormat(Guid formatId)
        {
            ClonedFormatState clonedFormatState = new ClonedFormatState(formatId, m_definitionFilter.SelectedDefinitionIds);
            clonedFormatState.RestoreFormatState(new List<Guid>());
        }
        #endregion

        #region Private methods

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.m_groupDescription = new DevExpress.XtraEditors.GroupControl();
            this.m_edDescription = new DevExpress.XtraEditors.MemoEdit();
            this.m_lblName = new DevExpress.XtraEditors.LabelControl();
            this.m_edName = new DevExpress.XtraEditors.TextEdit();
            this.m_definitionFilter = new BrivoRia.Output.DefinitionFilterControl();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_groupDescription)).BeginInit();
            this.m_groupDescription.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_edDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_edName.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // OkButton
            // 
            this.OkButton.Location = new System.Drawing.Point(640, 567);
            this.OkButton.TabIndex = 2;
            // 
            // CancelButton
            // 
            this.CancelButton.Location = new System.Drawing.Point(714, 567);
            this.CancelButton.TabIndex = 3;
            // 
            // m_groupDescription
            // 
            this.m_groupDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_groupDescription.Controls.Add(this.m_edDescription);
            this.m_groupDescription.Location = new System.Drawing.Point(433, 35);
            this.m_groupDescription.Name = "m_groupDescription";
            this.m_groupDescription.Size = new System.Drawing.Size(349, 526);
            this.m_groupDescription.TabIndex = 1;
            this.m_groupDescription.Text = "Description";
            // 
            // m_edDescription
            // 
            this.m_edDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_edDescription.Location = new System.Drawing.Point(2, 21);
            this.m_edDescription.Name = "m_edDescription";
            this.m_edDescription.Size = new System.Drawing.Size(345, 503);
            this.m_edDescription.TabIndex = 1;
            // 
            // m_lblName
            // 
            this.m_lblName.Location = new System.Drawing.Point(12, 12);
            this.m_lblName.Name = "m_lblName";
            this.m_lblName.Size = new System.Drawing.Size(31, 13);
            this.m_lblName.TabIndex = 10;
            this.m_lblName.Text = "Name:";
            // 
            // m_edName
            // 
            this.m_edName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_edName.Location = new System.Drawing.Point(49, 9);
            this.m_edName.Name = "m_edName";
            this.m_edName.Size = new System.Drawing.Size(733, 20);
            this.m_edName.TabIndex = 0;
            // 
            // m_definitionFilter
            // 
            this.m_definitionFilter.Location = new System.Drawing.Point(12, 35);
            this.m_definitionFilter.LookAndFeel.UseWindowsXPTheme = true;
            this.m_definitionFilter.Name = "m_definitionFilter";
            this.m_definitionFilter.ReadonlyFilter = false;
            this.m_definitionFilter.Size = new System.Drawing.Size(401, 526);
            this.m_definitionFilter.TabIndex = 11;
            // 
            // EditFormatDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.CancelButton;
            this.ClientSize = new System.Drawing.Size(794, 602);
            this.Controls.Add(this.m_definitionFilter);
            this.Controls.Add(this.m_groupDescription);
            this.Controls.Add(this.m_lblName);
            this.Controls.Add(this.m_edName);
            this.MinimumSize = new System.Drawing.Size(206, 104);
            this.Name = "EditFormatDialog";
            this.Text = "Add/Edit Standard";
            this.Load += new System.EventHandler(this.EditFormatDialog_Load);
            this.Controls.SetChildIndex(this.OkButton, 0);
            this.Controls.SetChildIndex(this.CancelButton, 0);
            this.Controls.SetChildIndex(this.m_edName, 0);
            this.Controls.SetChildIndex(this.m_lblName, 0);
            this.Controls.SetChildIndex(this.m_groupDescription, 0);
            this.Controls.SetChildIndex(this.m_definitionFilter, 0);
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_groupDescription)).EndInit();
            this.m_groupDescription.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_edDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_edName.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private class ClonedFormatState
        {
            public Guid FormatId { get; private set; }
            public List<Guid> InitiallySelectedDefinitionNodes { get; private set; }

            public ClonedFormatState(Guid formatId, List<Guid> lstSelectedNodes)
            {
                FormatId = formatId;
                // Copies the list, so later changes to the filter's selection list do not alter
                // the snapshot.
                InitiallySelectedDefinitionNodes = new List<Guid>(lstSelectedNodes);
            }

            /// <summary>
            /// Adds and removes the definitions that have been changed from the specified format.
            /// </summary>
            public void RestoreFormatState(List<Guid> currentlySelectedDefNodes)
            {
                using (IDefinitionService defService = ServiceFactory.CreateDefinitionService(false))
                {
                    // Example: initial {A,B} and current {B,C} give add {C} and reset {A}. Except
                    // also drops duplicate ids.
                    List<Guid> definitionIdsToAdd = currentlySelectedDefNodes.Except(InitiallySelectedDefinitionNodes).ToList();
                    List<Guid> definitionIdsToReset = InitiallySelectedDefinitionNodes.Except(currentlySelectedDefNodes).ToList();

                    // Both calls run even when a list is empty; they differ only in their final
                    // boolean argument.
                    defService.AddFormatDefinition(FormatId, definitionIdsToAdd, false, false);
                    defService.AddFormatDefinition(FormatId, definitionIdsToReset, false, true);
                }
            }
        }
        #endregion
    }
}
