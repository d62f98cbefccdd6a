/*
 * Prepares imported regular-expression data for a project and bulk-loads entity collections into
 * SQL Server tables. The regexp helpers work on in-memory lists before they are saved. They drop
 * global regexps that already exist, resolve id and name clashes against the current DataContext,
 * and rewrite every relation and rule reference so the rows still point at each other. The copy
 * helpers turn each mapped entity query into a DataTable, using reflection over the item type's
 * public properties. That table is then streamed through SqlBulkCopy, with optional progress
 * callbacks per table.
 */
namespace BrivoRia.BusinessLayer.Services
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.Linq;
    using System.Reflection;
    using System.Xml.Serialization;
    using BrivoRia.BusinessLayer.Properties;
    using BrivoRia.Core.Entities;
    using BrivoRia.Core.Entities.Security;
    using BrivoRia.Core.Extensions;
    using log4net;
    using Storage.MsSqlStorage;
    using System.Data.SqlClient;
    using Rule = BrivoRia.Storage.MsSqlStorage.Rule;
    using PropertyInfo = System.Reflection.PropertyInfo;

    public partial class StorageService : BaseService
    {
        /// <summary>
        /// Global regexps (ProjectId null) that already exist globally with the same expression,
        /// category and name are not imported. References to them are pointed at the stored copy.
        /// Every other global regexp is adopted into the project. Regexps that already carry a
        /// ProjectId keep it.
        /// </summary>
        private void ImportRegexpsForProject(List<Regexp> regexps, List<RegexpRelation> regexprels, List<Rule> rules, Guid projectId)
        {
            foreach (var regexp in regexps)
            {
                if (regexp.ProjectId == null)
                {
                    var duplicate = this.DataContext.Regexps.FirstOrDefault(e => e.Expression == regexp.Expression && e.CategoryName == regexp.CategoryName && e.Name == regexp.Name && e.ProjectId == null);
                    if (duplicate != null)
                    {
                        // Relations that have the dropped regexp as parent are removed rather than
                        // redirected, so its children are not attached again to the existing copy.
                        regexprels.RemoveAll(e => e.ParentId == regexp.Id);
                        this.ReplaceRegexpReferences(regexprels, rules, regexp.Id, duplicate.Id);
                        // ProjectId stays null here, which is what lets the RemoveAll after the
                        // loop discard this regexp.
                        continue;
                    }
                    else
                    {
                        regexp.ProjectId = projectId;
                    }
                }

                // Id remapping must run before the rename so that relations and rules follow the
                // new id.
                this.RemapDuplicateRegexpId(regexprels, rules, regexp);
                this.RenameDuplicateRegexp(regexp);
            }

            // Only the skipped duplicates still lack a ProjectId at this point, because every
            // other null one was assigned projectId above.
            regexps.RemoveAll(e => !e.ProjectId.HasValue);
            foreach (var regexprel in regexprels)
            {
                // Relation ids that already exist in the database get a fresh Guid. Relations
                // reference regexps through ParentId and ChildId, not their own Id, so nothing
                // else needs rewriting.
                if (this.DataContext.RegexpRelations.FirstOrDefault(e => e.Id == regexprel.Id) != null)
                {
                    regexprel.Id = Guid.NewGuid();
                }
            }
        }

        /// <summary>
        /// When the incoming id is already used by a stored regexp, the regexp gets a fresh Guid.
        /// Its relations and rules are updated to match that new id.
        /// </summary>
        private void RemapDuplicateRegexpId(List<RegexpRelation> regexprels, List<Rule> rules, Regexp regexp)
        {
            var duplicate = this.DataContext.Regexps.FirstOrDefault(e => e.Id == regexp.Id);
            if (duplicate != null)
            {
                var newGuid = Guid.NewGuid();
                ReplaceRegexpReferences(regexprels, rules, regexp.Id, newGuid);
                regexp.Id = newGuid;
            }
        }

        /// <summary>
        /// Appends "_1" repeatedly until the name is free among global regexps, so "Rx" can become
        /// "Rx_1" and then "Rx_1_1". Only regexps with a null ProjectId are checked for a name
        /// clash.
        /// </summary>
        private void RenameDuplicateRegexp(Regexp regexp)
        {
            var duplicate = this.DataContext.Regexps.FirstOrDefault(e => e.Name == regexp.Name && e.ProjectId == null);
            if (duplicate != null)
            {
                regexp.Name += "_1";
                this.RenameDuplicateRegexp(regexp);
            }
        }

        private void ReplaceRegexpReferences(List<RegexpRelation> regexprels, List<Rule> rules, Guid oldId, Guid newId)
        {
            // A self-relation can match both tests, which is why both ends are checked on their
            // own.
            foreach (var regexprel in regexprels.Where(ds => ds.ChildId == oldId || ds.ParentId == oldId))
            {
                if (regexprel.ParentId == oldId)
                {
                    regexprel.ParentId = newId;
                }

                if (regexprel.ChildId == oldId)
                {
                    regexprel.ChildId = newId;
                }
            }

            foreach (var item in rules.Where(e => e.InputId == oldId))
            {
                item.InputId = newId;
            }
        }

        /// <summary>
        /// Column set and row values use the same member filter, so every column added gets a value
        /// in each row. XmlIgnore-marked members, class-typed members other than string, and
        /// generic ICollection members are skipped.
        /// </summary>
        private DataTable BuildDataTable<TCollection, TItem>(TCollection items)
            where TCollection : class, IQueryable<TItem>
            where TItem : class, new()
        {
            DataTable result = new DataTable() { TableName = this.GetTableName(typeof(TItem)) };                        

            var membersInfo = typeof(TItem).FindMembers(
                MemberTypes.Field | MemberTypes.Property, 
                BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly, 
                null, 
                null);

            foreach (var member in membersInfo)
            {
                var propertyInfo = (PropertyInfo)member;
                var elementType = propertyInfo.PropertyType;

                if (IsExcludedProperty(propertyInfo))
                {
                    continue;
                }

                if (elementType.IsGenericType)
                {
                    elementType = elementType.GetGenericTypeDefinition();

                    if (elementType.Name.StartsWith("ICollection"))
                    {
                        continue;
                    }

                    if (elementType.Name.StartsWith("Nullable"))
                    {
                        // DataColumn does not accept Nullable<T>, so an int? property becomes an
                        // int column. Nulls are written as DBNull below.
                        elementType = propertyInfo.PropertyType.GetGenericArguments()[0];
                    }
                }

                result.Columns.Add(new DataColumn(propertyInfo.Name, elementType));
            }

            foreach (TItem item in items)
            {
                // The row is added empty and filled column by column, with unset columns holding
                // their defaults until assigned.
                DataRow row = result.Rows.Add(new object[] { });

                foreach (var member in membersInfo)
                {
                    PropertyInfo propertyInfo = (PropertyInfo)member;
                    var elementType = propertyInfo.PropertyType;

                    if (IsExcludedProperty(propertyInfo))
                    {
                        continue;
                    }

                    if (elementType.IsGenericType)
                    {
                        elementType = elementType.GetGenericTypeDefinition();

                        if (elementType.Name.StartsWith("ICollection"))
                        {
                            continue;
                        }
                    }

                    object value;

                    // Audit columns are not taken from the source. Creator and modifier are set to
                    // the current session user, and ModifiedDate is always cleared.
                    if (propertyInfo.Name == "CreatedBy" || propertyInfo.Name == "ModifiedBy")
                    {
                        value = Session.Current.User.Id;
                    }
                    else if (propertyInfo.Name == "ModifiedDate")
                    {
                        value = null;
                    }
                    else
                    {
                        value = propertyInfo.GetValue(item, null);
                    }

                    row[propertyInfo.Name] = value ?? DBNull.Value;
                }
            }

            return result;
        }

        private static bool IsExcludedProperty(PropertyInfo propertyInfo)
        {
            return propertyInfo.GetCustomAttributes(typeof(XmlIgnoreAttribute), false).Length > 0
                || (propertyInfo.PropertyType.IsClass && propertyInfo.PropertyType != typeof(string));
        }

        /// <summary>
        /// Throws when the type has no TableAttribute, and SingleOrDefault throws if it has more
        /// than one. For a mapping name "dbo.X" it returns "X".
        /// </summary>
        private string GetTableName(Type item)
        {
            var tableAttribute = (TableAttribute)item.GetCustomAttributes(typeof(TableAttribute), true).SingleOrDefault();
            if (tableAttribute == null)
            {
                throw new ApplicationException(Resources.ExceptionNonPersistentClass);
            }

            return tableAttribute.Name.Replace("dbo.", string.Empty);
        }

        private void CopyEntitiesToDatabase<T>(string connectionString, IQueryable<T> items, CurrentProgressChanged progressChanged)
            where T : class, new()
        {
            // The table name from the Table mapping is also the bulk-copy destination.
            DataTable dataTable = this.BuildDataTable<IQueryable<T>, T>(items);

            this.BulkCopyTable(connectionString, dataTable, dataTable.TableName, progressChanged);
        }

        private void CopyTableToCurrentDatabase(DataTable table, string tableName)
        {
            this.BulkCopyTable(Session.Current.Connection.ConnectionString, table, tableName, null);
        }

        /// <summary>
        /// A null table is silently ignored. KeepIdentity keeps identity values from the source
        /// rows instead of letting the server generate new ones.
        /// </summary>
        private void BulkCopyTable(string connectionString, DataTable table, string tableName, CurrentProgressChanged progressChanged)
        {
            CurrentProgressChanged progressChangedHandlerer = progressChanged;
            string tableNameHandlerer = tableName;

            if (table == null)
            {
                return;
            }

            using (SqlBulkCopy bcp = new SqlBulkCopy(connectionString, SqlBulkCopyOptions.KeepIdentity))
            {
                long processed = 0;
                long total = (long)table.Rows.Count;
                bcp.BatchSize = 1000;
                bcp.DestinationTableName = tableNameHandlerer;
                bcp.NotifyAfter = 1000;
                // The timeout is 60 seconds per full batch with a floor of 500. For example, 5,000
                // rows give 60 * 5 = 300, which is raised to 500, and 20,000 rows give 1,200.
                bcp.BulkCopyTimeout = 60 * (int)(total / bcp.BatchSize);
                if (bcp.BulkCopyTimeout < 500)
                {
                    bcp.BulkCopyTimeout = 500;
                }

                foreach (DataColumn column in table.Columns)
                {
                    // Columns are mapped by name, so the destination column order does not need to
                    // match the DataTable.
                    bcp.ColumnMappings.Add(column.ColumnName, column.ColumnName);
                }

                // The event fires every 1,000 rows and is only acted on when a progress handler
                // was passed. When IsStateActive returns true, the copy is aborted.
                bcp.SqlRowsCopied += delegate(object sender, SqlRowsCopiedEventArgs e)
                {
                    if (progressChangedHandlerer != null)
                    {
                        processed = e.RowsCopied;
                        progressChangedHandlerer(tableNameHandlerer, processed, total);
                        if (this.IsStateActive())
                        {
                            e.Abort = true;
                        }
                    }
                };

                if (progressChangedHandlerer != null)
                {
                    // Callers see a 0 of total report before writing and a total of total report
                    // after WriteToServer returns.
                    progressChangedHandlerer(tableNameHandlerer, 0, total);   
                }

                bcp.WriteToServer(table);
                if (progressChangedHandlerer != null)
                {
                    progressChangedHandlerer(tableNameHandlerer, total, total);
                }
            }
        }

        /// <summary>
        /// Forwards progress to progressCallback only when one is set, so callers may leave it
        /// null.
        /// </summary>
        private void ReportProgress(int progress, int total)
        {
            if (this.progressCallback != null)
            {
                this.progressCallback(progress, total);
            }
        }
    }
}
