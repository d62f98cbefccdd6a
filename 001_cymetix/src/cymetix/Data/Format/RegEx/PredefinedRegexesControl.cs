/*
 * Fills a list box from the records of the project's StringDataTypeDeterminator and, when the
 * selection changes, hands the chosen record's RegexStepList to OnFocusedRegexChanged. List
 * position i stands for record i, which lets the handler map the selected index straight back to
 * its record.
 */
using System;
using System.Windows.Forms;
using DataMatch;
using cymetix.Data.QualityII;
using DevExpress.XtraEditors;

namespace cymetix.Data.Format.RegEx
{
    /// <summary>
    /// Lists the project's known value types with their regular expressions; choosing one reports
    /// its regex steps through OnFocusedRegexChanged.
    /// </summary>
    public class PredefinedRegexesControl : XtraUserControl
    {
        public delegate void OnFocusedRegexChangedDelegate(RegexStepList focusedRegexStepList);

        public OnFocusedRegexChangedDelegate OnFocusedRegexChanged;

        private Project project;
        private readonly ListBox regexesListBox = new ListBox();

        public PredefinedRegexesControl()
        {
            regexesListBox.Dock = DockStyle.Fill;
            regexesListBox.SelectedIndexChanged += regexesListBox_SelectedIndexChanged;
            Controls.Add(regexesListBox);
        }

        public Project Project
        {
            get { return project; }
            set
            {
                project = value;
                // Clearing drops the old selection; a selection event raised during the clear
                // carries index -1, which the handler ignores.
                regexesListBox.Items.Clear();
                if (project != null)
                {
                    for (int i = 0; i < project.StringDataTypeDeterminator.RecordCount; i++)
                    {
                        regexesListBox.Items.Add(project.StringDataTypeDeterminator[i].Description);
                    }
                }
            }
        }

        private void regexesListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Nothing is raised when there is no project, no selection or no subscriber.
            if (project != null && regexesListBox.SelectedIndex >= 0 && OnFocusedRegexChanged != null)
            {
                OnFocusedRegexChanged(project.StringDataTypeDeterminator[regexesListBox.SelectedIndex].RegexStepList);
            }
        }
    }
}
