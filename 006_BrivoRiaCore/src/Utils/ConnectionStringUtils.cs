using System;
using System.Data.SqlClient;

namespace BrivoRia.Core.Utils
{
    public static class ConnectionStringUtils
    {
        /// <summary>
        /// The connection string of a logged-in user. The user's id goes in as the application
        /// name: the database's functions read it back with APP_NAME().
        /// </summary>
        public static string BuildConnectString(Guid userId, string server, string database, string dbUserId, string password, int timeout, bool windowsAuthentication)
        {
            var builder = new SqlConnectionStringBuilder
                {
                    DataSource = server ?? string.Empty,
                    InitialCatalog = database ?? string.Empty,
                    IntegratedSecurity = windowsAuthentication,
                    ApplicationName = userId.ToString(),
                    ConnectTimeout = timeout
                };
            if (!windowsAuthentication)
            {
                builder.UserID = dbUserId ?? string.Empty;
                builder.Password = password ?? string.Empty;
            }
            return builder.ConnectionString;
        }
    }
}
