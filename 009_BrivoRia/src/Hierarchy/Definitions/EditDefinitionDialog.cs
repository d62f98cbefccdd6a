namespace BrivoRia.Hierarchy.Definitions
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
 
    using System.Linq;
    using System.Windows.Forms;

    using BrivoRia.Core.Settings;
    using BrivoRia.Dialogs;
    using BrivoRia.BusinessLayer.Services;
    using BrivoRia.Core.Entities;

    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.DXErrorProvider;
    using BrivoRia.Storage.MsSqlStorage;
    using ProductMatch.Common.UI.Help;
 
    /// <summary>
    /// The edit definition dialog.
    /// </summary>
    public partial class EditDefinitionDialog : BaseDialog, IControlHelp
    {
        #region Constants
        
        /// <summary>
        /// The none string.
        /// </summary>
        private const string NoneStr = "<None>";

        #endregion

        #region Other

        /// <summary>
        /// The definitions.
        /// </summary>
        private List<Definition> definitions;

        /// <summary>
        /// The current definition.
        /// </summary>
        private Definition currentDefinition;

        /// <summary>
        /// The parent definition id.
        /// </summary>
        private Guid parentDefinitionId;

        /// <summary>
        /// The parent id the dialog was opened with.
        /// </summary>
        private Guid originalParentId;

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="EditDefinitionDialog"/> class.
        /// </summary>
        public EditDefinitionDialog()
        {
            this.InitializeComponent();
        }
 
        /// <summary>
        /// Gets or sets ParentDefinitionId.
        /// </summary>
        public Guid ParentDefinitionId
        {
            get
            {
                // Reads the selection back from the combo on every get, so the user's current
                // choice wins over the value last set.
                this.parentDefinitionId = this.ParentDefinition.SelectItemId;
                return this.parentDefinitionId;
            }

            set
            {
                this.parentDefinitionId = value;
                // If the combo did not take the id, it is assigned once more; Guid.Empty is not
                // retried.
                this.ParentDefinition.SelectItemId = this.parentDefinitionId;

                if (this.ParentDefinition.SelectItemId != this.parentDefinitionId && this.parentDefinitionId != Guid.Empty)                
                {
                    this.ParentDefinition.SelectItemId = this.parentDefinitionId;                    
                }
            }
        }

        /// <summary>
        /// Gets DefinitionName.
        /// </summary>
        public string DefinitionName
        {
            get
            {
                // Any value that is not a string, such as an unset editor, yields null.
                if (this.NameEdit.EditValue is string)
                {
                    return this.NameEdit.EditValue.ToString().Trim();
                }
                return null;
            }
        }

        /// <summary>
        /// Gets ItemDescription.
        /// </summary>
        public string ItemDescription
        {
            get
            {
                if (this.DescriptionEdit.EditValue is string)
                {
                    return this.DescriptionEdit.EditValue.ToString().Trim();
                }
                return null;
            }
        }

        /// <summary>
        /// Gets Definition.
        /// </summary>
        public Definition Definition
        {
            get
            {
                return this.GetCurrentDefinition();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether is modified.
        /// </summary>
        public bool IsModified { get; set; }
        
        /// <summary>
        /// Gets or sets a value indicating whether is parent changed.
        /// </summary>
        public bool IsParentChanged { get; set; }
 
        /// <summary>
        /// The initialize.
        /// </summary>
        /// <param name="definition">
        /// The definition.
        /// </param>
        /// <param name="parentDefinitionId">
        /// The parent definition id.
        /// </param>
        public void Initialize(Definition definition, Guid? parentDefinitionId)
        {
            this.currentDefinition = definition;

            // When no parent id is passed, the definition's own parent is used, so an existing
            // category opens under its stored parent.
            if (parentDefinitionId == null && definition != null) 
            {
                parentDefinitionId = definition.ParentId;                
            }

            this.originalParentId = definition != null ? (definition.ParentId ?? Guid.Empty) : (parentDefinitionId ?? Guid.Empty);

            // Guid.Empty stands for "no parent" here; GetCurrentDefinition maps it back to a null
            // ParentId.
            this.ParentDefinitionId = parentDefinitionId ?? Guid.Empty;

            // Only definition in combo
            this.ParentDefinition.IsDefinitionOnly = true;

            // Select none enabled
            this.ParentDefinition.IsMustBeValue = false;

            this.ParentDefinition.IsSelectAttribute = false;

            if (definition != null)
            {
                this.ParentDefinition.CurrentId = definition.Id;
            }

            using (IDefinitionService service = ServiceFactory.CreateDefinitionService(true))
            {
                // Loaded once per Initialize; both the default name and the duplicate check work
                // against this snapshot.
                this.definitions = service.GetAllDefinitions();
            } 

            if (definition == null)
            {
                // A new category gets the first free "Category N", e.g. with "Category 1" and
                // "Category 2" taken it gets "Category 3".
                this.NameEdit.EditValue = this.GetDefaultName();
                this.Text = "Create Category";
            }
            else
            {
                this.Text = "Edit Definition";
                this.NameEdit.EditValue = definition.Name;
                this.DescriptionEdit.EditValue = definition.Description;

                // set attributes                
                if (DMController.DefinitionsInfo[definition.Id].Attributes != null 
                    && DMController.DefinitionsInfo[definition.Id].Attributes.Count > 0)
                {
                    // ToList is called per control, so each control gets its own list instance
                    // rather than sharing one.
                    this.EditDefinitionControlCategorization.DataSource = DMController.DefinitionsInfo[definition.Id].Attributes.Values.ToList();
                    this.EditDefinitionControlStandardization.DataSource = DMController.DefinitionsInfo[definition.Id].Attributes.Values.ToList();
                } 

                this.EditDefinitionControlCategorization.ReadOnly = false;
                this.EditDefinitionControlCategorization.Refresh();
                this.EditDefinitionControlStandardization.Refresh();

                // set to edit
                this.EditDefinitionControlStandardization.DefinitionId = definition.Id;
            } 

            // The score checks in ValidateUserInput run under the same setting, so a hidden tab
            // never blocks saving.
            this.StandardizationTabPage.PageVisible = AnalyseSettings.Current.ShowAttributeScore;
        }

        /// <summary>
        /// The save changes.
        /// </summary>
        public void SaveChanges()
        {
            this.EditDefinitionControlStandardization.SaveChanges();
        }
 
        /// <summary>
        /// The edit definition dialog_ load.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void EditDefinitionDialog_Load(object sender, EventArgs e)
        {
            // Reload before selecting, so the selection is applied to the freshly loaded items.
            this.ParentDefinition.ReloadData();

            if (this.currentDefinition != null)
            {
                // For an existing category the stored parent is selected, replacing whatever
                // Initialize selected.
                this.ParentDefinition.SelectItemId = this.currentDefinition.ParentId ?? Guid.Empty;
            }
            else
            {
                this.ParentDefinition.SelectItemId = this.ParentDefinitionId;                
            }
        }

        /// <summary>
        /// The edit definition dialog_ shown.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void EditDefinitionDialog_Shown(object sender, EventArgs e)
        {
            // Without write rights the dialog can be viewed but not confirmed.
            this.OkButton.Enabled = DMController.UserHasRightsToWrite;
            // Handlers are attached only once the dialog is shown, so data loading during
            // Initialize and Load does not trigger a reload.
            this.EditDefinitionControlCategorization.OnReloadData += this.EditDefinitionDialog_OnReloadData;
            this.EditDefinitionControlStandardization.OnReloadData += this.EditDefinitionDialog_OnReloadData;
        }

        /// <summary>
        /// The edit definition dialog_ on reload data.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void EditDefinitionDialog_OnReloadData(object sender, EventArgs e)
        {
            using (var service = ServiceFactory.CreateDefinitionService(true))                        
            {
                // Refetches the attribute settings and replaces the cached entry, so both controls
                // show the persisted values.
                var propsByDefinition = service.GetAllPropertyInfo(this.currentDefinition.Id);
                DMController.DefinitionsInfo[currentDefinition.Id].Attributes = propsByDefinition[currentDefinition.Id];                        
            } 
            // Load attributes properties
            this.EditDefinitionControlCategorization.DataSource = this.EditDefinitionControlCategorization.DataSource 
                = DMController.DefinitionsInfo[currentDefinition.Id].Attributes.Values.ToList();
            this.EditDefinitionControlCategorization.Refresh();

            this.EditDefinitionControlStandardization.DataSource = this.EditDefinitionControlCategorization.DataSource 
                = DMController.DefinitionsInfo[currentDefinition.Id].Attributes.Values.ToList();
            this.EditDefinitionControlStandardization.Refresh();
        }
        
        /// <summary>
        /// Validates the user input.
        /// </summary>
        /// <returns>Returns false if user input is not valid 
        /// and true if user input is valid</returns>
        protected override bool ValidateUserInput()
        {
            // Check that fields is correct
            // Return value true if existing checks success
            // or false in another cases.

            Definition definition = this.GetCurrentDefinition();
     
            // A name of only whitespace counts as empty.
            bool nameEmptyValue = string.IsNullOrWhiteSpace(this.DefinitionName);

            // Check for duplicate name under the same parent
            bool sameNameExists;

            this.ParentDefinition.ValidateUserInput();

            // At root level only other categories without a parent are compared. The comparison is
            // exact and case-sensitive on the trimmed name, and the category itself is excluded by
            // Id, so keeping an unchanged name passes.
            if (this.ParentDefinition.SelectItemId == Guid.Empty)
            {
                sameNameExists = this.definitions.Count(d => d.Name == definition.Name
                                                  && d.Id != definition.Id && !d.ParentId.HasValue) > 0;
            }
            else
            {
                sameNameExists = this.definitions.Count(d => d.Name == definition.Name
                                                  && d.Id != definition.Id
                                                   && d.ParentId == this.ParentDefinition.SelectItemId) > 0;                
            }

            // A category cannot be its own parent; having no parent always passes.
            bool isNotParent = this.ParentDefinition.SelectItemId != definition.Id 
                || this.ParentDefinition.SelectItemId == Guid.Empty;
            
            // Set on every validation, even when validation then fails.
            IsParentChanged = this.ParentDefinition.SelectItemId != this.originalParentId;            
            
            // Check if Category name is empty and if select same Category name.
            this.ErrorProvider.SetError(this.NameEdit,
                                        nameEmptyValue ? "Name can't be empty. Please specify category name."
                                        : sameNameExists ? string.Format("Category [{0}] already exists. Please specify other category name.", this.DefinitionName)
                                        : !isNotParent ? "Incorrect parent category." : null,
                                        ErrorType.Critical);

            // check for calculate of score settings
            // here validation for null or primary attributes score defined if AnalyseSettings.Current.ShowAttributeScore checked
            bool verifiedPrimaryAttributesScore = true;
            bool verifiedTotalScore = true;

            // Both score flags default to true, so with scores hidden they never fail the result.
            if (AnalyseSettings.Current.ShowAttributeScore)
            {
                verifiedPrimaryAttributesScore = this.EditDefinitionControlStandardization.ValidatePrimaryAttributesScoreInput();
                if (!verifiedPrimaryAttributesScore)
                {
                    // Validation goes on after this message, so the total score message can follow
                    // it.
                    MessageBox.Show("All Primary attributes should have scrore > 0!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                
                // verify full score
                // skip if definition is new
                if (currentDefinition.Id != Guid.Empty)
                {
                    // full score is zero (not defined for new definition) or 100%
                    verifiedTotalScore = this.EditDefinitionControlStandardization.ValidateTotalScore();
                    // Only checked for existing categories; a new one has no total score yet.
                    if (!verifiedTotalScore)
                    {
                        MessageBox.Show("Total Score should be equal to 100% or non defined (0%). Please, update values", "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                }
            }

            // Same checks as the NameEdit error above, where the first failing one wins: empty
            // name, then duplicate, then parent.
            bool result = (!nameEmptyValue && !sameNameExists) 
                && verifiedPrimaryAttributesScore 
                && verifiedTotalScore 
                && isNotParent;

            if (result)
            {
                // Set only when every check passes.
                this.IsModified = true;

                // need to save changes for editing 
                //  otherwise controls do not refresh values
                if (currentDefinition.Id != Guid.Empty)                
                {
                    // Existing categories write their standardization settings here, before the
                    // dialog closes; new ones are skipped since their Id is still empty.
                    this.SaveChanges();                    
                }
            }

            return result;  
        }
        
        /// <summary>
        /// The get default name.
        /// </summary>
        /// <returns>
        /// The get default name.
        /// </returns>
        private string GetDefaultName()
        {
            // Pre-increment makes the first candidate "Category 1"; the loop ends at the first
            // name not in the loaded list.
            int definitionIndex = 0;
            string defaultName;

            do
            {
                defaultName = string.Format("Category {0}", ++definitionIndex);
            }
            while (this.definitions.Select(d => d.Name).Contains(defaultName));

            return defaultName;
        }
        
        /// <summary>
        /// The get current definition.
        /// </summary>
        /// <returns>
        /// The <see cref="Definition"/>.
        /// </returns>
        private Definition GetCurrentDefinition()
        {
            // Create mode builds the instance lazily, so Definition and validation always work on
            // the same object.
            if (this.currentDefinition == null)            
            {
                this.currentDefinition = new Definition();                
            }

            // Uses Text rather than EditValue, so an empty box gives an empty string, not null.
            this.currentDefinition.Name = this.NameEdit.Text.Trim();
            this.currentDefinition.Description = this.DescriptionEdit.Text.Trim();     
            // Guid.Empty becomes a null ParentId, which the duplicate check treats as a root
            // category.
            this.currentDefinition.ParentId 
                = this.ParentDefinitionId == Guid.Empty ? (Guid?)null : this.ParentDefinitionId;      

            return this.currentDefinition;
        }

        #region Help
        /// <summary>
        /// Gets TopicId.
        /// </summary>
        public string TopicId
        {
            get
            {
                // Help topic key for this dialog.
                return "definition-edit";
            }
        }
        #endregion Help

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">
        /// true if managed resources should be disposed; otherwise, false.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
