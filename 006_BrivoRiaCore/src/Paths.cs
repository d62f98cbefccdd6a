using System;
using System.Data.SqlClient;
using System.IO;

namespace BrivoRia.Core
{
    /// <summary>
    /// Folders of the program and the connection string of the product database as the common
    /// settings give it. Projects, Dictionaries and EmailCleaner are the names of the subfolders that
    /// both DataPath and CommonDataPath hold.
    /// </summary>
    public static class Paths
    {
        private const string applicationFolder = "BrivoRia";
        private const string helpFileName = "BrivoRiahelp.chm";

        public const string Projects = "Projects";
        public const string Dictionaries = "Dictionaries";
        public const string EmailCleaner = "EmailCleaner";

        /// <summary>
        /// The user's data folder.
        /// </summary>
        public static string DataPath
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), applicationFolder); }
        }

        /// <summary>
        /// The data folder shared by all users of the machine; the files there are copied into DataPath.
        /// </summary>
        public static string CommonDataPath
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), applicationFolder); }
        }

        /// <summary>
        /// Files that ship with the program (empty databases).
        /// </summary>
        public static string Internal
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Internal"); }
        }

        public static string HelpFilePath
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, helpFileName); }
        }

        public static string GetFullFileName(string path, string subDir, string name)
        {
            return Path.Combine(Path.Combine(path, subDir), name);
        }

        public static void CreateAppDirsIfNotExist()
        {
            foreach (var subDir in new[] { Projects, Dictionaries, EmailCleaner })
            {
                Directory.CreateDirectory(Path.Combine(DataPath, subDir));
            }
        }

        /// <summary>
        /// The connection string of the database that CommonSettings names, without a user: the
        /// one to open before anybody has logged in.
        /// </summary>
        public static string GetSimpleConnectionString()
        {
            var settings = CommonSettings.Default;
            var builder = new SqlConnectionStringBuilder
                {
                    DataSource = settings.DataSource ?? string.Empty,
                    InitialCatalog = settings.Catalog ?? string.Empty,
                    IntegratedSecurity = settings.UseWindowsAuthentication
                };
            if (!settings.UseWindowsAuthentication)
            {
                builder.UserID = settings.DbUserId ?? string.Empty;
                builder.Password = settings.DbPassword ?? string.Empty;
            }
            return builder.ConnectionString;
        }
    }
}
