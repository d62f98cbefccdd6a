/*
 * Maps a row of dbo.Vocabulary_WordPart to a LINQ to SQL entity that can also be sent with
 * DataContractSerializer. Each row joins a VocabularyWordVariation to a ProductItemWord and
 * records its position in PartOrder. Both links pair a key with a reference: assigning the
 * reference copies the key and enrols this row in the target's VocabularyWordParts collection.
 * Setting the key alone is refused once the reference holds a value. VocabularyWordId is a plain
 * column with no reference beside it.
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
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Vocabulary_WordPart")]
	public class VocabularyWordPart : INotifyPropertyChanging, INotifyPropertyChanged
	{

		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private long _Id;

		private System.Guid _VocabularyWordVariationId;

		private System.Guid _VocabularyWordId;

		private long _WordId;

		private int _PartOrder;

		private EntityRef<VocabularyWordVariation> _VocabularyWordVariation;

		private EntityRef<ProductItemWord> _ProductItemWord;

		public VocabularyWordPart()
		{
			this.Initialize();
		}

		/// <summary>
		/// The database assigns Id on insert, so a new part reads 0 until changes are submitted and
		/// AutoSync copies the generated value back.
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
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_VocabularyWordVariationId", DbType="UniqueIdentifier NOT NULL")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=2)]
		public System.Guid VocabularyWordVariationId
		{
			get
			{
				return this._VocabularyWordVariationId;
			}
			set
			{
				if ((this._VocabularyWordVariationId != value))
				{
					// While a variation is loaded or assigned, a different raw key would
					// contradict it, so the change is refused; assign VocabularyWordVariation
					// instead.
					if (this._VocabularyWordVariation.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._VocabularyWordVariationId = value;
					this.SendPropertyChanged("VocabularyWordVariationId");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_VocabularyWordId", DbType="UniqueIdentifier NOT NULL")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=3)]
		public System.Guid VocabularyWordId
		{
			get
			{
				return this._VocabularyWordId;
			}
			set
			{
				if ((this._VocabularyWordId != value))
				{
					// This column has no reference beside it in this class, so the setter only
					// raises change events and never throws.
					this.SendPropertyChanging();
					this._VocabularyWordId = value;
					this.SendPropertyChanged("VocabularyWordId");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WordId", DbType="BigInt NOT NULL")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=4)]
		public long WordId
		{
			get
			{
				return this._WordId;
			}
			set
			{
				if ((this._WordId != value))
				{
					// Same guard for the word link: WordId cannot be changed while ProductItemWord
					// holds an entity.
					if (this._ProductItemWord.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._WordId = value;
					this.SendPropertyChanged("WordId");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PartOrder", DbType="Int NOT NULL")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=5)]
		public int PartOrder
		{
			get
			{
				return this._PartOrder;
			}
			set
			{
				if ((this._PartOrder != value))
				{
					this.SendPropertyChanging();
					this._PartOrder = value;
					this.SendPropertyChanged("PartOrder");
				}
			}
		}

		/// <summary>
		/// With DeleteOnNull, clearing the variation marks this part for deletion on submit, rather
		/// than keeping a part with an empty key.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="VocabularyWordVariation_VocabularyWordPart", Storage="_VocabularyWordVariation", ThisKey="VocabularyWordVariationId", OtherKey="Id", IsForeignKey=true, DeleteRule="CASCADE", DeleteOnNull=true)]
		public VocabularyWordVariation VocabularyWordVariation
		{
			get
			{
				return this._VocabularyWordVariation.Entity;
			}
			set
			{
				VocabularyWordVariation previousValue = this._VocabularyWordVariation.Entity;
				// Letting a first assignment through even when it matches the current value marks
				// the reference as assigned, for example null on a fresh part.
				if (((previousValue != value) 
							|| (this._VocabularyWordVariation.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Clearing the reference before removal makes any callback from the old
						// variation's collection that sets this property to null find no change.
						this._VocabularyWordVariation.Entity = null;
						previousValue.VocabularyWordParts.Remove(this);
					}
					this._VocabularyWordVariation.Entity = value;
					if ((value != null))
					{
						value.VocabularyWordParts.Add(this);
						// The key is written to the field because the VocabularyWordVariationId
						// setter would throw now that the reference holds a value.
						this._VocabularyWordVariationId = value.Id;
					}
					else
					{
						this._VocabularyWordVariationId = default(System.Guid);
					}
					this.SendPropertyChanged("VocabularyWordVariation");
				}
			}
		}

		/// <summary>
		/// The numeric WordId is matched against ProductItemWord.Id, and DeleteOnNull again means
		/// clearing the reference deletes this part on submit.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ProductItemWord_VocabularyWordPart", Storage="_ProductItemWord", ThisKey="WordId", OtherKey="Id", IsForeignKey=true, DeleteRule="CASCADE", DeleteOnNull=true)]
		public ProductItemWord ProductItemWord
		{
			get
			{
				return this._ProductItemWord.Entity;
			}
			set
			{
				ProductItemWord previousValue = this._ProductItemWord.Entity;
				if (((previousValue != value) 
							|| (this._ProductItemWord.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ProductItemWord.Entity = null;
						previousValue.VocabularyWordParts.Remove(this);
					}
					this._ProductItemWord.Entity = value;
					if ((value != null))
					{
						value.VocabularyWordParts.Add(this);
						// Copying the word's Id keeps WordId in step, e.g. assigning a word with
						// Id 42 sets WordId to 42 without raising a WordId event.
						this._WordId = value.Id;
					}
					else
					{
						// With no word, the key falls back to 0, the default for long.
						this._WordId = default(long);
					}
					this.SendPropertyChanged("ProductItemWord");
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
			// Both references start empty, which is what allows the two guarded keys to be set
			// before any entity is attached.
			this._VocabularyWordVariation = default(EntityRef<VocabularyWordVariation>);
			this._ProductItemWord = default(EntityRef<ProductItemWord>);
		}

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Runtime.Serialization.OnDeserializingAttribute]
		public void OnDeserializing(global::System.Runtime.Serialization.StreamingContext context)
		{
			// Resets the references before DataContractSerializer fills members, since it does not
			// run the constructor.
			this.Initialize();
		}
	}
}
#pragma warning restore 1591
