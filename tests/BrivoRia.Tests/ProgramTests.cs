/*
 * Tests for program start-up, grid filters and the processing engine. Start-up runs Program.Main
 * in a separate application domain, driven by a MarshalByRefObject whose public fields carry the
 * results back across the domain boundary. Grid filter tests turn a grid filter string into list
 * attributes with DevExpressGridHelper.ApplyFilters and apply them to in-memory rows under a
 * chosen culture. Engine tests pass the trial licence check, queue tasks on a new BrivoRiaEngine
 * and collect each reported state change until the engine is back in the Awaiting state.
 */
extern alias exe;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using BrivoRia.Compressor;
using BrivoRia.Core.Entities.Data;
using BrivoRia.Core.Licensing;
using BrivoRia.Core.SplashScreen;
using BrivoRia.Engine;
using exe::BrivoRia;
using exe::BrivoRia.Dashboard;
using exe::BrivoRia.Data.Connectors;
using exe::BrivoRia.Data.DataStorage;
using exe::BrivoRia.ProcessingEngine;
using Xunit;

namespace BrivoRia.Tests
{
    public class StartTests
    {
        /// <summary>
        /// Program.Main leaves the process-wide state of a finished program (session handlers of its
        /// disposed views, the connection dialog's pending timer), so it runs in a domain of its own.
        /// </summary>
        [Fact]
        public void MainShowsTheTrialMainWindowWithRibbonAndDashboardAndEndsOnCancel()
        {
            // Uses the current setup information so the new domain loads the test and program
            // assemblies from the same base.
            var domain = AppDomain.CreateDomain("BrivoRia.exe", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                // Creates User inside the new domain; because it derives from MarshalByRefObject,
                // the call returns a proxy and its methods run in that domain.
                var user = (User)domain.CreateInstanceAndUnwrap(typeof(User).Assembly.FullName, typeof(User).FullName);
                // Blocks until the program thread ends or the two-minute join gives up.
                user.StartAndCancelTheConnectionDialog();

                Assert.True(user.Ended, "the program did not end after the connection dialog was cancelled");
                Assert.Null(user.Failure);
                // The remaining days are read inside the new domain, so the splash text and
                // caption are compared with the same count.
                Assert.StartsWith("Trial Edition, " + user.Remains + " Days left", user.Splash);
                Assert.EndsWith(" - Trial version (" + user.Remains + " days left)", user.Caption);
                Assert.True(user.RibbonPages > 0);
                Assert.Contains("ProjectWidget", user.Widgets);
                Assert.Contains("VocabularyWidget", user.Widgets);
                Assert.Contains("DictionaryWidget", user.Widgets);
                Assert.True(user.MainFormDisposed);
            }
            finally
            {
                // Unloading throws away the static state that Program.Main left in that domain.
                AppDomain.Unload(domain);
            }
        }

        /// <summary>
        /// Runs Program.Main on its own STA thread, with a timer on that thread acting as the user:
        /// it clicks through the trial splash, notes what the main window shows once the connection
        /// dialog is up (no database here), and cancels the dialog.
        /// </summary>
        public class User : MarshalByRefObject
        {
            /// <summary>
            /// Public fields are read through the proxy; strings, numbers, bools and string arrays
            /// cross the domain boundary by value.
            /// </summary>
            public string Splash, Caption, Failure;
            public int RibbonPages, Remains;
            public string[] Widgets;
            public bool Ended, MainFormDisposed;

            public void StartAndCancelTheConnectionDialog()
            {
                var thread = new Thread(() =>
                {
                    // Created on the program thread before Main, so its ticks arrive through the
                    // message loop that Main runs.
                    var timer = new System.Windows.Forms.Timer { Interval = 200 };
                    timer.Tick += (s, e) =>
                    {
                        // Copied first because clicking buttons opens and closes forms, which
                        // would change Application.OpenForms during enumeration.
                        foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                        {
                            if (form is SplashScreen)
                            {
                                var launch = (Button)form.Controls.Find("launchButton", true)[0];
                                // The button text is recorded before the click closes the splash.
                                Splash = launch.Text;
                                launch.PerformClick();
                            }
                            else if (form is SqlCForm)
                            {
                                // Stopped before anything else so that cancelling the connection
                                // dialog cannot lead to another tick.
                                timer.Stop();
                                try
                                {
                                    Caption = Program.MainForm.Text;
                                    RibbonPages = Program.MainForm.Ribbon.Pages.Count;
                                    // Single throws unless there is exactly one dashboard; any
                                    // such failure is stored in Failure and the dialog is still
                                    // cancelled.
                                    Widgets = Program.MainForm.Controls.OfType<DashboardControl>().Single().documents.Values
                                        .Where(d => d.Control != null).Select(d => d.Control.GetType().Name).ToArray();
                                }
                                catch (Exception ex) { Failure = ex.ToString(); }
                                ((Button)form.Controls.Find("CancelButton", true)[0]).PerformClick();
                            }
                        }
                    };
                    timer.Start();
                    // Cancel calls Application.Exit inside MainForm_Load; Mono's Application.Run
                    // then shows the form Exit already disposed and throws ObjectDisposedException.
                    try { Program.Main(); }
                    catch (ObjectDisposedException) { }
                    catch (Exception ex) { Failure = ex.ToString(); }
                }) { IsBackground = true };
                // STA is required for the program's forms, and it must be set before Start.
                thread.SetApartmentState(ApartmentState.STA);
                thread.Start();
                // Join returns false on timeout, which the outer test reports as the program not
                // ending.
                Ended = thread.Join(TimeSpan.FromMinutes(2));
                Remains = Registration.GlobalRegistrationInstance.Remains;
                // Read after the program thread has ended.
                MainFormDisposed = Program.MainForm.IsDisposed;
            }
        }
    }

    public class GridFilterTests
    {
        private class Row
        {
            public string Name { get; set; }
            public int Size { get; set; }
            public double Weight { get; set; }
            public DateTime When { get; set; }
        }

        /// <summary>Filters the rows as the program does, with the grid's filter string and a culture whose week starts on firstDay.</summary>
        private static List<Row> Apply(string filter, Row[] rows, DayOfWeek firstDay = DayOfWeek.Sunday)
        {
            // The current culture may be read-only, so a writable clone takes the changed first
            // day of the week.
            var culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = (System.Globalization.CultureInfo)culture.Clone();
            Thread.CurrentThread.CurrentCulture.DateTimeFormat.FirstDayOfWeek = firstDay;
            try
            {
                // A new view serves only to hold and parse the filter string.
                var view = new DevExpress.XtraGrid.Views.Grid.GridView();
                view.ActiveFilterString = filter;
                var attributes = new BrivoRia.Core.Utils.Attributes.ListAttributes();
                // Only listed columns are treated as numbers or dates; Size is an int but is
                // listed as Double, and Name, being unlisted, stays text.
                var fields = new Dictionary<BrivoRia.Core.Utils.Attributes.FieldType, List<string>>
                {
                    { BrivoRia.Core.Utils.Attributes.FieldType.Double, new List<string> { "Size", "Weight" } },
                    { BrivoRia.Core.Utils.Attributes.FieldType.DateTime, new List<string> { "When" } }
                };
                // Fills attributes from the view's active filter; ApplyAllAttributes then runs
                // them as a query over the rows.
                exe::BrivoRia.Utils.DevExpressGridHelper.ApplyFilters(view, attributes, null, fields);
                return BrivoRia.Core.Utils.Attributes.ListAttributesHelper.ApplyAllAttributes(rows.AsQueryable(), attributes).ToList();
            }
            finally
            {
                // Restored in finally so later tests see the culture they started with.
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void NestedFilterGroupsKeepTheirConditionsInsideThem()
        {
            // Trace: bolt:1 passes through Size < 2, bolt:10 through Size > 8, bolt:5 matches
            // neither, and both nut rows fail Name = 'bolt'; the result keeps row order.
            var rows = new[] { "bolt:1", "bolt:5", "bolt:10", "nut:10", "nut:1" }
                .Select(s => new Row { Name = s.Split(':')[0], Size = int.Parse(s.Split(':')[1]) }).ToList();
            var view = new DevExpress.XtraGrid.Views.Grid.GridView();
            view.ActiveFilterString = "[Name] = 'bolt' And ([Size] > 8 Or ([Size] < 2 And [Name] In ('bolt', 'nut')))";
            var attributes = new BrivoRia.Core.Utils.Attributes.ListAttributes();
            var fields = new Dictionary<BrivoRia.Core.Utils.Attributes.FieldType, List<string>> { { BrivoRia.Core.Utils.Attributes.FieldType.Double, new List<string> { "Size" } } };

            exe::BrivoRia.Utils.DevExpressGridHelper.ApplyFilters(view, attributes, null, fields);

            Assert.Equal(new[] { "bolt:1", "bolt:10" },
                BrivoRia.Core.Utils.Attributes.ListAttributesHelper.ApplyAllAttributes(rows.AsQueryable(), attributes).Select(r => r.Name + ":" + r.Size));
        }

        [Fact]
        public void DateIntervalsInANestedGroupStayInsideIt()
        {
            // Rows: bolt today, nut yesterday, bolt yesterday; all have Size 10, so only the
            // bracketed group decides, and the last row matches neither today nor nut.
            var today = DateTime.UtcNow.Date;
            var rows = new[] { "bolt:0", "nut:-1", "bolt:-1" }
                .Select(s => new Row { Name = s.Split(':')[0], Size = 10, When = today.AddDays(int.Parse(s.Split(':')[1])) }).ToArray();

            Assert.Equal(new[] { "bolt:0", "nut:-1" }, Apply("[Size] > 8 And (IsOutlookIntervalToday([When]) Or [Name] = 'nut')", rows)
                .Select(r => r.Name + ":" + (r.When - today).Days));
        }

        [Fact]
        public void DoubleColumnsAreFilteredByFractionalAndLargeValues()
        {
            // Only 2.5 lies between 2.2 and 3000000000; the upper bound is larger than
            // int.MaxValue (2147483647), and 4e9 is above it.
            var rows = new[] { 1.5, 2.5, 4e9 }.Select(w => new Row { Weight = w }).ToArray();

            Assert.Equal(new[] { 2.5 }, Apply("[Weight] > 2.2 And [Weight] < 3000000000", rows).Select(r => r.Weight));
        }

        [Fact]
        public void ContainsWithAFractionalNumberFiltersADoubleColumn()
        {
            // The fractional text '2.5' matches 2.5 and not 1.5.
            var rows = new[] { 1.5, 2.5 }.Select(w => new Row { Weight = w }).ToArray();

            Assert.Equal(new[] { 2.5 }, Apply("Contains([Weight], '2.5')", rows).Select(r => r.Weight));
        }

        [Fact]
        public void AComparisonWithAnotherColumnIsSkipped()
        {
            // If [Size] > [Weight] were applied, bolt (1 > 2) would be dropped; only bolt
            // remaining shows that the column comparison is skipped and the name condition still
            // holds.
            var rows = new[] { new Row { Name = "bolt", Size = 1, Weight = 2 }, new Row { Name = "nut", Size = 3, Weight = 2 } };

            Assert.Equal(new[] { "bolt" }, Apply("[Name] = 'bolt' And [Size] > [Weight]", rows).Select(r => r.Name));
        }

        [Fact]
        public void LaterThisWeekOnTheLastDayOfTheWeekIsEmpty()
        {
            var today = DateTime.UtcNow.Date;
            var rows = new[] { 2, 3 }.Select(d => new Row { When = today.AddDays(d) }).ToArray();

            // The week is set to start tomorrow, so today is its last day; for example, on a
            // Saturday (6) it starts on (6 + 1) % 7 = 0, Sunday. The rows two and three days ahead
            // then fall in the next week.
            Assert.Empty(Apply("IsOutlookIntervalLaterThisWeek([When])", rows, (DayOfWeek)(((int)today.DayOfWeek + 1) % 7)));
        }

        [Fact]
        public void ThisWeekStartsOnTheCulturesFirstDay()
        {
            var today = DateTime.UtcNow.Date;
            // Steps back to this week's Monday: on a Sunday (0) (0 + 6) % 7 = 6 days, on a Monday
            // (1) zero days.
            var monday = today.AddDays(-(((int)today.DayOfWeek + 6) % 7));
            // The offsets -1, 0, 6 and 7 give the Sunday before, this Monday, this Sunday and the
            // next Monday; Size holds the offset so the result can be checked.
            var rows = new[] { -1, 0, 6, 7 }.Select(d => new Row { Size = d, When = monday.AddDays(d) }).ToArray();

            Assert.Equal(new[] { 0, 6 }, Apply("IsThisWeek([When])", rows, DayOfWeek.Monday).Select(r => r.Size));
        }
    }

    public class EngineTests
    {
        /// <summary>
        /// One row of test data; the group test checks the compressed form the engine makes of it.
        /// </summary>
        private const string Raw = "box boxes apple screw";

        /// <summary>
        /// The trial check Program.Main makes before anything runs.
        /// </summary>
        private static void BehindTheLicence()
        {
            Registration.ProductVersion = 2;
            var registration = new Registration();
            if (!registration.InstallationExists())
                registration.InitInstallation();
            // Precondition for every engine test: the trial must not have expired.
            Assert.False(Registration.GlobalRegistrationInstance.Expired);
        }

        private static DataStorage StorageToCompress()
        {
            var table = new DataTable();
            table.Columns.Add("Name");
            table.Rows.Add(Raw);
            // Copy gives CompressedData its own table, so compression changes it and leaves
            // StandardedData as it was.
            var storage = new DataStorage { StandardedData = table, CompressedData = table.Copy() };
            storage.CompressOptions["Name"] = CompressTypes.DeleteVowels;
            return storage;
        }

        /// <summary>
        /// Queues tasks through the engine and waits until it is idle again. Returns each reported
        /// change as "task name|state|stage" taken when it was raised.
        /// </summary>
        private static List<string> Run(Action<BrivoRiaEngine> queue)
        {
            BehindTheLicence();
            var engine = new BrivoRiaEngine();
            var changes = new List<string>();
            var idle = new ManualResetEvent(false);
            // The stage is read when the event is raised, because e.Data may change later.
            engine.CurrentTaskStateChanged += (s, e) => changes.Add(e.TaskName + "|" + e.State + "|" + e.Data.Stage);
            engine.EngineStateChanged += (s, e) => { if (engine.State == EngineState.Awaiting) idle.Set(); };
            queue(engine);
            // Waits at most 30 seconds for the engine to report Awaiting again.
            Assert.True(idle.WaitOne(TimeSpan.FromSeconds(30)));
            return changes;
        }

        private static string MissingFolderFile()
        {
            // The random folder is never created, so writing the export file fails.
            return Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "export.json");
        }

        [Fact]
        public void QueuedTaskGroupRunsItsTasksInOrderAndReportsTheirChanges()
        {
            var storage = StorageToCompress();
            string file = Path.GetTempFileName();
            try
            {
                var changes = Run(engine =>
                {
                    // Tasks queued inside the using block belong to group "g"; AcceptTaskGroup is
                    // called before the block ends.
                    using (engine.TaskGroupInitiator("g"))
                    {
                        engine.Compress(storage);
                        engine.ProcessExport(storage, SourceDb.JSON, file, null);
                        engine.AcceptTaskGroup();
                    }
                });

                // The export wrote what the compressing task had made of the data.
                Assert.Equal("[{\"Name\":\"box bxs appl scrw\"}]", File.ReadAllText(file));
                // Every change in a group is reported under the group's name.
                Assert.All(changes, c => Assert.StartsWith("g|", c));
                var states = changes.Select(c => c.Split('|')[1]).ToList();
                Assert.Equal(new[] { "Preparing", "Prepared", "Executing" }, states.Take(3));
                Assert.Equal("Executed", states.Last());
                var stages = changes.Select(c => c.Split('|')[2]).Where(st => st != "").ToList();
                // Runs of equal stages are reduced to one, so the check is that compressing came
                // before getting data.
                Assert.Equal(new[] { "Compressing..", "Getting data.." }, stages.Where((st, i) => i == 0 || stages[i - 1] != st));
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void TaskThatThrowsEndsInItsErrorState()
        {
            var changes = Run(engine => engine.ProcessExport(StorageToCompress(), SourceDb.JSON, MissingFolderFile(), null));

            // The stage stays empty until the task runs, and the error is reported with the stage
            // reached.
            Assert.Equal(new[] { "Processing export|Preparing|", "Processing export|Prepared|",
                "Processing export|Executing|", "Processing export|Error|Getting data.." }, changes);
        }

        [Fact]
        public void GroupStopsAtTheTaskThatThrows()
        {
            var storage = StorageToCompress();
            var changes = Run(engine =>
            {
                using (engine.TaskGroupInitiator("g"))
                {
                    engine.ProcessExport(storage, SourceDb.JSON, MissingFolderFile(), null);
                    engine.Compress(storage);
                    engine.AcceptTaskGroup();
                }
            });

            // The export came first in the group and threw, so compression never ran and the data
            // is unchanged.
            Assert.Equal(Raw, storage.CompressedData.Rows[0]["Name"]);
            Assert.DoesNotContain(changes, c => c.EndsWith("|Compressing.."));
            // The group's last report is Error, with no stage.
            Assert.Equal("g|Error|", changes.Last());
        }

        [Fact]
        public void EqualValuesOfAPathAreRatedGood()
        {
            var table = new DataTable();
            table.Columns.Add("Item Category 1");
            table.Columns.Add("Weight", typeof(double));
            // Four equal rows give no deviation in Weight.
            for (int i = 0; i < 4; i++)
                table.Rows.Add("Bolts", 5.0);
            var data = new exe::BrivoRia.ProcessingEngine.Tasks.StandardDeviationAnalysisTaskData(table);

            Run(engine => engine.StandardDeviationAnalysisTask(data));

            // One entry per row.
            Assert.Equal(4, data.CellStates.Count);
            Assert.All(data.CellStates.Values, states =>
                Assert.Equal(exe::BrivoRia.ProcessingEngine.Tasks.DeviationCellState.Good, states[table.Columns["Weight"]]));
        }

        [Fact]
        public void FinishedTaskReachesTheProgramsCallback()
        {
            BehindTheLicence();
            var engine = new BrivoRiaEngine();
            var finished = new ManualResetEvent(false);
            BrivoRia.Engine.Tasks.TaskWorkResult result = null;
            engine.TaskFinished += (s, e) => { result = e.Result; finished.Set(); };

            // Calculating categories needs the product database, which none of these machines has.
            engine.CalculateStatistics(null);

            Assert.True(finished.WaitOne(TimeSpan.FromSeconds(30)));
            Assert.Equal(BrivoRia.Engine.Tasks.TaskState.Error, result.TaskState);
        }

        [Fact]
        public void TaskStateRunsTheHandlerRegisteredForIt()
        {
            BehindTheLicence();
            int calls = 0;
            var reactions = new exe::BrivoRia.ProcessingEngine.Tasks.EngineNotificationTaskInfo("Compress");
            // Only Executed has a handler, so the Executing notification below calls nothing.
            reactions.AddTaskStateDelegate(BrivoRia.Engine.Tasks.TaskState.Executed, (Action)(() => calls++));
            using (var control = new exe::BrivoRia.Controls.CatchTaskResultControl())
            {
                control.AddDelegates("Compress", reactions);
                control.EngineNotification("Compress", BrivoRia.Engine.Tasks.TaskState.Executing);
                control.EngineNotification("Compress", BrivoRia.Engine.Tasks.TaskState.Executed);
            }

            // One call, from the Executed notification.
            Assert.Equal(1, calls);
        }

        [Fact]
        public void ChartsCategorizeButtonCancelsOnlyWhileTheCalculationRuns()
        {
            var type = typeof(exe::BrivoRia.Program).Assembly.GetType("BrivoRia.DataGovernance.ChartDataGovernanceControl");
            var running = type.GetProperty("IsNowCalculating", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            using (var charts = (ProductMatch.Common.UI.Controls.BaseUserControl)Activator.CreateInstance(type))
            {
                charts.Activated();
                var states = new[] { BrivoRia.Engine.Tasks.TaskState.Executing, BrivoRia.Engine.Tasks.TaskState.Canceled,
                    BrivoRia.Engine.Tasks.TaskState.Executing, BrivoRia.Engine.Tasks.TaskState.Error };
                // Trace: Executing gives true, Canceled gives false, Executing again gives true,
                // and Error gives false.
                var seen = states.Select(state =>
                {
                    ((ProductMatch.Common.UI.Contracts.IEngineNotified)charts).EngineNotification(new EngineNotification(state, "Calculate categories"));
                    return (bool)running.GetValue(charts);
                }).ToArray();

                // While it runs the button cancels; once it has ended the button starts a new one.
                Assert.Equal(new[] { true, false, true, false }, seen);
            }
        }
    }
}
