/*
 * Maps the dbo.DataSet table for LINQ to SQL as a change-notifying entity. Each property reads and
 * writes a private field named by the ColumnAttribute's Storage. LINQ to SQL fills that field
 * directly when it loads a row, bypassing the setter and its events. Each setter compares the new
 * value with the field. Only if they differ does it raise PropertyChanging, assign, and then raise
 * PropertyChanged with the property's name, so a DataContext tracking the object learns of edits.
 */
namespace BrivoRia.Storage.Migration
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System;
	using System.Linq.Expressions;
	using System.ComponentModel;


	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.DataSet")]
	public class DataSet : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name serves every PropertyChanging raise, so
		/// nothing is allocated per change and listeners cannot tell which property is changing.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _Id;
		
		private int _SourceType;
		
		private string _ConnString;
		
		private string _TableName;
		
		private System.DateTime _CreateDate;
		
		private string _DataSetCaption;
		
		private string _DataSetDescription;
		
		private int _DataSetRows;

		public DataSet()
		{
		}
		
		/// <summary>
		/// The database assigns the identity on insert, and AutoSync.OnInsert reads it back into
		/// _Id after SubmitChanges. As the only primary key member, it is the join key that
		/// TableExtensions uses.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="BigInt NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public long Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				// Setting the same value raises no events and marks nothing as changed.
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int NOT NULL", Storage="_SourceType")]
		public int SourceType
		{
			get
			{
				return this._SourceType;
			}
			set
			{
				if ((this._SourceType != value))
				{
					this.SendPropertyChanging();
					this._SourceType = value;
					this.SendPropertyChanged("SourceType");
				}
			}
		}
		
		/// <summary>
		/// CanBeNull=false declares the column non-nullable in the mapping, in step with the NOT
		/// NULL DbType.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(CanBeNull=false, DbType="NVarChar(MAX) NOT NULL", Storage="_ConnString")]
		public string ConnString
		{
			get
			{
				return this._ConnString;
			}
			set
			{
				if ((this._ConnString != value))
				{
					this.SendPropertyChanging();
					this._ConnString = value;
					this.SendPropertyChanged("ConnString");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(CanBeNull=false, DbType="NVarChar(250) NOT NULL", Storage="_TableName")]
		public string TableName
		{
			get
			{
				return this._TableName;
			}
			set
			{
				if ((this._TableName != value))
				{
					this.SendPropertyChanging();
					this._TableName = value;
					this.SendPropertyChanged("TableName");
				}
			}
		}
		
		/// <summary>
		/// DateTime cannot be null, so an object never given a date carries DateTime's default
		/// value. That value lies before the earliest value SQL Server's datetime type accepts, so
		/// set it before insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="DateTime NOT NULL", Storage="_CreateDate")]
		public System.DateTime CreateDate
		{
			get
			{
				return this._CreateDate;
			}
			set
			{
				if ((this._CreateDate != value))
				{
					this.SendPropertyChanging();
					this._CreateDate = value;
					this.SendPropertyChanged("CreateDate");
				}
			}
		}
		
		/// <summary>
		/// Unlike TableName, this caption and the description below allow NULL; the caption holds
		/// at most 250 characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="NVarChar(250)", Storage="_DataSetCaption")]
		public string DataSetCaption
		{
			get
			{
				return this._DataSetCaption;
			}
			set
			{
				if ((this._DataSetCaption != value))
				{
					this.SendPropertyChanging();
					this._DataSetCaption = value;
					this.SendPropertyChanged("DataSetCaption");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="NVarChar(2500)", Storage="_DataSetDescription")]
		public string DataSetDescription
		{
			get
			{
				return this._DataSetDescription;
			}
			set
			{
				if ((this._DataSetDescription != value))
				{
					this.SendPropertyChanging();
					this._DataSetDescription = value;
					this.SendPropertyChanged("DataSetDescription");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int NOT NULL", Storage="_DataSetRows")]
		public int DataSetRows
		{
			get
			{
				return this._DataSetRows;
			}
			set
			{
				if ((this._DataSetRows != value))
				{
					this.SendPropertyChanging();
					this._DataSetRows = value;
					this.SendPropertyChanged("DataSetRows");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised before the field changes, so a listener still sees the old value in place.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// A new event args object is created per call, carrying the name the setter passes.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
