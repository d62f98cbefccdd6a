/*
 * Supplies the data-access base for services that work through LINQ to SQL. The non-generic
 * BaseService holds a DMDataContext that is either passed in and left to its creator, or built
 * lazily from the current session's connection string and disposed with the service. The generic
 * BaseService adds List, GetById, Add, Update and Delete for one mapped entity type, and each of
 * these opens its own short-lived DataContext on the session connection rather than using the
 * shared one. Lookups and deletes read the entity's single primary key from the LINQ to SQL
 * mapping and build a key-matching Where predicate as an expression tree.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Linq;
using System.Data.SqlClient;
using System.Reflection;
using BrivoRia.Core.Entities.Security;
using BrivoRia.Storage.MsSqlStorage;
using log4net;
using System.Linq;
using System.Linq.Expressions;
using BrivoRia.Core.Entities;
using BrivoRia.Core.Utils.Attributes;
using PropertyInfo = System.Reflection.PropertyInfo;

namespace BrivoRia.BusinessLayer.Services
{
	public abstract class BaseService : IDisposable
	{
		#region Constructors

		/// <summary>
		/// Leaves the context null. The DataContext property creates it on first use, and this
		/// instance then owns it and disposes it.
		/// </summary>
		protected BaseService(bool objectTrackingEnabled = true)
		{
			_objectTrackingEnabled = objectTrackingEnabled;
			_isDataContextCreatedByThisInstance = true;
		}

		/// <summary>
		/// The caller keeps ownership of dataContext, so Dispose will not dispose it. Object
		/// tracking follows the setting of the given context.
		/// </summary>
		protected BaseService(DMDataContext dataContext)
		{
			_dataContext = dataContext;
			_isDataContextCreatedByThisInstance = false;
			_objectTrackingEnabled = dataContext.ObjectTrackingEnabled;
		}

		#endregion Constructors

		#region Fields

		protected static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
		/// <summary>
		/// Because this field is static, one lock object is shared by every instance of every
		/// derived service.
		/// </summary>
		protected static object lock_object = new object();
		protected bool isDisposed;
		private DMDataContext _dataContext;
		private readonly bool _objectTrackingEnabled;
		private readonly bool _isDataContextCreatedByThisInstance;

		#endregion Fields

		#region Properties

		/// <summary>
		/// Builds the context lazily, using the tracking flag from the constructor. If no context
		/// was passed and the session has no connection, it returns null, and a later call tries to
		/// create it again.
		/// </summary>
		protected DMDataContext DataContext
		{
			get
			{
				if (_dataContext == null && Session.Current.Connection != null)
					_dataContext = new DMDataContext(Session.Current.Connection.ConnectionString, _objectTrackingEnabled);
				return _dataContext;
			}
		}

		#endregion Properties

		/// <summary>
		/// Wraps the ids in a table-valued parameter of the SQL type
		/// QueueGroupDataDefinitionDataType, with one row per id in list order. Each row's
		/// QueueGroupDataDefinition is Guid.Empty and OrderInGroup is left as DBNull. An empty list
		/// gives a table with the three columns and no rows.
		/// </summary>
		protected SqlParameter GetDefinitionIdParam(List<Guid> definitionIds)
		{
			var tvp = new DataTable();
			tvp.Columns.Add(new DataColumn("QueueGroupDataDefinition", typeof(Guid)));
			tvp.Columns.Add(new DataColumn("DataDefinitionGuid", typeof(Guid)));
			tvp.Columns.Add(new DataColumn("OrderInGroup", typeof(int)));
			foreach (var definitionId in definitionIds)
			{
				var row = tvp.NewRow();
				row["DataDefinitionGuid"] = definitionId;
				row["QueueGroupDataDefinition"] = Guid.Empty;
				tvp.Rows.Add(row);
			}
			return new SqlParameter(@"@DataDefinitionGuidsParm", tvp)
			{
				SqlDbType = SqlDbType.Structured,
				TypeName = "QueueGroupDataDefinitionDataType"
			};
		}

		#region IDisposable members

		public virtual void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Does its work only once, and later calls do nothing. The context is released only when
		/// called from Dispose() and when this instance created it. isDisposed is set either way,
		/// and CheckDisposable reads it.
		/// </summary>
		protected virtual void Dispose(bool dispose)
		{
			if (!isDisposed)
			{
				if (dispose && _isDataContextCreatedByThisInstance)
				{
					if (_dataContext != null)
					{
						_dataContext.Dispose();
						_dataContext = null;
					}
				}

				isDisposed = true;
			}
		}

		#endregion IDisposable members
	}

    /// <summary>
    /// Base service.
    /// </summary>
    public abstract class BaseService<TBusinessType, TKey> : BaseService, IBaseService<TBusinessType, TKey>, IDisposable where TBusinessType : class, new()
    {
        /// <summary>
        /// Hides the base class's log field of the same name, so members of the generic class log
        /// through this logger.
        /// </summary>
        protected static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        protected const string AccessDeniedMessage = "You have no access for the action";
        
        protected BaseService(bool objectTrackingEnabled) : base(objectTrackingEnabled)
        {
        }

        protected BaseService(DMDataContext dataContext) : base(dataContext)
        {
        }




        /// <summary>
        /// Returns a list of items that meet specified criteria.
        /// </summary>
        /// <param name="listAttributes">Describes the criteria.</param>
        public virtual BusinessList<TBusinessType> List(ListAttributes listAttributes)
        {
            // TotalCount is counted from the query that ApplyAttributesWithoutPaging returns, and
            // List is read from the ApplyAllAttributes query. These run as two separate database
            // queries on the same table.
            var lst = new BusinessList<TBusinessType>();
            // Does't need access for read
            using (var dataContext = new System.Data.Linq.DataContext(Session.Current.Connection.ConnectionString))
            {
                var qry = dataContext.GetTable<TBusinessType>().AsQueryable();
                // Calculating totalCount.
                var qryForCount = ListAttributesHelper.ApplyAttributesWithoutPaging(qry, listAttributes);
                lst.TotalCount = qryForCount.Count();
                // Setting attributes to the query.
                var qryForList = ListAttributesHelper.ApplyAllAttributes(qry, listAttributes);
                lst.List = qryForList.ToList();
            }
            return lst;
        }


        /// <summary>
        /// Returns an item with a specified ID.
        /// </summary>
        /// <param name="id">ID of the item to be found.</param>
        public virtual TBusinessType GetById(TKey id)
        {
            // Returns null when no row has the key. An id whose runtime type differs from the key
            // member's type throws InvalidOperationException.
            return GetInternal(id);
        }

        /// <summary>
        /// Updates the <see cref="TBusinessType"/> object.
        /// </summary>
        /// <param name="data"><see cref="TBusinessType"/> object that must be updated.</param>
        public virtual void Update(TBusinessType data)
        {
            using (var dataContext = new System.Data.Linq.DataContext(Session.Current.Connection.ConnectionString))
            {
                // Attach treats data as unmodified; the refresh takes the stored row as its
                // original values and keeps data's, so SubmitChanges updates the changed columns.
                dataContext.GetTable<TBusinessType>().Attach(data);
                dataContext.Refresh(RefreshMode.KeepCurrentValues, data);
                dataContext.SubmitChanges();
            }
        }

        /// <summary>
        /// Deletes the <see cref="TBusinessType"/> objects with specified IDs.
        /// </summary>
        /// <param name="ids">An array of IDs of the <see cref="TBusinessType"/> objects.</param>
        public virtual void Delete(TKey[] ids)
        {
            using (var dataContext = new System.Data.Linq.DataContext(Session.Current.Connection.ConnectionString))
            {
                // DeleteAllOnSubmit enumerates the GetDataAsquareable query when the delete is
                // queued, which loads the matching rows so SubmitChanges can delete each one. Ids
                // with no matching row are skipped, and an empty array deletes nothing.
                dataContext.GetTable<TBusinessType>().DeleteAllOnSubmit(GetDataAsquareable(dataContext, ids));
                dataContext.SubmitChanges();
            }
        }

        /// <summary>
        /// Adds the <see cref="TBusinessType"/> object and returns its ID.
        /// </summary>
        /// <param name="data"><see cref="TBusinessType"/> object that must be added.</param>
        public virtual TKey Add(TBusinessType data)
        {
            using (var dataContext = new System.Data.Linq.DataContext(Session.Current.Connection.ConnectionString))
            {
                dataContext.GetTable<TBusinessType>().InsertOnSubmit(data);
                dataContext.SubmitChanges();
            }

            // Primary key generation
            var primaryKeysInformation = GetPrimaryKeysInformation();
            object key = null;
            if (primaryKeysInformation.GetMember() is PropertyInfo)
            {
                key = (primaryKeysInformation.GetMember() as PropertyInfo).GetValue(data, null);
            }
            else if (primaryKeysInformation.GetMember() is FieldInfo)
            {
                key = (primaryKeysInformation.GetMember() as FieldInfo).GetValue(data);
            }
            var result = default(TKey);
            if (key != null)
                try
                {
                    // Unboxing needs an exact type match. For example, an int key read by a
                    // service declared with TKey long throws InvalidCastException, which is logged
                    // and rethrown. A null key, which can happen only for a reference-type key,
                    // returns default(TKey).
                    result = (TKey)(key);
                }
                catch (InvalidCastException)
                {
                    log.ErrorFormat("PrimaryKey type is invalid for type '{0}'", typeof(TBusinessType).FullName);
                    throw;
                }

            return result;
        }




        #region Private Method

        /// <summary>
        /// Tracking is switched off before the query, so the returned entity stays detached once
        /// the context is disposed on return. SingleOrDefault throws if more than one row matches.
        /// </summary>
        private TBusinessType GetInternal<T>(T id)
        {
            // Does't need access for read
            using (var dataContext = new System.Data.Linq.DataContext(Session.Current.Connection.ConnectionString))
            {
                dataContext.ObjectTrackingEnabled = false;
                return GetDataAsquareable(dataContext, new[] { id }).SingleOrDefault();
            }
        }

        /// <summary>
        /// Builds table.Where(d =&gt; d.Key == ids[0] | d.Key == ids[1] | ...) over the single
        /// mapped key member. For ids {3, 7}, the loop first yields (d.Key == 3) and then ((d.Key
        /// == 3) | (d.Key == 7)), which LINQ to SQL sends as an OR in the WHERE clause.
        /// </summary>
        private IQueryable<TBusinessType> GetDataAsquareable<T>(System.Data.Linq.DataContext dataContext, T[] ids)
        {
            var primaryKeysInformation = GetPrimaryKeysInformation();
            // The first id's runtime type must equal the mapped key member's type exactly; a
            // nullable key column or a boxed value of another numeric type fails here.
            if (ids.Length > 0 && ids[0].GetType() != primaryKeysInformation.GetMemberType())
            {
                var errorMessage = string.Format("Primary key type is invalid. Primary key type is '{0}' for current type of model.", primaryKeysInformation.GetMemberType());
                log.Error(errorMessage);
                throw new InvalidOperationException(errorMessage);
            }

            // Build expression
            ParameterExpression[] parameterExpression =
            {
                Expression.Parameter(typeof(TBusinessType), "d")
            };
            Expression keyExpression;
            if (primaryKeysInformation.GetMember() is PropertyInfo)
            {
                keyExpression = Expression.Property(parameterExpression[0], (PropertyInfo)primaryKeysInformation.GetMember());
            }
            else
            {
                keyExpression = Expression.Field(parameterExpression[0], (FieldInfo)primaryKeysInformation.GetMember());
            }

            Expression exp = null;
            Expression newExp = null;
            foreach (var id in ids)
            {
                // The constant is typed as the key member so that Equal compares matching types.
                // Expression.Constant throws ArgumentException if an id is not assignable to that
                // type.
                Expression constExp = Expression.Constant(id, primaryKeysInformation.GetMemberType());
                exp = Expression.Equal(keyExpression, constExp);
                if (newExp != null)
                {
                    // Expression.Or is the non-short-circuit boolean OR, and it keeps the chain
                    // left-nested in id order.
                    exp = Expression.Or(newExp, exp);
                }
                newExp = exp;
            }
            if (exp != null)
            {
                var delExpression = Expression.Lambda(exp, parameterExpression);
                var tableTemp = dataContext.GetTable(typeof(TBusinessType));
                // The Where call is built by hand because the table comes from the non-generic
                // GetTable(Type). Quote wraps the lambda as Queryable.Where expects, and the
                // result is cast back to the typed query.
                return (IQueryable<TBusinessType>)(tableTemp.Provider.CreateQuery(Expression.Call(typeof(Queryable), "Where",
                        new[] { typeof(TBusinessType) },
                        tableTemp.Expression, Expression.Quote(delExpression))));
            }
            else
            {
                // With no ids, the query filters with b => false, so it returns no rows instead of
                // the whole table.
                var table = dataContext.GetTable<TBusinessType>();
                var x = Expression.Parameter(typeof(TBusinessType), "b");
                return table.Where(Expression.Lambda<Func<TBusinessType, bool>>(Expression.Constant(false, typeof(bool)), x));
            }

        }
        
        /// <summary>
        /// Opens a context only to read the mapping for TBusinessType, and runs again on every Add,
        /// GetById and Delete. The Select is lazy, so Count, Any and the loop each enumerate it and
        /// build fresh PrimaryKey objects. The loop keeps the first one, which is the only one once
        /// the checks pass.
        /// </summary>
        private PrimaryKey GetPrimaryKeysInformation()
        {
            PrimaryKey result = null;
            using (var dataContext = new System.Data.Linq.DataContext(Session.Current.Connection.ConnectionString))
            {
                var gtType = dataContext.GetTable(typeof(TBusinessType));
                var keyFieldInformations = gtType.Context.Mapping.GetTable(typeof(TBusinessType)).RowType.DataMembers.Where(d => d.IsPrimaryKey).Select(d =>
                {
                    var primaryKeyItem = new PrimaryKey();
                    primaryKeyItem.SetMappedName(d.MappedName);
                    primaryKeyItem.SetName(d.Name);
                    primaryKeyItem.SetMemberType(d.Type);
                    primaryKeyItem.SetMember(d.Member);
                    return primaryKeyItem;
                });
                // Composite keys are rejected because the generated predicate and Add's key read
                // each handle only one member.
                if (keyFieldInformations.Count() > 1)
                {
                    var errorMessage = string.Format("More than 1 primary keys found for type '{0}'.", typeof(TBusinessType).FullName);
                    log.Error(errorMessage);
                    throw new InvalidOperationException(errorMessage);
                }
                if (!keyFieldInformations.Any())
                {
                    var errorMessage = string.Format("There is no primary key found for type '{0}'.", typeof(TBusinessType).FullName);
                    log.Error(errorMessage);
                    throw new InvalidOperationException(errorMessage);
                }
                foreach (var keyFieldInformation in keyFieldInformations)
                {
                    result = keyFieldInformation;
                    break;
                }
            }
            return result;
        }





        /// <summary>
        /// Checks whether the object has been disposed.
        /// </summary>
        protected void CheckDisposable()
        {
            // Throws ObjectDisposedException named after the runtime type, such as the concrete
            // derived service, once Dispose has run.
            if (isDisposed)
                throw new ObjectDisposedException(GetType().ToString());
        }

        #endregion


        /// <summary>
        /// Class for accumulating primary key information
        /// </summary>
        private sealed class PrimaryKey
        {
            /// <summary>
            /// Holds the mapped key's member name, column name, CLR type and reflection member, all
            /// filled by GetPrimaryKeysInformation. GetMember and GetMemberType drive the key
            /// expressions and Add's key read.
            /// </summary>
            private string _name;
            private string _mappedName;
            private Type _memberType;
            private MemberInfo _member;

            public PrimaryKey()
            {
            }

            public string GetName()
            {
                return _name;
            }

            public void SetName(string name)
            {
                _name = name;
            }

            public string GetMappedName()
            {
                return _mappedName;
            }

            public void SetMappedName(string mappedName)
            {
                _mappedName = mappedName;
            }

            public Type GetMemberType()
            {
                return _memberType;
            }

            public void SetMemberType(Type memberType)
            {
                _memberType = memberType;
            }

            public MemberInfo GetMember()
            {
                return _member;
            }

            public void SetMember(MemberInfo member)
            {
                _member = member;
            }
        }

    }
}
