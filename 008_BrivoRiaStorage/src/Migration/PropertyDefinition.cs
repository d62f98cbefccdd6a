/*
 * Maps one row of dbo.Property_Definition onto an object that LINQ to SQL reads, tracks and writes
 * back. Each column property keeps its value in the private field named by its Storage setting. A
 * setter acts only when the new value differs from the stored one: it raises PropertyChanging,
 * writes the field and then raises PropertyChanged. A tracking DataContext listens to these
 * notifications to learn that an object is about to change, and which rows need an UPDATE on
 * SubmitChanges.
 */
namespace BrivoRia.Storage.Migration
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System;
	using System.Linq.Expressions;
	using System.ComponentModel;


	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Property_Definition")]
	public class PropertyDefinition : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Every instance and every setter share this one object, whose property name is empty, so
		/// nothing is allocated per change. A PropertyChanging listener therefore learns only that
		/// some property of the object is changing, not which one.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _Id;
		
		private long _DefinitionId;
		
		private long _PropertyId;
		
		private int _Weight;
		
		private bool _IsRequired;
		
		private bool _IsVirtual;
		
		private bool _IsInherited;
		
		private System.Nullable<bool> _IsExclude;
		
		private string _DefaultValue;

		public PropertyDefinition()
		{
		}
		
		/// <summary>
		/// IsDbGenerated with AutoSync.OnInsert means the IDENTITY column assigns the key. The
		/// value Id holds before the insert is not sent, and the generated value is read back into
		/// _Id after the insert has run.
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
				// Assigning the value already held raises no events, so the object is not reported
				// as changed.
				if ((this._Id != value))
				{
					// PropertyChanging must come before the field is written so that a listener
					// can still see the old value; PropertyChanged follows with the new one.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int NOT NULL", Storage="_Weight")]
		public int Weight
		{
			get
			{
				return this._Weight;
			}
			set
			{
				if ((this._Weight != value))
				{
					this.SendPropertyChanging();
					this._Weight = value;
					this.SendPropertyChanged("Weight");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Bit NOT NULL", Storage="_IsRequired")]
		public bool IsRequired
		{
			get
			{
				return this._IsRequired;
			}
			set
			{
				if ((this._IsRequired != value))
				{
					this.SendPropertyChanging();
					this._IsRequired = value;
					this.SendPropertyChanged("IsRequired");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Bit NOT NULL", Storage="_IsVirtual")]
		public bool IsVirtual
		{
			get
			{
				return this._IsVirtual;
			}
			set
			{
				if ((this._IsVirtual != value))
				{
					this.SendPropertyChanging();
					this._IsVirtual = value;
					this.SendPropertyChanged("IsVirtual");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Bit NOT NULL", Storage="_IsInherited")]
		public bool IsInherited
		{
			get
			{
				return this._IsInherited;
			}
			set
			{
				if ((this._IsInherited != value))
				{
					this.SendPropertyChanging();
					this._IsInherited = value;
					this.SendPropertyChanged("IsInherited");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Bit", Storage="_IsExclude")]
		public System.Nullable<bool> IsExclude
		{
			get
			{
				return this._IsExclude;
			}
			set
			{
				// This is a lifted comparison: null != false is true and null != null is false.
				// Moving between null and false therefore raises both events, while null to null
				// raises none.
				if ((this._IsExclude != value))
				{
					this.SendPropertyChanging();
					this._IsExclude = value;
					this.SendPropertyChanged("IsExclude");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="NVarChar(250)", Storage="_DefaultValue")]
		public string DefaultValue
		{
			get
			{
				return this._DefaultValue;
			}
			set
			{
				if ((this._DefaultValue != value))
				{
					this.SendPropertyChanging();
					this._DefaultValue = value;
					this.SendPropertyChanged("DefaultValue");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raises the event only when a handler is attached; with no listener, a setter just writes
		/// the field.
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
