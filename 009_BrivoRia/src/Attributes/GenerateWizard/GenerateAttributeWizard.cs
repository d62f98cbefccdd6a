using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BrivoRia.BusinessLayer.Services;
using BrivoRia.Dialogs;
using BrivoRia.Dictionaries.Entity;
using BrivoRia.Storage.MsSqlStorage;
using DevExpress.XtraEditors;
using AttributeTextValues = BrivoRia.Dictionaries.DictionaryControl.AttributeTextValues;
using PropertyInfo = BrivoRia.Core.Entities.PropertyInfo;

namespace BrivoRia.Attributes.GenerateWizard
{
    /// <summary>
    /// Makes an attribute of a category from dictionary words: the attribute (a new one named
    /// after the word, or the words' existing one), the category it goes to, and the words' values
    /// as its vocabulary. OK stores it; AttributeDefinition and Attribute are the stored result.
    /// </summary>
    public class GenerateAttributeWizard : BaseDialog
    {
        private readonly Property existingAttribute;
        private readonly Dictionary<ElementOfDictionary, List<AttributeTextValues>> values;
        private readonly TextEdit NameTextEdit;
        private readonly TextEdit DescriptionTextEdit;
        private readonly ComboBoxEdit DefinitionComboBoxEdit;
        private readonly MemoEdit ValuesMemoEdit;

        /// <summary>
        /// If no attribute has this id, the name stays empty and editable, and OK creates a new
        /// attribute.
        /// </summary>
        public GenerateAttributeWizard(Guid attributeId, string wordsCaption, Dictionary<ElementOfDictionary, List<AttributeTextValues>> values)
            : this(wordsCaption, values)
        {
            using (var service = ServiceFactory.CreateDefinitionService(true))
            {
                existingAttribute = service.GetPropertyById(attributeId);
            }
            if (existingAttribute != null)
            {
                NameTextEdit.Text = existingAttribute.Name;
                // Locked so the existing attribute keeps its stored name. ValidateUserInput never
                // renames it.
                NameTextEdit.Properties.ReadOnly = true;
                DescriptionTextEdit.Text = existingAttribute.Description;
            }
        }

        public GenerateAttributeWizard(string attributeName, string wordsCaption, Dictionary<ElementOfDictionary, List<AttributeTextValues>> values)
            : this(wordsCaption, values)
        {
            NameTextEdit.Text = attributeName;
        }

        /// <summary>
        /// Runs before either public constructor body, so values is set before anything reads it.
        /// </summary>
        private GenerateAttributeWizard(string wordsCaption, Dictionary<ElementOfDictionary, List<AttributeTextValues>> values)
        {
            this.values = values;
            // Editors sit at 12 + row * 26: rows 0, 1 and 2 land at y 12, 38 and 64. The memo at y
            // 90 takes the place of a fourth row.
            NameTextEdit = AddEditor("Attribute:", 0, new TextEdit());
            DescriptionTextEdit = AddEditor("Description:", 1, new TextEdit());
            DefinitionComboBoxEdit = AddEditor("Category:", 2, new ComboBoxEdit());
            // Typing is disabled, so only a listed category can be selected.
            DefinitionComboBoxEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            ValuesMemoEdit = new MemoEdit { Location = new System.Drawing.Point(100, 90), Size = new System.Drawing.Size(300, 150) };
            ValuesMemoEdit.Properties.ReadOnly = true;
            Controls.Add(new LabelControl { Text = "Values:", Location = new System.Drawing.Point(12, 93) });
            Controls.Add(ValuesMemoEdit);
            ValuesMemoEdit.Text = string.Join(Environment.NewLine, VocabularyWords);
            using (var service = ServiceFactory.CreateDefinitionService(true))
            {
                foreach (var definition in service.GetAllDefinitions().OrderBy(d => d.Name))
                {
                    DefinitionComboBoxEdit.Properties.Items.Add(new DefinitionItem(definition));
                }
            }
            ClientSize = new System.Drawing.Size(412, 287);
            OkButton.Location = new System.Drawing.Point(244, 252);
            CancelButton.Location = new System.Drawing.Point(325, 252);
            StartPosition = FormStartPosition.CenterParent;
            Text = "Generate Attribute: " + wordsCaption;
        }

        public PropertyInfo AttributeDefinition { get; private set; }

        public Property Attribute { get; private set; }

        private List<string> VocabularyWords
        {
            get
            {
                // Blank values are dropped and duplicates removed with the default case-sensitive
                // comparison. Example: "Red", " ", "red", "Red" gives "Red", "red".
                return values.Values.SelectMany(list => list).Select(value => value.TextValue)
                    .Where(text => !string.IsNullOrWhiteSpace(text)).Distinct().ToList();
            }
        }

        /// <summary>
        /// Storing happens inside validation. Returning false stores nothing and keeps the dialog
        /// open, and a failure in the service call escapes from here.
        /// </summary>
        protected override bool ValidateUserInput()
        {
            var definition = DefinitionComboBoxEdit.SelectedItem as DefinitionItem;
            // The name is checked before the category, so only one error text is shown at a time.
            if (string.IsNullOrWhiteSpace(NameTextEdit.Text))
            {
                NameTextEdit.ErrorText = "Attribute name should be specified";
                return false;
            }
            if (definition == null)
            {
                DefinitionComboBoxEdit.ErrorText = "Category should be selected";
                return false;
            }
            using (var service = ServiceFactory.CreateDefinitionService(true))
            {
                // An existing attribute keeps its name, but its description is replaced by the
                // trimmed text even when that text is empty.
                var attribute = existingAttribute ?? new Property { Name = NameTextEdit.Text.Trim() };
                attribute.Description = DescriptionTextEdit.Text.Trim();
                var propertyId = service.AddProperty(attribute, definition.Definition.Id, 0, vocabularyWords: VocabularyWords);
                // Both results are read back by the id the store returned, so they reflect what
                // was actually stored.
                Attribute = service.GetPropertyById(propertyId);
                AttributeDefinition = service.GetPropertyInfo(definition.Definition.Id, propertyId);
            }
            return true;
        }

        private T AddEditor<T>(string caption, int row, T editor) where T : Control
        {
            editor.Location = new System.Drawing.Point(100, 12 + row * 26);
            editor.Size = new System.Drawing.Size(300, 20);
            editor.TabIndex = row;
            Controls.Add(new LabelControl { Text = caption, Location = new System.Drawing.Point(12, 15 + row * 26) });
            Controls.Add(editor);
            return editor;
        }

        private class DefinitionItem
        {
            public DefinitionItem(Definition definition)
            {
                Definition = definition;
            }

            public Definition Definition { get; private set; }

            /// <summary>
            /// This is the text the category combo box displays.
            /// </summary>
            public override string ToString()
            {
                return Definition.Name;
            }
        }
    }
}
