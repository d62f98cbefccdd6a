/*
 * Maps one row of dbo.ProductItem_Word, a word with an optional ProjectId, for LINQ to SQL and
 * data contract serialization, together with the set of VocabularyWordPart rows whose WordId
 * matches its Id. The set is built with attach and detach callbacks that point each added part
 * back at this word and clear that link on removal. A serializing flag, raised only between the
 * OnSerializing and OnSerialized callbacks, lets the collection getter return null for a set that
 * was never loaded.
 */
namespace BrivoRia.Storage.MsSqlStorage
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;
	using System.Runtime.Serialization;

	[global::System.Runtime.Serialization.DataContractAttribute()]
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ProductItem_Word")]
	public class ProductItemWord : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _Id;
		
		private string _Word;
		
		private System.Nullable<System.Guid> _ProjectId;
		
		private EntitySet<VocabularyWordPart> _VocabularyWordParts;

		/// <summary>
		/// The database assigns Id as an identity; AutoSync.OnInsert reads the new value back into
		/// this object after the row is inserted, so it stays 0 until then.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="BigInt NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		[global::System.Runtime.Serialization.DataMember(Order=1)]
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
		
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=2)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Word", DbType="NVarChar(256) NOT NULL", CanBeNull=false)]
		public string Word
		{
			get
			{
				return this._Word;
			}
			set
			{
				// String inequality compares content, so assigning an equal string raises no
				// events.
				if ((this._Word != value))
				{
					this.SendPropertyChanging();
					this._Word = value;
					this.SendPropertyChanged("Word");
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=3)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProjectId", DbType="UniqueIdentifier")]
		public System.Nullable<System.Guid> ProjectId
		{
			get
			{
				return this._ProjectId;
			}
			set
			{
				if ((this._ProjectId != value))
				{
					this.SendPropertyChanging();
					this._ProjectId = value;
					this.SendPropertyChanged("ProjectId");
				}
			}
		}

		public ProductItemWord()
		{
			this.Initialize();
		}

		/// <summary>
		/// Also called from OnDeserializing, since deserialization skips the constructor and the
		/// set would otherwise be null.
		/// </summary>
		private void Initialize()
		{
			this._VocabularyWordParts = new EntitySet<VocabularyWordPart>(new Action<VocabularyWordPart>(this.attach_VocabularyWordParts), new Action<VocabularyWordPart>(this.detach_VocabularyWordParts));
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ProductItemWord_VocabularyWordPart", Storage="_VocabularyWordParts", ThisKey="Id", OtherKey="WordId")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=4, EmitDefaultValue=false)]
		public EntitySet<VocabularyWordPart> VocabularyWordParts
		{
			get
			{
				// While serializing, an unloaded set yields null so that, with
				// EmitDefaultValue=false, the member is left out and reading it does not trigger a
				// load of the parts.
				if ((serializing && (this._VocabularyWordParts.HasLoadedOrAssignedValues == false)))
				{
					return null;
				}
				return this._VocabularyWordParts;
			}
			set
			{
				// Assign replaces the set's contents with the given items rather than swapping the
				// instance, so the attach and detach callbacks stay in place.
				this._VocabularyWordParts.Assign(value);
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
		/// Raises PropertyChanging on this word and sets the part's back-reference; no
		/// PropertyChanged follows for the collection.
		/// </summary>
		private void attach_VocabularyWordParts(VocabularyWordPart entity)
		{
			this.SendPropertyChanging();
			entity.ProductItemWord = this;
		}
		
		private void detach_VocabularyWordParts(VocabularyWordPart entity)
		{
			this.SendPropertyChanging();
			entity.ProductItemWord = null;
		}

		[global::System.Runtime.Serialization.OnDeserializing()]
		[global::System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public void OnDeserializing(StreamingContext context)
		{
			this.Initialize();
		}
		/// <summary>
		/// True only between OnSerializing and OnSerialized; read by the VocabularyWordParts
		/// getter.
		/// </summary>
		private bool serializing;
		
		[global::System.Runtime.Serialization.OnSerializing()]
		[global::System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public void OnSerializing(StreamingContext context)
		{
			this.serializing = true;
		}
		
		[global::System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
		[global::System.Runtime.Serialization.OnSerialized()]
		public void OnSerialized(StreamingContext context)
		{
			this.serializing = false;
		}
	}
}
