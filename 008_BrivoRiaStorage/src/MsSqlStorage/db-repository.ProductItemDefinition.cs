/*
 * Maps one row of dbo.ProductItem_Definition, which links a ProductItem to a Definition, for LINQ
 * to SQL and for data contract serialization. The two Guid keys together form the primary key and
 * double as foreign keys. Each key can be set directly or through its association property, which
 * copies the parent's Id and keeps the parent's ProductItemDefinitions collection in step. Every
 * setter raises PropertyChanging before writing and PropertyChanged after, and raises nothing when
 * given an equal value.
 */
namespace BrivoRia.Storage.MsSqlStorage
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;
	using System.Runtime.Serialization;

	[global::System.Runtime.Serialization.DataContractAttribute()]
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ProductItem_Definition")]
	public class ProductItemDefinition : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared args instance with an empty property name serves every changing event, so
		/// listeners learn only that something on this row is about to change, not which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Guid _ProductItemId;
		
		private System.Guid _DefinitionId;
		
		private int _Score;
		
		private bool _IsBest;
		
		private System.Nullable<decimal> _GalbeRelScore;
		
		private EntityRef<Definition> _Definition;
		
		private EntityRef<ProductItem> _ProductItem;
		
		public ProductItemDefinition()
		{
			this.Initialize();
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=1)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductItemId", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid ProductItemId
		{
			get
			{
				return this._ProductItemId;
			}
			set
			{
				// Once the ProductItem reference has been loaded or assigned, the key must change
				// through that property instead; writing the Guid directly would leave key and
				// reference disagreeing, so it throws.
				if ((this._ProductItemId != value))
				{
					if (this._ProductItem.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ProductItemId = value;
					this.SendPropertyChanged("ProductItemId");
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=2)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DefinitionId", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid DefinitionId
		{
			get
			{
				return this._DefinitionId;
			}
			set
			{
				// Same rule as ProductItemId: after Definition is loaded or assigned, change the
				// link through Definition.
				if ((this._DefinitionId != value))
				{
					if (this._Definition.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._DefinitionId = value;
					this.SendPropertyChanged("DefinitionId");
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=3)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Score", DbType="Int NOT NULL")]
		public int Score
		{
			get
			{
				return this._Score;
			}
			set
			{
				if ((this._Score != value))
				{
					this.SendPropertyChanging();
					this._Score = value;
					this.SendPropertyChanged("Score");
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=4)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsBest", DbType="Bit NOT NULL")]
		public bool IsBest
		{
			get
			{
				return this._IsBest;
			}
			set
			{
				if ((this._IsBest != value))
				{
					this.SendPropertyChanging();
					this._IsBest = value;
					this.SendPropertyChanged("IsBest");
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=5)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GalbeRelScore", DbType="Decimal(24,10)")]
		public System.Nullable<decimal> GalbeRelScore
		{
			get
			{
				return this._GalbeRelScore;
			}
			set
			{
				// Lifted comparison: null against null counts as equal and raises nothing, while
				// null against 0 counts as a change.
				if ((this._GalbeRelScore != value))
				{
					this.SendPropertyChanging();
					this._GalbeRelScore = value;
					this.SendPropertyChanged("GalbeRelScore");
				}
			}
		}

		/// <summary>
		/// Resets both references to the unloaded state; also called by OnDeserializing, because
		/// data contract deserialization does not run constructors.
		/// </summary>
		private void Initialize()
		{
			this._Definition = default(EntityRef<Definition>);
			this._ProductItem = default(EntityRef<ProductItem>);
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Definition_ProductItemDefinition", Storage="_Definition", ThisKey="DefinitionId", OtherKey="Id", IsForeignKey=true)]
		public Definition Definition
		{
			get
			{
				return this._Definition.Entity;
			}
			set
			{
				Definition previousValue = this._Definition.Entity;
				// Also runs when the same value, null included, is given to a reference that was
				// never loaded, so the reference becomes marked as assigned.
				if (((previousValue != value) 
							|| (this._Definition.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					// Unlinks from the old parent before linking the new one, so this row is not
					// left in two parents' collections.
					if ((previousValue != null))
					{
						this._Definition.Entity = null;
						previousValue.ProductItemDefinitions.Remove(this);
					}
					this._Definition.Entity = value;
					if ((value != null))
					{
						value.ProductItemDefinitions.Add(this);
						// The key follows the reference: assigning a Definition with Id G sets
						// DefinitionId to G, and assigning null sets it to Guid.Empty.
						this._DefinitionId = value.Id;
					}
					else
					{
						this._DefinitionId = default(System.Guid);
					}
					this.SendPropertyChanged("Definition");
				}
			}
		}
		
		/// <summary>
		/// DeleteOnNull means that setting this reference to null on an attached row marks the row
		/// for deletion at the next submit, rather than saving a row with an empty key.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ProductItem_ProductItemDefinition", Storage="_ProductItem", ThisKey="ProductItemId", OtherKey="Id", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public ProductItem ProductItem
		{
			get
			{
				return this._ProductItem.Entity;
			}
			set
			{
				ProductItem previousValue = this._ProductItem.Entity;
				if (((previousValue != value) 
							|| (this._ProductItem.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ProductItem.Entity = null;
						previousValue.ProductItemDefinitions.Remove(this);
					}
					this._ProductItem.Entity = value;
					if ((value != null))
					{
						value.ProductItemDefinitions.Add(this);
						this._ProductItemId = value.Id;
					}
					else
					{
						this._ProductItemId = default(System.Guid);
					}
					this.SendPropertyChanged("ProductItem");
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
		/// Rebuilds the unloaded references before member values are read in.
		/// </summary>
		[global::System.Runtime.Serialization.OnDeserializing()]
		[global::System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public void OnDeserializing(StreamingContext context)
		{
			this.Initialize();
		}
	}
}
