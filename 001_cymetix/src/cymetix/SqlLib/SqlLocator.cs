using System.Collections.Generic;
using System.Data;
using System.Data.Sql;

namespace cymetix.SqlLib
{
    /// <summary>
    /// Finds the SQL Server instances that answer on the local network.
    /// </summary>
    public static class SqlLocator
    {
        /// <summary>
        /// "server" or "server\instance" for every instance found; none when the network search is
        /// not available.
        /// </summary>
        public static string[] GetServers()
        {
            List<string> servers = new List<string>();
            DataTable table;
            try
            {
                table = SqlDataSourceEnumerator.Instance.GetDataSources();
            }
            catch (System.NotImplementedException)
            {
                return servers.ToArray();
            }
            foreach (DataRow row in table.Rows)
            {
                string server = System.Convert.ToString(row["ServerName"]);
                string instance = System.Convert.ToString(row["InstanceName"]);
                servers.Add(string.IsNullOrEmpty(instance) ? server : server + "\\" + instance);
            }
            servers.Sort();
            return servers.ToArray();
        }
    }
}
