/*
 * Maps dbo.MatchingLog rows, each recording one check: its date and user; the project, data source
 * and definition ids with their names; a processed flag; and integer counts and window sizes.
 * Unlike the other mapped types here, it holds no references, so ProjectId, Checkuser and the
 * other ids are plain columns whose setters never throw and that nothing ties to loaded entities.
 * Each setter raises PropertyChanging and then PropertyChanged, and only when the value differs.
 * The database fills Id on insert.
 */
#pragma warning disable 1591

namespace BrivoRia.Storage.MsSqlStorage
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Runtime.Serialization.DataContractAttribute()]
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.MatchingLog")]
	public class MatchingLog : INotifyPropertyChanging, INotifyPropertyChanged
	{

		/// <summary>
		/// A single empty-name args instance is reused, so change announcements say that the log is
		/// changing but not which column.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private long _Id;

		private System.DateTime _Checkdate;

		private System.Guid _Checkuser;

		private System.Guid _ProjectId;

		private System.Guid _DataSourceId;

		private string _DataSourceName;

		private System.Guid _DefinitionId;

		private string _DefinitionName;

		private bool _IsProcessed;

		private int _ItemCount;

		private int _MatchCount;

		private int _Window;

		private int _MIWindow;

		private bool _IsDouble;

		public MatchingLog()
		{
			this.Initialize();
		}

		/// <summary>
		/// Id is zero until the row is inserted; IsDbGenerated with AutoSync.OnInsert makes LINQ to
		/// SQL read the IDENTITY value back afterwards, so code must not rely on Id before submit.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="BigInt NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=1)]
		public long Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				// A value written here on a new row is not sent in the insert, because the column
				// is database-generated, and the generated value replaces it once the insert
				// syncs.
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}

		/// <summary>
		/// default(DateTime) is below the SQL Server DateTime minimum, so Checkdate must be set
		/// before insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Checkdate", DbType="DateTime NOT NULL")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=2)]
		public System.DateTime Checkdate
		{
			get
			{
				return this._Checkdate;
			}
			set
			{
				if ((this._Checkdate != value))
				{
					this.SendPropertyChanging();
					this._Checkdate = value;
					this.SendPropertyChanged("Checkdate");
				}
			}
		}

		/// <summary>
		/// Checkuser and the ids below are stored as given; no reference in this class checks that
		/// they name existing rows.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Checkuser", DbType="UniqueIdentifier NOT NULL")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=3)]
		public System.Guid Checkuser
		{
			get
			{
				return this._Checkuser;
			}
			set
			{
				if ((this._Checkuser != value))
				{
					this.SendPropertyChanging();
					this._Checkuser = value;
					this.SendPropertyChanged("Checkuser");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProjectId", DbType="UniqueIdentifier NOT NULL")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=4)]
		public System.Guid ProjectId
		{
			get
			{
				return this._ProjectId;
			}
			set
			{
				if ((this._ProjectId != value))
				{
					this.SendPropertyChanging();
					this._ProjectId = value;
					this.SendPropertyChanged("ProjectId");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DataSourceId", DbType="UniqueIdentifier NOT NULL")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=5)]
		public System.Guid DataSourceId
		{
			get
			{
				return this._DataSourceId;
			}
			set
			{
				if ((this._DataSourceId != value))
				{
					this.SendPropertyChanging();
					this._DataSourceId = value;
					this.SendPropertyChanged("DataSourceId");
				}
			}
		}

		/// <summary>
		/// The name columns are nullable and limited to 400 characters; nothing here keeps them
		/// matching the rows the ids name.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DataSourceName", DbType="NVarChar(400)")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=6)]
		public string DataSourceName
		{
			get
			{
				return this._DataSourceName;
			}
			set
			{
				if ((this._DataSourceName != value))
				{
					this.SendPropertyChanging();
					this._DataSourceName = value;
					this.SendPropertyChanged("DataSourceName");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DefinitionId", DbType="UniqueIdentifier NOT NULL")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=7)]
		public System.Guid DefinitionId
		{
			get
			{
				return this._DefinitionId;
			}
			set
			{
				if ((this._DefinitionId != value))
				{
					this.SendPropertyChanging();
					this._DefinitionId = value;
					this.SendPropertyChanged("DefinitionId");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DefinitionName", DbType="NVarChar(400)")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=8)]
		public string DefinitionName
		{
			get
			{
				return this._DefinitionName;
			}
			set
			{
				if ((this._DefinitionName != value))
				{
					this.SendPropertyChanging();
					this._DefinitionName = value;
					this.SendPropertyChanged("DefinitionName");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsProcessed", DbType="Bit NOT NULL")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=9)]
		public bool IsProcessed
		{
			get
			{
				return this._IsProcessed;
			}
			set
			{
				// On a new instance a bool field starts as false, so IsProcessed and IsDouble are
				// stored as false unless they are set.
				if ((this._IsProcessed != value))
				{
					this.SendPropertyChanging();
					this._IsProcessed = value;
					this.SendPropertyChanged("IsProcessed");
				}
			}
		}

		/// <summary>
		/// The int columns are NOT NULL, so a new log stores 0 for any count left unset, and
		/// nothing here checks MatchCount against ItemCount.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ItemCount", DbType="Int NOT NULL")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=10)]
		public int ItemCount
		{
			get
			{
				return this._ItemCount;
			}
			set
			{
				if ((this._ItemCount != value))
				{
					this.SendPropertyChanging();
					this._ItemCount = value;
					this.SendPropertyChanged("ItemCount");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MatchCount", DbType="Int NOT NULL")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=11)]
		public int MatchCount
		{
			get
			{
				return this._MatchCount;
			}
			set
			{
				if ((this._MatchCount != value))
				{
					this.SendPropertyChanging();
					this._MatchCount = value;
					this.SendPropertyChanged("MatchCount");
				}
			}
		}

		/// <summary>
		/// Window and MIWindow are stored as given, with no range check in this class.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Window", DbType="Int NOT NULL")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=12)]
		public int Window
		{
			get
			{
				return this._Window;
			}
			set
			{
				if ((this._Window != value))
				{
					this.SendPropertyChanging();
					this._Window = value;
					this.SendPropertyChanged("Window");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MIWindow", DbType="Int NOT NULL")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=13)]
		public int MIWindow
		{
			get
			{
				return this._MIWindow;
			}
			set
			{
				if ((this._MIWindow != value))
				{
					this.SendPropertyChanging();
					this._MIWindow = value;
					this.SendPropertyChanged("MIWindow");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsDouble", DbType="Bit NOT NULL")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=14)]
		public bool IsDouble
		{
			get
			{
				return this._IsDouble;
			}
			set
			{
				if ((this._IsDouble != value))
				{
					this.SendPropertyChanging();
					this._IsDouble = value;
					this.SendPropertyChanged("IsDouble");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		/// <summary>
		/// A new args object carries the column name, so listeners learn exactly which column
		/// changed.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Empty because MatchingLog has no EntityRef or EntitySet fields to reset, so the
		/// deserialization hook below does nothing beyond calling it.
		/// </summary>
		private void Initialize()
		{
		}

		/// <summary>
		/// Runs before DataContract deserialization fills the members; since Initialize is empty,
		/// the object's state comes only from the serialized values.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Runtime.Serialization.OnDeserializingAttribute]
		public void OnDeserializing(global::System.Runtime.Serialization.StreamingContext context)
		{
			this.Initialize();
		}
	}
}
#pragma warning restore 1591
