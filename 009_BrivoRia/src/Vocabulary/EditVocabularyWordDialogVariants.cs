/*
 * Dialog that wraps an EditVocabularyWordControl and passes every property straight through to it.
 * The dialog keeps no state of its own apart from the designer components. The constructors seed
 * the word, its id and its category. Load sets the title and write rights, shrinks the client
 * height to fit the control, and subscribes to the control's IsNewWord changes so the title
 * follows them. Validation is done by the control, and the control saves only when that validation
 * succeeds.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BrivoRia.Core.Entities.Data;
using BrivoRia.Dialogs;
using ProductMatch.Common.UI.Help;

namespace BrivoRia.Vocabulary
{
    public class EditVocabularyWordDialogVariants : BaseDialog, IControlHelp
    {
        private System.ComponentModel.IContainer components;
        private EditVocabularyWordControl EditVocabularyWordControl;

        public EditVocabularyWordDialogVariants()
        {
            InitializeComponent();            
        }

        /// <summary>
        /// word must not be null, since its fields are read before the other constructor runs.
        /// </summary>
        public EditVocabularyWordDialogVariants(VocabularyWordItem word):
            this(word.Word, word.Id, word.Category)
        {

        }

        /// <summary>
        /// Fields are set after InitializeComponent, so they override the designer defaults
        /// ("&lt;None&gt;" category, empty ids, null word). IsNewWord keeps the designer's false
        /// unless the caller sets it.
        /// </summary>
        public EditVocabularyWordDialogVariants(string word, Guid wordId, string category)
        {
            InitializeComponent();
            EditVocabularyWordControl.Word = word;
            EditVocabularyWordControl.WordId = wordId;
            EditVocabularyWordControl.Category = category;
        }

        private void EditVocabularyWordDialogVariants_Load(object sender, EventArgs e)
        {
          this.Text = IsNewWord ? "Create Vocabulary Word" : "Edit Vocabulary Word";
          OkButton.Enabled = DMController.UserHasRightsToWrite;

          // The width is kept and the height becomes the fitted control height plus the OK button
          // height plus 16. For example, 400 + 23 + 16 gives 439.
          int eh = EditVocabularyWordControl.FitControlAppearance(false);
          Size cs = ClientSize;
          ClientSize = new Size(cs.Width, eh + OkButton.Height + 16);

          // The subscription happens only at Load, so earlier IsNewWord changes are shown only
          // through the title set just above.
          EditVocabularyWordControl.IsNewWordPropertyChanged += new EventHandler(EditVocabularyWordControl_IsNewWordPropertyChanged);
        }

        public bool IsNewWord
        {
          get { return EditVocabularyWordControl.IsNewWord; }
          set { EditVocabularyWordControl.IsNewWord = value; }
        }

        public string Category
        {
          get { return EditVocabularyWordControl.Category; }
          set { EditVocabularyWordControl.Category = value; }
        }

        public string OriginalWord
        {
            get { return EditVocabularyWordControl.OriginalWord; }
        }

        public string Word
        {
            get { return EditVocabularyWordControl.Word; }
            set { EditVocabularyWordControl.Word = value; }
        }

        public Guid WordId
        {
            get { return EditVocabularyWordControl.WordId; }
            set { EditVocabularyWordControl.WordId = value; }
        }

        /// <summary>
        /// Read-only here; the list is produced by the control.
        /// </summary>
        public List<string> Variations
        {
            get { return EditVocabularyWordControl.Variations; } 
        }

    public Guid PropertyId
    {
      get { return EditVocabularyWordControl.PropertyId; }
      set { EditVocabularyWordControl.PropertyId = value; }
    }

    public Guid DefinitionId
    {
      get { return EditVocabularyWordControl.DefinitionId; }
      set { EditVocabularyWordControl.DefinitionId = value; }
    }

    public List<string> WordsFromVocabulary
    {
      get { return EditVocabularyWordControl.WordsFromVocabulary; }
      set { EditVocabularyWordControl.WordsFromVocabulary = value; }
    }

    /// <summary>
    /// SaveChanges runs only after ValidateInput returns true, and the same result is returned to
    /// BaseDialog.
    /// </summary>
    protected override bool ValidateUserInput()
        {            
            bool valid = EditVocabularyWordControl.ValidateInput();
            if (valid)
              EditVocabularyWordControl.SaveChanges();
            return valid;
        }

    /// <summary>
    /// Help topic for this dialog, required by IControlHelp.
    /// </summary>
    public string TopicId
    {
      get { return "vocabulary.html"; }
    }

    void EditVocabularyWordControl_IsNewWordPropertyChanged(object sender, EventArgs e)
    {
      this.Text = EditVocabularyWordControl.IsNewWord ? "Create Vocabulary Word" : "Edit Vocabulary Word";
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditVocabularyWordDialogVariants));
      this.EditVocabularyWordControl = new EditVocabularyWordControl();
      ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider)).BeginInit();
      this.SuspendLayout();
      // 
      // OkButton
      // 
      this.OkButton.Location = new System.Drawing.Point(480, 460);
      // 
      // CancelButton
      // 
      this.CancelButton.Location = new System.Drawing.Point(554, 460);
      // 
      // EditVocabularyWordControl
      // 
      this.EditVocabularyWordControl.Category = "<None>";
      this.EditVocabularyWordControl.DefinitionId = new System.Guid("00000000-0000-0000-0000-000000000000");
      this.EditVocabularyWordControl.IsNewWord = false;
      this.EditVocabularyWordControl.Location = new System.Drawing.Point(1, 1);
      this.EditVocabularyWordControl.Name = "EditVocabularyWordControl";
      this.EditVocabularyWordControl.PropertyId = new System.Guid("00000000-0000-0000-0000-000000000000");
      this.EditVocabularyWordControl.ShowDebugInformation = false;
      this.EditVocabularyWordControl.Size = new System.Drawing.Size(635, 453);
      this.EditVocabularyWordControl.TabIndex = 2;
      this.EditVocabularyWordControl.Word = null;
      this.EditVocabularyWordControl.WordId = new System.Guid("00000000-0000-0000-0000-000000000000");
      this.EditVocabularyWordControl.WordsFromVocabulary = ((System.Collections.Generic.List<string>)(resources.GetObject("EditVocabularyWordControl.WordsFromVocabulary")));
      // 
      // EditVocabularyWordDialogVariants
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(634, 495);
      this.Controls.Add(this.EditVocabularyWordControl);
      this.Name = "EditVocabularyWordDialogVariants";
      this.Text = "EditVocabularyWordDialogVariants";
      this.Load += new System.EventHandler(this.EditVocabularyWordDialogVariants_Load);
      this.Controls.SetChildIndex(this.OkButton, 0);
      this.Controls.SetChildIndex(this.CancelButton, 0);
      this.Controls.SetChildIndex(this.EditVocabularyWordControl, 0);
      ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider)).EndInit();
      this.ResumeLayout(false);
    }

  }        
}
