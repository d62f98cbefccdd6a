using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using BrivoRia.DbVersion.EventArg;

namespace BrivoRia.DbVersion
{
    /// <summary>
    /// Applies the schema scripts shipped in this assembly to a SQL Server database. Every applied
    /// script leaves its version in dbo.SchemaVersion, so a later update runs only the scripts with
    /// a higher version.
    /// </summary>
    public class MsSqlVersionController : IVersionController
    {
        /// <summary>
        /// Resource prefix of the scripts of the current structure.
        /// </summary>
        public const string CurrentScriptsPrefix = "BrivoRia.Storage.Scripts.MsSql.";

        /// <summary>
        /// Resource prefix of the scripts of the older (2.7) structure that the migration reads.
        /// </summary>
        public const string OldScriptsPrefix = "BrivoRia.Storage.Scripts.MsSql27.";

        public const string VersionTableName = "SchemaVersion";

        private const string CreateVersionTableSql =
            "IF OBJECT_ID(N'dbo.SchemaVersion', N'U') IS NULL " +
            "CREATE TABLE dbo.SchemaVersion (Version nvarchar(32) NOT NULL CONSTRAINT PK_SchemaVersion PRIMARY KEY, AppliedOn datetime NOT NULL CONSTRAINT DF_SchemaVersion_AppliedOn DEFAULT (GETUTCDATE()))";

        private static readonly Regex GoSeparator = new Regex(@"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase);

        private readonly string connectionString;

        private readonly bool oldStructure;

        public MsSqlVersionController(string connectionString)
            : this(connectionString, false)
        {
        }

        /// <param name="oldStructure">true: the database keeps the older (2.7) structure, and the
        /// 2.7 scripts are applied to it.</param>
        public MsSqlVersionController(string connectionString, bool oldStructure)
        {
            this.connectionString = connectionString;
            this.oldStructure = oldStructure;
        }

        public event EventHandler<BeforeScriptApplyingEventArgs> BeforeScriptApplying;

        public event EventHandler<AfterScriptApplyingEventArgs> AfterScriptApplying;

        /// <summary>
        /// Creates the database on the server of the connection string, if it does not exist, with
        /// an empty version table.
        /// </summary>
        public void CreateEmptyDb(string databaseName)
        {
            using (var connection = new SqlConnection(connectionString))
            {
                connection.Open();
                using (var command = new SqlCommand(
                    "IF DB_ID(@name) IS NULL BEGIN DECLARE @sql nvarchar(max) = N'CREATE DATABASE ' + QUOTENAME(@name); EXEC (@sql); END",
                    connection))
                {
                    command.Parameters.AddWithValue("@name", databaseName);
                    command.ExecuteNonQuery();
                }
            }
            using (var connection = new SqlConnection(GetConnectionString(databaseName)))
            {
                connection.Open();
                CreateVersionTable(connection);
            }
        }

        public void UpdateDbIfNeeded()
        {
            Update(connectionString);
        }

        /// <summary>
        /// Updates the named database on the server of the connection string.
        /// </summary>
        public void UpdateDbIfNeeded(string databaseName)
        {
            Update(GetConnectionString(databaseName));
        }

        /// <summary>
        /// The scripts of one structure, read from the resources of this assembly, in version order.
        /// </summary>
        public static List<ScriptVersion> LoadScripts(bool oldStructure)
        {
            var prefix = oldStructure ? OldScriptsPrefix : CurrentScriptsPrefix;
            var assembly = typeof(MsSqlVersionController).Assembly;
            var scripts = new List<ScriptVersion>();
            foreach (var name in assembly.GetManifestResourceNames())
            {
                if (!name.StartsWith(prefix, StringComparison.Ordinal) || !name.EndsWith(".sql", StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }
                var number = new Version(name.Substring(prefix.Length, name.Length - prefix.Length - ".sql".Length));
                using (var reader = new StreamReader(assembly.GetManifestResourceStream(name)))
                {
                    scripts.Add(new ScriptVersion(number, reader.ReadToEnd()));
                }
            }
            scripts.Sort();
            return scripts;
        }

        /// <summary>
        /// The scripts that a database of the given version still needs: those of a higher
        /// version, lowest first. A database with no version (null) needs them all.
        /// </summary>
        public static List<ScriptVersion> SelectScripts(IEnumerable<ScriptVersion> scripts, Version dbVersion)
        {
            return scripts.Where(s => dbVersion == null || s.Number > dbVersion)
                          .OrderBy(s => s.Number)
                          .ToList();
        }

        /// <summary>
        /// The highest version recorded in the version table, or null when none is.
        /// </summary>
        public static Version ReadVersion(SqlConnection connection)
        {
            Version result = null;
            using (var command = new SqlCommand("IF OBJECT_ID(N'dbo.SchemaVersion', N'U') IS NOT NULL SELECT Version FROM dbo.SchemaVersion", connection))
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    var version = new Version(reader.GetString(0));
                    if (result == null || version > result)
                    {
                        result = version;
                    }
                }
            }
            return result;
        }

        private void Update(string targetConnectionString)
        {
            using (var connection = new SqlConnection(targetConnectionString))
            {
                connection.Open();
                CreateVersionTable(connection);
                var scripts = SelectScripts(LoadScripts(oldStructure), ReadVersion(connection));
                for (int i = 0; i < scripts.Count; i++)
                {
                    var script = scripts[i];
                    BeforeScriptApplying?.Invoke(this, new BeforeScriptApplyingEventArgs(script));
                    Apply(connection, script);
                    AfterScriptApplying?.Invoke(this, new AfterScriptApplyingEventArgs(script, i + 1, scripts.Count));
                }
            }
        }

        /// <summary>
        /// Runs the batches of the script (split on GO lines) and records its version, all in one
        /// transaction.
        /// </summary>
        private static void Apply(SqlConnection connection, ScriptVersion script)
        {
            using (var transaction = connection.BeginTransaction())
            {
                foreach (var batch in GoSeparator.Split(script.Script))
                {
                    if (string.IsNullOrWhiteSpace(batch))
                    {
                        continue;
                    }
                    using (var command = new SqlCommand(batch, connection, transaction))
                    {
                        command.CommandTimeout = 0;
                        command.ExecuteNonQuery();
                    }
                }
                using (var command = new SqlCommand("INSERT INTO dbo.SchemaVersion (Version) VALUES (@version)", connection, transaction))
                {
                    command.Parameters.AddWithValue("@version", script.Number.ToString());
                    command.ExecuteNonQuery();
                }
                transaction.Commit();
            }
        }

        private static void CreateVersionTable(SqlConnection connection)
        {
            using (var command = new SqlCommand(CreateVersionTableSql, connection))
            {
                command.ExecuteNonQuery();
            }
        }

        private string GetConnectionString(string databaseName)
        {
            return new SqlConnectionStringBuilder(connectionString) { InitialCatalog = databaseName }.ConnectionString;
        }
    }
}
