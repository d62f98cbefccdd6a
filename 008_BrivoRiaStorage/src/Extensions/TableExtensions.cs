/*
 * Turns a LINQ to SQL query into one DELETE or UPDATE statement that runs on the server. Both
 * paths ask the DataContext for the query's SELECT command, wrap its text as a derived table, and
 * join it to the mapped table on the primary key columns in AppendFrom. Execute then runs the
 * finished text with the query's own parameters. UpdateBatch first reduces its evaluator to SET
 * assignments whose values are computed once on the client and sent as extra parameters. Execute
 * borrows the context's connection, transaction and timeout, so the statement joins any
 * transaction the context is in.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq;
using System.Linq.Expressions;
using System.Text;

namespace BrivoRia.Storage.Extensions
{
    /// <summary>
    /// Deletes and updates the rows a query selects with one statement on the server, without
    /// loading them. The query's own SQL is joined to the table on the primary key.
    /// </summary>
    public static class TableExtensions
    {
        /// <summary>
        /// Convenience overload: the filter becomes a Where query on the same table, and the work
        /// is done by the overload below.
        /// </summary>
        public static int DeleteBatch<TEntity>(this Table<TEntity> table, Expression<Func<TEntity, bool>> filter) where TEntity : class
        {
            return table.DeleteBatch(table.Where(filter));
        }

        /// <summary>
        /// Returns the number of affected rows that ExecuteNonQuery reports.
        /// </summary>
        public static int DeleteBatch<TEntity>(this Table<TEntity> table, IQueryable<TEntity> entities) where TEntity : class
        {
            // GetCommand only translates the query to SQL; nothing runs here, so no rows are
            // loaded or tracked.
            DbCommand select = table.Context.GetCommand(entities);
            var sql = new StringBuilder();
            // The target is the [j0] alias from AppendFrom, so only table rows that match a
            // selected row by key are removed. Example for key Id: DELETE [j0] FROM dbo.DataSet AS
            // [j0] INNER JOIN (SELECT ...) AS [j1] ON ([j0].[Id] = [j1].[Id]).
            sql.Append("DELETE [j0]").AppendLine();
            AppendFrom(sql, table, select);
            return Execute(table.Context, sql.ToString(), select.Parameters, new List<KeyValuePair<string, object>>());
        }

        public static int UpdateBatch<TEntity>(this Table<TEntity> table, Expression<Func<TEntity, bool>> filter, Expression<Func<TEntity, TEntity>> evaluator) where TEntity : class
        {
            return table.UpdateBatch(table.Where(filter), evaluator);
        }

        /// <summary>
        /// evaluator is a member initialisation (e => new TEntity { Column = value, ... }) whose
        /// values do not depend on the row.
        /// </summary>
        public static int UpdateBatch<TEntity>(this Table<TEntity> table, IQueryable<TEntity> entities, Expression<Func<TEntity, TEntity>> evaluator) where TEntity : class
        {
            // Any other body, such as a method call or a bare parameter, is rejected before any
            // SQL is built.
            var init = evaluator.Body as MemberInitExpression;
            if (init == null)
            {
                throw new NotSupportedException("UpdateBatch needs a member initialisation as its evaluator.");
            }
            var metaType = table.Context.Mapping.GetMetaType(typeof(TEntity));
            var values = new List<KeyValuePair<string, object>>();
            var set = new List<string>();
            // Only plain assignments become SET items; nested list or member bindings are skipped
            // by OfType.
            foreach (MemberAssignment binding in init.Bindings.OfType<MemberAssignment>())
            {
                bool usesRow = false;
                // The callback runs for parameter nodes found in the value. Any reference to the
                // row parameter marks the value as row-dependent, because such a value could not
                // be evaluated once for all rows.
                binding.Expression.Visit<ParameterExpression>(p =>
                {
                    usesRow = true;
                    return p;
                });
                if (usesRow)
                {
                    throw new NotSupportedException("UpdateBatch sets only values that do not depend on the row: " + binding.Member.Name);
                }
                // Wraps the value in a parameterless lambda and runs it once on the client; an
                // exception thrown by the value expression surfaces here.
                var value = Expression.Lambda(binding.Expression).Compile().DynamicInvoke();
                // Names follow the list size, so the first assignment uses @u0 and the second @u1,
                // giving each value its own parameter.
                var name = "@u" + values.Count;
                // GetDataMember maps the property to its column, so binding Name to column Name
                // gives "[j0].[Name] = @u0".
                set.Add(string.Format("[j0].{0} = {1}", Quote(metaType.GetDataMember(binding.Member).MappedName), name));
                values.Add(new KeyValuePair<string, object>(name, value));
            }
            DbCommand select = table.Context.GetCommand(entities);
            var sql = new StringBuilder();
            sql.Append("UPDATE [j0] SET ").Append(string.Join(", ", set)).AppendLine();
            AppendFrom(sql, table, select);
            return Execute(table.Context, sql.ToString(), select.Parameters, values);
        }

        /// <summary>
        /// The select must expose the key columns under their mapped names, or the ON clause cannot
        /// resolve [j1].
        /// </summary>
        private static void AppendFrom<TEntity>(StringBuilder sql, Table<TEntity> table, DbCommand select) where TEntity : class
        {
            var metaTable = table.Context.Mapping.GetTable(typeof(TEntity));
            // IdentityMembers are the IsPrimaryKey members; a two-column key yields two equalities
            // joined by AND.
            var keys = metaTable.RowType.IdentityMembers.Select(m => Quote(m.MappedName)).ToList();
            sql.AppendFormat("FROM {0} AS [j0] INNER JOIN (", metaTable.TableName).AppendLine();
            sql.Append(select.CommandText).AppendLine();
            sql.Append(") AS [j1] ON (").Append(string.Join(" AND ", keys.Select(k => string.Format("[j0].{0} = [j1].{0}", k)))).Append(")");
        }

        /// <summary>
        /// Leaves an already bracketed name as is: "[Id]" stays "[Id]" and "Id" becomes "[Id]".
        /// </summary>
        private static string Quote(string column)
        {
            return column.StartsWith("[") ? column : "[" + column + "]";
        }

        /// <summary>
        /// Builds a fresh command on the context's connection and copies each select parameter
        /// field by field instead of reusing the parameter objects.
        /// </summary>
        private static int Execute(DataContext context, string sql, DbParameterCollection selectParameters, List<KeyValuePair<string, object>> values)
        {
            using (DbCommand command = context.Connection.CreateCommand())
            {
                command.CommandText = sql;
                // Taking the context's transaction and timeout lets the statement run inside a
                // transaction the caller began on the context.
                command.Transaction = context.Transaction;
                command.CommandTimeout = context.CommandTimeout;
                foreach (DbParameter source in selectParameters)
                {
                    var parameter = command.CreateParameter();
                    parameter.ParameterName = source.ParameterName;
                    parameter.DbType = source.DbType;
                    parameter.Size = source.Size;
                    parameter.Value = source.Value;
                    command.Parameters.Add(parameter);
                }
                foreach (var value in values)
                {
                    var parameter = command.CreateParameter();
                    parameter.ParameterName = value.Key;
                    // An ADO.NET parameter whose Value is null counts as not supplied, so null
                    // becomes DBNull.Value to write SQL NULL.
                    parameter.Value = value.Value ?? DBNull.Value;
                    command.Parameters.Add(parameter);
                }
                // Opens only a closed connection and, in finally, closes only what it opened, so a
                // connection the caller holds open stays open.
                bool close = command.Connection.State != ConnectionState.Open;
                if (close)
                {
                    command.Connection.Open();
                }
                try
                {
                    return command.ExecuteNonQuery();
                }
                finally
                {
                    if (close)
                    {
                        command.Connection.Close();
                    }
                }
            }
        }
    }
}
