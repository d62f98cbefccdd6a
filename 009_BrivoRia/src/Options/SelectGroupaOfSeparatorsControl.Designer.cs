using BrivoRia.Dictionaries.Entity;
using System;
using System.Linq;
using System.Windows.Forms;

namespace BrivoRia.Options
{
    public partial class SelectGroupaOfSeparatorsControl : UserControl
    {
        private bool moreSymbols;
        private char[] selectedChar;
        private string separatorsString;

        [System.ComponentModel.Category("Custom events")]
        public event EventHandler OnChanged;
        public string SeparatorsString
        {
            get
            {
                if (separatorsString == null)
                {
                    separatorsString = " ";
                }
                return separatorsString;
            }
            set
            {
                separatorsString = value ?? " ";
                selectedChar = separatorsString.ToCharArray(0, separatorsString.Length);
            }
        }
        public SelectGroupaOfSeparatorsControl()
        {
            InitializeComponent();
        }
        public void Refresh()
        {
            ceWhitespace.CheckState = GetCheckState(CharSeparators.GetWhitespaceString());

            lPunctuation.Text = CharSeparators.GetPunctuationString();
            cePunctuation.CheckState = GetCheckState(CharSeparators.GetPunctuationString());

            lMath.Text = CharSeparators.GetMathString();
            ceMath.CheckState = GetCheckState(CharSeparators.GetMathString());

            lBracket.Text = CharSeparators.GetBracketString();
            ceBrackets.CheckState = GetCheckState(CharSeparators.GetBracketString());

            lQuotes.Text = CharSeparators.GetQuoteString();
            ceQuotes.CheckState = GetCheckState(CharSeparators.GetQuoteString());

            lSymbol.Text = CharSeparators.GetSymbolString().Replace("&", "&&");
            ceSymbols.CheckState = GetCheckState(CharSeparators.GetSymbolString());

            lInWord.Text = CharSeparators.GetInWordString();
            ceInWord.CheckState = GetCheckState(CharSeparators.GetInWordString());
}
        private CheckState GetCheckState(string separators)
        {
            int result = 0;
            for (byte i = 0; i < selectedChar.Length; i++)
            {
                if (separators.Contains(selectedChar[i]))
                {
                    result++;
                }
            }
            if (result == 0)
            {
                return CheckState.Unchecked;
            }

            return result == separators.Length ? CheckState.Checked : CheckState.Indeterminate;
        }

        private void AddSeparatorSymbols(string separators)
        {
            char[] addChar = separators.ToCharArray(0, separators.Length);
            for (int i = 0; i < addChar.Length; i++)
            {
                if (selectedChar.All(c => c != addChar[i]))
                {
                    SeparatorsString += addChar[i].ToString();
                }
            }
            Refresh();
            DoOnChanged();
        }

        private void RemoveSeparatorSymbols(string separators)
        {
            string NewString = "";
            for (int i = 0; i < selectedChar.Length; i++)
            {
                if (!separators.Contains(selectedChar[i]))
                {
                    NewString += selectedChar[i].ToString();
                }
            }
            SeparatorsString = NewString;
            Refresh();
            DoOnChanged();
        }
        private void DoOnChanged()
        {
            if (OnChanged != null)
            {
                OnChanged.Invoke(this, EventArgs.Empty);
            }
        }
        private void ceWhitespace_CheckedChanged(object sender, EventArgs e)
        {
            if (ceWhitespace.CheckState == CheckState.Checked)
            {
                AddSeparatorSymbols(CharSeparators.GetWhitespaceString());
            }
            if (ceWhitespace.CheckState == CheckState.Unchecked)
            {
                RemoveSeparatorSymbols(CharSeparators.GetWhitespaceString());
            }
        }

        private void cePunctuation_CheckedChanged(object sender, EventArgs e)
        {
            if (cePunctuation.CheckState == CheckState.Checked)
            {
                AddSeparatorSymbols(CharSeparators.GetPunctuationString());
            }
            if (cePunctuation.CheckState == CheckState.Unchecked)
            {
                RemoveSeparatorSymbols(CharSeparators.GetPunctuationString());
            }
        }

        private void ceMath_CheckedChanged(object sender, EventArgs e)
        {
            if (ceMath.CheckState == CheckState.Checked)
            {
                AddSeparatorSymbols(CharSeparators.GetMathString());
            }
            if (ceMath.CheckState == CheckState.Unchecked)
            {
                RemoveSeparatorSymbols(CharSeparators.GetMathString());
            }
        }

        private void ceBrackets_CheckedChanged(object sender, EventArgs e)
        {
            if (ceBrackets.CheckState == CheckState.Checked)
            {
                AddSeparatorSymbols(CharSeparators.GetBracketString());
            }
            if (ceBrackets.CheckState == CheckState.Unchecked)
            {
                RemoveSeparatorSymbols(CharSeparators.GetBracketString());
            }
        }

        private void ceQuotes_CheckedChanged(object sender, EventArgs e)
        {
            if (ceQuotes.CheckState == CheckState.Checked)
            {
                AddSeparatorSymbols(CharSeparators.GetQuoteString());
            }
            if (ceQuotes.CheckState == CheckState.Unchecked)
            {
                RemoveSeparatorSymbols(CharSeparators.GetQuoteString());
            }
        }

        private void ceSymbols_CheckedChanged(object sender, EventArgs e)
        {
            if (ceSymbols.CheckState == CheckState.Checked)
            {
                AddSeparatorSymbols(CharSeparators.GetSymbolString());
            }
            if (ceSymbols.CheckState == CheckState.Unchecked)
            {
                RemoveSeparatorSymbols(CharSeparators.GetSymbolString());
            }
        }

        private void ceInWord_CheckedChanged(object sender, System.EventArgs e)
        {
            if (ceInWord.CheckState == CheckState.Checked)
            {
                AddSeparatorSymbols(CharSeparators.GetInWordString());
            }
            if (ceInWord.CheckState == CheckState.Unchecked)
            {
                RemoveSeparatorSymbols(CharSeparators.GetInWordString());
            }
        }
    }
}
