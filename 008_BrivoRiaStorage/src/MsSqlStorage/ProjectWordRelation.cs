/*
 * Maps a ProjectWordRelation row for LINQ to SQL and DataContract serialization: a link from one
 * ProjectWord to a ProductItemId, with integer StartPos and FinishPos. ProjectWordId and the
 * ProjectWord reference are two views of one foreign key. The ProjectWord setter keeps them
 * aligned with the word's ProjectWordRelations set. It works with that set's attach and detach
 * callbacks on ProjectWord, so the link can be changed from either end without looping.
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
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ProjectWordRelation")]
	public class ProjectWordRelation : INotifyPropertyChanging, INotifyPropertyChanged
	{

		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private long _Id;

		private long _ProjectWordId;

		private System.Guid _ProductItemId;

		private int _StartPos;

		private int _FinishPos;

		private EntityRef<ProjectWord> _ProjectWord;

		public ProjectWordRelation()
		{
			this.Initialize();
		}

		/// <summary>
		/// The database assigns Id on insert, and AutoSync.OnInsert copies it back into the field.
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProjectWordId", DbType="BigInt NOT NULL")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=2)]
		public long ProjectWordId
		{
			get
			{
				return this._ProjectWordId;
			}
			set
			{
				if ((this._ProjectWordId != value))
				{
					// Refused once ProjectWord is loaded or assigned; change the link through the
					// ProjectWord property instead.
					if (this._ProjectWord.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ProjectWordId = value;
					this.SendPropertyChanged("ProjectWordId");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductItemId", DbType="UniqueIdentifier NOT NULL")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=3)]
		public System.Guid ProductItemId
		{
			get
			{
				return this._ProductItemId;
			}
			set
			{
				if ((this._ProductItemId != value))
				{
					this.SendPropertyChanging();
					this._ProductItemId = value;
					this.SendPropertyChanged("ProductItemId");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StartPos", DbType="Int NOT NULL")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=4)]
		public int StartPos
		{
			get
			{
				return this._StartPos;
			}
			set
			{
				if ((this._StartPos != value))
				{
					this.SendPropertyChanging();
					this._StartPos = value;
					this.SendPropertyChanged("StartPos");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FinishPos", DbType="Int NOT NULL")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=5)]
		public int FinishPos
		{
			get
			{
				return this._FinishPos;
			}
			set
			{
				if ((this._FinishPos != value))
				{
					this.SendPropertyChanging();
					this._FinishPos = value;
					this.SendPropertyChanged("FinishPos");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ProjectWord_ProjectWordRelation", Storage="_ProjectWord", ThisKey="ProjectWordId", OtherKey="Id", IsForeignKey=true, DeleteRule="CASCADE", DeleteOnNull=true)]
		public ProjectWord ProjectWord
		{
			get
			{
				return this._ProjectWord.Entity;
			}
			set
			{
				ProjectWord previousValue = this._ProjectWord.Entity;
				// Example of moving the relation from word A to word B. The setter clears the
				// reference, then removes the relation from A's set; A's detach callback re-enters
				// with null and returns at once. It stores B and adds the relation to B's set; B's
				// attach callback re-enters with B and returns at once, because the reference
				// already equals B. Finally it copies B.Id into ProjectWordId.
				if (((previousValue != value) 
							|| (this._ProjectWord.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ProjectWord.Entity = null;
						previousValue.ProjectWordRelations.Remove(this);
					}
					this._ProjectWord.Entity = value;
					if ((value != null))
					{
						value.ProjectWordRelations.Add(this);
						// Written to the field, bypassing the ProjectWordId setter, which would
						// throw now that the reference is assigned.
						this._ProjectWordId = value.Id;
					}
					else
					{
						// With DeleteOnNull on the association, a relation left with no word is
						// deleted on submit instead of being saved with ProjectWordId 0.
						this._ProjectWordId = default(long);
					}
					this.SendPropertyChanged("ProjectWord");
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
			// Only the reference needs resetting; as a struct, its default means neither loaded
			// nor assigned.
			this._ProjectWord = default(EntityRef<ProjectWord>);
		}

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Runtime.Serialization.OnDeserializingAttribute]
		public void OnDeserializing(global::System.Runtime.Serialization.StreamingContext context)
		{
			// Deserialization does not run the constructor, so the reference is reset here before
			// members are read.
			this.Initialize();
		}
	}
}
#pragma warning restore 1591
