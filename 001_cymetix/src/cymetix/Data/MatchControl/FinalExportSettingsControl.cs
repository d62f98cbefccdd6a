/*
 * Shows a project's FinalExportSettings in three editors and writes each user change straight back
 * into that settings object: a checked list with one entry per data source for DataSetsToInclude,
 * and two combo boxes listing the member names of the ExportActions and SelectedActions enums.
 * Setting Project reloads all three editors through fill. While fill runs it sets a flag, and the
 * change handlers skip the values it loads. With no project, or a project without settings, the
 * list stays empty and the handlers do nothing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DataMatch;
using DevExpress.XtraEditors;

namespace cymetix.Data.MatchControl
{
    /// <summary>
    /// Edits the project's final export settings: which data sources are exported, what happens to
    /// duplicates, and what happens to rows selected in the match results.
    /// </summary>
    public class FinalExportSettingsControl : XtraUserControl
    {
        /// <summary>
        /// The project being edited. The settings are read through it on every access, so a
        /// replaced FinalExportSettings object is picked up by the next event.
        /// </summary>
        private Project project;
        /// <summary>
        /// True only while fill runs. The three handlers check it so that the values fill loads are
        /// not written back as if the user had edited them.
        /// </summary>
        private bool filling;
        private readonly CheckedListBox dataSetsCheckedListBox = new CheckedListBox();
        private readonly ComboBoxEdit exportActionComboBoxEdit = new ComboBoxEdit();
        private readonly ComboBoxEdit selectedActionComboBoxEdit = new ComboBoxEdit();

        public FinalExportSettingsControl()
        {
            LabelControl dataSetsLabel = new LabelControl();
            dataSetsLabel.Text = "Data sources to export:";
            dataSetsLabel.Location = new Point(8, 8);
            dataSetsCheckedListBox.Location = new Point(8, 26);
            dataSetsCheckedListBox.Size = new Size(220, 90);
            dataSetsCheckedListBox.CheckOnClick = true;
            dataSetsCheckedListBox.ItemCheck += dataSetsCheckedListBox_ItemCheck;

            LabelControl exportActionLabel = new LabelControl();
            exportActionLabel.Text = "Records to export:";
            exportActionLabel.Location = new Point(240, 8);
            exportActionComboBoxEdit.Location = new Point(240, 26);
            exportActionComboBoxEdit.Width = 260;
            // The combo items are the enum's member names, which is what lets the handler turn the
            // chosen text back into a value with Enum.Parse.
            foreach (string name in Enum.GetNames(typeof(FinalExportSettings.ExportActions)))
            {
                exportActionComboBoxEdit.Properties.Items.Add(name);
            }
            exportActionComboBoxEdit.SelectedIndexChanged += exportActionComboBoxEdit_SelectedIndexChanged;

            LabelControl selectedActionLabel = new LabelControl();
            selectedActionLabel.Text = "Selected records:";
            selectedActionLabel.Location = new Point(240, 56);
            selectedActionComboBoxEdit.Location = new Point(240, 74);
            selectedActionComboBoxEdit.Width = 260;
            foreach (string name in Enum.GetNames(typeof(FinalExportSettings.SelectedActions)))
            {
                selectedActionComboBoxEdit.Properties.Items.Add(name);
            }
            selectedActionComboBoxEdit.SelectedIndexChanged += selectedActionComboBoxEdit_SelectedIndexChanged;

            Controls.AddRange(new Control[] { dataSetsLabel, dataSetsCheckedListBox, exportActionLabel, exportActionComboBoxEdit, selectedActionLabel, selectedActionComboBoxEdit });
            Height = 124;
        }

        public Project Project
        {
            get { return project; }
            set
            {
                // Assigning a project refreshes the editors at once; assigning null empties the
                // data source list.
                project = value;
                fill();
            }
        }

        private FinalExportSettings settings
        {
            get { return project == null ? null : project.FinalExportSettings; }
        }

        /// <summary>
        /// A project with more data sources than flags gets the missing ones included.
        /// </summary>
        private void fill()
        {
            filling = true;
            dataSetsCheckedListBox.Items.Clear();
            if (settings != null)
            {
                // Example: flags {true, false} and four data sources give {true, false, true,
                // true}. A flag array longer than the source count is kept as it is, and only its
                // first DataSourceCount flags are shown.
                if (settings.DataSetsToInclude.Length < project.DataSourceCount)
                {
                    bool[] include = new bool[project.DataSourceCount];
                    for (int i = 0; i < include.Length; i++)
                    {
                        include[i] = i >= settings.DataSetsToInclude.Length || settings.DataSetsToInclude[i];
                    }
                    // The new array replaces the old one in the settings, so showing a project can
                    // change its settings.
                    settings.DataSetsToInclude = include;
                }
                // Item i stands for data source i. The ItemCheck handler relies on this when it
                // writes e.Index back into the flag array.
                for (int i = 0; i < project.DataSourceCount; i++)
                {
                    dataSetsCheckedListBox.Items.Add(project[i].Name, settings.DataSetsToInclude[i]);
                }
                exportActionComboBoxEdit.Text = settings.ExportAction.ToString();
                selectedActionComboBoxEdit.Text = settings.SelectedAction.ToString();
            }
            filling = false;
        }

        /// <summary>
        /// ItemCheck is raised before the check state changes, so the handler stores e.NewValue
        /// rather than the box's current state. The length test leaves indexes beyond the flag
        /// array untouched.
        /// </summary>
        private void dataSetsCheckedListBox_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (!filling && settings != null && e.Index < settings.DataSetsToInclude.Length)
            {
                settings.DataSetsToInclude[e.Index] = e.NewValue == CheckState.Checked;
            }
        }

        private void exportActionComboBoxEdit_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A negative SelectedIndex means no list item is chosen, and that case is skipped.
            // Otherwise the text is one of the enum names added in the constructor.
            if (!filling && settings != null && exportActionComboBoxEdit.SelectedIndex >= 0)
            {
                settings.ExportAction = (FinalExportSettings.ExportActions)Enum.Parse(typeof(FinalExportSettings.ExportActions), exportActionComboBoxEdit.Text);
            }
        }

        private void selectedActionComboBoxEdit_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!filling && settings != null && selectedActionComboBoxEdit.SelectedIndex >= 0)
            {
                settings.SelectedAction = (FinalExportSettings.SelectedActions)Enum.Parse(typeof(FinalExportSettings.SelectedActions), selectedActionComboBoxEdit.Text);
            }
        }
    }
}
