/*
 * Runs a dialog that creates an attribute under a parent category or edits an existing one, then
 * writes the result through the definition service and refreshes the shared caches on
 * DMController. Load fills the controls, either from EditItem or with defaults for a new
 * attribute. For a non-virtual attribute that already exists, Load also adds the value panel and a
 * tab control built at runtime. When the user confirms, ValidateUserInput checks the input one
 * rule at a time and then calls CreateAttribute or SaveAttribute, so saving is part of validation.
 * ViewPositionY is shared layout state: it holds the next free vertical position, so the value
 * panel must be placed before the runtime tabs.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using BrivoRia.BusinessLayer.Entities;
using BrivoRia.BusinessLayer.Services;
using BrivoRia.Dialogs;
using DevExpress.XtraEditors.DXErrorProvider;
using BrivoRia.RegularExpressions;
using BrivoRia.Vocabulary;
using BrivoRia.Attributes;
using BrivoRia.Core.Entities.Data;
using BrivoRia.Storage.MsSqlStorage;
using Property = BrivoRia.Storage.MsSqlStorage.Property;
using PropertyInfo = BrivoRia.Core.Entities.PropertyInfo;
using System.Collections.Generic;
using BrivoRia.Core.Common;
using BrivoRia.Hierarchy.Definitions;
using ProductMatch.Common.UI.Help;
using ProductMatch.Common.UI;
using BrivoRia.Core.Settings;
using BrivoRia.Core.DefinitionHierarchy;
using BrivoRia.AttributeValues;
using DevExpress.XtraWaitForm;

namespace BrivoRia.Hierarchy.Definitions
{
    /// <summary>
    /// Uses the OkButton, CancelButton and ErrorProvider it inherits from BaseDialog, and gives a
    /// help topic through IControlHelp.
    /// </summary>
    public class EditAttributeDialog : BaseDialog, IControlHelp
    {
        private const string NoneStr = "<None>";
        private string oldPropertyName;
        /// <summary>
        /// One name per property Id, taken from allPropNames in Load and offered in the name combo.
        /// </summary>
        private List<string> ordinaryPropNames = new List<string>();
        /// <summary>
        /// Every property the service returns; GetDefaultName checks candidate names against it, so
        /// Load must fill it first.
        /// </summary>
        private List<PropertyItem> allPropNames = new List<PropertyItem>();
        private bool isVirtual;
        /// <summary>
        /// The three editors below stay null until ShowRegWord creates them, so SaveAttribute
        /// checks the two grids for null.
        /// </summary>
        private WordGridControl wordGridControl;
        private RegExpGridControl regGridControl;
        private DependentAttributesEditControl dependentAttributes;
        
       
        /// <summary>
        /// The stored property and its per-definition settings. They are loaded in Load when
        /// editing, or in CreateAttribute after an insert. SaveAttribute reads both to find what
        /// changed.
        /// </summary>
        private Property prop;
        private PropertyInfo propDef;

        /// <summary>
        /// Next free Y coordinate for controls placed at runtime. The constructor recomputes it
        /// from the layout: PropertyGroupControl sits at Y 86 with height 29, so Bottom is 115, and
        /// 115 + 3 gives the same 118.
        /// </summary>
        private int ViewPositionY = 118;

        private IContainer components;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.ComboBoxEdit NameEditCombo;
        private DevExpress.XtraEditors.GroupControl PropertyGroupControl;
        private System.Windows.Forms.RadioButton ExcludeRadioButton;
        private System.Windows.Forms.RadioButton RequiredRadioButton;
        private System.Windows.Forms.RadioButton ScoringRadioButton;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SpinEdit WeightSpinEdit;
        private DevExpress.XtraEditors.CheckEdit ApplyChildSettingsCheckBox;
        private System.Windows.Forms.ImageList ImageList;
        private System.Windows.Forms.Panel WarningPanel;
        private System.Windows.Forms.PictureBox WarningImage;
        private DevExpress.XtraEditors.LabelControl WarningLabel;
        private DevExpress.XtraEditors.SimpleButton CreateAttributeButton;
        private ShowAttributeHierarhy ParentDefinitions;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.GroupControl AttributeValueGroupControl;
        private DevExpress.XtraEditors.LabelControl DefaultAttributeValueLabel;
        private DevExpress.XtraEditors.LabelControl RangeValueToLabel;
        private DevExpress.XtraEditors.LabelControl RangeValueFromLabel;
        private DevExpress.XtraEditors.SpinEdit AttributeValueTo;
        private System.Windows.Forms.TextBox AttributeDefaultValueTextBox;
        private DevExpress.XtraEditors.SpinEdit AttributeValueFrom;
        private DevExpress.XtraEditors.CheckEdit DisableCheckBox;
        private DevExpress.XtraTab.XtraTabControl DescriptionAndDataPartsTabControl;
        private DevExpress.XtraTab.XtraTabPage DescriptionTabPage;
        private DevExpress.XtraTab.XtraTabPage DataPartsTabPage;
        private DevExpress.XtraEditors.MemoEdit DescriptionEdit;
        private DevExpress.XtraGrid.GridControl SearchOrderGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView SearchOrderGridView;
        private DevExpress.XtraGrid.Columns.GridColumn PartNameColumn;
        private DevExpress.XtraGrid.Columns.GridColumn UsePartColumn;
        private DevExpress.XtraGrid.Columns.GridColumn OrderPartColumn;
        private DevExpress.XtraGrid.Columns.GridColumn WeightPartColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit CheckEditUseChange;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit TextEditOrder;

        public EditAttributeDialog()
        {
            InitializeComponent();
            // Derive the start position from the laid-out group, so the layout code and this value
            // cannot drift apart.
            ViewPositionY = PropertyGroupControl.Bottom+3;
        }

        /// <summary>
        /// The attribute being edited; null means create mode. CreateAttribute fills it after a
        /// successful insert.
        /// </summary>
        public PropertyInfo EditItem { get; set; }
        /// <summary>
        /// ValidateUserInput overwrites this with the category picked in ParentDefinitions, so
        /// after a save it holds the target category.
        /// </summary>
        public Guid DefinitionId { get; set; }
        public Guid PropertyId { get; set; }

        /// <summary>
        /// Reads the combo's EditValue only if it is a string; any other value gives null. Values
        /// are trimmed in both directions, so "  Size " is stored and compared as "Size".
        /// </summary>
        public string PropertyName
        {
            get
            {
                var value = NameEditCombo.EditValue as string;
                if (value != null)
                {
                    value = value.Trim();                   
                }

                return value;
            }
            set
            {
                NameEditCombo.EditValue = value != null ? value.Trim() : null;
            }
        }

        public string PropertyDescription
        {
            get
            {
                string value = DescriptionEdit.EditValue as string;
                if (value != null)
                {
                    value = value.Trim();
                }

                return value;
            }
            set
            {
                DescriptionEdit.EditValue = value != null ? value.Trim() : null;
            }
        }

        /// <summary>
        /// Parses the spin editor's value through its string form. The value must render as a whole
        /// number within the short range for the parse to succeed.
        /// </summary>
        public short Weight
        {
            get { return short.Parse(WeightSpinEdit.EditValue.ToString()); }
            set { WeightSpinEdit.EditValue = value; }
        }

        public bool IsRequired
        {
            get { return RequiredRadioButton.Checked; }
            set { RequiredRadioButton.Checked = value; }
        }

        public bool IsExclude
        {
            get { return ExcludeRadioButton.Checked; }
            set { ExcludeRadioButton.Checked = value; }
        }              

        public bool IsInherited { get; set; }

        /// <summary>
        /// The apply-to-children checkbox is enabled only while the attribute is virtual.
        /// </summary>
        public bool IsVirtual
        {
            get { return isVirtual; }
            set
            {
                isVirtual = value;
                ApplyChildSettingsCheckBox.Enabled = value;
            }
        }

        public bool IsSpecial { get; set; }

        /// <summary>
        /// These three flags are set by control change events. SaveAttribute uses them, instead of
        /// comparing values, to tell what changed on a virtual attribute.
        /// </summary>
        public bool ModifiedRequired { get; set; }

        public bool ModifiedExcluded { get; set; }

        public bool ModifiedWeight { get; set; }

        /// <summary>
        /// Chooses between CreateAttribute and SaveAttribute at the end of validation. The Create
        /// button clears it after a successful insert.
        /// </summary>
        public bool IsNewProperty { get; set; }

        /// <summary>
        /// True only for a virtual attribute whose checkbox is checked. For a non-virtual attribute
        /// it is always false, whatever the checkbox shows.
        /// </summary>
        public bool ApplyChildSettings
        {
            get { return IsVirtual && ApplyChildSettingsCheckBox.Checked; }
        }

        /// <summary>
        /// Set when the word grid or the pattern grid reports a change.
        /// </summary>
        public bool IsRulesModified { get; private set; }

        public bool IsNotChangeProperties { get; private set; }

        public bool IsDisabled
        {
            get { return DisableCheckBox.Checked; }
            set { DisableCheckBox.Checked = value; }
        }

        public bool EditAsParent { get; set; }

        /// <summary>
        /// Set by SaveAttribute: true when rule enable or disable requests were sent to
        /// DMController, otherwise false.
        /// </summary>
        public bool RulesDisabledStateUpdateProcessStarted { get; set; }

        /// <summary>
        /// Empty or whitespace text reads as null; any other text is trimmed. The setter stores the
        /// value as given.
        /// </summary>
        private string AttributeDefaultValue
        {
            get { return string.IsNullOrWhiteSpace(AttributeDefaultValueTextBox.Text) ? null : AttributeDefaultValueTextBox.Text.Trim(); }
            set { AttributeDefaultValueTextBox.Text = value; }
        }
        /// <summary>
        /// A null or blank editor value reads as null. Otherwise the text of the value is parsed as
        /// a double, so a decimal 5 gives "5" and then 5.0.
        /// </summary>
        private double? MinValue
        {
            get { return (AttributeValueFrom.EditValue == null || string.IsNullOrWhiteSpace(AttributeValueFrom.EditValue.ToString())) ? (double?)null : double.Parse(AttributeValueFrom.EditValue.ToString()); }
            set { AttributeValueFrom.EditValue = value; }
        }
        private double? MaxValue
        {
            get { return (AttributeValueTo.EditValue == null || string.IsNullOrWhiteSpace(AttributeValueTo.EditValue.ToString())) ? (double?)null : double.Parse(AttributeValueTo.EditValue.ToString()); }
            set { AttributeValueTo.EditValue = value; }
        }

        #region BaseDialog implementation

        /// <summary>
        /// Each check runs only if every earlier one passed, so at most one error is shown per
        /// attempt. The order is: name present; a new name must not belong to a special property;
        /// the weight must not be negative for required or exclude; a category must be picked; the
        /// name must be unique; then the save itself.
        /// </summary>
        protected override bool ValidateUserInput()
        {
            bool result = true;

            if (string.IsNullOrWhiteSpace(PropertyName))
            {
                ErrorProvider.SetError(NameEditCombo, "Name can't be empty. Please specify attribute name.", ErrorType.Critical);
                result = false;
            }

            if (result)
            {
                // A special property's name is refused only when a new attribute is being created;
                // when editing, this lookup does not block anything.
                using (var definitionService = ServiceFactory.CreateDefinitionService(true))
                {
                    Definition definition = definitionService.GetDefinitionForSpecialProperty(PropertyName);
                    if (definition != null && IsNewProperty)
                    {
                        ErrorProvider.SetError(NameEditCombo, string.Format("Attribute [{0}] is already exist and it is a special for the category [{1}]. Please specify an other attribute name.", this.PropertyName, definition.Name), ErrorType.Critical);
                        result = false;
                    }
                }
            }            

            if (result)
            {
                // The weight rule applies only to the Required and Exclude modes. A Scoring
                // attribute may have a negative weight.
                if (RequiredRadioButton.Checked || ExcludeRadioButton.Checked)
                {
                    if (Weight < 0)
                    {
                        ErrorProvider.SetError(WeightSpinEdit, "Only positive attribute weight are allowed for required and exclude attribute .", ErrorType.Critical);
                        result = false;
                    }
                }
            }

            if (result)
            {
                // Copy the picked category before the checks below, because the duplicate-name
                // check and the save both use DefinitionId.
                DefinitionId = ParentDefinitions.SelectItemId;
                bool isValid = ParentDefinitions.ValidateUserInput();
                if (!isValid)
                {
                    ErrorProvider.SetError(ParentDefinitions.cbeHierarchy, "Please select category", ErrorType.Critical);
                    result = false;
                }
            }
            
            if (result && IsNewProperty)
            {
                using (var definitionService = ServiceFactory.CreateDefinitionService(true))
                {
                    // For a new attribute, uniqueness is checked only among the properties of the
                    // picked parent category, with exact, case-sensitive string equality.
                    if (definitionService.GetPropertyListForDefinition(this.DefinitionId).Any(p => p.Name == PropertyName))
                    {
                        ErrorProvider.SetError(NameEditCombo, string.Format("Attribute [{0}] is already exist for the parent category. Please specify other attribute name.", PropertyName), ErrorType.Critical);
                        result = false;
                    }
                }
            }

            if (result && !IsNewProperty)
            {
                using (var definitionService = ServiceFactory.CreateDefinitionService(true))
                {
                    var sameNameProperty = definitionService.GetPropertyByName(PropertyName);

                    // When editing, the name must be unique across all properties. Matching its
                    // own Id is allowed, so keeping or re-typing the same name passes.
                    if (sameNameProperty != null && sameNameProperty.Id != PropertyId)
                    {
                        ErrorProvider.SetError(NameEditCombo, string.Format("The attribute [{0}] is already exist. Please specify other attribute name.", this.PropertyName), ErrorType.Critical);
                        result = false;
                    }
                }
            }           

            if (result)
            {
                // The write happens here, so a false from CreateAttribute or SaveAttribute reports
                // validation as failed.
                result = IsNewProperty ? CreateAttribute() : SaveAttribute();
            }

            return result;
        }

        #endregion

        /// <summary>
        /// Tries "Attribute 1", "Attribute 2" and so on until a name is not in allPropNames. If 1
        /// and 2 exist, it returns "Attribute 3".
        /// </summary>
        private string GetDefaultName()
        {
            int index = 0;
            string candidateName;

            do
            {
                candidateName = string.Format("Attribute {0}", ++index);
            } while (allPropNames.Find(p => p.Name == candidateName) != null);

            return candidateName;
        }       

        /// <summary>
        /// Only used for virtual attributes. It compares the same-named property across every leaf
        /// category under DefinitionId. It reads DefinitionId and PropertyName as they stand when
        /// Load starts, before Load copies them from EditItem.
        /// </summary>
        private void OptionsVirtualProperty()
        {
            using (var definitionService = ServiceFactory.CreateDefinitionService(true))
            {
                var parentDefinition = definitionService.GetById(DefinitionId);
                if (parentDefinition == null)
                {
                    return;
                }

                List<DefinitionItem> defList = definitionService.GetLeafDefinitions(parentDefinition.Id);                

                if (defList.Count == 0)
                {
                    return;
                }

                bool allModeNotEquals = false;
                PropertyMode? propMode = null;
                int numOfEquals = 0;
                short defaultWeight = 0;
                bool weightAssigned = false;

                foreach (DefinitionItem item in defList)
                {
                    // Leaves that do not have a property with this name are skipped: they set no
                    // mode and add nothing to numOfEquals.
                    PropertyInfo propInfo = definitionService.GetPropertyListForDefinition(item.Id).FirstOrDefault(p => p.Name == PropertyName);
                    if (propInfo != null)
                    {
                        // Exclude takes precedence over Required, and anything else counts as
                        // Scoring. The first leaf found fixes the mode, and any later leaf with a
                        // different mode stops the loop.
                        if (propInfo.IsExclude)
                        {
                            if (propMode != null && propMode != PropertyMode.Exclude)
                            {
                                allModeNotEquals = true;
                                break;
                            }

                            propMode = PropertyMode.Exclude;
                        }
                        else if (propInfo.IsRequired)
                        {
                            if (propMode != null && propMode != PropertyMode.Required)
                            {
                                allModeNotEquals = true;
                                break;
                            }

                            propMode = PropertyMode.Required;
                        }
                        else
                        {
                            if (propMode != null && propMode != PropertyMode.Scoring)
                            {
                                allModeNotEquals = true;
                                break;
                            }

                            propMode = PropertyMode.Scoring;
                        }

                        // The first matching leaf sets the reference weight; later leaves count
                        // only if their weight equals it. For weights 5, 5, 5 over three leaves,
                        // numOfEquals is 3.
                        if (!weightAssigned)
                        {
                            weightAssigned = true;
                            defaultWeight = propInfo.Weight;

                            ++numOfEquals;
                        }
                        else
                        {
                            if (defaultWeight == propInfo.Weight)
                            {
                                ++numOfEquals;
                            }
                        }
                    }
                }

                // Mixed modes leave the checkbox indeterminate and lock the mode and weight
                // controls. Otherwise checking the box fires its handler, which enables the group
                // for a virtual attribute.
                if (allModeNotEquals)
                {
                    ApplyChildSettingsCheckBox.CheckState = CheckState.Indeterminate;
                    PropertyGroupControl.Enabled = false;
                }
                else
                {
                    ApplyChildSettingsCheckBox.Checked = true;
                }

                // The common weight is shown only if every leaf matched with the same weight. For
                // weights 5, 5, 2, or a leaf without the property, or a break on mixed modes, the
                // count falls short and 0 is shown.
                if (numOfEquals < defList.Count)
                {
                    WeightSpinEdit.EditValue = 0;
                }
                else if (numOfEquals == defList.Count)
                {
                    WeightSpinEdit.EditValue = defaultWeight;
                }
            }
        }

        /// <summary>
        /// Assumes prop, propDef and EditItem are loaded, as they are after Load in edit mode or
        /// after CreateAttribute.
        /// </summary>
        private bool SaveAttribute()
        {
            bool chnProp = PropertyName != prop.Name;
            bool chnDesc = PropertyDescription != prop.Description;
            bool chngDefinition = EditItem.DefinitionId != DefinitionId;

            bool newWeight;
            bool newRequired;
            bool newExcluded;

            // For a virtual attribute the control events decide what counts as changed. For any
            // other attribute the values are compared with the stored settings in propDef.
            if (IsVirtual)
            {
                newWeight = ModifiedWeight;
                newRequired = ModifiedRequired;
                newExcluded = ModifiedExcluded;
            }
            else
            {
                newWeight = Weight != propDef.Weight;
                newRequired = IsRequired != propDef.IsRequired;
                newExcluded = IsExclude != propDef.IsExclude;
            }

            // Applying to children with nothing changed writes nothing and returns false, so
            // validation fails and the dialog reports no save.
            if (ApplyChildSettings && !chnProp && !chnDesc && !chngDefinition && !newWeight && !newRequired && !newExcluded)
            {
                return false;
            }

            using (var definitionService = ServiceFactory.CreateDefinitionService(true))
            {      
                    // Sends the current category (EditItem.DefinitionId) and the picked one
                    // (DefinitionId) together, which lets the service move the attribute between
                    // categories.
                    definitionService.UpdateProperty(new Property { Id = EditItem.PropertyId, Name = PropertyName, Description = PropertyDescription },
                                                     EditItem.DefinitionId,
                                                     DefinitionId,
                                                     Weight,
                                                     IsRequired,
                                                     IsExclude,
                                                     true,
                                                     AttributeDefaultValue,
                                                     MinValue,
                                                     MaxValue,
                                                     IsDisabled,
                                                     string.Empty);        
                
                // пересчет для GalbeRel
                RecalculareGalbeRelScores();

                // Проверка на отключение/включение правил определений
                    Dictionary<Guid, InputTypes> enableWordList = new Dictionary<Guid, InputTypes>();
                    // The grids fill these maps with the rules the user switched on or off. The
                    // grids exist only if ShowRegWord ran, so for a virtual attribute both maps
                    // stay empty.
                    Dictionary<Guid, InputTypes> disableWordList = new Dictionary<Guid, InputTypes>();

                    if (wordGridControl != null)
                    {
                        wordGridControl.UpdateIsDisabledState(enableWordList, disableWordList);
                    }
                    if (regGridControl != null)
                    {
                        regGridControl.UpdateIsDisabledState(enableWordList, disableWordList);
                    }

                    // Only send a request when there is something to change. The flag tells the
                    // caller whether one was started.
                    if (enableWordList.Count > 0 || disableWordList.Count > 0)
                    {
                        RulesDisabledStateUpdateProcessStarted = true;
                        DMController.EnableOrDisableRule(
                            this.DefinitionId,
                            this.PropertyId, 
                            enableWordList, 
                            disableWordList);
                    }
                    else
                    {
                        RulesDisabledStateUpdateProcessStarted = false;
                    }


                // Moving to another category makes the whole definitions cache stale, so it is
                // rebuilt. Otherwise only this category's entry is reloaded.
                if (chngDefinition)
                {    
                   DMController.ResetDefinitionsInfo();    
                   DMController.ResetParticularPropDefHierarchy();
                }
                else
                {
                   DMController.DefinitionsInfo[DefinitionId] = definitionService.GetDefinitionInfo(DefinitionId);
                   DMController.ResetParticularPropDefHierarchy();
                }

                // Analysis rules are reset after every save, whichever branch ran.
                DMController.ResetAnalyzeRules();
            }

            return true;
        }

        /// <summary>
        /// Inserts the property only when EditItem is null. If EditItem is already set, it returns
        /// true and writes nothing.
        /// </summary>
        private bool CreateAttribute()
        {
            using (var dbservice = ServiceFactory.CreateDefinitionService(true))
            {
                if (EditItem == null)
                {
                    Property newProperty = new Property { Name = this.PropertyName, Description = this.PropertyDescription };

                    // An empty Guid from AddProperty means nothing was created. The method then
                    // falls through and returns false.
                    PropertyId = dbservice.AddProperty(newProperty, DefinitionId, 9999, Weight, IsRequired, IsExclude, false, null,
                        AttributeDefaultValue);

                    if (PropertyId != Guid.Empty)
                    {
                        EditItem = dbservice.GetPropertyInfo(this.DefinitionId, this.PropertyId);
                    }

                    if (EditItem != null && PropertyId != Guid.Empty)
                    {
                        // Load prop and propDef now, so a later SaveAttribute through the Create
                        // button path has values to compare against.
                        prop = dbservice.GetPropertyById(newProperty.Id);
                        propDef = dbservice.GetPropertyInfo(DefinitionId, PropertyName);  
      
                        // If any cached category has this one as its parent, the whole cache is
                        // reset. Otherwise the new attribute is added to this category's cached
                        // Attributes map, which is created first if it is null.
                        if (DMController.DefinitionsInfo.Values.Count(i => i.ParentDefinitionId == DefinitionId) > 0 )
                        {
                            DMController.ResetDefinitionsInfo();
                            DMController.ResetParticularPropDefHierarchy();
                        }
                        else
                        {
                            if (DMController.DefinitionsInfo[propDef.DefinitionId].Attributes == null)
                            {
                                DMController.DefinitionsInfo[propDef.DefinitionId].Attributes = new Dictionary<Guid, PropertyInfo>();
                            }
                            DMController.DefinitionsInfo[this.DefinitionId].Attributes.Add(newProperty.Id, propDef);
                            DMController.ResetParticularPropDefHierarchy();
                        }

                        return true;
                    }
                }
                else
                {
                    return true;
                }
            }

            return false;
        }

        private void ShowAttributeCheckValue(bool havePattern = true)
        {
            // Range fields need both the analysis setting and at least one pattern. The
            // default-value fields depend only on the output setting.
            RangeValueFromLabel.Visible = AnalyseSettings.Current.UseRangeCheckingForAttribute & havePattern;
            AttributeValueFrom.Visible = AnalyseSettings.Current.UseRangeCheckingForAttribute & havePattern;
            RangeValueToLabel.Visible = AnalyseSettings.Current.UseRangeCheckingForAttribute & havePattern;
            AttributeValueTo.Visible = AnalyseSettings.Current.UseRangeCheckingForAttribute & havePattern;
            AttributeDefaultValueTextBox.Visible = OutputSettings.Current.UseAttributeDefaultValue;
            DefaultAttributeValueLabel.Visible = OutputSettings.Current.UseAttributeDefaultValue;
        }

        /// <summary>
        /// Grows the form and moves controls down from ViewPositionY. With the panel shown it
        /// places the panel at 118, moves Y to 151, puts the tab control there, and ends at 151 +
        /// 141 + 4 = 296. Without the panel the tab control goes to 118 and Y ends at 263. It must
        /// run before ShowRegWord, which starts at the final Y.
        /// </summary>
        private void ShowAttributeCheckValuePanel()
        {
            if (AnalyseSettings.Current.UseRangeCheckingForAttribute
                || OutputSettings.Current.UseAttributeDefaultValue
                )
            {
                AttributeValueGroupControl.Visible = true;
               
                ShowAttributeCheckValue(true);
                this.Height += AttributeValueGroupControl.Height+4;
                AttributeValueGroupControl.Location = new System.Drawing.Point(AttributeValueGroupControl.Location.X, ViewPositionY);
                ViewPositionY += AttributeValueGroupControl.Height + 4;
                DescriptionAndDataPartsTabControl.Location = new System.Drawing.Point(DescriptionAndDataPartsTabControl.Location.X, ViewPositionY);
                ViewPositionY += DescriptionAndDataPartsTabControl.Height + 4;
            }
            else
            {
                AttributeValueGroupControl.Visible = false;
                DescriptionAndDataPartsTabControl.Location = new System.Drawing.Point(DescriptionAndDataPartsTabControl.Location.X, ViewPositionY);
                ViewPositionY += DescriptionAndDataPartsTabControl.Height + 4;
            }
        }

        /// <summary>
        /// Builds the rule tabs at ViewPositionY and sizes them to fill the space up to 26 pixels
        /// above the OK button. The Create button is hidden, because the attribute exists by the
        /// time this runs.
        /// </summary>
        private void ShowRegWord(bool isSpecial)
        {
            if (!IsNewProperty)
            {
                this.Height += 210;
            }
            CreateAttributeButton.Visible = false;
            var tabControl = new DevExpress.XtraTab.XtraTabControl
            {
                Location = new System.Drawing.Point(12, ViewPositionY),
                Width = this.DescriptionAndDataPartsTabControl.Width,
                Height = this.OkButton.Top-this.ViewPositionY - 26,
            };
            this.Controls.Add(tabControl);
            var tabPageReg = new DevExpress.XtraTab.XtraTabPage {Text = "Patterns"};            
            var tabPageWord = new DevExpress.XtraTab.XtraTabPage {Text = "Vocabulary Words"};            
            var tabPageAttributes = new DevExpress.XtraTab.XtraTabPage { Text = "Dependent attributes" };             
            wordGridControl = new WordGridControl();
            wordGridControl.IsSpecial = IsSpecial;
            tabPageWord.Controls.Add(wordGridControl);
            wordGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
           
            // The grids are bound to the current DefinitionId and PropertyId, so those must
            // already be set.
            wordGridControl.Initialize(DefinitionId, PropertyId);
            wordGridControl.OnWordChanged += (sender, args) =>
            {
                IsRulesModified = true;
            };

            tabControl.TabPages.Add(tabPageWord);
                tabControl.TabPages.Add(tabPageReg);
                tabControl.TabPages.Add(tabPageAttributes);
            regGridControl = new RegExpGridControl();
            regGridControl.IsSpecial = IsSpecial;
            tabPageReg.Controls.Add(regGridControl);
            regGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            regGridControl.Initialize(DefinitionId, PropertyId);
            // A pattern change also re-checks whether range fields should show, because they
            // require at least one pattern.
            regGridControl.OnRegexpChanged += (sender, args) =>
                                                  {
                                                      IsRulesModified = true;
                                                      ShowAttributeCheckValue(regGridControl.HavePattern);
                                                  };
           
            // Bound to EditItem, which must already be set (by Load or by CreateAttribute).
            dependentAttributes = new DependentAttributesEditControl(EditItem);
            tabPageAttributes.Controls.Add(dependentAttributes);
            dependentAttributes.Dock = System.Windows.Forms.DockStyle.Fill;
            dependentAttributes.RefreshData();
            
            ShowAttributeCheckValue(regGridControl.HavePattern);
        }

        /// <summary>
        /// A null or empty warning hides the panel and clears its text.
        /// </summary>
        private void ShowWarningMessage(string warning)
        {
            if (!string.IsNullOrEmpty(warning))
            {
                WarningPanel.Visible = true;
                WarningLabel.Text = warning;
            }
            else
            {
                WarningPanel.Visible = false;
                WarningLabel.Text = "";
            }
        }

        /// <summary>
        /// Does nothing while no category is chosen. The same list of properties is recalculated
        /// and then written back.
        /// </summary>
        private void RecalculareGalbeRelScores()
        {
            if (DefinitionId != Guid.Empty)
            {
                using (var definitionService = ServiceFactory.CreateDefinitionService(true))
                {
                    var properties = definitionService.GetPropertyListForDefinition(DefinitionId);
                    EditDefinitionControlStandardization.AutoRecalcScores(properties);
                    definitionService.UpdatePropertiesForStandardization(properties);
                }
            }
        }

        #region Events handling

        /// <summary>
        /// Does its work in this order: virtual-attribute options, the name list and category
        /// picker, resolving the edited item, filling the controls, then the enabled states, the
        /// warning and the rights check.
        /// </summary>
        private void EditAttributeDialog_Load(object sender, EventArgs e)
        {
            if (IsVirtual)
            {
                OptionsVirtualProperty();
            }

            using (var definitionService = ServiceFactory.CreateDefinitionService(true))
            {
                allPropNames = definitionService.GetAllProperties();
                ParentDefinitions.ReloadData();
                // Keep one name per property Id, so a property listed under several categories
                // appears once.
                ordinaryPropNames = allPropNames.GroupBy(p=>p.Id).Select(grp=>grp.First().Name).ToList();               
                NameEditCombo.Properties.Items.AddRange(ordinaryPropNames);
                ParentDefinitions.IsMustBeValue = true;
                ParentDefinitions.IsSelectAttribute = false;                
                ParentDefinitions.ReloadData();    
                
                // Copy the edited item's keys in first, so the lookups below use them.
                if (EditItem != null)
                {
                    this.DefinitionId = EditItem.DefinitionId;
                    this.PropertyId = EditItem.PropertyId;
                    this.PropertyName = EditItem.Name;                   
                }
                
                // Prefer the cached PropertyInfo on DMController; use the service only if that
                // category or attribute is not cached.
                if( PropertyId != Guid.Empty && DefinitionId != Guid.Empty)
                {
                    if(DMController.DefinitionsInfo != null 
                        && DMController.DefinitionsInfo.ContainsKey(DefinitionId)
                        && DMController.DefinitionsInfo[DefinitionId].Attributes.ContainsKey(this.PropertyId))
                    {
                        EditItem = DMController.DefinitionsInfo[DefinitionId].Attributes[this.PropertyId];
                    }
                    else
                    {
                        EditItem = definitionService.GetPropertyInfo(DefinitionId, PropertyId);
                    }

                    PropertyName = this.EditItem.Name;
                }                

                // Create mode: not required, weight 1, and a generated name unless the caller
                // already supplied one.
                if (EditItem == null)
                {
                    Text = "Create Attribute";
                    IsRequired = false;
                    Weight = 1;
                    PropertyName = String.IsNullOrWhiteSpace(this.PropertyName) ? GetDefaultName() : this.PropertyName;
                }
                else
                {
                    ordinaryPropNames.Remove(PropertyName);
                    oldPropertyName = PropertyName;

                    Text = EditAsParent ? "Edit Attribute as Parent" : "Edit Attribute";

                    WeightSpinEdit.Focus();

                    prop = definitionService.GetPropertyById(EditItem.PropertyId);
                    propDef = definitionService.GetPropertyInfo(DefinitionId, PropertyName);

                    PropertyId = prop.Id;
                    PropertyName = prop.Name;
                    IsRequired = propDef.IsRequired;
                    Weight = propDef.Weight;
                    PropertyDescription = prop.Description;
                    IsInherited = propDef.IsInherited;
                    IsVirtual = propDef.IsVirtual;
                    IsSpecial = propDef.IsSpecial;
                    IsExclude = propDef.IsExclude;
                    AttributeDefaultValue = propDef.DefaultValue;
                    MinValue = propDef.MinValue;
                    MaxValue = propDef.MaxValue;
                    IsDisabled = propDef.IsDisabled;

                    // Only non-virtual attributes get the value panel and the rule tabs.
                    if (!IsVirtual)
                    {
                        ShowAttributeCheckValuePanel();
                        ShowRegWord(IsSpecial);  
                    }
                }

                ParentDefinitions.SelectItemId = DefinitionId;

                // A non-virtual Required or Exclude attribute with a weight of zero or less is
                // raised to 1.
                if (!IsVirtual && Weight <= 0)
                {
                    if (RequiredRadioButton.Checked || ExcludeRadioButton.Checked)
                    {
                        Weight = 1;
                    }
                }

                NameEditCombo.SelectAll();
                // A special attribute can't be renamed or moved, and a virtual one can't be moved.
                // An inherited attribute's description is read-only.
                NameEditCombo.Enabled = !IsSpecial;
                ParentDefinitions.Enabled = (IsSpecial) ? !IsSpecial : !IsVirtual;
                DescriptionEdit.Enabled = !IsInherited;

                if (AnalyseSettings.Current.SkipScoringForEmptyProperty && !IsVirtual)
                {
                    // The warning shows for a new attribute, or for one with no rules under this
                    // category.
                    if (IsNewProperty || !definitionService.IsRulesForPropertyDefinitionExists(PropertyId, DefinitionId))
                    {
                        ShowWarningMessage("The weight of this attribute is set to 0 automatically, so it is not used in matching and score calculation, because option \"Assign Zero Weight for Attributes Without Matching Rules\" on Settings/Analyse tab is enabled for attributes with no rules assigned.");
                    }
                }
            }

            // Users without write rights can view the dialog but cannot save or create.
            if (!DMController.UserHasRightsToWrite)
            {
                OkButton.Enabled = false;
                CreateAttributeButton.Enabled = false;
            }
            this.SearchOrderGridControl.DataSource = null;
            // The search-order tab is shown only with raw data separation. When it is shown, its
            // weight column is hidden.
            if (!ImportSettings.Current.UseRawDataSeparation)
                this.DataPartsTabPage.PageVisible = false;
            else
                this.WeightPartColumn.Visible = false;
        }

        private void searchOrder_DataChanged(object sender, EventArgs e)
        {
            this.SearchOrderGridView.RefreshData();
        }

        /// <summary>
        /// Non-virtual attributes always keep the mode and weight controls enabled; virtual ones
        /// only while the box is checked.
        /// </summary>
        private void ApplyChildSettingsCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            PropertyGroupControl.Enabled = !IsVirtual || ApplyChildSettingsCheckBox.Checked;
        }

        private void WeightSpinEdit_Modified(object sender, EventArgs e)
        {
            this.ModifiedWeight = true;
        }

        /// <summary>
        /// All three mode radio buttons share this handler. WinForms raises CheckedChanged for
        /// changes made in code too, including those Load makes.
        /// </summary>
        private void RequiredCheckEdit_Modified(object sender, EventArgs e)
        {
            this.ModifiedRequired = true;
        }

        /// <summary>
        /// Runs the full validation, including the insert. On success it switches to edit mode, so
        /// the next OK goes to SaveAttribute instead of inserting again.
        /// </summary>
        private void CreateAttributeButton_Click(object sender, EventArgs e)
        {
            if (ValidateUserInput())
            {
                IsNewProperty = false;
                this.Text = "Edit Attribute";
                if (!IsVirtual)
                {
                    ShowAttributeCheckValuePanel();
                    ShowRegWord(EditItem.IsSpecial);
                }
            }
        }

       
        #endregion

        #region IControlHelp   Members

        public string TopicId
        {
            get { return "attribute-edit"; }
        }

        #endregion

        private void CheckEditUseChange_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void TextEditOrder_EditValueChanged(object sender, EventArgs e)
        {

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the controls and wires the events: Load, the shared radio handler, the weight
        /// change, the Create button and the apply-to-children checkbox.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.Utils.SuperToolTip applyChildSuperToolTip = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem applyChildTitleItem = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem applyChildToolTipItem = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipTitleItem applyChildFooterItem = new DevExpress.Utils.ToolTipTitleItem();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.NameEditCombo = new DevExpress.XtraEditors.ComboBoxEdit();
            this.PropertyGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.DisableCheckBox = new DevExpress.XtraEditors.CheckEdit();
            this.ExcludeRadioButton = new System.Windows.Forms.RadioButton();
            this.RequiredRadioButton = new System.Windows.Forms.RadioButton();
            this.ScoringRadioButton = new System.Windows.Forms.RadioButton();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.WeightSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.ApplyChildSettingsCheckBox = new DevExpress.XtraEditors.CheckEdit();
            this.ImageList = new System.Windows.Forms.ImageList(this.components);
            this.WarningPanel = new System.Windows.Forms.Panel();
            this.WarningImage = new System.Windows.Forms.PictureBox();
            this.WarningLabel = new DevExpress.XtraEditors.LabelControl();
            this.CreateAttributeButton = new DevExpress.XtraEditors.SimpleButton();
            this.ParentDefinitions = new ShowAttributeHierarhy();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.AttributeValueGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.AttributeDefaultValueTextBox = new System.Windows.Forms.TextBox();
            this.DefaultAttributeValueLabel = new DevExpress.XtraEditors.LabelControl();
            this.RangeValueToLabel = new DevExpress.XtraEditors.LabelControl();
            this.RangeValueFromLabel = new DevExpress.XtraEditors.LabelControl();
            this.AttributeValueTo = new DevExpress.XtraEditors.SpinEdit();
            this.AttributeValueFrom = new DevExpress.XtraEditors.SpinEdit();
            this.DescriptionAndDataPartsTabControl = new DevExpress.XtraTab.XtraTabControl();
            this.DescriptionTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.DescriptionEdit = new DevExpress.XtraEditors.MemoEdit();
            this.DataPartsTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.SearchOrderGridControl = new DevExpress.XtraGrid.GridControl();
            this.SearchOrderGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.PartNameColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.UsePartColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.CheckEditUseChange = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.OrderPartColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.TextEditOrder = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.WeightPartColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NameEditCombo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PropertyGroupControl)).BeginInit();
            this.PropertyGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DisableCheckBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.WeightSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ApplyChildSettingsCheckBox.Properties)).BeginInit();
            this.WarningPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.WarningImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AttributeValueGroupControl)).BeginInit();
            this.AttributeValueGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AttributeValueTo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AttributeValueFrom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DescriptionAndDataPartsTabControl)).BeginInit();
            this.DescriptionAndDataPartsTabControl.SuspendLayout();
            this.DescriptionTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DescriptionEdit.Properties)).BeginInit();
            this.DataPartsTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SearchOrderGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SearchOrderGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CheckEditUseChange)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TextEditOrder)).BeginInit();
            this.SuspendLayout();
            // 
            // OkButton
            // 
            this.OkButton.Location = new System.Drawing.Point(375, 318);
            this.OkButton.TabIndex = 6;
            // 
            // CancelButton
            // 
            this.CancelButton.Location = new System.Drawing.Point(449, 318);
            this.CancelButton.TabIndex = 7;
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(12, 12);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(77, 13);
            this.labelControl3.TabIndex = 12;
            this.labelControl3.Text = "Attribute Name:";
            // 
            // NameEditCombo
            // 
            this.NameEditCombo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.NameEditCombo.Location = new System.Drawing.Point(102, 9);
            this.NameEditCombo.Name = "NameEditCombo";
            this.NameEditCombo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.NameEditCombo.Size = new System.Drawing.Size(415, 20);
            this.NameEditCombo.TabIndex = 0;
            // 
            // PropertyGroupControl
            // 
            this.PropertyGroupControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.PropertyGroupControl.Controls.Add(this.DisableCheckBox);
            this.PropertyGroupControl.Controls.Add(this.ExcludeRadioButton);
            this.PropertyGroupControl.Controls.Add(this.RequiredRadioButton);
            this.PropertyGroupControl.Controls.Add(this.ScoringRadioButton);
            this.PropertyGroupControl.Controls.Add(this.labelControl1);
            this.PropertyGroupControl.Controls.Add(this.WeightSpinEdit);
            this.PropertyGroupControl.Location = new System.Drawing.Point(12, 86);
            this.PropertyGroupControl.Name = "PropertyGroupControl";
            this.PropertyGroupControl.ShowCaption = false;
            this.PropertyGroupControl.Size = new System.Drawing.Size(505, 29);
            this.PropertyGroupControl.TabIndex = 2;
            this.PropertyGroupControl.Text = "Description";
            // 
            // DisableCheckBox
            // 
            this.DisableCheckBox.Location = new System.Drawing.Point(229, 4);
            this.DisableCheckBox.Name = "DisableCheckBox";
            this.DisableCheckBox.Properties.Caption = "Disabled";
            this.DisableCheckBox.Size = new System.Drawing.Size(75, 19);
            this.DisableCheckBox.TabIndex = 19;
            // 
            // ExcludeRadioButton
            // 
            this.ExcludeRadioButton.AutoSize = true;
            this.ExcludeRadioButton.Location = new System.Drawing.Point(161, 5);
            this.ExcludeRadioButton.Name = "ExcludeRadioButton";
            this.ExcludeRadioButton.Size = new System.Drawing.Size(62, 17);
            this.ExcludeRadioButton.TabIndex = 2;
            this.ExcludeRadioButton.Text = "Exclude";
            this.ExcludeRadioButton.UseVisualStyleBackColor = true;
            this.ExcludeRadioButton.CheckedChanged += new System.EventHandler(this.RequiredCheckEdit_Modified);
            // 
            // RequiredRadioButton
            // 
            this.RequiredRadioButton.AutoSize = true;
            this.RequiredRadioButton.Location = new System.Drawing.Point(78, 5);
            this.RequiredRadioButton.Name = "RequiredRadioButton";
            this.RequiredRadioButton.Size = new System.Drawing.Size(68, 17);
            this.RequiredRadioButton.TabIndex = 1;
            this.RequiredRadioButton.Text = "Required";
            this.RequiredRadioButton.UseVisualStyleBackColor = true;
            this.RequiredRadioButton.CheckedChanged += new System.EventHandler(this.RequiredCheckEdit_Modified);
            // 
            // ScoringRadioButton
            // 
            this.ScoringRadioButton.AutoSize = true;
            this.ScoringRadioButton.Checked = true;
            this.ScoringRadioButton.Location = new System.Drawing.Point(5, 5);
            this.ScoringRadioButton.Name = "ScoringRadioButton";
            this.ScoringRadioButton.Size = new System.Drawing.Size(60, 17);
            this.ScoringRadioButton.TabIndex = 0;
            this.ScoringRadioButton.TabStop = true;
            this.ScoringRadioButton.Text = "Scoring";
            this.ScoringRadioButton.UseVisualStyleBackColor = true;
            this.ScoringRadioButton.CheckedChanged += new System.EventHandler(this.RequiredCheckEdit_Modified);
            // 
            // labelControl1
            // 
            this.labelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl1.Location = new System.Drawing.Point(338, 7);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(82, 13);
            this.labelControl1.TabIndex = 18;
            this.labelControl1.Text = "Attribute weight:";
            // 
            // WeightSpinEdit
            // 
            this.WeightSpinEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.WeightSpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.WeightSpinEdit.Location = new System.Drawing.Point(434, 4);
            this.WeightSpinEdit.Name = "WeightSpinEdit";
            this.WeightSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.WeightSpinEdit.Properties.Mask.EditMask = "n0";
            this.WeightSpinEdit.Size = new System.Drawing.Size(66, 20);
            this.WeightSpinEdit.TabIndex = 3;
            this.WeightSpinEdit.EditValueChanged += new System.EventHandler(this.WeightSpinEdit_Modified);
            // 
            // ApplyChildSettingsCheckBox
            // 
            this.ApplyChildSettingsCheckBox.Enabled = false;
            this.ApplyChildSettingsCheckBox.Location = new System.Drawing.Point(10, 61);
            this.ApplyChildSettingsCheckBox.Name = "ApplyChildSettingsCheckBox";
            this.ApplyChildSettingsCheckBox.Properties.Caption = "Apply settings to child categories";
            this.ApplyChildSettingsCheckBox.Size = new System.Drawing.Size(198, 19);
            applyChildTitleItem.Text = "Apply attribute settings to all child categories";
            applyChildToolTipItem.LeftIndent = 6;
            applyChildToolTipItem.Text = "All child categories will have the same options for current attribute.";
            applyChildFooterItem.LeftIndent = 6;
            applyChildFooterItem.Text = "It available only for Virtuall attributes.";
            applyChildSuperToolTip.Items.Add(applyChildTitleItem);
            applyChildSuperToolTip.Items.Add(applyChildToolTipItem);
            applyChildSuperToolTip.Items.Add(applyChildFooterItem);
            this.ApplyChildSettingsCheckBox.SuperTip = applyChildSuperToolTip;
            this.ApplyChildSettingsCheckBox.TabIndex = 19;
            this.ApplyChildSettingsCheckBox.CheckedChanged += new System.EventHandler(this.ApplyChildSettingsCheckBox_CheckedChanged);
            // 
            // ImageList
            // 
            this.ImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.ImageList.ImageSize = new System.Drawing.Size(16, 16);
            this.ImageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // WarningPanel
            // 
            this.WarningPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.WarningPanel.Controls.Add(this.WarningImage);
            this.WarningPanel.Controls.Add(this.WarningLabel);
            this.WarningPanel.Font = new System.Drawing.Font("Tahoma", 7F);
            this.WarningPanel.Location = new System.Drawing.Point(0, 296);
            this.WarningPanel.Name = "WarningPanel";
            this.WarningPanel.Size = new System.Drawing.Size(295, 56);
            this.WarningPanel.TabIndex = 22;
            this.WarningPanel.Visible = false;
            // 
            // WarningImage
            // 
            this.WarningImage.Image = global::BrivoRia.Properties.Resources.info2;
            this.WarningImage.Location = new System.Drawing.Point(0, 3);
            this.WarningImage.Name = "WarningImage";
            this.WarningImage.Size = new System.Drawing.Size(24, 24);
            this.WarningImage.TabIndex = 23;
            this.WarningImage.TabStop = false;
            // 
            // WarningLabel
            // 
            this.WarningLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.WarningLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 7F);
            this.WarningLabel.Appearance.Options.UseFont = true;
            this.WarningLabel.Appearance.Options.UseTextOptions = true;
            this.WarningLabel.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.WarningLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.WarningLabel.Location = new System.Drawing.Point(30, 3);
            this.WarningLabel.Name = "WarningLabel";
            this.WarningLabel.Size = new System.Drawing.Size(262, 11);
            this.WarningLabel.TabIndex = 22;
            this.WarningLabel.Text = "Warning";
            // 
            // CreateAttributeButton
            // 
            this.CreateAttributeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CreateAttributeButton.Location = new System.Drawing.Point(301, 318);
            this.CreateAttributeButton.Name = "CreateAttributeButton";
            this.CreateAttributeButton.Size = new System.Drawing.Size(68, 23);
            this.CreateAttributeButton.TabIndex = 5;
            this.CreateAttributeButton.Text = "Create";
            this.CreateAttributeButton.Click += new System.EventHandler(this.CreateAttributeButton_Click);
            // 
            // ParentDefinitions
            // 
            this.ParentDefinitions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ParentDefinitions.CurrentId = new System.Guid("00000000-0000-0000-0000-000000000000");
            this.ParentDefinitions.IsDefinitionOnly = false;
            this.ParentDefinitions.IsMustBeValue = false;
            this.ParentDefinitions.IsSelectAttribute = true;
            this.ParentDefinitions.Location = new System.Drawing.Point(102, 35);
            this.ParentDefinitions.Name = "ParentDefinitions";
            this.ParentDefinitions.SelectItemId = new System.Guid("00000000-0000-0000-0000-000000000000");
            this.ParentDefinitions.ShowCheckBoxes = false;
            this.ParentDefinitions.Size = new System.Drawing.Size(415, 20);
            this.ParentDefinitions.TabIndex = 1;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(12, 38);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(84, 13);
            this.labelControl2.TabIndex = 11;
            this.labelControl2.Text = "Parent Category:";
            // 
            // AttributeValueGroupControl
            // 
            this.AttributeValueGroupControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.AttributeValueGroupControl.Controls.Add(this.AttributeDefaultValueTextBox);
            this.AttributeValueGroupControl.Controls.Add(this.DefaultAttributeValueLabel);
            this.AttributeValueGroupControl.Controls.Add(this.RangeValueToLabel);
            this.AttributeValueGroupControl.Controls.Add(this.RangeValueFromLabel);
            this.AttributeValueGroupControl.Controls.Add(this.AttributeValueTo);
            this.AttributeValueGroupControl.Controls.Add(this.AttributeValueFrom);
            this.AttributeValueGroupControl.Location = new System.Drawing.Point(12, 118);
            this.AttributeValueGroupControl.Name = "AttributeValueGroupControl";
            this.AttributeValueGroupControl.ShowCaption = false;
            this.AttributeValueGroupControl.Size = new System.Drawing.Size(505, 29);
            this.AttributeValueGroupControl.TabIndex = 4;
            this.AttributeValueGroupControl.Text = "Description";
            // 
            // AttributeDefaultValueTextBox
            // 
            this.AttributeDefaultValueTextBox.Location = new System.Drawing.Point(116, 5);
            this.AttributeDefaultValueTextBox.Name = "AttributeDefaultValueTextBox";
            this.AttributeDefaultValueTextBox.Size = new System.Drawing.Size(135, 21);
            this.AttributeDefaultValueTextBox.TabIndex = 0;
            // 
            // DefaultAttributeValueLabel
            // 
            this.DefaultAttributeValueLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.DefaultAttributeValueLabel.Location = new System.Drawing.Point(2, 7);
            this.DefaultAttributeValueLabel.Name = "DefaultAttributeValueLabel";
            this.DefaultAttributeValueLabel.Size = new System.Drawing.Size(113, 13);
            this.DefaultAttributeValueLabel.TabIndex = 2;
            this.DefaultAttributeValueLabel.Text = "Default attribute value:";
            // 
            // RangeValueToLabel
            // 
            this.RangeValueToLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.RangeValueToLabel.Location = new System.Drawing.Point(416, 7);
            this.RangeValueToLabel.Name = "RangeValueToLabel";
            this.RangeValueToLabel.Size = new System.Drawing.Size(14, 13);
            this.RangeValueToLabel.TabIndex = 18;
            this.RangeValueToLabel.Text = "to:";
            // 
            // RangeValueFromLabel
            // 
            this.RangeValueFromLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.RangeValueFromLabel.Location = new System.Drawing.Point(257, 7);
            this.RangeValueFromLabel.Name = "RangeValueFromLabel";
            this.RangeValueFromLabel.Size = new System.Drawing.Size(89, 13);
            this.RangeValueFromLabel.TabIndex = 18;
            this.RangeValueFromLabel.Text = "Range value from:";
            // 
            // AttributeValueTo
            // 
            this.AttributeValueTo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.AttributeValueTo.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.AttributeValueTo.Location = new System.Drawing.Point(434, 5);
            this.AttributeValueTo.Name = "AttributeValueTo";
            this.AttributeValueTo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.AttributeValueTo.Properties.Mask.EditMask = "n0";
            this.AttributeValueTo.Size = new System.Drawing.Size(66, 20);
            this.AttributeValueTo.TabIndex = 2;
            // 
            // AttributeValueFrom
            // 
            this.AttributeValueFrom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.AttributeValueFrom.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.AttributeValueFrom.Location = new System.Drawing.Point(349, 5);
            this.AttributeValueFrom.Name = "AttributeValueFrom";
            this.AttributeValueFrom.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.AttributeValueFrom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.AttributeValueFrom.Properties.Mask.EditMask = "n0";
            this.AttributeValueFrom.Size = new System.Drawing.Size(66, 20);
            this.AttributeValueFrom.TabIndex = 1;
            // 
            // DescriptionAndDataPartsTabControl
            // 
            this.DescriptionAndDataPartsTabControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.DescriptionAndDataPartsTabControl.Location = new System.Drawing.Point(12, 151);
            this.DescriptionAndDataPartsTabControl.Name = "DescriptionAndDataPartsTabControl";
            this.DescriptionAndDataPartsTabControl.SelectedTabPage = this.DescriptionTabPage;
            this.DescriptionAndDataPartsTabControl.Size = new System.Drawing.Size(505, 141);
            this.DescriptionAndDataPartsTabControl.TabIndex = 23;
            this.DescriptionAndDataPartsTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.DescriptionTabPage,
            this.DataPartsTabPage});
            // 
            // DescriptionTabPage
            // 
            this.DescriptionTabPage.Controls.Add(this.DescriptionEdit);
            this.DescriptionTabPage.Name = "DescriptionTabPage";
            this.DescriptionTabPage.Size = new System.Drawing.Size(499, 113);
            this.DescriptionTabPage.Text = "Description";
            // 
            // DescriptionEdit
            // 
            this.DescriptionEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DescriptionEdit.Location = new System.Drawing.Point(0, 0);
            this.DescriptionEdit.Name = "DescriptionEdit";
            this.DescriptionEdit.Size = new System.Drawing.Size(499, 113);
            this.DescriptionEdit.TabIndex = 2;
            // 
            // DataPartsTabPage
            // 
            this.DataPartsTabPage.Controls.Add(this.SearchOrderGridControl);
            this.DataPartsTabPage.Name = "DataPartsTabPage";
            this.DataPartsTabPage.Size = new System.Drawing.Size(499, 113);
            this.DataPartsTabPage.Text = "Order of Search";
            // 
            // SearchOrderGridControl
            // 
            this.SearchOrderGridControl.Cursor = System.Windows.Forms.Cursors.Default;
            this.SearchOrderGridControl.Location = new System.Drawing.Point(0, 0);
            this.SearchOrderGridControl.MainView = this.SearchOrderGridView;
            this.SearchOrderGridControl.Name = "SearchOrderGridControl";
            this.SearchOrderGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.CheckEditUseChange,
            this.TextEditOrder});
            this.SearchOrderGridControl.Size = new System.Drawing.Size(499, 113);
            this.SearchOrderGridControl.TabIndex = 0;
            this.SearchOrderGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.SearchOrderGridView});
            // 
            // SearchOrderGridView
            // 
            this.SearchOrderGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.PartNameColumn,
            this.UsePartColumn,
            this.OrderPartColumn,
            this.WeightPartColumn});
            this.SearchOrderGridView.GridControl = this.SearchOrderGridControl;
            this.SearchOrderGridView.Name = "SearchOrderGridView";
            this.SearchOrderGridView.OptionsView.ShowGroupPanel = false;
            // 
            // PartNameColumn
            // 
            this.PartNameColumn.Caption = "Search In";
            this.PartNameColumn.FieldName = "Name";
            this.PartNameColumn.Name = "PartNameColumn";
            this.PartNameColumn.Visible = true;
            this.PartNameColumn.VisibleIndex = 0;
            // 
            // UsePartColumn
            // 
            this.UsePartColumn.Caption = "Use";
            this.UsePartColumn.ColumnEdit = this.CheckEditUseChange;
            this.UsePartColumn.FieldName = "Use";
            this.UsePartColumn.Name = "UsePartColumn";
            this.UsePartColumn.Visible = true;
            this.UsePartColumn.VisibleIndex = 1;
            // 
            // CheckEditUseChange
            // 
            this.CheckEditUseChange.AutoHeight = false;
            this.CheckEditUseChange.Name = "CheckEditUseChange";
            this.CheckEditUseChange.CheckedChanged += new System.EventHandler(this.CheckEditUseChange_CheckedChanged);
            // 
            // OrderPartColumn
            // 
            this.OrderPartColumn.Caption = "Order";
            this.OrderPartColumn.ColumnEdit = this.TextEditOrder;
            this.OrderPartColumn.FieldName = "Order";
            this.OrderPartColumn.Name = "OrderPartColumn";
            this.OrderPartColumn.Visible = true;
            this.OrderPartColumn.VisibleIndex = 2;
            // 
            // TextEditOrder
            // 
            this.TextEditOrder.AutoHeight = false;
            this.TextEditOrder.Name = "TextEditOrder";
            this.TextEditOrder.EditValueChanged += new System.EventHandler(this.TextEditOrder_EditValueChanged);
            // 
            // WeightPartColumn
            // 
            this.WeightPartColumn.Caption = "Weight";
            this.WeightPartColumn.FieldName = "Weight";
            this.WeightPartColumn.Name = "WeightPartColumn";
            this.WeightPartColumn.Visible = true;
            this.WeightPartColumn.VisibleIndex = 3;
            // 
            // EditAttributeDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(529, 353);
            this.Controls.Add(this.DescriptionAndDataPartsTabControl);
            this.Controls.Add(this.AttributeValueGroupControl);
            this.Controls.Add(this.ParentDefinitions);
            this.Controls.Add(this.CreateAttributeButton);
            this.Controls.Add(this.WarningPanel);
            this.Controls.Add(this.ApplyChildSettingsCheckBox);
            this.Controls.Add(this.PropertyGroupControl);
            this.Controls.Add(this.NameEditCombo);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.labelControl2);
            this.MinimumSize = new System.Drawing.Size(206, 104);
            this.Name = "EditAttributeDialog";
            this.Text = "Create/Edit Property";
            this.Load += new System.EventHandler(this.EditAttributeDialog_Load);
            this.Controls.SetChildIndex(this.labelControl2, 0);
            this.Controls.SetChildIndex(this.labelControl3, 0);
            this.Controls.SetChildIndex(this.NameEditCombo, 0);
            this.Controls.SetChildIndex(this.PropertyGroupControl, 0);
            this.Controls.SetChildIndex(this.ApplyChildSettingsCheckBox, 0);
            this.Controls.SetChildIndex(this.WarningPanel, 0);
            this.Controls.SetChildIndex(this.CreateAttributeButton, 0);
            this.Controls.SetChildIndex(this.ParentDefinitions, 0);
            this.Controls.SetChildIndex(this.AttributeValueGroupControl, 0);
            this.Controls.SetChildIndex(this.DescriptionAndDataPartsTabControl, 0);
            this.Controls.SetChildIndex(this.OkButton, 0);
            this.Controls.SetChildIndex(this.CancelButton, 0);
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NameEditCombo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PropertyGroupControl)).EndInit();
            this.PropertyGroupControl.ResumeLayout(false);
            this.PropertyGroupControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DisableCheckBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.WeightSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ApplyChildSettingsCheckBox.Properties)).EndInit();
            this.WarningPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.WarningImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AttributeValueGroupControl)).EndInit();
            this.AttributeValueGroupControl.ResumeLayout(false);
            this.AttributeValueGroupControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AttributeValueTo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AttributeValueFrom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DescriptionAndDataPartsTabControl)).EndInit();
            this.DescriptionAndDataPartsTabControl.ResumeLayout(false);
            this.DescriptionTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DescriptionEdit.Properties)).EndInit();
            this.DataPartsTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SearchOrderGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SearchOrderGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CheckEditUseChange)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TextEditOrder)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
