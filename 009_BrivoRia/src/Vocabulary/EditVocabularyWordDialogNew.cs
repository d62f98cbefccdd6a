/*
 * Dialog that creates or edits one vocabulary word. It collects the word text, a category, an
 * attribute from the hierarchy picker and a list of spelling variations. On Load it reloads the
 * picker, fills the category list from the vocabulary service, sets which variation panels are
 * enabled and builds the generated variations from the word. Each edit of the word text rebuilds
 * that list. ValidateUserInput copies the picked attribute into PropertyId and DefinitionId and
 * looks the word up to set WordId and IsNewWord. Set IsNewWord before Category, because the
 * Category setter depends on it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using BrivoRia.BusinessLayer.Services;
using BrivoRia.Core.Entities.Data;
using BrivoRia.Core.Extensions;
using BrivoRia.Dialogs;
using BrivoRia.Storage.MsSqlStorage;
using BrivoRia.BusinessLayer.Entities;
using DevExpress.XtraEditors.Controls;
using System.Linq;


namespace BrivoRia.Vocabulary
{
    public class EditVocabularyWordDialogNew : BaseDialog
    {
        /// <summary>
        /// Category text for "no category". It is the first combo entry and the value the Category
        /// getter returns when nothing is selected.
        /// </summary>
        private const string NoneCategry = "<None>";
        private const string AllCategories = "<All>";
        private const string NoCategory = "<Without Category>";
        private string oldName;

        private bool isNewWord;
        private DevExpress.XtraEditors.TextEdit WordTextEdit;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.CheckEdit AddVariationsCheckEdit;
        private DevExpress.XtraEditors.CheckedListBoxControl VariationsCheckEdit;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.ComboBoxEdit CategoryComboEdit;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private DevExpress.XtraEditors.MemoEdit VariationsMemo;
        private DevExpress.XtraEditors.CheckEdit AdditionalVariationsCheckEdit;
        private List<HierarchyTreeListItem> hierarhyList = new List<HierarchyTreeListItem>();
        private DevExpress.XtraEditors.LabelControl labelControl3;
        System.ComponentModel.IContainer components;
        private BrivoRia.Hierarchy.Definitions.ShowAttributeHierarhy AttributeHierarhy;

        public EditVocabularyWordDialogNew()
        {
            this.InitializeComponent();
        }

        public bool IsNewWord
        {
            get { return isNewWord; }
            set { isNewWord = value; }
        }

        public string Category
        {
          get
            {
              // A selected value is trimmed, so " Food " reads back as "Food".
              return CategoryComboEdit.EditValue == null ? NoneCategry : CategoryComboEdit.EditValue.ToString().Trim();              
            }
          // For a new word, empty, "<All>" and "<Without Category>" all become "<None>". For an
          // existing word, "<All>" is kept and only empty or "<Without Category>" become "<None>".
          // Any other value is written as given.
          set
            {                            
              if (IsNewWord)
                if (String.IsNullOrEmpty(value) || value == AllCategories || value == NoCategory)
                  {
                    CategoryComboEdit.EditValue = NoneCategry;
                    return;
                  }
              if (!IsNewWord)
              if (String.IsNullOrEmpty(value) || value == NoCategory)
              {
                  CategoryComboEdit.EditValue = NoneCategry;
                  return;
              }                
              CategoryComboEdit.EditValue = value;
            }
        }

        public string Word
        {
            get
            {
                return (string)WordTextEdit.EditValue;
            }
            set
            {
                WordTextEdit.EditValue = value;
            }
        }           

        public Guid WordId { get; set; }
        public Guid PropertyId { get; set; }
        public Guid DefinitionId { get; set; }
        
        /// <summary>
        /// Returns the memo lines first, then the checked generated variations not already present,
        /// compared ignoring case. For example, memo "Foo\r\nbar" with checked "foo" and "baz"
        /// gives Foo, bar, baz.
        /// </summary>
        public List<string> Variations
        {
            get 
            {
                var value = new List<string>();

                if (AdditionalVariationsCheckEdit.Checked)
                {
                  string text = (string)VariationsMemo.EditValue;
                  if (text == null)
                    text = string.Empty;
                  // Only CRLF separates entries, and blank lines are dropped before each part is
                  // trimmed.
                  string[] parts = text.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                  for (int i = 0; i < parts.Length; i++)
                    parts[i] = parts[i].Trim();
                  value = parts.ToList();
                }

                if (AddVariationsCheckEdit.Checked)
                    foreach (CheckedListBoxItem item in VariationsCheckEdit.Items)
                        if (item.CheckState == System.Windows.Forms.CheckState.Checked)
                        {
                            string variation = (string)((DevExpress.XtraEditors.Controls.ListBoxItem)item).Value;
                            // Memo entries were added first, so a memo spelling wins over a
                            // generated one that differs only in case.
                            if (value.Find(v => v.Equals(variation, StringComparison.OrdinalIgnoreCase)) == null)
                                value.Add(variation);
                        }

                return value;
            }
            set 
            {
              // The setter only fills the memo. It does not touch the checkboxes or the generated
              // list.
              VariationsMemo.EditValue = value == null ? null : string.Join("\r\n",value);
            }
        }

        string To
        {
            get
            {
                return WordTextEdit.EditValue as string;
            }
        }

        /// <summary>
        /// Returns true only when the word is not blank and the hierarchy picker's own
        /// ValidateUserInput returns true.
        /// </summary>
        protected override bool ValidateUserInput()
        {
            using (IVocabularyService vocService = ServiceFactory.CreateVocabularyService(true))
            {
                                
                bool validAttr = false;
                if (hierarhyList != null)
                {
                  // With no attribute selected, both ids are reset to Guid.Empty, so values from
                  // an earlier call do not remain.
                  HierarchyTreeListItem hirHierarchy = AttributeHierarhy.CurrentHierarchyItem;
                  hierarhyList.FirstOrDefault(i => i.RealId == AttributeHierarhy.SelectItemId);
                    if (hirHierarchy != null)
                    {
                        this.PropertyId = hirHierarchy.RealId;
                        this.DefinitionId = hirHierarchy.RealParentId;
                    }
                    else
                    {
                        this.PropertyId = Guid.Empty;
                        this.DefinitionId = Guid.Empty;
                    }
                }
                validAttr = !AttributeHierarhy.ValidateUserInput();

                // When a word with this text already exists, the dialog switches to editing it by
                // taking its id, even if it was opened as new.
                VocabularyWord word = vocService.GetWord(Word);
                if (word != null)
                {
                    WordId = word.Id;
                    IsNewWord = false;
                }
                bool isInvalidWord = String.IsNullOrWhiteSpace(Word);
                // Passing null clears the error once the word is valid again.
                ErrorProvider.SetError(WordTextEdit, isInvalidWord ? "Empty words are not allowed." : null, DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical);
                return !isInvalidWord && !validAttr;
            }
        }        

        private void BindData()
        {
            // Called once from Load. Calling it again would append the categories a second time,
            // because the combo items are never cleared.
            using (IVocabularyService vocService = ServiceFactory.CreateVocabularyService(true))
            {
                List<string> categories = vocService.GetCategories().Select(c => c.Category).ToList();
                //All empty field has <None> category
                categories.Insert(0, NoneCategry);
                CategoryComboEdit.Properties.Items.AddRange(categories);
                // oldName records the word's text as it was at load, before any user edits.
                if (!IsNewWord)
                    oldName = Word;
                

                this.Text = IsNewWord ? "Create Vocabulary Word" : "Edit Vocabulary Word";
            }
        }        

        /// <summary>
        /// Clears the list before regenerating. A blank word leaves it empty. Every generated
        /// variation starts checked.
        /// </summary>
        private void FillVariationsList()
        {
            VariationsCheckEdit.Items.Clear();
            if (String.IsNullOrWhiteSpace(To))
                return;

            foreach (var item in To.GenerateVariations((GenerationOptions)254))
                VariationsCheckEdit.Items.Add(item, true);
        }

        private void AddVariationsCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            SetControlStates();
        }

        private void AdditionalVariationsCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            SetControlStates();
        }

        /// <summary>
        /// Each checkbox enables only its own panel. The Variations getter also checks the same
        /// boxes, so a disabled panel contributes nothing.
        /// </summary>
        private void SetControlStates()
        {
            VariationsCheckEdit.Enabled = AddVariationsCheckEdit.Checked;
            VariationsMemo.Enabled = AdditionalVariationsCheckEdit.Checked;
        }

        private void NameTextEdit_EditValueChanged(object sender, EventArgs e)
        {
            FillVariationsList();
        }

        /// <summary>
        /// The picker is set to attribute selection before ReloadData, so the reload uses that
        /// mode. BindData runs before the list is filled, and the OK button depends on the user's
        /// write rights.
        /// </summary>
        private void EditVocabularyWordDialogNew_Load(object sender, EventArgs e)
        {
            AttributeHierarhy.IsSelectAttribute = true;
            this.AttributeHierarhy.ReloadData();


            BindData();
            SetControlStates();
            FillVariationsList();
            OkButton.Enabled = DMController.UserHasRightsToWrite;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.AttributeHierarhy = new BrivoRia.Hierarchy.Definitions.ShowAttributeHierarhy();
            this.WordTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.AddVariationsCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.VariationsCheckEdit = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.CategoryComboEdit = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.VariationsMemo = new DevExpress.XtraEditors.MemoEdit();
            this.AdditionalVariationsCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.WordTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AddVariationsCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.VariationsCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CategoryComboEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.VariationsMemo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AdditionalVariationsCheckEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // OkButton
            // 
            this.OkButton.Location = new System.Drawing.Point(280, 340);
            // 
            // CancelButton
            // 
            this.CancelButton.Location = new System.Drawing.Point(354, 340);
            // 
            // AttributeHierarhy
            // 
            this.AttributeHierarhy.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.AttributeHierarhy.IsDefinitionOnly = false;
            this.AttributeHierarhy.IsSelectAttribute = false;
            this.AttributeHierarhy.Location = new System.Drawing.Point(111, 12);
            this.AttributeHierarhy.Name = "AttributeHierarhy";
            this.AttributeHierarhy.SelectItemId = new System.Guid("00000000-0000-0000-0000-000000000000");
            this.AttributeHierarhy.Size = new System.Drawing.Size(287, 25);
            this.AttributeHierarhy.TabIndex = 8;
            // 
            // WordTextEdit
            // 
            this.WordTextEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.WordTextEdit.Location = new System.Drawing.Point(111, 43);
            this.WordTextEdit.Name = "WordTextEdit";
            this.WordTextEdit.Size = new System.Drawing.Size(287, 20);
            this.WordTextEdit.TabIndex = 9;
            this.WordTextEdit.EditValueChanged += new System.EventHandler(this.NameTextEdit_EditValueChanged);
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(15, 46);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(84, 13);
            this.labelControl1.TabIndex = 10;
            this.labelControl1.Text = "Vocabulary word:";
            // 
            // AddVariationsCheckEdit
            // 
            this.AddVariationsCheckEdit.Location = new System.Drawing.Point(10, 105);
            this.AddVariationsCheckEdit.Name = "AddVariationsCheckEdit";
            this.AddVariationsCheckEdit.Properties.Caption = "Add generate variations:";
            this.AddVariationsCheckEdit.Size = new System.Drawing.Size(176, 19);
            this.AddVariationsCheckEdit.TabIndex = 12;
            this.AddVariationsCheckEdit.CheckedChanged += new System.EventHandler(this.AddVariationsCheckEdit_CheckedChanged);
            // 
            // VariationsCheckEdit
            // 
            this.VariationsCheckEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.VariationsCheckEdit.Location = new System.Drawing.Point(2, 21);
            this.VariationsCheckEdit.Name = "VariationsCheckEdit";
            this.VariationsCheckEdit.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.VariationsCheckEdit.Size = new System.Drawing.Size(198, 176);
            this.VariationsCheckEdit.TabIndex = 0;
            // 
            // groupControl1
            // 
            this.groupControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupControl1.Controls.Add(this.VariationsCheckEdit);
            this.groupControl1.Location = new System.Drawing.Point(10, 130);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(202, 199);
            this.groupControl1.TabIndex = 11;
            this.groupControl1.Text = "Variations";
            // 
            // CategoryComboEdit
            // 
            this.CategoryComboEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.CategoryComboEdit.Location = new System.Drawing.Point(111, 72);
            this.CategoryComboEdit.Name = "CategoryComboEdit";
            this.CategoryComboEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.CategoryComboEdit.Size = new System.Drawing.Size(287, 20);
            this.CategoryComboEdit.TabIndex = 13;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(15, 75);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(49, 13);
            this.labelControl2.TabIndex = 14;
            this.labelControl2.Text = "Category:";
            // 
            // groupControl2
            // 
            this.groupControl2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupControl2.Controls.Add(this.VariationsMemo);
            this.groupControl2.Location = new System.Drawing.Point(222, 130);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new System.Drawing.Size(202, 199);
            this.groupControl2.TabIndex = 15;
            this.groupControl2.Text = "Variations (separated by new line)";
            // 
            // VariationsMemo
            // 
            this.VariationsMemo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.VariationsMemo.Location = new System.Drawing.Point(2, 21);
            this.VariationsMemo.Name = "VariationsMemo";
            this.VariationsMemo.Size = new System.Drawing.Size(198, 176);
            this.VariationsMemo.TabIndex = 0;
            // 
            // AdditionalVariationsCheckEdit
            // 
            this.AdditionalVariationsCheckEdit.Location = new System.Drawing.Point(222, 105);
            this.AdditionalVariationsCheckEdit.Name = "AdditionalVariationsCheckEdit";
            this.AdditionalVariationsCheckEdit.Properties.Caption = "Add following variations:";
            this.AdditionalVariationsCheckEdit.Size = new System.Drawing.Size(176, 19);
            this.AdditionalVariationsCheckEdit.TabIndex = 16;
            this.AdditionalVariationsCheckEdit.CheckedChanged += new System.EventHandler(this.AdditionalVariationsCheckEdit_CheckedChanged);
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(15, 14);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(47, 13);
            this.labelControl3.TabIndex = 10;
            this.labelControl3.Text = "Attrribute";
            // 
            // EditVocabularyWordDialogNew
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(434, 375);
            this.Controls.Add(this.AdditionalVariationsCheckEdit);
            this.Controls.Add(this.groupControl2);
            this.Controls.Add(this.CategoryComboEdit);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.WordTextEdit);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.AddVariationsCheckEdit);
            this.Controls.Add(this.groupControl1);
            this.Controls.Add(this.AttributeHierarhy);
            this.MinimumSize = new System.Drawing.Size(206, 104);
            this.Name = "EditVocabularyWordDialogNew";
            this.Text = "Create/Edit Vocabulary Word";
            this.Load += new System.EventHandler(this.EditVocabularyWordDialogNew_Load);
            this.Controls.SetChildIndex(this.OkButton, 0);
            this.Controls.SetChildIndex(this.CancelButton, 0);
            this.Controls.SetChildIndex(this.AttributeHierarhy, 0);
            this.Controls.SetChildIndex(this.groupControl1, 0);
            this.Controls.SetChildIndex(this.AddVariationsCheckEdit, 0);
            this.Controls.SetChildIndex(this.labelControl1, 0);
            this.Controls.SetChildIndex(this.labelControl3, 0);
            this.Controls.SetChildIndex(this.WordTextEdit, 0);
            this.Controls.SetChildIndex(this.labelControl2, 0);
            this.Controls.SetChildIndex(this.CategoryComboEdit, 0);
            this.Controls.SetChildIndex(this.groupControl2, 0);
            this.Controls.SetChildIndex(this.AdditionalVariationsCheckEdit, 0);
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.WordTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AddVariationsCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.VariationsCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.CategoryComboEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.VariationsMemo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AdditionalVariationsCheckEdit.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
