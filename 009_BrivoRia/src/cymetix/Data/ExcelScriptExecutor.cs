/*
 * Excel version of ScriptExecutor: it reports no transaction support, and separateStatements
 * leaves SqlStatements untouched.
 */
namespace cymetix.Data
{
    public class ExcelScriptExecutor  : ScriptExecutor
    {
        public ExcelScriptExecutor(DbHelper dbHelper) : base(dbHelper)
        {

        }

        public override bool SupportsTransactions
        {
            get { return false; }
        }
        protected override void separateStatements()
        {
           
        }
    }
}
