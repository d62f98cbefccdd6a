using System.Data.Common;

using System.Data.OleDb;
using MySql.Data.MySqlClient;

namespace cymetix.Data
{
	/// <summary>
	/// Excel sources run scripts without transactions.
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
	}
	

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

		/// <summary>
		/// dbHelper.connection must be an open MySqlConnection. The returned transaction object is
		/// not kept, so commit and rollback are sent as SQL statements below.
		/// </summary>
		public override void BeginTransaction()
		{
			(dbHelper.connection as MySqlConnection).BeginTransaction();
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
