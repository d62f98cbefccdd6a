/*
 * Maps a dbo.Regexp_Relation row, which links a child Regexp (ChildId) to a parent Regexp
 * (ParentId) and carries two integer indexes and an Options string. Column setters and the two
 * association setters follow the same change-notification and key-syncing pattern as Regexp, and
 * Regexp's collection callbacks call back into these association setters. The Expression property
 * reads the child regexp from the database on each access and, when Options is present, transforms
 * its pattern through RegexProperties.
 */
namespace BrivoRia.Storage.MsSqlStorage
{
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using System.ComponentModel;

	[global::System.Runtime.Serialization.DataContractAttribute()]
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Regexp_Relation")]
	public class RegexpRelation : INotifyPropertyChanged, INotifyPropertyChanging
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);
		
		private System.Guid _Id;
		
		private System.Nullable<System.Guid> _ChildId;
		
		private System.Nullable<System.Guid> _ParentId;
		
		private int _IndexX;
		
		private int _IndexY;
		
		private string _Options;

		/// <summary>
		/// Shared logger used only by the Expression getter to record failures.
		/// </summary>
		private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(RegexpRelation));
		
		/// <summary>
		/// Backs ChildId and pairs with Regexp.Regexp_Relations; _Regexp1 backs ParentId and pairs
		/// with Regexp.RegexpRelations.
		/// </summary>
		private EntityRef<Regexp> _Regexp;
		
		private EntityRef<Regexp> _Regexp1;

		/// <summary>
		/// XmlIgnore keeps this computed value out of XML serialization, and it has no data member
		/// attribute either, so it is never sent as data.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public string Expression
		{
			get { 
				Regexp return_regExp = null;
				// With no child there is nothing to look up, so an empty string is returned
				// without opening a connection.
				if (!ChildId.HasValue)
					return string.Empty;
				try
				{
					// Each read opens its own DMDataContext, independent of any context that
					// loaded this relation, and disposes it before returning.
					using (var dc = new DMDataContext(Core.Paths.GetSimpleConnectionString()))
					{
						// First throws if no row has this Id; the catch below then returns an
						// empty string because return_regExp is still null.
						return_regExp = dc.Regexps.First(e => e.Id == this.ChildId);
						if (!string.IsNullOrEmpty(Options))
						{
							// Options is parsed as XML into RegexProperties, and its Applay result
							// on the child's pattern is returned instead of the raw pattern.
							return Core.Entities.Data.PropertyObjects.RegexProperties.FromXml(Options).Applay(return_regExp.Expression);
						}
						else
							return return_regExp.Expression;
					}

				}
				catch (Exception ex)
				{
					log.Error(ex);
					// If the lookup worked but parsing or applying Options failed, the child's
					// unmodified pattern is returned; if the lookup failed, an empty string.
					return return_regExp == null ? string.Empty : return_regExp.Expression;
				}

			}
		}

		public RegexpRelation()
		{
			// Resets both references to the unloaded default state.
			this.Initialize();
		}

		[global::System.Runtime.Serialization.DataMemberAttribute(Order=1)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid Id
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
		
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=2)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ChildId", DbType="UniqueIdentifier")]
		public System.Nullable<System.Guid> ChildId
		{
			get
			{
				return this._ChildId;
			}
			set
			{
				if ((this._ChildId != value))
				{
					// While the Regexp reference holds a value, ChildId can only change by
					// assigning Regexp, so a direct write throws.
					if (this._Regexp.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ChildId = value;
					this.SendPropertyChanged("ChildId");
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=3)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ParentId", DbType="UniqueIdentifier")]
		public System.Nullable<System.Guid> ParentId
		{
			get
			{
				return this._ParentId;
			}
			set
			{
				if ((this._ParentId != value))
				{
					// Same guard for ParentId against Regexp1.
					if (this._Regexp1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ParentId = value;
					this.SendPropertyChanged("ParentId");
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=4)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IndexX", DbType="Int NOT NULL")]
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
		
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=5)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IndexY", DbType="Int NOT NULL")]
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
		
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=6)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Options", DbType="NVarChar(MAX)")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Regexp_RegexpRelation", Storage="_Regexp", ThisKey="ChildId", OtherKey="Id", IsForeignKey=true)]
		public Regexp Regexp
		{
			get
			{
				return this._Regexp.Entity;
			}
			set
			{
				Regexp previousValue = this._Regexp.Entity;
				// Example: Regexp = r when r.Regexp_Relations.Add(this) runs r's attach callback,
				// which sets Regexp = r again; the reference already equals r and is assigned, so
				// the condition is false and the loop ends.
				if (((previousValue != value) 
							|| (this._Regexp.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Regexp.Entity = null;
						previousValue.Regexp_Relations.Remove(this);
					}
					this._Regexp.Entity = value;
					if ((value != null))
					{
						value.Regexp_Relations.Add(this);
						// ChildId is written to the field, bypassing the setter that would throw
						// now that the reference is assigned.
						this._ChildId = value.Id;
					}
					else
					{
						this._ChildId = default(Nullable<System.Guid>);
					}
					this.SendPropertyChanged("Regexp");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Regexp_RegexpRelation1", Storage="_Regexp1", ThisKey="ParentId", OtherKey="Id", IsForeignKey=true)]
		public Regexp Regexp1
		{
			get
			{
				return this._Regexp1.Entity;
			}
			set
			{
				Regexp previousValue = this._Regexp1.Entity;
				if (((previousValue != value) 
							|| (this._Regexp1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Regexp1.Entity = null;
						previousValue.RegexpRelations.Remove(this);
					}
					this._Regexp1.Entity = value;
					if ((value != null))
					{
						value.RegexpRelations.Add(this);
						// ParentId follows the parent regexp's Id; null when the parent is
						// cleared.
						this._ParentId = value.Id;
					}
					else
					{
						this._ParentId = default(Nullable<System.Guid>);
					}
					this.SendPropertyChanged("Regexp1");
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
		
		private void Initialize()
		{
			this._Regexp = default(EntityRef<Regexp>);
			this._Regexp1 = default(EntityRef<Regexp>);
		}

		[global::System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never), global::System.Runtime.Serialization.OnDeserializing()]
		public void OnDeserializing(StreamingContext context) {
            this.Initialize();
        }
	}
}
