/*
 * Maps dbo.Format_Definition, a link row joining one Format to one Definition under a Project,
 * with FormatId and DefinitionId together as the primary key. Each of the three reference setters
 * keeps its Guid key and the other side's Format_Definitions collection in step. Each key setter
 * throws once its reference is loaded or assigned. There are no child sets and no serializing
 * flag; Initialize only resets the three references and runs before deserialization as well as
 * from the constructor.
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
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Format_Definition")]
	public class Format_Definition : INotifyPropertyChanging, INotifyPropertyChanged
	{

		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		/// <summary>
		/// Together with _DefinitionId it forms the primary key, so each format and definition pair
		/// can occur at most once in the table.
		/// </summary>
		private System.Guid _FormatId;

		private System.Guid _DefinitionId;

		private System.Guid _ProjectId;

		private EntityRef<Format> _Format;

		private EntityRef<Definition> _Definition;

		private EntityRef<Project> _Project;

		public Format_Definition()
		{
			this.Initialize();
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FormatId", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=1)]
		public System.Guid FormatId
		{
			get
			{
				return this._FormatId;
			}
			set
			{
				if ((this._FormatId != value))
				{
					// Once Format is loaded or assigned the key can change only through the Format
					// setter; for example, on a row loaded with its format, writing a new Guid
					// throws, while writing the current Guid is ignored.
					if (this._Format.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._FormatId = value;
					this.SendPropertyChanged("FormatId");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DefinitionId", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=2)]
		public System.Guid DefinitionId
		{
			get
			{
				return this._DefinitionId;
			}
			set
			{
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProjectId", DbType="UniqueIdentifier NOT NULL")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=3)]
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
					if (this._Project.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ProjectId = value;
					this.SendPropertyChanged("ProjectId");
				}
			}
		}

		/// <summary>
		/// DeleteOnNull means that setting Format to null on a tracked row marks the whole link row
		/// for deletion at the next submit, since a link row without its format has no meaning as a
		/// key; DeleteRule records that deletes cascade from the Format table.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Format_Format_Definition", Storage="_Format", ThisKey="FormatId", OtherKey="Id", IsForeignKey=true, DeleteRule="CASCADE", DeleteOnNull=true)]
		public Format Format
		{
			get
			{
				return this._Format.Entity;
			}
			set
			{
				Format previousValue = this._Format.Entity;
				// Proceeds for an unchanged value when the reference was never loaded or assigned,
				// so a first null assignment still marks it assigned and resets FormatId.
				if (((previousValue != value) 
							|| (this._Format.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before the old format's collection is changed,
						// so a callback that sets Format to null during the removal finds nothing
						// left to do.
						this._Format.Entity = null;
						previousValue.Format_Definitions.Remove(this);
					}
					this._Format.Entity = value;
					if ((value != null))
					{
						value.Format_Definitions.Add(this);
						// Written to the field directly because the FormatId setter would throw
						// with the reference assigned; a null format leaves FormatId as
						// Guid.Empty.
						this._FormatId = value.Id;
					}
					else
					{
						this._FormatId = default(System.Guid);
					}
					this.SendPropertyChanged("Format");
				}
			}
		}

		/// <summary>
		/// Mirrors Format, also with DeleteOnNull, so clearing either half of the composite key
		/// through its reference marks the link row for deletion.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Definition_Format_Definition", Storage="_Definition", ThisKey="DefinitionId", OtherKey="Id", IsForeignKey=true, DeleteRule="CASCADE", DeleteOnNull=true)]
		public Definition Definition
		{
			get
			{
				return this._Definition.Entity;
			}
			set
			{
				Definition previousValue = this._Definition.Entity;
				if (((previousValue != value) 
							|| (this._Definition.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Definition.Entity = null;
						previousValue.Format_Definitions.Remove(this);
					}
					this._Definition.Entity = value;
					if ((value != null))
					{
						value.Format_Definitions.Add(this);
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
		/// Unlike Format and Definition this reference has no DeleteOnNull, so setting Project to
		/// null keeps the row and leaves ProjectId as Guid.Empty.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Project_Format_Definition", Storage="_Project", ThisKey="ProjectId", OtherKey="Id", IsForeignKey=true)]
		public Project Project
		{
			get
			{
				return this._Project.Entity;
			}
			set
			{
				Project previousValue = this._Project.Entity;
				if (((previousValue != value) 
							|| (this._Project.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Project.Entity = null;
						previousValue.Format_Definitions.Remove(this);
					}
					this._Project.Entity = value;
					if ((value != null))
					{
						value.Format_Definitions.Add(this);
						this._ProjectId = value.Id;
					}
					else
					{
						this._ProjectId = default(System.Guid);
					}
					this.SendPropertyChanged("Project");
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
		/// A default EntityRef holds no loaded or assigned value, which is what lets the three key
		/// setters accept writes until a reference is set.
		/// </summary>
		private void Initialize()
		{
			this._Format = default(EntityRef<Format>);
			this._Definition = default(EntityRef<Definition>);
			this._Project = default(EntityRef<Project>);
		}

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Runtime.Serialization.OnDeserializingAttribute]
		public void OnDeserializing(global::System.Runtime.Serialization.StreamingContext context)
		{
			// DataContract deserialization skips the constructor, so the references are reset here
			// before member values are read.
			this.Initialize();
		}
	}
}
#pragma warning restore 1591
