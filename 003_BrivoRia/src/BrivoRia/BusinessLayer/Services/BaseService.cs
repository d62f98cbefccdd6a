using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Linq;
using System.Data.SqlClient;
using System.Reflection;
using BrivoRia.Core.Entities.Security;
using BrivoRia.Storage.MsSqlStorage;
using log4net;

namespace BrivoRia.BusinessLayer.Services
{
	public abstract class BaseService : IDisposable
	{
		#region Constructors

		protected BaseService(bool objectTrackingEnabled = true)
		{
			_objectTrackingEnabled = objectTrackingEnabled;
			_isDataContextCreatedByThisInstance = true;
		}

		protected BaseService(DMDataContext dataContext)
		{
			_dataContext = dataContext;
			_isDataContextCreatedByThisInstance = false;
			// A null context throws here.
			_objectTrackingEnabled = dataContext.ObjectTrackingEnabled;
		}

		#endregion Constructors

		#region Fields

		protected static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
		protected static object lock_object = new object();
		protected bool isDisposed;
		private DMDataContext _dataContext;
		private readonly bool _objectTrackingEnabled;
		private readonly bool _isDataContextCreatedByThisInstance;

		#endregion Fields

		#region Properties

		protected DMDataContext DataContext
		{
			get
			{
				// Created on first read from the session's connection string, and stays null while
				// the session has no connection.
				if (_dataContext == null && Session.Current.Connection != null)
					_dataContext = new DMDataContext(Session.Current.Connection.ConnectionString, _objectTrackingEnabled);
				return _dataContext;
			}
		}

		#endregion Properties

		protected SqlParameter GetDefinitionIdParam(List<Guid> definitionIds)
		{
			var tvp = new DataTable();
			// Columns go to the table type by position, so this order must match it.
			tvp.Columns.Add(new DataColumn("QueueGroupDataDefinition", typeof(Guid)));
			tvp.Columns.Add(new DataColumn("DataDefinitionGuid", typeof(Guid)));
			// OrderInGroup is never set, so every row sends DBNull; an empty list sends a table
			// with no rows.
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

		protected virtual void Dispose(bool dispose)
		{
			if (!isDisposed)
			{
				// Only a context opened by this instance is disposed; one passed to the
				// constructor stays open for its owner.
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
}
