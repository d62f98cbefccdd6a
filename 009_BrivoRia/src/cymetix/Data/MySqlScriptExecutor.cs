/*
 * MySQL version of ScriptExecutor: it reports transaction support and sends "start transaction",
 * "commit" and "rollback" through ExecuteCmd on the shared connection. Its separateStatements
 * leaves SqlStatements unchanged.
 */
using MySql.Data.MySqlClient;

namespace cymetix.Data
{
    public class MySqlScriptExecutor : ScriptExecutor
    {
        public MySqlScriptExecutor(DbHelper dbHelper) : base(dbHelper)
        {
            

        }

        public override bool SupportsTransactions
        {
            get { return true; }
        }
        protected override void separateStatements()
        {
           
        }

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
