/*
 * Tests the trial licence and the session's change events. LicenceTests drives Registration
 * through a helper that rewrites installation.dat in Registration's local directory and afterwards
 * restores the earlier file or deletes the one it made, while SessionTests checks the order of the
 * Changing and Changed events. Both touch process-wide state, so the assembly attribute turns off
 * parallel test runs.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using BrivoRia.Core.Entities.Security;
using BrivoRia.Core.Licensing;
using Xunit;

// Tests share static state (Session.Current, the installation record): run them one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BrivoRia.Tests
{
    public class LicenceTests
    {
        /// <summary>
        /// Runs a check with the installation record set to the given date, and puts the machine's
        /// own record back afterwards, so the test never lengthens a real trial.
        /// </summary>
        private static void WithInstallationDate(DateTime? installed, Action<Registration> check)
        {
            var registration = new Registration();
            string file = Path.Combine(registration.LocalDirectory(), "installation.dat");
            // The earlier contents are kept, or null when there was no file, so the finally block
            // knows whether to restore them or delete the file this test created.
            string saved = File.Exists(file) ? File.ReadAllText(file) : null;
            try
            {
                if (File.Exists(file))
                    File.Delete(file);
                // After the delete, InitInstallation writes a new record; when a date is given,
                // the file is then overwritten with it as yyyy-MM-dd in the invariant culture.
                registration.InitInstallation();
                if (installed.HasValue)
                    File.WriteAllText(file, installed.Value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
                // A new Registration is created for the check only after the file has its final
                // contents.
                check(new Registration());
            }
            finally
            {
                if (saved == null)
                    File.Delete(file);
                else
                    File.WriteAllText(file, saved);
            }
        }

        [Fact]
        public void NewInstallationStartsTheTrial()
        {
            WithInstallationDate(null, r =>
            {
                Assert.True(r.InstallationExists());
                Assert.False(r.Expired);
                Assert.Equal(r.Days(), r.Remains);
                Assert.False(Registration.Registered);
            });
            // An installation ten days old leaves Days() minus 10 days of the trial.
            WithInstallationDate(DateTime.Today.AddDays(-10), r => Assert.Equal(r.Days() - 10, r.Remains));
        }

        [Fact]
        public void InstallationOlderThanTheTrialIsExpired()
        {
            // Thirty-one days back is beyond the trial, so Remains stops at 0.
            WithInstallationDate(DateTime.Today.AddDays(-31), r =>
            {
                Assert.True(r.Expired);
                Assert.Equal(0, r.Remains);
            });
        }
    }

    public class SessionTests
    {
        [Fact]
        public void ProjectAndUserChangesRaiseChangingThenChanged()
        {
            var session = new Session();
            var first = new Project { Id = Guid.NewGuid(), Name = "first" };
            var log = new List<string>();
            session.ProjectChanging += (s, e) => log.Add("changing " + e.Project.Name + " from " + (session.CurrentProject == null ? "none" : session.CurrentProject.Name));
            session.ProjectChanged += (s, e) => log.Add("changed " + session.CurrentProject.Name);
            session.UserChanging += (s, e) => log.Add("user changing " + e.User.Login + " from " + (session.User == null ? "none" : session.User.Login));
            session.UserChanged += (s, e) => log.Add("user changed " + session.User.Login);

            Guid before = session.SessionId;
            session.CurrentProject = first;
            // The second assignment of the same project adds nothing to the log; the expected
            // entries also show that Changing handlers still see the old value and Changed
            // handlers the new one.
            session.CurrentProject = first;
            session.User = new UserInfo { Login = "anna" };

            Assert.Equal(new[] { "changing first from none", "changed first", "user changing anna from none", "user changed anna" }, log);
            // The SessionId read before the changes must differ from the one after them.
            Assert.NotEqual(before, session.SessionId);
        }
    }
}
