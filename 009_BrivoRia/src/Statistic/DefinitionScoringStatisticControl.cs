/*
 * Shows per-category scoring statistics for the current project in a read-only grid sorted by
 * name. ReloadData fetches the list from the definition service and binds it on the UI thread, or
 * unbinds the grid when no project is open. It runs again whenever the engine reports that the
 * category-calculation task has executed.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using BrivoRia.BusinessLayer.Entities;
using BrivoRia.BusinessLayer.Services;
using BrivoRia.Core.Entities.Security;
using BrivoRia.Engine;
using BrivoRia.Engine.Tasks;
using ProductMatch.Common.UI.Contracts;
using ProductMatch.Common.UI.Help;

namespace BrivoRia.Statistic
{
    public partial class DefinitionScoringStatisticControl : UserControl, IEngineNotified, IControlHelp
    {
        public DefinitionScoringStatisticControl()
        {
            InitializeComponent();
        }

        public void ReloadData()
        {
            using (var service = ServiceFactory.CreateDefinitionService(true))
            {
                if (Session.Current.CurrentProject != null)
                {
                    var matchingStatistic = service.GetDefinitionStatistic();
                    // The query runs on the calling thread; only binding the grid is marshalled,
                    // because controls must be changed on the UI thread.
                    if (InvokeRequired)
                    {
                        Invoke(new MethodInvoker(() => ShowStatistic(matchingStatistic)));
                    }
                    else
                    {
                        ShowStatistic(matchingStatistic);
                    }
                }
                else
                {
                    if (InvokeRequired)
                    {
                        // A null data source removes the rows left over from the previous project.
                        Invoke(new MethodInvoker(() => DefinitionGridControl.DataSource = null));
                    }
                    else
                    {
                        DefinitionGridControl.DataSource = null;
                    }
                }
            }
        }

        private void ShowStatistic(List<DefinitionScoringInfo> data)
        {
            // Columns bind by field name (Name, Score, GalbeRelScore, RowsMatchedPercent,
            // MatchedItems), so the list items need properties with those names.
            DefinitionGridControl.DataSource = data;
        }

        public void EngineNotification(EngineNotification notification)
        {
            var actualState = notification.TaskState;
            if (actualState == TaskState.Executed)
            {
                switch (notification.TaskName)
                {
                    case "Calculate categories":
                        ReloadData();
                        break;
                }
            }
        }

        public string TopicId
        {
            get { return string.Empty; }
        }
    }
}
