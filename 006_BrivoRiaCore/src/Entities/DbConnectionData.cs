/*
 * Holds database connection settings either as a ready connection string or as separate server,
 * database, user, password and Windows-authentication parts. No constructor derives one form from
 * the other, so the form a caller did not supply stays null or false.
 */
namespace BrivoRia.Core.Entities
{
    public class DbConnectionData
    {
        public DbConnectionData()
        {

        }

        public DbConnectionData(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public DbConnectionData(string serverName, string databaseName, string dbUserId, string password, bool useWindowsAuthentication)
        {
            ServerName = serverName;
            DatabaseName = databaseName;
            DbUserId = dbUserId;
            Password = password;
            WindowsAuthentication = useWindowsAuthentication;
        }

        public string ServerName { set; get; }
        public string DatabaseName { set; get; }
        public string DbUserId { set; get; }
        public string Password { set; get; }
        public bool WindowsAuthentication { set; get; }
        public string ConnectionString { set; get; }
    }
}
