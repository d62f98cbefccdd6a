/*
 * Maps one row of dbo.[Rule] onto a change-notifying object for LINQ to SQL. The row has a
 * database-generated Id and four required columns: DefinitionId, Type, PropertyId and InputId. A
 * setter raises PropertyChanging, writes the field and raises PropertyChanged, but only when the
 * value really changes.
 */
namespace BrivoRia.Storage.Migration
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System;
	using System.Linq.Expressions;
	using System.ComponentModel;


	/// <summary>
	/// RULE is a reserved word in T-SQL, so the table name is bracketed for the SQL that LINQ to
	/// SQL generates.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.[Rule]")]
	public class Rule : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _Id;
		
		private long _DefinitionId;
		
		private int _Type;
		
		private long _PropertyId;
		
		private long _InputId;

		public Rule()
		{
		}
		
		/// <summary>
		/// An IDENTITY key: it is filled in by the database on insert and read back afterwards, and
		/// is not sent in the INSERT.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="BigInt NOT NULL", Storage="_DefinitionId")]
		public long DefinitionId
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
		
		/// <summary>
		/// Type is a plain Int NOT NULL column; the class puts no limit on which numbers it holds.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int NOT NULL", Storage="_Type")]
		public int Type
		{
			get
			{
				return this._Type;
			}
			set
			{
				// Comparing before writing keeps an unchanged assignment from raising events or
				// marking the row for update.
				if ((this._Type != value))
				{
					this.SendPropertyChanging();
					this._Type = value;
					this.SendPropertyChanged("Type");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="BigInt NOT NULL", Storage="_PropertyId")]
		public long PropertyId
		{
			get
			{
				return this._PropertyId;
			}
			set
			{
				if ((this._PropertyId != value))
				{
					this.SendPropertyChanging();
					this._PropertyId = value;
					this.SendPropertyChanged("PropertyId");
				}
			}
		}
		
		/// <summary>
		/// All three ids are BigInt NOT NULL, so a new object holds 0 in each until it is set.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="BigInt NOT NULL", Storage="_InputId")]
		public long InputId
		{
			get
			{
				return this._InputId;
			}
			set
			{
				if ((this._InputId != value))
				{
					this.SendPropertyChanging();
					this._InputId = value;
					this.SendPropertyChanged("InputId");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raises the event only when a handler is attached, and the args name no property.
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
