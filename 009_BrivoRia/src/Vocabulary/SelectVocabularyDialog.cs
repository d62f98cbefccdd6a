/*
 * Dialog that lets the user pick one vocabulary word from a VocabularyControl running in select
 * mode. On load it hands the caller's SelectedVocabularyWordsId to the control and fills its
 * categories. OK is refused until the control has a current word. On OK close, and on each read of
 * VocabularyWord, the current word's category, text and id are copied into one cached
 * VocabularyWordListItem.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BrivoRia.Dialogs;
using DevExpress.XtraEditors;
using BrivoRia.Storage;
using BrivoRia.Storage.Entities;
using System.Collections.Generic;

namespace BrivoRia.Vocabulary
{
    public class SelectVocabularyDialog : BaseDialog
    {
        /// <summary>
        /// Cached result. It stays null until a current word has been seen, then the same instance
        /// is reused and overwritten on each copy.
        /// </summary>
        private VocabularyWordListItem vocabularyWord;
        private IContainer components;
        private VocabularyControl SelectVocabularyControl;
        private LabelControl ErrorLabelVocabulary;

        public SelectVocabularyDialog()
        {
            InitializeComponent();
            SelectVocabularyControl.SelectMode = true;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public VocabularyWordListItem VocabularyWord
        {
            // Re-copies the current word on every read, so the value follows the control's
            // selection. With no current word it returns the last copied value, or null.
            get
            {
                GetPatternInfo();
                return vocabularyWord;
            }
        }

        public List<Guid> SelectedVocabularyWordsId { get; set; }

        /// <summary>
        /// Keeps the dialog open while the control has no current word and shows a warning beside
        /// ErrorLabelVocabulary.
        /// </summary>
        protected override bool ValidateUserInput()
        {
            if (SelectVocabularyControl.CurrentWord == null)
            {
                ErrorProvider.SetError(ErrorLabelVocabulary, string.Format("Name [{0}] already exists. Please choose other one.", ErrorLabelVocabulary.Text),
                    DevExpress.XtraEditors.DXErrorProvider.ErrorType.Warning);
                return false;
            }
            return true;
        }

        private void GetPatternInfo()
        {
            if (SelectVocabularyControl.CurrentWord != null)
            {
                if (vocabularyWord == null)
                {
                    vocabularyWord = new VocabularyWordListItem();
                }
                vocabularyWord.Category = SelectVocabularyControl.CurrentWord.Category;
                vocabularyWord.Word = SelectVocabularyControl.CurrentWord.Word;
                vocabularyWord.Id = SelectVocabularyControl.CurrentWord.Id;
                // The control's categories are reloaded after each copy, and so also on every read
                // of VocabularyWord.
                SelectVocabularyControl.FillCategories();
            }
        }

        private void SelectVocabularyDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancel and other results leave the cached word as it was.
            if (DialogResult == DialogResult.OK)
            {
                GetPatternInfo();
            }
        }

        private void SelectVocabularyDialog_Load(object sender, EventArgs e)
        {
            // The ids reach the control before FillCategories runs. The property is only copied
            // here, so setting it after Load does not reach the control.
            SelectVocabularyControl.SelectedVocabularyWordsId = SelectedVocabularyWordsId;
            SelectVocabularyControl.FillCategories();
        }

		protected override void Dispose( bool disposing )
		{
			if( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Designer layout: places the control above the OK/Cancel row and wires the Load and
		/// FormClosing handlers.
		/// </summary>
		private void InitializeComponent()
		{
            this.SelectVocabularyControl = new VocabularyControl();
            this.ErrorLabelVocabulary = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // okButton
            // 
            this.OkButton.Location = new System.Drawing.Point(854, 526);
            // 
            // cancelButton
            // 
            this.CancelButton.Location = new System.Drawing.Point(928, 526);
            // 
            // SelectVocabularyControl
            // 
            this.SelectVocabularyControl.Location = new System.Drawing.Point(0, 0);
            this.SelectVocabularyControl.Name = "SelectVocabularyControl";
            this.SelectVocabularyControl.SelectedVocabularyWordsId = null;
            this.SelectVocabularyControl.Size = new System.Drawing.Size(1008, 520);
            this.SelectVocabularyControl.TabIndex = 2;
            // 
            // ErrorLabelVocabulary
            // 
            this.ErrorLabelVocabulary.Location = new System.Drawing.Point(13, 545);
            this.ErrorLabelVocabulary.Name = "ErrorLabelVocabulary";
            this.ErrorLabelVocabulary.Size = new System.Drawing.Size(0, 13);
            this.ErrorLabelVocabulary.TabIndex = 3;
            // 
            // SelectVocabularyDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1008, 561);
            this.Controls.Add(this.ErrorLabelVocabulary);
            this.Controls.Add(this.SelectVocabularyControl);
            this.MinimumSize = new System.Drawing.Size(206, 104);
            this.Name = "SelectVocabularyDialog";
            this.Text = "SelectVocabularyDialog";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SelectVocabularyDialog_FormClosing);
            this.Load += new System.EventHandler(this.SelectVocabularyDialog_Load);
            this.Controls.SetChildIndex(this.OkButton, 0);
            this.Controls.SetChildIndex(this.CancelButton, 0);
            this.Controls.SetChildIndex(this.SelectVocabularyControl, 0);
            this.Controls.SetChildIndex(this.ErrorLabelVocabulary, 0);
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
    }
}
