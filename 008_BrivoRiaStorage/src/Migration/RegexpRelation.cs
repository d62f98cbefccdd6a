/*
 * Maps one row of dbo.Regexp_Relation onto a change-notifying object for LINQ to SQL. The row
 * holds a database-generated Id, a nullable child id and parent id, two integer indexes and an
 * options text. Setters raise PropertyChanging before a real change and PropertyChanged after it,
 * and do nothing when the value is unchanged.
 */
namespace BrivoRia.Storage.Migration
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System;
	using System.Linq.Expressions;
	using System.ComponentModel;


	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Regexp_Relation")]
	public class RegexpRelation : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _Id;
		
		/// <summary>
		/// A nullable BigInt, so either id may be null in the table.
		/// </summary>
		private System.Nullable<long> _ChildId;
		
		private System.Nullable<long> _ParentId;
		
		private int _IndexX;
		
		private int _IndexY;
		
		private string _Options;

		public RegexpRelation()
		{
		}
		
		/// <summary>
		/// Id comes from the IDENTITY column and is copied back into _Id after the insert.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="BigInt", Storage="_ChildId")]
		public System.Nullable<long> ChildId
		{
			get
			{
				return this._ChildId;
			}
			set
			{
				// A lifted comparison on long?: 5 to null and null to 5 both count as a change,
				// while null to null does not.
				if ((this._ChildId != value))
				{
					this.SendPropertyChanging();
					this._ChildId = value;
					this.SendPropertyChanged("ChildId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="BigInt", Storage="_ParentId")]
		public System.Nullable<long> ParentId
		{
			get
			{
				return this._ParentId;
			}
			set
			{
				if ((this._ParentId != value))
				{
					this.SendPropertyChanging();
					this._ParentId = value;
					this.SendPropertyChanged("ParentId");
				}
			}
		}
		
		/// <summary>
		/// IndexX and IndexY are Int NOT NULL. A new object holds 0 in both, and 0 is what an
		/// insert writes if they are never assigned.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int NOT NULL", Storage="_IndexX")]
		public int IndexX
		{
			get
			{
				return this._IndexX;
			}
			set
			{
				if ((this._IndexX != value))
				{
					this.SendPropertyChanging();
					this._IndexX = value;
					this.SendPropertyChanged("IndexX");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int NOT NULL", Storage="_IndexY")]
		public int IndexY
		{
			get
			{
				return this._IndexY;
			}
			set
			{
				if ((this._IndexY != value))
				{
					this.SendPropertyChanging();
					this._IndexY = value;
					this.SendPropertyChanged("IndexY");
				}
			}
		}
		
		/// <summary>
		/// NVarChar(MAX) without NOT NULL, so null is a valid value; the setter stores the text
		/// without parsing it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="NVarChar(MAX)", Storage="_Options")]
		public string Options
		{
			get
			{
				return this._Options;
			}
			set
			{
				if ((this._Options != value))
				{
					this.SendPropertyChanging();
					this._Options = value;
					this.SendPropertyChanged("Options");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// With no subscribers nothing happens; otherwise every handler receives the same shared
		/// args with an empty name.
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
