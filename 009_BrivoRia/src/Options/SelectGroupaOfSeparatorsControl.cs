/*
 * Lays out the group selector: seven CheckEdit boxes, each allowed a grayed third state and wired
 * to its own CheckedChanged handler, beside seven white labels that list the characters of each
 * group. Dispose releases the components container, then the base control.
 */
using DevExpress.XtraEditors;

namespace BrivoRia.Options
{
    partial class SelectGroupaOfSeparatorsControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so this branch runs only if other code
            // fills it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lInWord = new DevExpress.XtraEditors.LabelControl();
            this.lBracket = new DevExpress.XtraEditors.LabelControl();
            this.lSymbol = new DevExpress.XtraEditors.LabelControl();
            this.lMath = new DevExpress.XtraEditors.LabelControl();
            this.lQuotes = new DevExpress.XtraEditors.LabelControl();
            this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
            this.lPunctuation = new DevExpress.XtraEditors.LabelControl();
            this.ceInWord = new DevExpress.XtraEditors.CheckEdit();
            this.ceBrackets = new DevExpress.XtraEditors.CheckEdit();
            this.ceSymbols = new DevExpress.XtraEditors.CheckEdit();
            this.ceMath = new DevExpress.XtraEditors.CheckEdit();
            this.ceQuotes = new DevExpress.XtraEditors.CheckEdit();
            this.ceWhitespace = new DevExpress.XtraEditors.CheckEdit();
            this.cePunctuation = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.ceInWord.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceBrackets.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceSymbols.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceMath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceQuotes.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceWhitespace.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cePunctuation.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lInWord
            // 
            this.lInWord.Appearance.BackColor = System.Drawing.Color.White;
            this.lInWord.Location = new System.Drawing.Point(116, 126);
            this.lInWord.MinimumSize = new System.Drawing.Size(115, 16);
            this.lInWord.Name = "lInWord";
            this.lInWord.Size = new System.Drawing.Size(115, 16);
            this.lInWord.TabIndex = 13;
            this.lInWord.Text = "` _ -";
            // 
            // lBracket
            // 
            this.lBracket.Appearance.BackColor = System.Drawing.Color.White;
            this.lBracket.Location = new System.Drawing.Point(116, 66);
            this.lBracket.MinimumSize = new System.Drawing.Size(115, 16);
            this.lBracket.Name = "lBracket";
            this.lBracket.Size = new System.Drawing.Size(115, 16);
            this.lBracket.TabIndex = 14;
            this.lBracket.Text = "() {} [] <>";
            // 
            // lSymbol
            // 
            this.lSymbol.Appearance.BackColor = System.Drawing.Color.White;
            this.lSymbol.Location = new System.Drawing.Point(116, 106);
            this.lSymbol.MinimumSize = new System.Drawing.Size(115, 16);
            this.lSymbol.Name = "lSymbol";
            this.lSymbol.Size = new System.Drawing.Size(115, 16);
            this.lSymbol.TabIndex = 15;
            this.lSymbol.Text = "@ # $ % ^ ~ \\ | &    ";
            // 
            // lMath
            // 
            this.lMath.Appearance.BackColor = System.Drawing.Color.White;
            this.lMath.Location = new System.Drawing.Point(116, 46);
            this.lMath.MinimumSize = new System.Drawing.Size(115, 16);
            this.lMath.Name = "lMath";
            this.lMath.Size = new System.Drawing.Size(115, 16);
            this.lMath.TabIndex = 16;
            this.lMath.Text = "+ - * /";
            // 
            // lQuotes
            // 
            this.lQuotes.Appearance.BackColor = System.Drawing.Color.White;
            this.lQuotes.Location = new System.Drawing.Point(116, 86);
            this.lQuotes.MinimumSize = new System.Drawing.Size(115, 16);
            this.lQuotes.Name = "lQuotes";
            this.lQuotes.Size = new System.Drawing.Size(115, 16);
            this.lQuotes.TabIndex = 17;
            this.lQuotes.Text = "\"  \"  '  ' ";
            // 
            // labelControl12
            // 
            this.labelControl12.Appearance.BackColor = System.Drawing.Color.White;
            this.labelControl12.Location = new System.Drawing.Point(116, 6);
            this.labelControl12.MinimumSize = new System.Drawing.Size(115, 16);
            this.labelControl12.Name = "labelControl12";
            this.labelControl12.Size = new System.Drawing.Size(115, 16);
            this.labelControl12.TabIndex = 18;
            this.labelControl12.Text = "The various whitespace";
            // 
            // lPunctuation
            // 
            this.lPunctuation.Appearance.BackColor = System.Drawing.Color.White;
            this.lPunctuation.Location = new System.Drawing.Point(116, 26);
            this.lPunctuation.MinimumSize = new System.Drawing.Size(115, 16);
            this.lPunctuation.Name = "lPunctuation";
            this.lPunctuation.Size = new System.Drawing.Size(115, 16);
            this.lPunctuation.TabIndex = 19;
            this.lPunctuation.Text = ". , : ; ! ? - ";
            // 
            // ceInWord
            // 
            this.ceInWord.Location = new System.Drawing.Point(3, 123);
            this.ceInWord.Name = "ceInWord";
            this.ceInWord.Properties.AllowGrayed = true;
            this.ceInWord.Properties.Caption = "Including in word";
            this.ceInWord.Size = new System.Drawing.Size(120, 19);
            this.ceInWord.TabIndex = 11;
            this.ceInWord.CheckedChanged += new System.EventHandler(this.ceInWord_CheckedChanged);
            // 
            // ceBrackets
            // 
            this.ceBrackets.Location = new System.Drawing.Point(3, 63);
            this.ceBrackets.Name = "ceBrackets";
            this.ceBrackets.Properties.AllowGrayed = true;
            this.ceBrackets.Properties.Caption = "Brackets";
            this.ceBrackets.Size = new System.Drawing.Size(90, 19);
            this.ceBrackets.TabIndex = 12;
            this.ceBrackets.CheckedChanged += new System.EventHandler(this.ceBrackets_CheckedChanged);
            // 
            // ceSymbols
            // 
            this.ceSymbols.Location = new System.Drawing.Point(3, 103);
            this.ceSymbols.Name = "ceSymbols";
            this.ceSymbols.Properties.AllowGrayed = true;
            this.ceSymbols.Properties.Caption = "Symbols";
            this.ceSymbols.Size = new System.Drawing.Size(75, 19);
            this.ceSymbols.TabIndex = 9;
            this.ceSymbols.CheckedChanged += new System.EventHandler(this.ceSymbols_CheckedChanged);
            // 
            // ceMath
            // 
            this.ceMath.Location = new System.Drawing.Point(3, 43);
            this.ceMath.Name = "ceMath";
            this.ceMath.Properties.AllowGrayed = true;
            this.ceMath.Properties.Caption = "Math";
            this.ceMath.Size = new System.Drawing.Size(75, 19);
            this.ceMath.TabIndex = 10;
            this.ceMath.CheckedChanged += new System.EventHandler(this.ceMath_CheckedChanged);
            // 
            // ceQuotes
            // 
            this.ceQuotes.Location = new System.Drawing.Point(3, 83);
            this.ceQuotes.Name = "ceQuotes";
            this.ceQuotes.Properties.AllowGrayed = true;
            this.ceQuotes.Properties.Caption = "Quotes";
            this.ceQuotes.Size = new System.Drawing.Size(75, 19);
            this.ceQuotes.TabIndex = 6;
            this.ceQuotes.CheckedChanged += new System.EventHandler(this.ceQuotes_CheckedChanged);
            // 
            // ceWhitespace
            // 
            this.ceWhitespace.Location = new System.Drawing.Point(3, 3);
            this.ceWhitespace.Name = "ceWhitespace";
            this.ceWhitespace.Properties.AllowGrayed = true;
            this.ceWhitespace.Properties.Caption = "Whitespace";
            this.ceWhitespace.Size = new System.Drawing.Size(98, 19);
            this.ceWhitespace.TabIndex = 7;
            this.ceWhitespace.CheckedChanged += new System.EventHandler(this.ceWhitespace_CheckedChanged);
            // 
            // cePunctuation
            // 
            this.cePunctuation.Location = new System.Drawing.Point(3, 23);
            this.cePunctuation.Name = "cePunctuation";
            this.cePunctuation.Properties.AllowGrayed = true;
            this.cePunctuation.Properties.Caption = "Punctuation";
            this.cePunctuation.Size = new System.Drawing.Size(90, 19);
            this.cePunctuation.TabIndex = 8;
            this.cePunctuation.CheckedChanged += new System.EventHandler(this.cePunctuation_CheckedChanged);
            // 
            // SelectGroupaOfSeparatorsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lInWord);
            this.Controls.Add(this.lBracket);
            this.Controls.Add(this.lSymbol);
            this.Controls.Add(this.lMath);
            this.Controls.Add(this.lQuotes);
            this.Controls.Add(this.labelControl12);
            this.Controls.Add(this.lPunctuation);
            this.Controls.Add(this.ceInWord);
            this.Controls.Add(this.ceBrackets);
            this.Controls.Add(this.ceSymbols);
            this.Controls.Add(this.ceMath);
            this.Controls.Add(this.ceQuotes);
            this.Controls.Add(this.ceWhitespace);
            this.Controls.Add(this.cePunctuation);
            this.Name = "SelectGroupaOfSeparatorsControl";
            this.Size = new System.Drawing.Size(235, 148);
            ((System.ComponentModel.ISupportInitialize)(this.ceInWord.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceBrackets.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceSymbols.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceMath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceQuotes.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceWhitespace.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cePunctuation.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private LabelControl lInWord;
        private LabelControl lBracket;
        private LabelControl lSymbol;
        private LabelControl lMath;
        private LabelControl lQuotes;
        private LabelControl labelControl12;
        private LabelControl lPunctuation;
        private CheckEdit ceInWord;
        private CheckEdit ceBrackets;
        private CheckEdit ceSymbols;
        private CheckEdit ceMath;
        private CheckEdit ceQuotes;
        private CheckEdit ceWhitespace;
        private CheckEdit cePunctuation;
    }
}
