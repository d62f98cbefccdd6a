/*
 * SQL Server version of ScriptExecutor: it cuts scriptLines into batches at GO lines and sends
 * begin transaction, commit and rollback through ExecuteCmd on the shared connection.
 */
using System;
using System.Text;

namespace cymetix.Data
{
    class SqlServerScriptExecutor:ScriptExecutor 
    {
        public SqlServerScriptExecutor(DbHelper dbHelper) : base(dbHelper)
        {
            
        }

        public override bool SupportsTransactions
        {
            get { return true; }
        }
        protected override void separateStatements()
        {
            SqlStatements.Clear();
            StringBuilder scriptBuilder = new StringBuilder();
            for (int i = 0; i < scriptLines.Length; i++)
            {
                string line = scriptLines[i];
                // A batch ends at a GO line or at the last line. The GO test ignores case and
                // trailing spaces but not leading ones. A last line that is not GO is kept in the
                // batch, and whitespace-only batches are dropped. For example, the lines "create
                // table t (a int)", "GO", "select 1" give two statements.
                if (line.TrimEnd().ToLower() == "go" || i == scriptLines.Length -1)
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
