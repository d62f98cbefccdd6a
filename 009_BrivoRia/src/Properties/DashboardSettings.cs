using System.Collections.Specialized;
using System.Configuration;

namespace BrivoRia.Properties
{
    /// <summary>
    /// Dashboard layout kept per user: the names of the widgets the user keeps on the dashboard.
    /// Empty on a new installation, which the dashboard reads as all widgets.
    /// </summary>
    internal sealed class DashboardSettings : ApplicationSettingsBase
    {
        private static readonly DashboardSettings defaultInstance = (DashboardSettings)Synchronized(new DashboardSettings());

        public static DashboardSettings Default
        {
            get { return defaultInstance; }
        }

        [UserScopedSetting]
        public StringCollection AvailableVidgets
        {
            get { return (StringCollection)this["AvailableVidgets"]; }
            set { this["AvailableVidgets"] = value; }
        }
    }
}
