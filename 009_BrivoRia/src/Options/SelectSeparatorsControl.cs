/*
 * Shows one toggle button per separator character, with one row per character group, and converts
 * between the pressed buttons and a string of separator characters. CreateButtons first builds a
 * 128-entry Symbol table indexed by character code. Each button takes its caption from the entry
 * at its code and keeps the code in Tag. Setting SeparatorsString stores the text and presses the
 * matching buttons through MarkButtons, which raises doMark so these programmatic changes do not
 * fire OnChanged; a user click does. Reading SeparatorsString rebuilds the string from the pressed
 * buttons.
 */
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace BrivoRia.Options
{
    public partial class SelectSeparatorsControl : UserControl
    {
        /// <summary>
        /// Pairs a character with a one-byte code and an optional display name; setting either the
        /// character or the code recomputes the other.
        /// </summary>
        private class Symbol
        {
            private char charSymbol;
            private byte code;
            private string symbolName;

            public char CharSymbol
            {
                get
                {
                    return charSymbol;
                }
                set
                {
                    charSymbol = value;
                    // Keeps only the first byte of the character in Encoding.Default; for ASCII
                    // characters this equals the character code.
                    code = System.Text.Encoding.Default.GetBytes(new char[] { charSymbol })[0];
                }
            }

            public byte Code
            {
                get
                {
                    return code;
                }
                set
                {
                    code = value;
                    // Convert.ToChar maps the byte value directly, e.g. 65 becomes 'A'.
                    charSymbol = Convert.ToChar(code);
                }
            }

            public string SymbolName
            {
                get
                {
                    // An empty name falls back to the character itself, so code 33 with name ""
                    // shows "!".
                    if (string.IsNullOrEmpty(symbolName))
                    {
                        return new string(CharSymbol, 1);
                    }
                    return symbolName;
                }

                set
                {
                    symbolName = value;
                }
            }
            public Symbol(byte code, string name)
            {
                Code = code;
                SymbolName = name;
            }
            public Symbol(char ch, string name)
            {
                CharSymbol = ch;
                SymbolName = name;
            }
        }

        [System.ComponentModel.Category("Custom events")]
        public event EventHandler OnChanged;
        public string SeparatorsString
        {
            get
            {
                // With no button pressed the result is a single space, never an empty string.
                if (buttons.Count(b => b.Checked) == 0)
                {
                    separatorsString = " ";
                }
                else
                {
                    separatorsString = "";
                    // Characters come out in button creation order (group rows, then columns), not
                    // in the order they were set. Characters that have no button are dropped on
                    // the next read.
                    foreach (CheckButton button in buttons.Where(b => b.Checked).ToList())
                    {
                        // Tag holds the boxed byte code, which is turned back into its character
                        // here.
                        separatorsString += Convert.ToChar(button.Tag).ToString();
                    }
                }
                return separatorsString;
            }
            set
            {
                separatorsString = value;
                MarkButtons();
            }
        }

        /// <summary>
        /// True only while MarkButtons runs, so button_CheckedChanged can ignore the changes it
        /// makes.
        /// </summary>
        private bool doMark = false;
        /// <summary>
        /// The list index equals the character code, so separeotrChars[44] is the entry for ','.
        /// </summary>
        List<Symbol> separeotrChars = new List<Symbol>();
        List<CheckButton> buttons = new List<CheckButton>();
        /// <summary>
        /// The starting value makes the constructor's MarkButtons press whichever button carries
        /// the space character.
        /// </summary>
        string separatorsString = " ";

        public SelectSeparatorsControl()
        {
            InitializeComponent();
            // CreateButtons must run first, because MarkButtons walks the buttons list and finds
            // nothing to mark if the list is empty.
            CreateButtons();
            MarkButtons();
        }

        private void CreateButton(int row, int column, byte ch)
        {
            int leftMargine = 3;
            int topMargine = 3;
            int horizontalDistance = 3;
            int verticalDistance = 3;
            int buttonWidth = 30;
            int buttonHeight = 22;

            CheckButton button = new CheckButton();
            button.Size = new System.Drawing.Size(buttonWidth, buttonHeight);
            // Row and column in a 33 by 25 pixel grid; row 2, column 3 lands at (3 + 33*3, 3 +
            // 25*2) = (102, 53).
            button.Location = new System.Drawing.Point(leftMargine + (buttonWidth + horizontalDistance) * column, topMargine + (buttonHeight + verticalDistance) * row);
            // Both values use the count before the add, so buttons are numbered 0, 1, 2 in
            // creation order.
            button.Name = "button" + buttons.Count;
            button.TabIndex = buttons.Count;
            button.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            // The code indexes the 128-entry table, so every group character must have a code
            // below 128.
            button.Text = separeotrChars[ch].SymbolName;
            button.CheckedChanged += button_CheckedChanged;
            button.Tag = ch;
            // A single & in the caption is taken as a mnemonic prefix, so it is doubled to show a
            // literal ampersand.
            if (separeotrChars[ch].SymbolName == "&")
            {
                button.Text += "&";
            }
            buttons.Add(button);
            Controls.Add(button);
        }

        private void CreateButtons()
        {
            separeotrChars = FillSymbolList();
            int curentRow = 0;
            int column = 0;
            // Each group fills one row, and a character's position in its group array becomes its
            // column.
            char[] charArray = BrivoRia.Dictionaries.Entity.CharSeparators.GetWhitespaceArray();
            for (column = 0; column < charArray.Length; column++)
            {
                CreateButton(curentRow, column, Convert.ToByte(charArray[column]));
            }
            curentRow++;

            charArray = BrivoRia.Dictionaries.Entity.CharSeparators.GetPunctuationArray();
            for (column = 0; column < charArray.Length; column++)
            {
                CreateButton(curentRow, column, Convert.ToByte(charArray[column]));
            }
            curentRow++;

            charArray = BrivoRia.Dictionaries.Entity.CharSeparators.GetMathArray();
            for (column = 0; column < charArray.Length; column++)
            {
                CreateButton(curentRow, column, Convert.ToByte(charArray[column]));
            }
            curentRow++;

            charArray = BrivoRia.Dictionaries.Entity.CharSeparators.GetBracketArray();
            for (column = 0; column < charArray.Length; column++)
            {
                CreateButton(curentRow, column, Convert.ToByte(charArray[column]));
            }
            curentRow++;

            charArray = BrivoRia.Dictionaries.Entity.CharSeparators.GetQuoteArray();
            for (column = 0; column < charArray.Length; column++)
            {
                CreateButton(curentRow, column, Convert.ToByte(charArray[column]));
            }
            curentRow++;

            charArray = BrivoRia.Dictionaries.Entity.CharSeparators.GetSymbolArray();
            for (column = 0; column < charArray.Length; column++)
            {
                CreateButton(curentRow, column, Convert.ToByte(charArray[column]));
            }
            curentRow++;

            charArray = BrivoRia.Dictionaries.Entity.CharSeparators.GetInWordArray();
            for (column = 0; column < charArray.Length; column++)
            {
                CreateButton(curentRow, column, Convert.ToByte(charArray[column]));
            }
            curentRow++;
        }

        private void MarkButtons()
        {
            doMark = true;
            // Each button is pressed exactly when its character appears anywhere in the string;
            // repeated characters make no difference.
            char[] charArray = separatorsString.ToCharArray(0, separatorsString.Length);
            for (int i = 0; i < buttons.Count; i++)
            {
                buttons[i].Checked = charArray.Contains(Convert.ToChar(buttons[i].Tag));
            }
            doMark = false;
        }

        private List<Symbol> FillSymbolList()
        {
            List<Symbol> symbols = new List<Symbol>();
            // Codes 0 to 31 get control-code names as captions, so tab (9) shows "HT" rather than
            // an invisible character.
            symbols.Add(new Symbol(0, "NUL"));
            symbols.Add(new Symbol(1, "SOH"));
            symbols.Add(new Symbol(2, "STX"));
            symbols.Add(new Symbol(3, "ETX"));
            symbols.Add(new Symbol(4, "EOT"));
            symbols.Add(new Symbol(5, "ENQ"));
            symbols.Add(new Symbol(6, "ACK"));
            symbols.Add(new Symbol(7, "BEL"));
            symbols.Add(new Symbol(8, "BS"));
            symbols.Add(new Symbol(9, "HT"));
            symbols.Add(new Symbol(10, "LF"));
            symbols.Add(new Symbol(11, "VT"));
            symbols.Add(new Symbol(12, "FF"));
            symbols.Add(new Symbol(13, "CR"));
            symbols.Add(new Symbol(14, "SO"));
            symbols.Add(new Symbol(15, "SI"));
            symbols.Add(new Symbol(16, "DLE"));
            symbols.Add(new Symbol(17, "DC1"));
            symbols.Add(new Symbol(18, "DC2"));
            symbols.Add(new Symbol(19, "DC3"));
            symbols.Add(new Symbol(20, "DC4"));
            symbols.Add(new Symbol(21, "NAK"));
            symbols.Add(new Symbol(22, "SYN"));
            symbols.Add(new Symbol(23, "EBT"));
            symbols.Add(new Symbol(24, "CAN"));
            symbols.Add(new Symbol(25, "EM"));
            symbols.Add(new Symbol(26, "SUB"));
            symbols.Add(new Symbol(27, "ESC"));
            symbols.Add(new Symbol(28, "FS"));
            symbols.Add(new Symbol(29, "GS"));
            symbols.Add(new Symbol(30, "RS"));
            symbols.Add(new Symbol(31, "US"));
            // Printable codes 32 to 126 get an empty name, so their caption is the character
            // itself.
            for (byte i = 32; i < 127; i++)
            {
                symbols.Add(new Symbol(i, ""));
            }
            symbols.Add(new Symbol(127, "DEL"));
            return symbols;
        }

        private void DoOnChanged()
        {
            if (OnChanged != null)
            {
                OnChanged.Invoke(this, EventArgs.Empty);
            }
        }

        private void button_CheckedChanged(object sender, EventArgs e)
        {
            // Only user clicks reach DoOnChanged, because MarkButtons sets doMark around its own
            // changes.
            if (!doMark)
            {
                DoOnChanged();
            }
        }
    }
}
