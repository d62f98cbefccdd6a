using System;
using System.Globalization;
using System.IO;

namespace BrivoRia.Core.Licensing
{
    /// <summary>
    /// The trial licence. InitInstallation writes the installation record into LocalDirectory; the
    /// trial days are counted from the date it holds. Nothing registers a copy, so Registered stays
    /// false and the trial limits always apply.
    /// </summary>
    public class Registration
    {
        private const int TrialDays = 30;
        private const string InstallationFileName = "installation.dat";
        private const string ShowTipsFileName = "showtips.dat";

        private static Registration _globalRegistrationInstance;

        public static string ProductName
        {
            get { return "Product Match"; }
        }

        public static int ProductVersion { get; set; }

        public static Registration GlobalRegistrationInstance
        {
            get { return _globalRegistrationInstance ?? (_globalRegistrationInstance = new Registration()); }
        }

        public static bool Registered { get; private set; }

        public static bool LimitedTrial { get; private set; }

        public static bool UnlimitedDemo { get; private set; }

        public static string TrialInfo
        {
            get { return "Trial version"; }
        }

        public static string EmailSupport
        {
            get { return "support@vendor.example"; }
        }

        public static int DemoRowsLimit()
        {
            return 1000;
        }

        public string LocalDirectory()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), ProductName);
        }

        private string InstallationFile
        {
            get { return Path.Combine(LocalDirectory(), InstallationFileName); }
        }

        public bool InstallationExists()
        {
            return File.Exists(InstallationFile);
        }

        /// <summary>
        /// Records today as the installation date.
        /// </summary>
        public void InitInstallation()
        {
            Directory.CreateDirectory(LocalDirectory());
            File.WriteAllText(InstallationFile, DateTime.Today.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// The recorded installation date; today while there is no record.
        /// </summary>
        private DateTime InstallationDate()
        {
            DateTime date;
            if (InstallationExists() &&
                DateTime.TryParseExact(File.ReadAllText(InstallationFile).Trim(), "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
                return date;
            return DateTime.Today;
        }

        /// <summary>
        /// Length of the trial in days.
        /// </summary>
        public int Days()
        {
            return TrialDays;
        }

        /// <summary>
        /// The trial sessions of this version: one a day for the days of the trial.
        /// </summary>
        public int DailyVersionSessions()
        {
            return Days();
        }

        /// <summary>
        /// Days of the trial used so far.
        /// </summary>
        public int DailySession()
        {
            return Days() - Remains;
        }

        /// <summary>
        /// Days of the trial left, never below zero.
        /// </summary>
        public int Remains
        {
            get { return Math.Max(0, Days() - (DateTime.Today - InstallationDate()).Days); }
        }

        public bool Expired
        {
            get { return !Registered && Remains == 0; }
        }

        public bool IsRegistered(out DateTime registeredUntil)
        {
            registeredUntil = DateTime.MinValue;
            return Registered;
        }

        public bool MultiUserCheck()
        {
            return Registered;
        }

        public string BuyLink(string localDirectory)
        {
            return new BuyLink().GetBuyLink();
        }

        /// <summary>
        /// Whether the tip of the day shows at start; kept beside the installation record.
        /// </summary>
        public bool ShowTips
        {
            get
            {
                var file = Path.Combine(LocalDirectory(), ShowTipsFileName);
                bool value;
                return !File.Exists(file) || !bool.TryParse(File.ReadAllText(file).Trim(), out value) || value;
            }
            set
            {
                Directory.CreateDirectory(LocalDirectory());
                File.WriteAllText(Path.Combine(LocalDirectory(), ShowTipsFileName), value.ToString());
            }
        }
    }
}
