/*
 * Import settings page of the options dialog. Activate reads six checkbox states from the
 * project's storage options and ImportSettings.Current, but only the first time it runs with a
 * project open. Save writes them back and regenerates rules, but only after activation and only if
 * some box differs from its stored value. A lock counter brackets the loading, and the
 * required-special handler checks it so that loading is not taken as a user edit. The page is
 * enabled only when a project is open and the user has write rights.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BrivoRia.BusinessLayer.Services;
using BrivoRia.Core.Entities.Security;
using BrivoRia.Core.Settings;
using BrivoRia.Properties;
using DevExpress.XtraEditors;

namespace BrivoRia.Options
{
    /// <summary>
    /// Represents a User Control for setting the import options.
    /// </summary>
    [ToolboxItem(false)]
    public partial class ImportOptionsControl : XtraUserControl, IOptionsControl
    {
        /// <summary>
        /// Nesting counter raised and lowered in pairs; any value above zero means the checkboxes
        /// are being set by code rather than by the user.
        /// </summary>
        private int lockCount;
        /// <summary>
        /// Becomes true after the first load with a project and stays true, so later activations
        /// keep unsaved edits instead of reloading them.
        /// </summary>
        private bool isActivated;

        #region Implementation of IOptionsControl

        /// <summary>
        /// Gets control's identity.
        /// </summary>
        /// <value>
        /// The identity.
        /// </value>
        public OCIdentity Identity
        {
            get { return OCIdentity.Import; }
        }

        /// <summary>
        /// Gets parent's control identity.
        /// </summary>
        /// <value>
        /// The parent's identity.
        /// </value>
        public OCIdentity ParentIdentity
        {
            get { return OCIdentity.None; }
        }

        /// <summary>
        /// Gets a value indicating whether to show this instance.
        /// </summary>
        /// <value>
        ///   <c>true</c> if need to show; otherwise, <c>false</c>.
        /// </value>
        public bool NeedShow
        {
            get { return true; }
        }

        /// <summary>
        /// Gets the display text.
        /// </summary>
        /// <value>
        /// The display text.
        /// </value>
        public string DisplayText
        {
            get { return "Import"; }
        }

        /// <summary>
        /// Gets the state image.
        /// </summary>
        /// <value>
        /// The state image.
        /// </value>
        public Image StateImage
        {
            get { return Resources.add1; }
        }

        #endregion

        public ImportOptionsControl()
        {
            InitializeComponent();
        }

        #region Implementation of IOptionsControl

        /// <summary>
        /// Activates this instance.
        /// </summary>
        public void Activate()
        {
            // Taken before loading so that MakeSpecialRequiredCheckBox_CheckedChanged ignores the
            // values set below.
            LockChangeSettings();

            if (Session.Current.CurrentProject != null)
            {
                try
                {
                    // Loading happens once per control instance; returning to the page shows
                    // whatever the user left there.
                    if (!isActivated)
                    {
                        JoinDefinitionNamesEdit.Checked = DMController.Storage.Options.JoinDefinitionNames;
                        UseDefinitionNamesEdit.Checked = DMController.Storage.Options.UseDefinitionNamesForRules;
                        UseSpecialAttributeCheckBox.Checked = DMController.Storage.Options.CreateRequiredAttributesByCategory;
                        MakeSpecialRequiredCheckBox.Checked = ImportSettings.Current.MakeSpecialRequired;
                        // The required option applies only when the special attribute is created,
                        // matching the rule kept by the special-attribute handler.
                        MakeSpecialRequiredCheckBox.Enabled = UseSpecialAttributeCheckBox.Checked;
                        ImportPropertyValues.Checked = ImportSettings.Current.ImportPropertyValuesIntoVocabulary;
                        UseRawDataSeparation.Checked = ImportSettings.Current.UseRawDataSeparation;
                        isActivated = true;
                    }
                }
                finally
                {
                    // Releasing in finally returns the counter to zero even if reading settings
                    // throws; otherwise later user toggles would never set the recalculation flag.
                    UnlockChangeSettings();
                }     

                // Users without write rights can see the loaded values but cannot change them.
                Enabled = DMController.UserHasRightsToWrite;
            }
            else
            {
                // The lock must be balanced on this path too; with no project nothing is loaded
                // and the whole page is disabled.
                UnlockChangeSettings();
                Enabled = false;
            }
        }

        /// <summary>
        /// Saves this instance.
        /// </summary>
        public void Save()
        {
            // A page never loaded with a project holds no stored values, so it writes nothing.
            if (Session.Current.CurrentProject == null || !isActivated)
            {
                return;
            }

            // Without write rights any edits are dropped silently.
            if (DMController.UserHasRightsToWrite)
            {
                // Each of the six boxes is compared with its stored value, so a Save with no edits
                // writes nothing and skips rule generation.
                if (DMController.Storage.Options.JoinDefinitionNames != JoinDefinitionNamesEdit.Checked
                    || DMController.Storage.Options.UseDefinitionNamesForRules != UseDefinitionNamesEdit.Checked
                    || MakeSpecialRequiredCheckBox.Checked != ImportSettings.Current.MakeSpecialRequired
                    || UseSpecialAttributeCheckBox.Checked != DMController.Storage.Options.CreateRequiredAttributesByCategory
                    || ImportPropertyValues.Checked != ImportSettings.Current.ImportPropertyValuesIntoVocabulary
                    || UseRawDataSeparation.Checked != ImportSettings.Current.UseRawDataSeparation)
                {
                    // Once anything differs, all six values are written, not just the changed
                    // ones.
                    DMController.Storage.Options.JoinDefinitionNames = JoinDefinitionNamesEdit.Checked;
                    DMController.Storage.Options.UseDefinitionNamesForRules = UseDefinitionNamesEdit.Checked;
                    DMController.Storage.Options.CreateRequiredAttributesByCategory = UseSpecialAttributeCheckBox.Checked;
                    ImportSettings.Current.ImportPropertyValuesIntoVocabulary = ImportPropertyValues.Checked;
                    ImportSettings.Current.UseRawDataSeparation = UseRawDataSeparation.Checked;
                    ImportSettings.Current.MakeSpecialRequired = MakeSpecialRequiredCheckBox.Checked;
                    ImportSettings.Current.Save();

                    // Runs after the new options are stored, so rule generation sees the updated
                    // values.
                    DMController.GenerateRules();
                }
            }
        }

        /// <summary>
        /// Determines whether the specified control is valid.
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if the specified control is valid; otherwise, <c>false</c>.
        /// </returns>
        public bool IsValid()
        {
            // Every combination of checkboxes is accepted.
            return true;
        }

        /// <summary>
        /// Only this class's handlers set it, and only to true; nothing here resets it.
        /// </summary>
        public bool IsDataRecalculationNeeded
        {
            get; 
            private set;
        }

        #endregion

        private void UseSpecialAttributeCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Unticking is the only change that needs confirmation; ticking just re-enables the
            // required box below.
            if (!UseSpecialAttributeCheckBox.Checked)
            {
                using (var definitionService = ServiceFactory.CreateDefinitionService(true))
                {
                    // The prompt appears only when rules for the special property exist; otherwise
                    // unticking goes through without setting the flag.
                    if (definitionService.IsRulesForSpecialPropertyExists())
                    {
                        if
                            (
                            XtraMessageBox.Show(
                                this,
                                @"Do you really want to disable the special attribute? All rules linked with him will be deleted",
                                "Use special attribute",
                                MessageBoxButtons.YesNo,
                                MessageBoxIcon.Question) != DialogResult.Yes)
                        {
                            // Declining restores the tick, and the last line of this handler then
                            // keeps the required box enabled.
                            UseSpecialAttributeCheckBox.Checked = true;
                        }
                        else
                        {
                            // Confirming marks that data must be recalculated.
                            IsDataRecalculationNeeded = true;
                        }
                    }
                }
            }

            MakeSpecialRequiredCheckBox.Enabled = UseSpecialAttributeCheckBox.Checked;
        }

        private void MakeSpecialRequiredCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Ignored while Activate is loading stored values, so only real toggles mark data for
            // recalculation.
            if (!IsSettingsLocked)
            {
                IsDataRecalculationNeeded = true;
            }
        }

        private void LockChangeSettings()
        {
            lockCount++;
        }

        private void UnlockChangeSettings()
        {
            lockCount--;
        }

        private bool IsSettingsLocked
        {
            // True while any LockChangeSettings call has not yet been matched by
            // UnlockChangeSettings.
            get { return lockCount > 0; }
        }
    }
}
