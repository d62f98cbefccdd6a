using System;
using System.Data.SqlClient;

namespace BrivoRia.DbVersion
{
    public static class SqlUtils
    {
        /// <summary>
        /// Tells what kind of product database the connection string leads to. dbVersion gets the
        /// version read from the database, or the error when it cannot be read.
        /// <list type="bullet">
        /// <item>a version table with 2.7 or later of the older line: Db_2_7; an older 2.x: Db_2_x;</item>
        /// <item>a version table of the current line: Db_3_1;</item>
        /// <item>no version table but the project tables of 3.0: Db_3_0;</item>
        /// <item>no version table but the product items of a 2.x database: Db_2_x;</item>
        /// <item>an empty database or one with an empty version table: Db_3_3, which the program
        /// builds up;</item>
        /// <item>anything else, or a database that cannot be reached: Unknown.</item>
        /// </list>
        /// </summary>
        public static BrivoRia.Core.Utils.DbVersion GetDbVersion(string connectionString, out string dbVersion)
        {
            dbVersion = string.Empty;
            try
            {
                using (var connection = new SqlConnection(connectionString))
                {
                    connection.Open();
                    var version = MsSqlVersionController.ReadVersion(connection);
                    if (version != null)
                    {
                        dbVersion = version.ToString();
                        if (version.Major == 2)
                        {
                            return version.Minor >= 7 ? BrivoRia.Core.Utils.DbVersion.Db_2_7 : BrivoRia.Core.Utils.DbVersion.Db_2_x;
                        }
                        return BrivoRia.Core.Utils.DbVersion.Db_3_1;
                    }
                    if (Exists(connection, "dbo.SchemaVersion"))
                    {
                        return BrivoRia.Core.Utils.DbVersion.Db_3_3;
                    }
                    if (Exists(connection, "dbo.Project"))
                    {
                        dbVersion = "3.0";
                        return BrivoRia.Core.Utils.DbVersion.Db_3_0;
                    }
                    if (Exists(connection, "dbo.ProductItem"))
                    {
                        return BrivoRia.Core.Utils.DbVersion.Db_2_x;
                    }
                    using (var command = new SqlCommand("SELECT COUNT(*) FROM sys.tables WHERE is_ms_shipped = 0", connection))
                    {
                        if ((int)command.ExecuteScalar() == 0)
                        {
                            return BrivoRia.Core.Utils.DbVersion.Db_3_3;
                        }
                    }
                    dbVersion = "The database holds no Product Match structure.";
                    return BrivoRia.Core.Utils.DbVersion.Unknown;
                }
            }
            catch (Exception ex)
            {
                dbVersion = ex.Message;
                return BrivoRia.Core.Utils.DbVersion.Unknown;
            }
        }

        private static bool Exists(SqlConnection connection, string table)
        {
            using (var command = new SqlCommand("SELECT OBJECT_ID(@table, N'U')", connection))
            {
                command.Parameters.AddWithValue("@table", table);
                return command.ExecuteScalar() != DBNull.Value;
            }
        }
    }
}
