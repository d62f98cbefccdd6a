extern alias exe;
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BrivoRia.Core;
using exe::BrivoRia.Options;
using Xunit;

namespace BrivoRia.Tests
{
    public class OptionsTests
    {
        /// <summary>
        /// Shows the Options dialog on an STA thread of its own with the given database settings;
        /// a timer on that thread acts as the user (act gets the dialog) until the dialog closes.
        /// </summary>
        private static OptionsDialog Show(OCIdentity page, string server, string database, Action<OptionsDialog, System.Windows.Forms.Timer> act)
        {
            string oldServer = CommonSettings.Default.DataSource, oldDatabase = CommonSettings.Default.Catalog;
            OptionsDialog dialog = null;
            Exception failure = null;
            var thread = new Thread(() =>
            {
                try
                {
                    CommonSettings.Default.DataSource = server;
                    CommonSettings.Default.Catalog = database;
                    dialog = new OptionsDialog { InitialOption = page };
                    var timer = new System.Windows.Forms.Timer { Interval = 300 };
                    timer.Tick += (s, e) => act(dialog, timer);
                    timer.Start();
                    dialog.ShowDialog();
                    timer.Dispose();
                }
                catch (Exception ex) { failure = ex; }
                finally
                {
                    CommonSettings.Default.DataSource = oldServer;
                    CommonSettings.Default.Catalog = oldDatabase;
                }
            }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Assert.True(thread.Join(TimeSpan.FromMinutes(1)), "the Options dialog did not close");
            Assert.Null(failure);
            return dialog;
        }

        [Fact]
        public void DatabasePageTestConnectionReachesTheConnectionCheck()
        {
            string caption = null, text = null;
            Show(OCIdentity.Storage, "127.0.0.1", "brivotest", (dialog, timer) =>
            {
                timer.Stop();
                // No server runs here: the check answers with the connection error in a message box.
                var watcher = new System.Windows.Forms.Timer { Interval = 300 };
                watcher.Tick += (s, e) =>
                {
                    var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != dialog && !f.InvokeRequired);
                    if (box == null) return;
                    watcher.Stop();
                    caption = box.Text;
                    // Mono's message box keeps its text in this field.
                    text = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
                    box.Close();
                };
                watcher.Start();
                ((Button)dialog.Controls.Find("testConnectionSmpleButton", true)[0]).PerformClick();
                watcher.Dispose();
                dialog.Close();
            });

            Assert.Equal("Error", caption);
            Assert.StartsWith("Problem:", text);
        }

        [Fact]
        public void OkChecksAndSavesOnlyThePagesThatWereShown()
        {
            bool pressed = false;
            var dialog = Show(OCIdentity.Import, "", "", (d, timer) =>
            {
                if (pressed)
                {
                    // OK did not close it: leave with Cancel.
                    timer.Stop();
                    d.Close();
                    return;
                }
                pressed = true;
                ((Button)d.Controls.Find("OkButton", true)[0]).PerformClick();
            });

            // The Database page was never shown: its empty server neither stops OK nor is saved.
            Assert.Equal(DialogResult.OK, dialog.DialogResult);
            Assert.False(dialog.IsDbChanged);
        }

        [Fact]
        public void PagesFirstShownWithoutAProjectSaveNothingOnceOneIsOpen()
        {
            var session = BrivoRia.Core.Entities.Security.Session.Current;
            var savedUser = session.User;
            Assert.Null(session.CurrentProject);
            using (var output = new OutputOptionsControl())
            using (var import = new ImportOptionsControl())
            {
                output.Activate();
                import.Activate();
                try
                {
                    // A project opens while the Options dialog is up; then the user presses OK.
                    session.User = new BrivoRia.Core.Entities.Security.UserInfo { Login = "admin", Role = BrivoRia.Core.Entities.Security.UserRoles.Admin };
                    session.CurrentProject = new BrivoRia.Core.Entities.Security.Project { Id = Guid.NewGuid() };
                    // The pages hold no loaded values (an empty separator among them): they write nothing.
                    output.Save();
                    import.Save();
                }
                finally
                {
                    session.CurrentProject = null;
                    session.User = savedUser;
                    BrivoRia.Core.Settings.OutputSettings.Current.Reload();
                }
            }
        }

        [Fact]
        public void DictionarySettingsStoreAndReloadTheOnlyNumericValueOption()
        {
            var settings = new BrivoRia.Dictionaries.Entity.DictionarySettings();
            bool numericShown = false, textShown = true;
            Exception failure = null;
            var thread = new Thread(() =>
            {
                try
                {
                    foreach (bool reopened in new[] { false, true })
                    {
                        using (var dialog = new exe::BrivoRia.Dictionaries.DictionarySettingsDialog { DSettings = settings, Type = BrivoRia.BusinessLayer.Entities.DictionaryType.Attributes })
                        {
                            var numeric = (DevExpress.XtraEditors.CheckEdit)dialog.Controls.Find("ceOnlyNumericAttr", true)[0];
                            var text = (DevExpress.XtraEditors.CheckEdit)dialog.Controls.Find("ceWordAttrValue", true)[0];
                            var timer = new System.Windows.Forms.Timer { Interval = 300 };
                            timer.Tick += (s, e) =>
                            {
                                timer.Stop();
                                if (reopened)
                                {
                                    numericShown = numeric.Checked;
                                    textShown = text.Checked;
                                    dialog.Close();
                                }
                                else
                                {
                                    // The user picks only numeric values and presses OK.
                                    numeric.Checked = true;
                                    ((Button)dialog.Controls.Find("OkButton", true)[0]).PerformClick();
                                }
                            };
                            timer.Start();
                            dialog.ShowDialog();
                            timer.Dispose();
                        }
                    }
                }
                catch (Exception ex) { failure = ex; }
            }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Assert.True(thread.Join(TimeSpan.FromMinutes(1)), "the dictionary settings dialog did not close");
            Assert.Null(failure);

            Assert.True(settings.UseOnlyNumericAttrValue);
            Assert.False(settings.UseOnlyTextAttrValue);
            Assert.True(numericShown);
            Assert.False(textShown);
        }

        /// <summary>
        /// Runs act on the charts tab of the Data Governance screen, with the rules taken as loaded
        /// and, if notified, the engine's notifications handed on as the main form does. Waits
        /// until the engine is idle and returns the fetch requests still queued.
        /// </summary>
        private static int ChartFetchesQueued(bool notified, Action<ProductMatch.Common.UI.Controls.BaseUserControl> act)
        {
            var type = typeof(exe::BrivoRia.Program).Assembly.GetType("BrivoRia.DataGovernance.ChartDataGovernanceControl");
            var rules = typeof(exe::BrivoRia.DMController).GetField("s_analyzeRules", BindingFlags.NonPublic | BindingFlags.Static);
            var engine = exe::BrivoRia.DMController.Engine;
            var session = BrivoRia.Core.Entities.Security.Session.Current;
            string oldHash = session.RuleHash;
            var idle = new ManualResetEvent(false);
            EventHandler awaiting = (s, e) => { if (engine.State == BrivoRia.Engine.EngineState.Awaiting) idle.Set(); };
            using (var charts = (ProductMatch.Common.UI.Controls.BaseUserControl)Activator.CreateInstance(type))
            {
                EventHandler<BrivoRia.Engine.EventArguments.TaskStateChangedEventArgs> notify = (s, e) =>
                    ((ProductMatch.Common.UI.Contracts.IEngineNotified)charts).EngineNotification(new BrivoRia.Engine.EngineNotification(e.State, e.TaskName));
                if (notified) engine.CurrentTaskStateChanged += notify;
                engine.EngineStateChanged += awaiting;
                rules.SetValue(null, new System.Collections.Generic.Dictionary<string, BrivoRia.Core.Dictionary.RulesElementForDictionary>());
                session.RuleHash = "loaded";
                try
                {
                    charts.Activated();
                    act(charts);
                    Assert.True(idle.WaitOne(TimeSpan.FromSeconds(30)));
                    return ((System.Collections.ICollection)type.GetField("m_fetchDataQueue", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(charts)).Count;
                }
                finally
                {
                    ((exe::BrivoRia.DataGovernance.IDeactivatable)charts).Deactivate();
                    engine.CurrentTaskStateChanged -= notify;
                    engine.EngineStateChanged -= awaiting;
                    rules.SetValue(null, null);
                    session.RuleHash = oldHash;
                }
            }
        }

        [Fact]
        public void ChartsFetchOnceForARuleChangeAfterRepeatedReloads()
        {
            // Two refreshes fetch twice; the rule change that follows fetches once more.
            Assert.Equal(3, ChartFetchesQueued(false, charts =>
            {
                charts.ReloadData();
                charts.ReloadData();
                BrivoRia.Core.Entities.Security.Session.Current.RuleHash = "changed";
            }));
        }

        [Fact]
        public void ChartsTakeAFetchOffTheQueueWhenItEndsOnAnInactiveTab()
        {
            // The fetch fails here (no database) after the user has left the tab.
            Assert.Equal(0, ChartFetchesQueued(true, charts =>
            {
                charts.ReloadData();
                ((exe::BrivoRia.DataGovernance.IDeactivatable)charts).Deactivate();
            }));
        }
    }
}
