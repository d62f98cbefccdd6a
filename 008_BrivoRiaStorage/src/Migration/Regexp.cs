/*
 * Maps one row of dbo.Regexp onto a change-notifying object for LINQ to SQL. Its setters follow
 * the same pattern as the other mapped row classes: when a setter receives a different value, it
 * raises PropertyChanging, stores the field and raises PropertyChanged with the property name. Id
 * is assigned by the database on insert and read back afterwards.
 */
namespace BrivoRia.Storage.Migration
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System;
	using System.Linq.Expressions;
	using System.ComponentModel;


	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Regexp")]
	public class Regexp : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared by all instances; it carries an empty property name, so it tells a listener that
		/// something changes but not what.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _Id;
		
		private string _Expression;
		
		private string _MatchExample;
		
		private string _CategoryName;
		
		private bool _ShowInUi;
		
		private bool _UseForMatch;
		
		private string _Name;
		
		private string _Description;

		public Regexp()
		{
		}
		
		/// <summary>
		/// The key comes from the IDENTITY column. Whatever Id holds before the insert is not sent,
		/// and AutoSync.OnInsert copies the generated value into _Id afterwards.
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
		/// The mapping declares CanBeNull=false and the column is NOT NULL, but the setter accepts
		/// null; a null left here fails only when the row is written.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(CanBeNull=false, DbType="NVarChar(MAX) NOT NULL", Storage="_Expression")]
		public string Expression
		{
			get
			{
				return this._Expression;
			}
			set
			{
				// Strings are compared by content, so reassigning an equal expression raises no
				// events and does not mark the row changed.
				if ((this._Expression != value))
				{
					this.SendPropertyChanging();
					this._Expression = value;
					this.SendPropertyChanged("Expression");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="NVarChar(250)", Storage="_MatchExample")]
		public string MatchExample
		{
			get
			{
				return this._MatchExample;
			}
			set
			{
				if ((this._MatchExample != value))
				{
					this.SendPropertyChanging();
					this._MatchExample = value;
					this.SendPropertyChanged("MatchExample");
				}
			}
		}
		
		/// <summary>
		/// Same rule as Expression: the setter takes null, but the NOT NULL column does not.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(CanBeNull=false, DbType="NVarChar(250) NOT NULL", Storage="_CategoryName")]
		public string CategoryName
		{
			get
			{
				return this._CategoryName;
			}
			set
			{
				if ((this._CategoryName != value))
				{
					this.SendPropertyChanging();
					this._CategoryName = value;
					this.SendPropertyChanged("CategoryName");
				}
			}
		}
		
		/// <summary>
		/// A bool property cannot carry null, which matches the NOT NULL Bit column; new objects
		/// start with false.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Bit NOT NULL", Storage="_ShowInUi")]
		public bool ShowInUi
		{
			get
			{
				return this._ShowInUi;
			}
			set
			{
				if ((this._ShowInUi != value))
				{
					this.SendPropertyChanging();
					this._ShowInUi = value;
					this.SendPropertyChanged("ShowInUi");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Bit NOT NULL", Storage="_UseForMatch")]
		public bool UseForMatch
		{
			get
			{
				return this._UseForMatch;
			}
			set
			{
				if ((this._UseForMatch != value))
				{
					this.SendPropertyChanging();
					this._UseForMatch = value;
					this.SendPropertyChanged("UseForMatch");
				}
			}
		}
		
		/// <summary>
		/// Name is NOT NULL and limited to 250 characters by the column; the setter checks neither.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(CanBeNull=false, DbType="NVarChar(250) NOT NULL", Storage="_Name")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="NVarChar(250)", Storage="_Description")]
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
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Does nothing when no handler is attached, so setters behave the same on objects that no
		/// context tracks.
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
