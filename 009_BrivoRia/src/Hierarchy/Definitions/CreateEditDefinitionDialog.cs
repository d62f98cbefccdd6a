/*
 * Lets the user create or edit a category (a Definition) by entering its name, description and
 * parent category. Initialize is meant to run before the dialog is shown: it stores the definition
 * (null means create), loads every category from the definition service and fills the edits,
 * generating a free "Category N" name in create mode. On Load the parent picker reloads its data,
 * and on Shown the OK button follows the user's write rights. ValidateUserInput and the Definition
 * property both call GetCurrentDefinition, which copies the edit values into one shared Definition
 * object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BrivoRia.BusinessLayer.Entities;
using BrivoRia.Dialogs;
using BrivoRia.Storage.MsSqlStorage;
using DevExpress.XtraEditors.DXErrorProvider;
using ProductMatch.Common.UI.Help;

namespace BrivoRia.Hierarchy.Definitions
{
    public partial class CreateEditDefinitionDialog : BaseDialog, IControlHelp
    {
        private const string NoneStr = "<None>";

        /// <summary>
        /// Filled by Initialize; it starts empty, so before Initialize the duplicate check finds
        /// nothing.
        /// </summary>
        private List<HierarchyTreeListItem> hierarhyList = new List<HierarchyTreeListItem>();

        public CreateEditDefinitionDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Null in create mode until GetCurrentDefinition makes one; after that, every call returns
        /// and overwrites this same instance.
        /// </summary>
        private Definition currentDefinition;

        private Guid parentDefinitionId;

        /// <summary>
        /// Get or Set selected parent DefinitionId
        /// </summary>
        public Guid ParentDefinitionId
        {
            get
            {
                // Reads the picker's live selection, so the result follows the user's choice
                // rather than the last value set.
                parentDefinitionId = ParentDefinition.SelectItemId;
                return parentDefinitionId;
            }
            set
            {
                parentDefinitionId = value;
                ParentDefinition.SelectItemId = parentDefinitionId;
                // If the picker reports a different selection after the first assignment, a
                // non-empty id is assigned once more; an empty id is not retried.
                if (ParentDefinition.SelectItemId != parentDefinitionId && parentDefinitionId != Guid.Empty)
                {
                    ParentDefinition.SelectItemId = parentDefinitionId;
                }
            }
        }

        /// <summary>
        /// Get value from edit control
        /// </summary>
        public string DefinitionName
        {
            // Gives null when EditValue is not a string; otherwise the trimmed text, so "  Size "
            // becomes "Size".
            get { return NameEdit.EditValue is string ? NameEdit.EditValue.ToString().Trim() : null; }
        }


        /// <summary>
        /// Get value from edit control
        /// </summary>
        public string ItemDescription
        {
            get { return DescriptionEdit.EditValue is string ? DescriptionEdit.EditValue.ToString().Trim() : null; }
        }

        /// <summary>
        /// Create or Edit Definition object
        /// </summary>
        public Definition Definition
        {
            get { return GetCurrentDefinition(); }
        }

        public void Initialize(Definition definition, Guid? parent_DefinitionId)
        {
            currentDefinition = definition;
            // A null parent becomes Guid.Empty, which GetCurrentDefinition later turns back into a
            // null ParentId (no parent).
            ParentDefinitionId = parent_DefinitionId ?? Guid.Empty;
            ParentDefinition.CurrentId = definition?.Id ?? Guid.Empty;

            // Every category of the project; the default name and the duplicate check use it.
            using (var service = BrivoRia.BusinessLayer.Services.ServiceFactory.CreateDefinitionService(true))
            {
                hierarhyList = service.GetPropertyDefinitionList();
            }

            if (definition == null)
            {
                // Runs after the list is loaded, so the generated name skips existing names.
                NameEdit.EditValue = GetDefaultName();
                Text = "Create Category";
            }
            else
            {
                Text = "Edit Category";
                NameEdit.EditValue = definition.Name;
                DescriptionEdit.EditValue = definition.Description;
            }

        }

        private void EditDefinitionDialog_Shown(object sender, EventArgs e)
        {
            if (ParentDefinitionId != Guid.Empty)
            {
                ParentDefinition.SelectItemId = ParentDefinitionId;
            }
            // Without write rights OK stays disabled, so the dialog cannot be confirmed.
            OkButton.Enabled = DMController.UserHasRightsToWrite;
        }

        protected override bool ValidateUserInput()
        {
            // This call writes the edits into currentDefinition, creating it if needed, as a side
            // effect.
            var definition = GetCurrentDefinition();
            var isNameEmpty = string.IsNullOrWhiteSpace(DefinitionName);
            // Exact, case-sensitive name match that skips the entry whose RealId equals this
            // definition's Id, so saving an unchanged name while editing is not flagged.
            var isExists = hierarhyList.Any(d => d.Name == definition.Name && d.RealId != definition.Id);

            ErrorProvider.SetError(NameEdit, isNameEmpty ? "Name can't be empty. Please specify category name." : null, ErrorType.Critical);
            // The empty-name error is set first, and the duplicate check only runs when the name
            // is not empty, so it cannot replace that error.
            if (!isNameEmpty)
            {
                ErrorProvider.SetError(NameEdit, isExists ? string.Format("Category [{0}] already exists. Please specify other category name.", DefinitionName) : null, ErrorType.Critical);
            }
   
            return !isNameEmpty && !isExists;
        }

        private string GetDefaultName()
        {
            var attrIdx = 0;
            // Pre-increment starts at 1; with "Category 1" and "Category 2" taken, the loop
            // returns "Category 3".
            var attrName = string.Format("Category {0}", ++attrIdx);
            while (hierarhyList == null || hierarhyList.Select(d => d.Name).Contains(attrName))
            {
                attrName = string.Format("Category {0}", ++attrIdx);
            }
            return attrName;
        }

        private Definition GetCurrentDefinition()
        {
            if (currentDefinition == null)
            {
                currentDefinition = new Definition();
            }
            
            // Uses Text rather than EditValue, so an empty edit gives "" here, not null.
            currentDefinition.Name = NameEdit.Text.Trim();
            currentDefinition.Description = DescriptionEdit.Text.Trim();
            currentDefinition.ParentId = ParentDefinitionId == Guid.Empty ? (Guid?)null : ParentDefinitionId;

            return currentDefinition;
        }

        private void CreateEditDefinitionDialog_Load(object sender, EventArgs e)
        {
            ParentDefinition.ReloadData();
            // Selects the current definition's own id, or Guid.Empty when creating.
            ParentDefinition.SelectItemId = currentDefinition == null ? Guid.Empty : currentDefinition.Id;
        }

        public string TopicId
        {
            // Help topic key returned for IControlHelp.
            get { return "dictionary.html"; }
        }
    }
}
