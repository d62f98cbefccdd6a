/*
 * Shows statistics about the session's current project as a two-column parameter/value list, and
 * gives a fixed help topic. ReloadData fetches the figures from a statistic service, then hands
 * the list update to the UI thread through Invoke. When no project is open, it only clears the
 * list.
 */
using System.Windows.Forms;
using BrivoRia.BusinessLayer.Services;
using BrivoRia.Core.Entities.Security;
using ProductMatch.Common.UI.Help;
using BrivoRia.BusinessLayer.Entities;

namespace BrivoRia.Statistic
{
    public partial class ProjectStatisticControl : UserControl, IControlHelp
    {
        public ProjectStatisticControl()
        {
            InitializeComponent();
        }


        public void ReloadData()
        {
            // The service is created and disposed on every call, even when no project is open and
            // it goes unused.
            using (IStatisticService service = ServiceFactory.CreateStatisticService())
            {
                if (Session.Current.CurrentProject != null)
                {
                    var projectStatistic = service.GetProjectStatistic();

                    // Invoke runs the delegate on the thread that owns the control's handle and
                    // waits for it to finish, so ReloadData can be called from a worker thread.
                    Invoke(new MethodInvoker(delegate { ShowStatistic(projectStatistic); }));
                }
                else
                {
                    Invoke(new MethodInvoker(delegate { StatisticListView.Items.Clear(); }));
                }

            }
        }

        private void ShowStatistic(ProjectStatisticInfo projectStatistic)
        {
            // Clearing first makes each reload replace the rows instead of appending to them.
            StatisticListView.Items.Clear();
            // The project name is read from Session again, so this relies on CurrentProject still
            // being set when the delegate runs.
            StatisticListView.Items.Add(AddRow("Project name", Session.Current.CurrentProject.Name));
            StatisticListView.Items.Add(AddRow("Data set count", projectStatistic.DataSetCount.ToString()));
            StatisticListView.Items.Add(AddRow("Total items", projectStatistic.TotalRawDataCount.ToString()));
            StatisticListView.Items.Add(AddRow("Selected items", projectStatistic.SelectedRawDataCount.ToString()));
            StatisticListView.Items.Add(AddRow("Total Categories", projectStatistic.DefinitionCount.ToString()));
            StatisticListView.Items.Add(AddRow("Total Attributes", projectStatistic.AttributeCount.ToString()));
            StatisticListView.Items.Add(AddRow("Total Patterns", projectStatistic.TotalPatternCount.ToString()));
            // The two leading spaces show these rows as parts of Total Patterns, since ShowGroups
            // is false in the designer.
            StatisticListView.Items.Add(AddRow("  - System Patterns", projectStatistic.SystemPatternCount.ToString()));
            StatisticListView.Items.Add(AddRow("  - Project's Patterns", projectStatistic.ProjectPatternCount.ToString()));
            StatisticListView.Items.Add(AddRow("Total vocabulary words", projectStatistic.VocabularyWordCount.ToString()));
            StatisticListView.Items.Add(AddRow("Total word variations", projectStatistic.WordVariationCount.ToString()));
            StatisticListView.Items.Add(AddRow("Total words to exclude", projectStatistic.ExcludeWordCount.ToString()));
          
            StatisticListView.Items.Add(AddRow("Rules count", projectStatistic.RulesCount.ToString()));
            StatisticListView.Items.Add(AddRow("Output columns count", projectStatistic.OutputColumnCount.ToString()));
        }

        private ListViewItem AddRow(string propertyName, string value)
        {
            // The collection initializer adds value as the second subitem, which fills the Value
            // column.
            return new ListViewItem(propertyName) { SubItems = { value } };
        }

        public string TopicId
        {
            get { return "statistics-dashboard.html"; }
        }
    }
}
