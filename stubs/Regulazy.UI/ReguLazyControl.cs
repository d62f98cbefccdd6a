// Stand-in for Regulazy.UI.ReguLazyControl, the visual regular-expression builder: an editor for
// the expression and its options, with a sample text that shows at once whether and what the
// expression matches.
using System;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Regulazy.UI
{
    public class ReguLazyControl : UserControl
    {
        private readonly TextBox regexTextBox = new TextBox();
        private readonly CheckBox ignoreCaseCheckBox = new CheckBox();
        private readonly TextBox sampleTextBox = new TextBox();
        private readonly Label resultLabel = new Label();

        public ReguLazyControl()
        {
            Label regexLabel = new Label { Text = "Expression:", Location = new Point(4, 8), AutoSize = true };
            regexTextBox.Location = new Point(90, 4);
            regexTextBox.Width = 400;
            regexTextBox.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
            ignoreCaseCheckBox.Text = "Ignore case";
            ignoreCaseCheckBox.Location = new Point(90, 30);
            Label sampleLabel = new Label { Text = "Sample text:", Location = new Point(4, 60), AutoSize = true };
            sampleTextBox.Location = new Point(90, 56);
            sampleTextBox.Width = 400;
            sampleTextBox.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
            resultLabel.Location = new Point(90, 84);
            resultLabel.AutoSize = true;
            Controls.AddRange(new Control[] { regexLabel, regexTextBox, ignoreCaseCheckBox, sampleLabel, sampleTextBox, resultLabel });
            regexTextBox.TextChanged += delegate { showResult(); };
            sampleTextBox.TextChanged += delegate { showResult(); };
            ignoreCaseCheckBox.CheckedChanged += delegate { showResult(); };
            Size = new Size(500, 110);
        }

        public string RegEx
        {
            get { return regexTextBox.Text; }
            set { regexTextBox.Text = value; }
        }

        public RegexOptions RegexOptions
        {
            get { return ignoreCaseCheckBox.Checked ? RegexOptions.IgnoreCase : RegexOptions.None; }
            set { ignoreCaseCheckBox.Checked = (value & RegexOptions.IgnoreCase) != 0; }
        }

        private void showResult()
        {
            try
            {
                Match match = Regex.Match(sampleTextBox.Text, RegEx, RegexOptions);
                resultLabel.Text = match.Success ? "Matches: \"" + match.Value + "\"" : "No match";
            }
            catch (ArgumentException ex)
            {
                resultLabel.Text = "Invalid expression: " + ex.Message;
            }
        }
    }
}
