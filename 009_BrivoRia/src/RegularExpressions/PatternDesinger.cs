/*
 * Extends the pattern dialog with a list box that shows every sample, each with what the current
 * expression matches in it. The list is rebuilt on Load and on every change of the expression. On
 * OK the base check first writes the edited fields into Regexp, and only then is the pattern added
 * or updated through the regexp service. Load makes sure Regexp is not null before anything else
 * runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BrivoRia.BusinessLayer.RegularExpression;
using BrivoRia.BusinessLayer.Services;
using BrivoRia.Core.Entities.Data;
using BrivoRia.Core.Entities.Security;
using BrivoRia.Dictionaries.Entity;
using BrivoRia.Storage.MsSqlStorage;
using DevExpress.XtraEditors;

namespace BrivoRia.RegularExpressions
{
    /// <summary>
    /// Designs a pattern against samples: the records given in MatchDatasExample, the sample text
    /// and the values in SourceListExpression, each shown with what the expression matches in it.
    /// OK stores the pattern, a new one in the current project; with parts shown, its relations
    /// to its part patterns are stored with it.
    /// </summary>
    public class PatternDesinger : RegexpCreateDialog
    {
        /// <summary>
        /// Set at construction. Relations are read on Load only when this is set and the pattern
        /// already has an Id.
        /// </summary>
        private readonly bool showParts;
        private readonly ListBox SamplesListBox;

        public PatternDesinger()
            : this(false)
        {
        }

        public PatternDesinger(bool showParts)
        {
            this.showParts = showParts;
            MatchDatasExample = new List<RawData>();
            SourceListExpression = new List<ValueExpression>();
            // Makes the expression editor writable, so a pattern can be typed and tried on the
            // samples.
            ManualUserExpression = true;
            // The list box sits below the base dialog's fields and grows with the window on all
            // four sides. The buttons are moved below it.
            SamplesListBox = new ListBox
            {
                Location = new System.Drawing.Point(12, 196),
                Size = new System.Drawing.Size(458, 150),
                IntegralHeight = false,
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right
            };
            Controls.Add(SamplesListBox);
            ClientSize = new System.Drawing.Size(482, 391);
            OkButton.Location = new System.Drawing.Point(314, 356);
            CancelButton.Location = new System.Drawing.Point(395, 356);
            Text = "Pattern Designer";
            ExpressionTextEdit.EditValueChanged += (sender, e) => ShowSamples();
            Load += PatternDesinger_Load;
        }

        public List<RawData> MatchDatasExample { get; set; }

        /// <summary>
        /// The setter is private, so callers fill the list itself. The Data of each value joins the
        /// samples.
        /// </summary>
        public List<ValueExpression> SourceListExpression { get; private set; }

        /// <summary>
        /// Passes through to the base dialog's text to match. A changed value therefore also
        /// refreshes the match result label.
        /// </summary>
        public string SampleText
        {
            get { return TextToMatch; }
            set { TextToMatch = value; }
        }

        /// <summary>
        /// The pattern's relations to its parts; null when the parts are not shown.
        /// </summary>
        public List<RegexpRelationItem> Relations { get; private set; }

        protected override bool ValidateUserInput()
        {
            if (!base.ValidateUserInput())
            {
                return false;
            }
            // The base check has already rejected an empty name or an invalid expression and
            // copied the edits into Regexp, which Load made non-null.
            var regexp = Regexp;
            using (var service = ServiceFactory.CreateRegexpService(true))
            {
                // A new pattern gets the current project and user (null when none), is marked to
                // be shown and used for matching, and receives an Id before Add. The Id that Add
                // returns then replaces it.
                if (regexp.Id == Guid.Empty)
                {
                    regexp.ProjectId = Session.Current.CurrentProject?.Id;
                    regexp.CreatedBy = Session.Current.User?.Id;
                    regexp.ShowInUi = true;
                    regexp.UseForMatch = true;
                    regexp.Id = Guid.NewGuid();
                    regexp.Id = service.Add(regexp);
                }
                else
                {
                    // An existing pattern is updated together with Relations, which stays null
                    // unless parts are shown.
                    service.UpdateRegexpWithRelations(regexp, Relations);
                }
            }
            return true;
        }

        private void PatternDesinger_Load(object sender, EventArgs e)
        {
            // With no pattern given, Load starts an empty one in the User Input category. Setting
            // Regexp also fills the editors.
            if (Regexp == null)
            {
                Regexp = new Regexp { Name = string.Empty, CategoryName = "User Input", Expression = string.Empty };
            }
            if (showParts && Regexp.Id != Guid.Empty)
            {
                using (var service = ServiceFactory.CreateRegexpService(true))
                {
                    Relations = service.GetRegexpRelations(Regexp.Id);
                }
            }
            ShowSamples();
        }

        private void ShowSamples()
        {
            // The samples are the Data of each non-null record, followed by the Data of each
            // value, with empty texts and duplicates removed. For example, records "A" and "B"
            // plus a value "A" give two lines.
            var samples = MatchDatasExample.Where(rawData => rawData != null).Select(rawData => rawData.Data)
                .Concat(SourceListExpression.Select(value => value.Data))
                .Where(text => !string.IsNullOrEmpty(text))
                .Distinct();
            // BeginUpdate and EndUpdate stop the list from redrawing for every added line.
            SamplesListBox.BeginUpdate();
            SamplesListBox.Items.Clear();
            foreach (var sample in samples)
            {
                // Each line is the sample followed by DescribeMatch's result, which is the first
                // case-insensitive match or the reason there is none.
                SamplesListBox.Items.Add(string.Format("{0}  —  {1}", sample, DescribeMatch(ExpressionTextEdit.Text, sample)));
            }
            SamplesListBox.EndUpdate();
        }
    }
}
