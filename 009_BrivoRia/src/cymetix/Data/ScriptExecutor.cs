/*
 * Base class for running SQL text against a database. The constructor gets one connection from a
 * DbHelper, and every command in the executor goes through that connection. Setting Script splits
 * the text into scriptLines. Each subclass's separateStatements groups those lines into
 * SqlStatements, and ExecuteLoadedStatements runs them in order through ExecuteCmd. The connection
 * must be opened with Connect before anything runs and closed with Disconnect afterwards.
 * Subclasses that support transactions override BeginTransaction, Commit and Rollback to send
 * their own SQL over the same connection.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data;

namespace cymetix.Data
{
    public abstract class ScriptExecutor
    {
        
        private List<string> sqlStatements = new List<string>();
        protected string[] scriptLines;
        protected readonly DbHelper dbHelper;
        protected readonly DbConnection connection;
        /// <summary>
        /// A null dbHelper leaves connection null. Connect and Disconnect then return false through
        /// their catch blocks, and ExecuteCmd throws.
        /// </summary>
        public ScriptExecutor(DbHelper dbHelper)
        {
           
            this.dbHelper = dbHelper;
            if (this.dbHelper != null)
                connection = this.dbHelper.CreateConnection();            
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
                // Splitting on "\n" and "\r" separately leaves an empty entry for each Windows
                // line end, so "a\r\nb" gives "a", "", "b".
                scriptLines = value.Split(new string[] { "\n", "\r" }, StringSplitOptions .None);
            }
        }

        public abstract bool SupportsTransactions
        {
            get;
        }
        
        protected abstract void separateStatements();

        /// <summary>
        /// Returns false instead of throwing when Open fails.
        /// </summary>
        public bool Connect()
        {
            bool res = false;
            try
            {
                connection.Open();
                res = true;
                
            }
            catch { }
 
            return res;
        }

        void connection_StateChange(object sender, StateChangeEventArgs e)
        {
            
        }

        public bool Disconnect()
        {
            bool res = false;
            try
            {
                connection.Close();
                res = true;
            }
            catch { }
            return res;
        }

        protected bool isEmptyText(string text)
        {
            bool res = true;
            if (text != null)
            {
                for (int i = 0; i < text.Length; i++)
                {
                    if (!Char.IsWhiteSpace(text[i]))
                    {
                        res = false;
                    }
                }
            }
            return res;
        }


        public bool ExecuteCmd(string cmd)
        {
            bool res = false;
            // Blank or whitespace-only text is skipped and returns false, while a null cmd throws
            // on Trim. Errors from dbHelper reach the caller.
            if (!string.IsNullOrEmpty(cmd.Trim()))
            {
                try
                {
                    dbHelper.ExecuteCmd(cmd, connection);
                    res = true;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            return res;
        }
        /// <summary>
        /// Runs the statements in list order and stops at the first one that returns false, which
        /// only a blank statement does. An exception from a statement propagates, and the later
        /// statements are not run.
        /// </summary>
        public bool ExecuteLoadedStatements()
        {
            bool res = true;
            for (int i = 0; i < sqlStatements.Count; i++)
            {
                string statement = sqlStatements[i];
                
                res &= ExecuteCmd(statement);
                if (!res)
                    break;
            }

            return res;
        }

        /// <summary>
        /// These do nothing by default. Executors with transaction support override them to send
        /// the matching SQL.
        /// </summary>
        public virtual void BeginTransaction()
        {
           
        }

        public virtual void Commit()
        {
            
        }

        public virtual void Rollback()
        {
           
        }

        


        
    }
}
