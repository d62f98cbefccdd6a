/*
 * Maps one row of dbo.MatchDefinitionAttribute: a named entry with a nullable Score and Treshold
 * and two nullable flags, belonging to a MatchDefinitionCategory through CategoryId. LINQ to SQL
 * persists it, and DataContract serialization writes its members in order 1 to 7. Scalar setters
 * notify only on a real change. The MatchDefinitionCategory setter updates CategoryId and moves
 * this object between categories' MatchDefinitionAttributes sets, whose attach and detach
 * callbacks in MatchDefinitionCategory call back into that same setter.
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
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.MatchDefinitionAttribute")]
	public class MatchDefinitionAttribute : INotifyPropertyChanging, INotifyPropertyChanged
	{

		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		/// <summary>
		/// The SmallInt key is not marked as database-generated, so each row needs an Id within the
		/// short range before insert.
		/// </summary>
		private short _Id;

		private short _CategoryId;

		private string _Name;

		/// <summary>
		/// Score and Treshold map to Decimal(24,6), so stored values must fit 18 digits before the
		/// point and 6 after it.
		/// </summary>
		private System.Nullable<decimal> _Score;

		private System.Nullable<decimal> _Treshold;

		/// <summary>
		/// Both flags are nullable, so null is a third state distinct from false, and readers must
		/// handle it.
		/// </summary>
		private System.Nullable<bool> _IsRequired;

		private System.Nullable<bool> _IsIgnoreEmptyValues;

		private EntityRef<MatchDefinitionCategory> _MatchDefinitionCategory;

		public MatchDefinitionAttribute()
		{
			this.Initialize();
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", DbType="SmallInt NOT NULL", IsPrimaryKey=true)]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=1)]
		public short Id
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CategoryId", DbType="SmallInt NOT NULL")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=2)]
		public short CategoryId
		{
			get
			{
				return this._CategoryId;
			}
			set
			{
				if ((this._CategoryId != value))
				{
					// After the category is loaded or assigned, CategoryId can only be changed by
					// assigning a different category; writing it directly throws.
					if (this._MatchDefinitionCategory.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._CategoryId = value;
					this.SendPropertyChanged("CategoryId");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", DbType="NVarChar(250) NOT NULL", CanBeNull=false)]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=3)]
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Score", DbType="Decimal(24,6)")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=4)]
		public System.Nullable<decimal> Score
		{
			get
			{
				return this._Score;
			}
			set
			{
				// A nullable compare treats two nulls as equal and null against a number as
				// different, so clearing Score raises events only if it held a value.
				if ((this._Score != value))
				{
					this.SendPropertyChanging();
					this._Score = value;
					this.SendPropertyChanged("Score");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Treshold", DbType="Decimal(24,6)")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=5)]
		public System.Nullable<decimal> Treshold
		{
			get
			{
				return this._Treshold;
			}
			set
			{
				if ((this._Treshold != value))
				{
					this.SendPropertyChanging();
					this._Treshold = value;
					this.SendPropertyChanged("Treshold");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsRequired", DbType="Bit")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=6)]
		public System.Nullable<bool> IsRequired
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsIgnoreEmptyValues", DbType="Bit")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=7)]
		public System.Nullable<bool> IsIgnoreEmptyValues
		{
			get
			{
				return this._IsIgnoreEmptyValues;
			}
			set
			{
				if ((this._IsIgnoreEmptyValues != value))
				{
					this.SendPropertyChanging();
					this._IsIgnoreEmptyValues = value;
					this.SendPropertyChanged("IsIgnoreEmptyValues");
				}
			}
		}

		/// <summary>
		/// DeleteOnNull makes LINQ to SQL delete this row on submit once its category reference is
		/// set to null, as happens when it is removed from a category's set.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MatchDefinitionCategory_MatchDefinitionAttribute", Storage="_MatchDefinitionCategory", ThisKey="CategoryId", OtherKey="Id", IsForeignKey=true, DeleteRule="CASCADE", DeleteOnNull=true)]
		public MatchDefinitionCategory MatchDefinitionCategory
		{
			get
			{
				return this._MatchDefinitionCategory.Entity;
			}
			set
			{
				MatchDefinitionCategory previousValue = this._MatchDefinitionCategory.Entity;
				if (((previousValue != value) 
							|| (this._MatchDefinitionCategory.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Clearing first matters: Remove on the old category runs
						// detach_MatchDefinitionAttributes, which sets this property to null, and
						// because both values are then null and the reference counts as assigned,
						// that nested call does nothing.
						this._MatchDefinitionCategory.Entity = null;
						previousValue.MatchDefinitionAttributes.Remove(this);
					}
					this._MatchDefinitionCategory.Entity = value;
					if ((value != null))
					{
						// Add runs attach_MatchDefinitionAttributes, which assigns this same
						// category back; the reference already holds it, so the nested call is a
						// no-op.
						value.MatchDefinitionAttributes.Add(this);
						this._CategoryId = value.Id;
					}
					else
					{
						// With no category attached, CategoryId falls back to default(short), and
						// under DeleteOnNull the row is then deleted on submit rather than saved
						// with that key.
						this._CategoryId = default(short);
					}
					this.SendPropertyChanged("MatchDefinitionCategory");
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

		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// The category reference is the only association state that needs resetting before
		/// deserialization.
		/// </summary>
		private void Initialize()
		{
			this._MatchDefinitionCategory = default(EntityRef<MatchDefinitionCategory>);
		}

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Runtime.Serialization.OnDeserializingAttribute]
		public void OnDeserializing(global::System.Runtime.Serialization.StreamingContext context)
		{
			this.Initialize();
		}
	}
}
#pragma warning restore 1591
