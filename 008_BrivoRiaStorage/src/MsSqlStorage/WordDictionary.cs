/*
 * Maps a row of dbo.WordDictionary, a word belonging to one Dictionary, to a LINQ to SQL entity
 * that can also be sent with DataContractSerializer. The DictionaryId key and the Dictionary
 * reference are kept in step: assigning the reference copies the key and enrols this row in the
 * dictionary's WordDictionaries collection. Setting the key by hand is refused once the reference
 * holds a value. Every real change raises PropertyChanging before and PropertyChanged after, for
 * change tracking.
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
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.WordDictionary")]
	public class WordDictionary : INotifyPropertyChanging, INotifyPropertyChanged
	{

		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private long _Id;

		private System.Guid _DictionaryId;

		private string _Word;

		private EntityRef<Dictionary> _Dictionary;

		public WordDictionary()
		{
			this.Initialize();
		}

		/// <summary>
		/// Id is generated by the database, so a new entry reads 0 until it is inserted and
		/// AutoSync copies the value back.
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DictionaryId", DbType="UniqueIdentifier NOT NULL")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=2)]
		public System.Guid DictionaryId
		{
			get
			{
				return this._DictionaryId;
			}
			set
			{
				if ((this._DictionaryId != value))
				{
					// While a dictionary is loaded or assigned, a different raw key would
					// contradict it, so LINQ to SQL's exception is thrown; assign Dictionary
					// instead.
					if (this._Dictionary.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._DictionaryId = value;
					this.SendPropertyChanged("DictionaryId");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Word", DbType="NVarChar(256) NOT NULL", CanBeNull=false)]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=3)]
		public string Word
		{
			get
			{
				return this._Word;
			}
			set
			{
				if ((this._Word != value))
				{
					this.SendPropertyChanging();
					this._Word = value;
					this.SendPropertyChanged("Word");
				}
			}
		}

		/// <summary>
		/// The key is matched against Dictionary.DictionaryId, not an Id column. With DeleteOnNull,
		/// clearing the reference deletes this word on submit.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Dictionary_WordDictionary", Storage="_Dictionary", ThisKey="DictionaryId", OtherKey="DictionaryId", IsForeignKey=true, DeleteRule="CASCADE", DeleteOnNull=true)]
		public Dictionary Dictionary
		{
			get
			{
				return this._Dictionary.Entity;
			}
			set
			{
				Dictionary previousValue = this._Dictionary.Entity;
				// A first assignment goes through even when it equals the current value, so the
				// reference becomes marked as assigned.
				if (((previousValue != value) 
							|| (this._Dictionary.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before leaving the old dictionary's collection,
						// so a callback that sets it to null finds no change.
						this._Dictionary.Entity = null;
						previousValue.WordDictionaries.Remove(this);
					}
					this._Dictionary.Entity = value;
					if ((value != null))
					{
						value.WordDictionaries.Add(this);
						// Copies the dictionary's DictionaryId into the field directly, since the
						// guarded property setter would throw now that the reference is set.
						this._DictionaryId = value.DictionaryId;
					}
					else
					{
						// With no dictionary the key becomes Guid.Empty.
						this._DictionaryId = default(System.Guid);
					}
					this.SendPropertyChanged("Dictionary");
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
			this._Dictionary = default(EntityRef<Dictionary>);
		}

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Runtime.Serialization.OnDeserializingAttribute]
		public void OnDeserializing(global::System.Runtime.Serialization.StreamingContext context)
		{
			// DataContractSerializer skips the constructor, so the reference is reset here before
			// members are read back.
			this.Initialize();
		}
	}
}
#pragma warning restore 1591
