// Stand-in for IBM.Data.DB2 (IBM's DB2 provider). The connection string builder works as the real
// one does; a connection cannot be opened, since no DB2 client or server is installed here, so
// Open throws a DB2Exception saying so and callers show it like any other connection failure.
using System;
using System.Data;
using System.Data.Common;

namespace IBM.Data.DB2
{
    public class DB2Exception : DbException
    {
        public DB2Exception(string message) : base(message)
        {
        }
    }

    public sealed class DB2ConnectionStringBuilder : DbConnectionStringBuilder
    {
        public DB2ConnectionStringBuilder()
        {
        }

        public DB2ConnectionStringBuilder(string connectionString)
        {
            ConnectionString = connectionString;
        }

        private string get(string key)
        {
            object value;
            return TryGetValue(key, out value) ? Convert.ToString(value) : "";
        }

        public string Server
        {
            get { return get("Server"); }
            set { this["Server"] = value; }
        }

        public string Database
        {
            get { return get("Database"); }
            set { this["Database"] = value; }
        }

        public string UserID
        {
            get { return get("UID"); }
            set { this["UID"] = value; }
        }

        public string Password
        {
            get { return get("PWD"); }
            set { this["PWD"] = value; }
        }

        public bool PersistSecurityInfo
        {
            get { return string.Equals(get("Persist Security Info"), "True", StringComparison.OrdinalIgnoreCase); }
            set { this["Persist Security Info"] = value; }
        }

        public int QueryTimeout
        {
            get { int value; return int.TryParse(get("QueryTimeout"), out value) ? value : 0; }
            set { this["QueryTimeout"] = value; }
        }
    }

    public sealed class DB2Connection : DbConnection
    {
        private string connectionString;
        private ConnectionState state = ConnectionState.Closed;

        public DB2Connection()
        {
        }

        public DB2Connection(string connectionString)
        {
            this.connectionString = connectionString;
        }

        public override string ConnectionString
        {
            get { return connectionString; }
            set { connectionString = value; }
        }

        public override string Database
        {
            get { return new DB2ConnectionStringBuilder(connectionString ?? "").Database; }
        }

        public override string DataSource
        {
            get { return new DB2ConnectionStringBuilder(connectionString ?? "").Server; }
        }

        /// <summary>
        /// Always empty here; IBM's provider gives the version string of the server that the open
        /// connection reaches.
        /// </summary>
        public override string ServerVersion
        {
            get { return ""; }
        }

        public override ConnectionState State
        {
            get { return state; }
        }

        public override void Open()
        {
            throw new DB2Exception("IBM DB2 is not available on this machine: no DB2 client is installed, so server '" + DataSource + "' cannot be reached.");
        }

        public override void Close()
        {
            state = ConnectionState.Closed;
        }

        /// <summary>
        /// Throws whatever the state here, as BeginDbTransaction below does; in IBM's provider both
        /// act on the open connection, switching its database or starting a transaction.
        /// </summary>
        public override void ChangeDatabase(string databaseName)
        {
            throw new DB2Exception("IBM DB2 is not available on this machine.");
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            throw new DB2Exception("IBM DB2 is not available on this machine.");
        }

        protected override DbCommand CreateDbCommand()
        {
            return new DB2Command(null, this);
        }
    }

    public sealed class DB2Command : DbCommand
    {
        private DB2Connection connection;
        private readonly DbParameterCollectionStandIn parameters = new DbParameterCollectionStandIn();

        public DB2Command()
        {
        }

        public DB2Command(string commandText, DB2Connection connection)
        {
            CommandText = commandText;
            this.connection = connection;
        }

        public override string CommandText { get; set; }
        public override int CommandTimeout { get; set; }
        public override CommandType CommandType { get; set; }
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }

        protected override DbConnection DbConnection
        {
            get { return connection; }
            set { connection = (DB2Connection)value; }
        }

        protected override DbParameterCollection DbParameterCollection
        {
            get { return parameters; }
        }

        protected override DbTransaction DbTransaction { get; set; }

        /// <summary>
        /// Does nothing here, since no command ever runs; IBM's provider tries to stop the command
        /// that is running.
        /// </summary>
        public override void Cancel()
        {
        }

        /// <summary>
        /// Each execute method throws here, whatever the connection's state; IBM's provider runs
        /// the command over an open connection and returns its result.
        /// </summary>
        public override int ExecuteNonQuery()
        {
            throw notOpen();
        }

        public override object ExecuteScalar()
        {
            throw notOpen();
        }

        public override void Prepare()
        {
        }

        /// <summary>
        /// Throws here, so even CreateParameter fails before any query is tried; IBM's provider
        /// returns a new DB2Parameter.
        /// </summary>
        protected override DbParameter CreateDbParameter()
        {
            throw notOpen();
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            throw notOpen();
        }

        private static Exception notOpen()
        {
            return new DB2Exception("IBM DB2 is not available on this machine: the connection is not open.");
        }
    }

    public sealed class DB2DataAdapter : DbDataAdapter
    {
    }

    /// <summary>
    /// Parameter list of a DB2Command; it holds no parameters, since none can be created.
    /// </summary>
    internal sealed class DbParameterCollectionStandIn : DbParameterCollection
    {
        private readonly System.Collections.ArrayList items = new System.Collections.ArrayList();
        public override int Count { get { return items.Count; } }
        public override object SyncRoot { get { return items.SyncRoot; } }
        public override int Add(object value) { return items.Add(value); }
        public override void AddRange(Array values) { items.AddRange(values); }
        public override void Clear() { items.Clear(); }
        public override bool Contains(object value) { return items.Contains(value); }
        public override bool Contains(string value) { return IndexOf(value) >= 0; }
        public override void CopyTo(Array array, int index) { items.CopyTo(array, index); }
        public override System.Collections.IEnumerator GetEnumerator() { return items.GetEnumerator(); }
        public override int IndexOf(object value) { return items.IndexOf(value); }
        public override int IndexOf(string parameterName)
        {
            for (int i = 0; i < items.Count; i++)
            {
                if (((DbParameter)items[i]).ParameterName == parameterName) return i;
            }
            return -1;
        }
        public override void Insert(int index, object value) { items.Insert(index, value); }
        public override void Remove(object value) { items.Remove(value); }
        public override void RemoveAt(int index) { items.RemoveAt(index); }
        public override void RemoveAt(string parameterName) { RemoveAt(IndexOf(parameterName)); }
        protected override DbParameter GetParameter(int index) { return (DbParameter)items[index]; }
        protected override DbParameter GetParameter(string parameterName) { return (DbParameter)items[IndexOf(parameterName)]; }
        protected override void SetParameter(int index, DbParameter value) { items[index] = value; }
        protected override void SetParameter(string parameterName, DbParameter value) { items[IndexOf(parameterName)] = value; }
    }
}
