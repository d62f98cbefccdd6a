extern alias exe;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using BrivoRia.DbVersion;
using ProductMatch.Common.UI.Contracts;
using Xunit;

namespace BrivoRia.Tests
{
    public class SecuritySeedTests
    {
        /// <summary>
        /// Each command row that 1.0.0.1 seeds is keyed as MainForm and BaseWidget look it up: the
        /// ParentControl is the Name of a view of BrivoRia.exe, and the Control a command that view
        /// registers when it is initialized or one of its context menu items.
        /// </summary>
        [Fact]
        public void EverySeededCommandIsOneAViewRegistersUnderItsName()
        {
            string script = MsSqlVersionController.LoadScripts(false).Single(s => s.Number == new Version(1, 0, 0, 1)).Script;
            var rows = Regex.Matches(Regex.Match(script, @"INSERT INTO #commands.*?;", RegexOptions.Singleline).Value, @"\(N'(\w+)', N'(\w+)', \d\)")
                .Cast<Match>().Select(r => r.Groups[1].Value + "." + r.Groups[2].Value).ToList();
            Assert.NotEmpty(rows);
            var domain = AppDomain.CreateDomain("views", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                var views = (Views)domain.CreateInstanceAndUnwrap(typeof(Views).Assembly.FullName, typeof(Views).FullName);
                Assert.Empty(rows.Except(views.Commands(rows.Select(r => r.Split('.')[0]).Distinct().ToArray())));
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        /// <summary>
        /// Creates and initializes the views of the given type names in a domain of its own (they
        /// hook Session's events), as their master, and answers "view name.command name", with the
        /// views' context menu items.
        /// </summary>
        public class Views : MarshalByRefObject, IMasterView
        {
            private readonly List<string> commands = new List<string>();

            public string[] Commands(string[] typeNames)
            {
                Type[] types;
                try { types = typeof(exe::BrivoRia.MainForm).Assembly.GetTypes(); }
                catch (ReflectionTypeLoadException e) { types = e.Types; } // Mono has no WPF for the WPF controls' types
                foreach (Type type in types.Where(t => t != null && typeNames.Contains(t.Name)))
                {
                    if (typeof(IView).IsAssignableFrom(type) && !type.IsAbstract) ((IView)Activator.CreateInstance(type)).Initialize(this);
                    commands.AddRange(type.GetFields(BindingFlags.NonPublic | BindingFlags.Instance)
                        .Where(f => f.FieldType == typeof(System.Windows.Forms.ToolStripMenuItem)).Select(f => type.Name + "." + f.Name));
                }
                return commands.ToArray();
            }

            public void RegisterUICommand(UICommand command) { commands.Add(command.View.Name + "." + command.Name); }
            public void RegisterUICommands(IEnumerable<UICommand> commandList) { }
            public void ActivateView(string viewName) { }
            public void EnableView(string viewName, bool activate) { }
            public void SetStateMessage(string message) { }
            public void SetStateMessage(string message, int percentage, bool isMarqueeProgress) { }
        }
    }
}
