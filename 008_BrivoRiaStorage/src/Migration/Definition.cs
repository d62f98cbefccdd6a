/*
 * Maps dbo.Definition for LINQ to SQL with the same property pattern as the other entities here.
 * Storage fields are filled directly on load, and setters raise PropertyChanging and
 * PropertyChanged only on a real change. The identity Id is the sole primary key. ParentId and the
 * three counters are nullable, so null stands for a missing value and stays distinct from zero. No
 * associations are declared, so ParentId is a plain number and nothing loads a related row through
 * it.
 */
namespace BrivoRia.Storage.Migration
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System;
	using System.Linq.Expressions;
	using System.ComponentModel;


	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Definition")]
	public class Definition : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared args with an empty property name, reused for every changing notification.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _Id;
		
		private System.Nullable<long> _ParentId;
		
		private string _Name;
		
		private string _Description;
		
		private bool _IsDeleted;
		
		private System.Nullable<int> _TotalWeight;
		
		private System.Nullable<int> _AttributeCount;
		
		private System.Nullable<int> _RequiredCount;

		public Definition()
		{
		}
		
		/// <summary>
		/// Identity generated by the server and copied back after insert through AutoSync.OnInsert.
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
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		/// <summary>
		/// Nullable&lt;long&gt; maps the nullable BigInt. The setter's lifted comparison treats
		/// null and null as equal, so assigning null twice raises events only once.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="BigInt", Storage="_ParentId")]
		public System.Nullable<long> ParentId
		{
			get
			{
				return this._ParentId;
			}
			set
			{
				// Example: going from null to 5, or from 5 to null, raises both events; going from
				// 5 to 5 raises none.
				if ((this._ParentId != value))
				{
					this.SendPropertyChanging();
					this._ParentId = value;
					this.SendPropertyChanged("ParentId");
				}
			}
		}
		
		/// <summary>
		/// Nullable NVarChar(400). The setter compares strings by value, so an equal string held in
		/// a different instance raises no events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="NVarChar(400)", Storage="_Name")]
		public string Name
		{
			get
			{
				return this._Name;
			}
			set
			{
				if ((this._Name != value))
				{
					this.SendPropertyChanging();
					this._Name = value;
					this.SendPropertyChanged("Name");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="NVarChar(MAX)", Storage="_Description")]
		public string Description
		{
			get
			{
				return this._Description;
			}
			set
			{
				if ((this._Description != value))
				{
					this.SendPropertyChanging();
					this._Description = value;
					this.SendPropertyChanged("Description");
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL maps to a plain bool, so a new object starts as false.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Bit NOT NULL", Storage="_IsDeleted")]
		public bool IsDeleted
		{
			get
			{
				return this._IsDeleted;
			}
			set
			{
				if ((this._IsDeleted != value))
				{
					this.SendPropertyChanging();
					this._IsDeleted = value;
					this.SendPropertyChanged("IsDeleted");
				}
			}
		}
		
		/// <summary>
		/// TotalWeight, AttributeCount and RequiredCount map nullable Int columns, where null and 0
		/// are different stored values.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int", Storage="_TotalWeight")]
		public System.Nullable<int> TotalWeight
		{
			get
			{
				return this._TotalWeight;
			}
			set
			{
				if ((this._TotalWeight != value))
				{
					this.SendPropertyChanging();
					this._TotalWeight = value;
					this.SendPropertyChanged("TotalWeight");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int", Storage="_AttributeCount")]
		public System.Nullable<int> AttributeCount
		{
			get
			{
				return this._AttributeCount;
			}
			set
			{
				if ((this._AttributeCount != value))
				{
					this.SendPropertyChanging();
					this._AttributeCount = value;
					this.SendPropertyChanged("AttributeCount");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int", Storage="_RequiredCount")]
		public System.Nullable<int> RequiredCount
		{
			get
			{
				return this._RequiredCount;
			}
			set
			{
				if ((this._RequiredCount != value))
				{
					this.SendPropertyChanging();
					this._RequiredCount = value;
					this.SendPropertyChanged("RequiredCount");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised only when a listener is attached; otherwise the setter just assigns.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
