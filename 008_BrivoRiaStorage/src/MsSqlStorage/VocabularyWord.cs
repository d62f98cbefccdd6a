/*
 * Maps a row of dbo.Vocabulary_Word to a LINQ to SQL entity that also serializes with
 * DataContractSerializer, and owns the one-to-many link to its VocabularyWordVariation rows
 * through an EntitySet. Adding a variation to that set or removing one calls attach or detach,
 * which point the variation's VocabularyWord reference at this word or clear it. ProjectId,
 * CreatedBy and ChangedBy are plain columns here, with no reference objects beside them, so they
 * can be set at any time. A serializing flag, set by OnSerializing and cleared by OnSerialized,
 * keeps an unloaded variation set out of the serialized output.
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
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Vocabulary_Word")]
	public class VocabularyWord : INotifyPropertyChanging, INotifyPropertyChanged
	{

		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private System.Guid _Id;

		private string _Word;

		private string _Replacement;

		private string _Category;

		private string _Description;

		private System.Guid _ProjectId;

		private System.Guid _CreatedBy;

		private System.Nullable<System.Guid> _ChangedBy;

		private EntitySet<VocabularyWordVariation> _VocabularyWordVariations;

		/// <summary>
		/// True only between OnSerializing and OnSerialized; the variation getter reads it to
		/// decide whether an unloaded set is hidden.
		/// </summary>
		private bool serializing;

		public VocabularyWord()
		{
			this.Initialize();
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=1)]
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Word", DbType="NVarChar(250) NOT NULL", CanBeNull=false)]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=2)]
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Replacement", DbType="NVarChar(400)")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=3)]
		public string Replacement
		{
			get
			{
				return this._Replacement;
			}
			set
			{
				if ((this._Replacement != value))
				{
					this.SendPropertyChanging();
					this._Replacement = value;
					this.SendPropertyChanged("Replacement");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Category", DbType="NVarChar(250)")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=4)]
		public string Category
		{
			get
			{
				return this._Category;
			}
			set
			{
				if ((this._Category != value))
				{
					this.SendPropertyChanging();
					this._Category = value;
					this.SendPropertyChanged("Category");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Description", DbType="NVarChar(2500)")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=5)]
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProjectId", DbType="UniqueIdentifier NOT NULL")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=6)]
		public System.Guid ProjectId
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreatedBy", DbType="UniqueIdentifier NOT NULL")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=7)]
		public System.Guid CreatedBy
		{
			get
			{
				return this._CreatedBy;
			}
			set
			{
				if ((this._CreatedBy != value))
				{
					this.SendPropertyChanging();
					this._CreatedBy = value;
					this.SendPropertyChanged("CreatedBy");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ChangedBy", DbType="UniqueIdentifier")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=8)]
		public System.Nullable<System.Guid> ChangedBy
		{
			get
			{
				return this._ChangedBy;
			}
			set
			{
				if ((this._ChangedBy != value))
				{
					this.SendPropertyChanging();
					this._ChangedBy = value;
					this.SendPropertyChanged("ChangedBy");
				}
			}
		}

		/// <summary>
		/// The parent side of the link: this word's Id is matched against each variation's
		/// VocabularyWordId, so the key lives on the variations and no key is copied here.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="VocabularyWord_VocabularyWordVariation", Storage="_VocabularyWordVariations", ThisKey="Id", OtherKey="VocabularyWordId")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=9, EmitDefaultValue=false)]
		public EntitySet<VocabularyWordVariation> VocabularyWordVariations
		{
			get
			{
				// During serialization an unloaded set is reported as null, which
				// EmitDefaultValue=false then omits, so writing the word does not pull every
				// variation from the database.
				if ((this.serializing && (this._VocabularyWordVariations.HasLoadedOrAssignedValues == false)))
				{
					return null;
				}
				return this._VocabularyWordVariations;
			}
			set
			{
				// Assign replaces the set's contents with the given items instead of swapping the
				// EntitySet object, so the attach and detach callbacks stay wired.
				this._VocabularyWordVariations.Assign(value);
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

		private void attach_VocabularyWordVariations(VocabularyWordVariation entity)
		{
			// Adding a child counts as a change to this word too, so the tracker is notified
			// before the back-reference is written.
			this.SendPropertyChanging();
			// Setting the child's reference makes it copy this word's Id as its key, e.g. a word
			// with Id X gives the added variation VocabularyWordId X.
			entity.VocabularyWord = this;
		}

		private void detach_VocabularyWordVariations(VocabularyWordVariation entity)
		{
			this.SendPropertyChanging();
			// Removal from the set clears the child's reference, so the child no longer points
			// back at this word.
			entity.VocabularyWord = null;
		}

		private void Initialize()
		{
			// The set is built with this object's attach and detach methods as callbacks, which is
			// why it is created here and re-created when deserializing rather than shared.
			this._VocabularyWordVariations = new EntitySet<VocabularyWordVariation>(new Action<VocabularyWordVariation>(this.attach_VocabularyWordVariations), new Action<VocabularyWordVariation>(this.detach_VocabularyWordVariations));
		}

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Runtime.Serialization.OnDeserializingAttribute]
		public void OnDeserializing(global::System.Runtime.Serialization.StreamingContext context)
		{
			// Rebuilds the EntitySet and its callbacks, because DataContractSerializer does not
			// call the constructor.
			this.Initialize();
		}

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Runtime.Serialization.OnSerializingAttribute]
		public void OnSerializing(global::System.Runtime.Serialization.StreamingContext context)
		{
			// Raised by DataContractSerializer just before writing this object, which turns on the
			// null-for-unloaded behaviour of VocabularyWordVariations.
			this.serializing = true;
		}

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Runtime.Serialization.OnSerializedAttribute]
		public void OnSerialized(global::System.Runtime.Serialization.StreamingContext context)
		{
			// Turns the flag off after writing so that normal reads see the real set again.
			this.serializing = false;
		}
	}
}
#pragma warning restore 1591
