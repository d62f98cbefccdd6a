/*
 * Runs a SQL script statement by statement over one connection that a DbHelper creates.
 * ScriptExecutor splits nothing itself: a subclass's separateStatements fills SqlStatements from
 * the lines set through Script, and ExecuteLoadedStatements sends them in order through the
 * DbHelper. Each subclass reports whether it supports transactions. The SQL Server and MySQL
 * versions start, commit and roll back a transaction by sending the matching SQL text on the same
 * connection. Connect opens and Disconnect closes that connection, and both report failure as
 * false instead of throwing.
 */
using System.Data.Common;
using System.Data.OleDb;
using MySql.Data.MySqlClient;
using System;
using System.Text;
using System.Collections.Generic;
using System.Data;

namespace cymetix.Data
{
	/// <summary>
	/// Reports no transaction support and leaves the statement list as callers set it.
	/// </summary>
	public class ExcelScriptExecutor : ScriptExecutor
	{
		public ExcelScriptExecutor(DbHelper dbHelper) : base(dbHelper)
		{
		}


		public override bool SupportsTransactions
		{
			get
			{
				return false; 
			}
		}

		protected override void separateStatements()
		{
		}
	}
	

	/// <summary>
	/// Supports transactions; its statement list is also left as callers set it.
	/// </summary>
	public class MySqlScriptExecutor : ScriptExecutor
	{
		public MySqlScriptExecutor(DbHelper dbHelper) : 
			base(dbHelper)
		{}

		public override bool SupportsTransactions
		{
			get
			{
				return true;
			}
		}

		protected override void separateStatements()
		{
		}

		/// <summary>
		/// The transaction is started, committed and rolled back as SQL statements on the
		/// executor's connection.
		/// </summary>
		public override void BeginTransaction()
		{
			ExecuteCmd("start transaction");
		}

		public override void Commit()
		{
			ExecuteCmd("commit");
		}

		public override void Rollback()
		{
			ExecuteCmd("rollback");
		}
	}
}

namespace cymetix.Data
{
    /// <summary>
    /// Executes SQL statements on a database connection.
    /// </summary>
    public abstract class ScriptExecutor
    {
        private List<string> sqlStatements = new List<string>();
        protected string[] scriptLines;
        protected readonly DbHelper dbHelper;
        protected readonly DbConnection connection;

        /// <summary>
        /// The connection is created once here and reused for every command; with a null DbHelper
        /// it stays null.
        /// </summary>
        public ScriptExecutor(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
            if (this.dbHelper != null)
            {
                connection = this.dbHelper.CreateConnection();
            }
        }

        public List<string> SqlStatements
        {
            get { return sqlStatements; }
            set { sqlStatements = value; }
        }

        public string Script
        {
            set
            {
                // The characters \n and \r each split on their own, so the text a, CR, LF, b gives
                // "a", "" and "b". SqlServerScriptExecutor later drops blank batches. A null
                // script throws here.
                this.scriptLines = value.Split(new string[] { "\n", "\r" }, StringSplitOptions.None);
            }
        }

        /// <summary>
        /// Any exception while opening, including one from a null connection, is swallowed and
        /// reported as false.
        /// </summary>
        public bool Connect()
        {
            bool toReturn = false;
            try
            {
                connection.Open();
                toReturn = true;
            }
            catch
            {
            }

            return toReturn;
        }

        void connection_StateChange(object sender, StateChangeEventArgs e)
        {
        }

        public bool Disconnect()
        {
            bool toReturn = false;
            try
            {
                connection.Close();
                toReturn = true;
            }
            catch
            {
            }
            return toReturn;
        }

        /// <summary>
        /// True for null, empty or all-whitespace text.
        /// </summary>
        protected bool isEmptyText(string text)
        {
            bool toReturn = true;
            if (text != null)
            {
                for (int i = 0; i < text.Length; i++)
                {
                    if (!char.IsWhiteSpace(text[i]))
                    {
                        toReturn = false;
                    }
                }
            }
            return toReturn;
        }

        /// <summary>
        /// A blank command is skipped and gives false without reaching the database, and a null
        /// command throws at Trim. Errors from the DbHelper are rethrown, so true means the command
        /// ran.
        /// </summary>
        public bool ExecuteCmd(string cmd)
        {
            bool toReturn = false;
            if (!string.IsNullOrEmpty(cmd.Trim()))
            {
                try
                {
                    dbHelper.ExecuteCmd(cmd, connection);
                    toReturn = true;
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            return toReturn;
        }

        /// <summary>
        /// Stops at the first command that gives false, which can only be a blank one. For example,
        /// ["a", " ", "b"] runs "a", returns false and never runs "b". A database error ends the
        /// loop by propagating.
        /// </summary>
        public bool ExecuteLoadedStatements()
        {
            bool toReturn = true;
            for (int i = 0; i < sqlStatements.Count; i++)
            {
                string cmd = sqlStatements[i];
                toReturn &= ExecuteCmd(cmd);
                if (!toReturn)
                {
                    break;
                }
            }
            return toReturn;
        }

        public virtual void BeginTransaction()
        {
        }

        public virtual void Commit()
        {
        }

        public virtual void Rollback()
        {
        }

        public abstract bool SupportsTransactions { get; }

        /// <summary>
        /// Fills SqlStatements from the script lines in the way the database needs.
        /// </summary>
        protected abstract void separateStatements();
    }

    /// <summary>
    /// Executes SQL statements for Microsoft Sql Server
    /// </summary>
    class SqlServerScriptExecutor: ScriptExecutor
    {
        public SqlServerScriptExecutor(DbHelper dbHelper): base(dbHelper) 
        {
        }

        public override bool SupportsTransactions 
        { 
            get { return true; }
        }

        /// <summary>
        /// A line that reads "go" in any letter case, with trailing but not leading spaces, closes
        /// the current batch and is not included in it. The last line always closes the batch and
        /// is kept unless it is "go". Example: "select 1", "GO", "select 2" give two statements.
        /// Script must be set first, or scriptLines is null.
        /// </summary>
        protected override void separateStatements()
        {
            SqlStatements.Clear();
            StringBuilder scriptBuilder = new StringBuilder();
            for (int i = 0; i < scriptLines.Length; i++)
            {
                string line = scriptLines[i];
                if (line.TrimEnd().ToLower() == "go" || i == scriptLines.Length - 1)
                {
                    if (line.TrimEnd().ToLower() != "go")
                        scriptBuilder.AppendLine(line);
                    string stmtText = scriptBuilder.ToString();
                    if (!isEmptyText(stmtText))
                        SqlStatements.Add(stmtText);
                    scriptBuilder = new StringBuilder();
                }
                else
                    scriptBuilder.AppendLine(line);
            }
        }

        /// <summary>
        /// Runs as plain SQL on the executor's connection, so the transaction covers the commands
        /// sent afterwards on that same connection.
        /// </summary>
        public override void BeginTransaction()
        {
            ExecuteCmd("begin transaction");
        }

        public override void Commit()
        {
            ExecuteCmd("commit");
        }

        public override void Rollback()
        {
            ExecuteCmd("rollback");
        }
    }
}
