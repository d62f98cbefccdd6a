/*
 * Lets the user cut a text into pieces by clicking the gaps between its characters. Setting
 * TextToSplit lays out one label per character, with a 2-pixel delimiter label between neighbours.
 * Moving the mouse over the panel or any of these labels picks the delimiter nearest horizontally
 * and shows it in light green. A click adds that index to splitIndexes or removes it, and chosen
 * gaps show dark green. SplitedStrings cuts the text after each chosen index, and Load widens the
 * form to fit the row.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using BrivoRia.Dialogs;
using ProductMatch.Common.UI.Help;

namespace BrivoRia.Hierarchy
{
    public partial class WordSplitDialog : BaseDialog, IControlHelp
    {
        private readonly Dictionary<int, Label> labels = new Dictionary<int, Label>();
        /// <summary>
        /// Keyed by the index of the character left of the gap, so a text of length n has keys 0 to
        /// n-2.
        /// </summary>
        private readonly Dictionary<int, Label> delimiters = new Dictionary<int, Label>();
        private const int InvalidIndex = -1;
        /// <summary>
        /// Each entry means a cut after that character; clicks toggle entries, so none repeat.
        /// </summary>
        private readonly List<int> splitIndexes = new List<int>();
        /// <summary>
        /// Index of the delimiter under the mouse, or InvalidIndex when the mouse is away.
        /// </summary>
        private int curIndex = InvalidIndex;

        public WordSplitDialog()
        {
            InitializeComponent();
        }

        private string textToSplit;

        public string TextToSplit
        {
            get { return textToSplit; }
            set
            {
                textToSplit = value;
                labels.Clear();
                delimiters.Clear();
                mainFlowLayout.Controls.Clear();
                if (textToSplit != null)
                {
                    for (var idx = 0; idx < textToSplit.Length; idx++)
                    {
                        var letter = textToSplit[idx];
                        mainFlowLayout.Controls.Add(GetLabel(letter.ToString(), idx));
                        // No delimiter follows the last character: "abc" lays out a, gap 0, b, gap
                        // 1, c.
                        if (idx < textToSplit.Length - 1)
                        {
                            mainFlowLayout.Controls.Add(GetImageBox(idx));
                        }
                    }
                }
            }
        }

        public bool IsTextSplited
        {
            get { return splitIndexes.Count > 0; }
        }

        public List<string> SplitedStrings
        {
            get
            {
                var result = new List<string>();
                if (splitIndexes.Count > 0 && IsTextSplited)
                {
                    var curStart = 0;
                    // Sorted because clicks add indexes in any order. For "abcd" with {2, 0}: "a",
                    // then "bc" from start 1, then the rest "d". With no cuts the result is an
                    // empty list, not the whole text.
                    splitIndexes.Sort();
                    foreach (var curSplitIdx in splitIndexes)
                    {
                        result.Add(textToSplit.Substring(curStart, curSplitIdx - curStart + 1));
                        curStart = curSplitIdx + 1;
                    }
                    result.Add(textToSplit.Substring(curStart));
                }
                return result;
            }
        }

        private void WordSplitDialog_Load(object sender, EventArgs e)
        {
            var maxDelta = 0;
            foreach (Control labelControl in mainFlowLayout.Controls)
            {
                // Rightmost edge of any child control inside the panel.
                var delta = labelControl.Width + labelControl.Location.X;
                if (delta > maxDelta)
                {
                    maxDelta = delta;
                }
            }

            // Adds three times the panel's left offset as margin: with the panel at X 12 and the
            // rightmost edge at 300, Width becomes 336.
            Width = maxDelta + mainFlowLayout.Location.X * 3;
        }

        private void mainFlowLayout_MouseMove(object sender, MouseEventArgs e)
        {
            // element of mainFlowLayout
            var mainLocation = mainFlowLayout.PointToClient(((Control)sender).PointToScreen(e.Location));
            curIndex = GetCurrentSplitIndex(mainLocation);
            RefreshUI();
        }

        private void mouseClick(object sender, MouseEventArgs e)
        {
            // Clicks are ignored when no delimiter is current.
            if (curIndex == InvalidIndex)
            {
                return;
            }
            if (splitIndexes.Contains(curIndex))
            {
                splitIndexes.Remove(curIndex);
            }
            else
            {
                splitIndexes.Add(curIndex);
            }
            RefreshUI();
        }

        private void WordSplitDialog_MouseLeave(object sender, EventArgs e)
        {
            curIndex = InvalidIndex;
            RefreshUI();
        }

        private Label GetImageBox(int charIndex)
        {
            // Tag carries the character index that GetCurrentSplitIndex returns; zero margins keep
            // the labels touching.
            var box = new Label { Width = 2, Margin = new Padding(0), Padding = new Padding(0), Tag = charIndex };
            delimiters.Add(charIndex, box);
            box.MouseMove += mainFlowLayout_MouseMove;
            box.MouseClick += mouseClick;
            return box;
        }

        private Label GetLabel(string letter, int charIndex)
        {
            var box = new Label
                          {
                              Margin = new Padding(0), Padding = new Padding(0), Text = letter, Font = new Font("Tahoma", 12F),
                              AutoSize = true, Tag = charIndex
                          };
            labels.Add(charIndex, box);
            box.MouseMove += mainFlowLayout_MouseMove;
            box.MouseClick += mouseClick;
            return box;
        }

        private void RefreshUI()
        {
            // Resets every gap, paints chosen gaps dark green, then the hovered gap light green
            // unless it is already chosen.
            foreach (var curLabel in delimiters)
            {
                curLabel.Value.BackColor = Color.Transparent;
            }
            foreach (var selIdx in splitIndexes)
            {
                delimiters[selIdx].BackColor = Color.DarkGreen; 
            }
            if (curIndex > InvalidIndex && !splitIndexes.Contains(curIndex))
            {
                delimiters[curIndex].BackColor = Color.LightGreen; 
            }
        }

        private int GetCurrentSplitIndex(Point location)
        {
            var minDelta = Int32.MaxValue;
            Label resultLabel = null;
            foreach (var curLabel in delimiters)
            {
                // Only horizontal distance to each delimiter's left edge counts: with gaps at X 10
                // and 22 and the pointer at 17, the deltas are 7 and 5, so the second wins. On a
                // tie the strict < keeps the gap found first.
                var curDelta = Math.Abs(location.X - curLabel.Value.Location.X);
                if (curDelta < minDelta)
                {
                    minDelta = curDelta;
                    resultLabel = curLabel.Value;
                }
            }
            if (resultLabel == null)
            {
                // Happens when there are no delimiters, i.e. for texts shorter than two
                // characters.
                return InvalidIndex;
            }
            return (int) resultLabel.Tag;
        }

        public string TopicId
        {
            get { return "word_split"; }
        }
    }
}
