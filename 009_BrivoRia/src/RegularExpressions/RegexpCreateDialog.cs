/*
 * Lays out six labeled text fields in rows, with a result label below them and the OK and Cancel
 * buttons from BaseDialog. Setting Regexp copies its values into the fields. Every change to the
 * expression or to the text to match recomputes the result label through DescribeMatch, which
 * subclasses also call. On OK the name and expression are checked, a Regexp is created if none was
 * set, and the fields are copied back into it.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using BrivoRia.Dialogs;
using BrivoRia.Storage.MsSqlStorage;
using DevExpress.XtraEditors;

namespace BrivoRia.RegularExpressions
{
    /// <summary>
    /// Edits the properties of a pattern (name, category, description, example) and, when
    /// ManualUserExpression is set, its expression; the text to match shows whether and what the
    /// expression matches. The edits are written to Regexp when the dialog closes with OK.
    /// </summary>
    public class RegexpCreateDialog : BaseDialog
    {
        /// <summary>
        /// Null until it is set, or until a successful OK creates one.
        /// </summary>
        private Regexp regexp;
        protected TextEdit NameTextEdit;
        protected TextEdit CategoryTextEdit;
        protected TextEdit DescriptionTextEdit;
        protected TextEdit ExpressionTextEdit;
        protected TextEdit MatchExampleTextEdit;
        protected TextEdit TextToMatchTextEdit;
        protected LabelControl MatchResultLabel;

        public RegexpCreateDialog()
        {
            InitializeComponent();
        }

        public Regexp Regexp
        {
            get { return regexp; }
            // A null value clears these five fields. The text to match is left unchanged.
            set
            {
                regexp = value;
                NameTextEdit.Text = value == null ? string.Empty : value.Name;
                CategoryTextEdit.Text = value == null ? string.Empty : value.CategoryName;
                DescriptionTextEdit.Text = value == null ? string.Empty : value.Description;
                ExpressionTextEdit.Text = value == null ? string.Empty : value.Expression;
                MatchExampleTextEdit.Text = value == null ? string.Empty : value.MatchExample;
            }
        }

        /// <summary>
        /// Whether the expression itself can be typed; otherwise only its properties are edited.
        /// </summary>
        public bool ManualUserExpression
        {
            // The inverse of the editor's ReadOnly flag.
            get { return !ExpressionTextEdit.Properties.ReadOnly; }
            set { ExpressionTextEdit.Properties.ReadOnly = !value; }
        }

        public string TextToMatch
        {
            get { return TextToMatchTextEdit.Text; }
            set { TextToMatchTextEdit.Text = value; }
        }

        protected override bool ValidateUserInput()
        {
            // The checks stop at the first error and show it on the editor concerned. Nothing is
            // written to regexp until both checks pass.
            if (string.IsNullOrWhiteSpace(NameTextEdit.Text))
            {
                NameTextEdit.ErrorText = "Pattern name should be specified";
                return false;
            }
            if (!IsValidExpression(ExpressionTextEdit.Text))
            {
                ExpressionTextEdit.ErrorText = "The expression is not a valid regular expression";
                return false;
            }
            if (regexp == null)
            {
                regexp = new Regexp();
            }
            regexp.Name = NameTextEdit.Text.Trim();
            regexp.CategoryName = CategoryTextEdit.Text.Trim();
            regexp.Description = DescriptionTextEdit.Text.Trim();
            // The expression and the example are stored untrimmed, since leading or trailing
            // spaces are significant in a regular expression.
            regexp.Expression = ExpressionTextEdit.Text;
            regexp.MatchExample = MatchExampleTextEdit.Text;
            return true;
        }

        protected static bool IsValidExpression(string expression)
        {
            // An empty expression counts as invalid here even though Regex accepts one. Otherwise
            // validity is tested by constructing a Regex, which throws ArgumentException on bad
            // syntax such as "a(".
            if (string.IsNullOrEmpty(expression))
            {
                return false;
            }
            try
            {
                new Regex(expression);
                return true;
            }
            catch (ArgumentException)
            {
                return false;
            }
        }

        /// <summary>
        /// The first match of the expression in the text, or why there is none.
        /// </summary>
        protected static string DescribeMatch(string expression, string text)
        {
            if (!IsValidExpression(expression))
            {
                return "The expression is not valid.";
            }
            // Matching ignores case and treats a null text as empty. Index is zero-based, so \d+
            // on "ab12" gives Matches "12" at 2.
            var match = Regex.Match(text ?? string.Empty, expression, RegexOptions.IgnoreCase);
            return match.Success ? string.Format("Matches \"{0}\" at {1}.", match.Value, match.Index) : "No match.";
        }

        private void UpdateMatchResult(object sender, EventArgs e)
        {
            MatchResultLabel.Text = DescribeMatch(ExpressionTextEdit.Text, TextToMatchTextEdit.Text);
        }

        /// <summary>
        /// Row r puts its editor at y = 12 + 26r and its label 3 pixels lower. For row 3, the
        /// expression, that is y = 90 and y = 93. TabIndex follows the row, so Tab moves down the
        /// fields.
        /// </summary>
        private TextEdit AddField(string caption, int row)
        {
            var editor = new TextEdit
            {
                Location = new System.Drawing.Point(110, 12 + row * 26),
                Size = new System.Drawing.Size(360, 20),
                Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right,
                TabIndex = row
            };
            Controls.Add(new LabelControl { Text = caption, Location = new System.Drawing.Point(12, 15 + row * 26) });
            Controls.Add(editor);
            return editor;
        }

        /// <summary>
        /// Both the expression and the text to match refresh the result label whenever their value
        /// changes.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            NameTextEdit = AddField("Name:", 0);
            CategoryTextEdit = AddField("Category:", 1);
            DescriptionTextEdit = AddField("Description:", 2);
            ExpressionTextEdit = AddField("Expression:", 3);
            MatchExampleTextEdit = AddField("Match example:", 4);
            TextToMatchTextEdit = AddField("Text to match:", 5);
            MatchResultLabel = new LabelControl { Location = new System.Drawing.Point(110, 170), AutoSize = true };
            Controls.Add(MatchResultLabel);
            ExpressionTextEdit.EditValueChanged += UpdateMatchResult;
            TextToMatchTextEdit.EditValueChanged += UpdateMatchResult;
            OkButton.Location = new System.Drawing.Point(314, 200);
            CancelButton.Location = new System.Drawing.Point(395, 200);
            ClientSize = new System.Drawing.Size(482, 235);
            StartPosition = FormStartPosition.CenterParent;
            Name = "RegexpCreateDialog";
            Text = "Pattern";
            ResumeLayout(false);
        }
    }
}
