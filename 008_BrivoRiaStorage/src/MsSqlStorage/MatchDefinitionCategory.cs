/*
 * Maps dbo.MatchDefinitionCategory rows, each a short Id and a FullName that own the set of
 * MatchDefinitionAttribute rows joined on their CategoryId. Initialize builds the EntitySet with
 * attach and detach callbacks, so adding an attribute to the set, or removing one, goes through
 * that attribute's MatchDefinitionCategory setter and keeps its CategoryId in step. During
 * DataContract serialization, the serializing flag, set by OnSerializing and cleared by
 * OnSerialized, makes the getter hide a set that has not been loaded.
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
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.MatchDefinitionCategory")]
	public class MatchDefinitionCategory : INotifyPropertyChanging, INotifyPropertyChanged
	{

		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private short _Id;

		private string _FullName;

		private EntitySet<MatchDefinitionAttribute> _MatchDefinitionAttributes;

		/// <summary>
		/// True only between OnSerializing and OnSerialized; the MatchDefinitionAttributes getter
		/// reads it.
		/// </summary>
		private bool serializing;

		public MatchDefinitionCategory()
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FullName", DbType="NVarChar(400) NOT NULL", CanBeNull=false)]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=2)]
		public string FullName
		{
			get
			{
				return this._FullName;
			}
			set
			{
				if ((this._FullName != value))
				{
					this.SendPropertyChanging();
					this._FullName = value;
					this.SendPropertyChanged("FullName");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MatchDefinitionCategory_MatchDefinitionAttribute", Storage="_MatchDefinitionAttributes", ThisKey="Id", OtherKey="CategoryId")]
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=3, EmitDefaultValue=false)]
		public EntitySet<MatchDefinitionAttribute> MatchDefinitionAttributes
		{
			get
			{
				// During serialization an unloaded set is returned as null, and with
				// EmitDefaultValue=false the member is left out of the output instead of being
				// enumerated, which would load it from the database.
				if ((this.serializing && (this._MatchDefinitionAttributes.HasLoadedOrAssignedValues == false)))
				{
					return null;
				}
				return this._MatchDefinitionAttributes;
			}
			set
			{
				// Assign replaces the contents, running detach for entries that leave and attach
				// for entries that join, so each attribute's CategoryId follows.
				this._MatchDefinitionAttributes.Assign(value);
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
		/// The set calls this when an attribute is added; SendPropertyChanging first marks this
		/// category as changing, and then the attribute's setter records the key.
		/// </summary>
		private void attach_MatchDefinitionAttributes(MatchDefinitionAttribute entity)
		{
			this.SendPropertyChanging();
			entity.MatchDefinitionCategory = this;
		}

		private void detach_MatchDefinitionAttributes(MatchDefinitionAttribute entity)
		{
			this.SendPropertyChanging();
			// Setting the attribute's category to null schedules that attribute for deletion on
			// submit, because its association has DeleteOnNull.
			entity.MatchDefinitionCategory = null;
		}

		/// <summary>
		/// The set must exist and be bound to this instance's callbacks before any attribute is
		/// added, so both the constructor and OnDeserializing create it here.
		/// </summary>
		private void Initialize()
		{
			this._MatchDefinitionAttributes = new EntitySet<MatchDefinitionAttribute>(new Action<MatchDefinitionAttribute>(this.attach_MatchDefinitionAttributes), new Action<MatchDefinitionAttribute>(this.detach_MatchDefinitionAttributes));
		}

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Runtime.Serialization.OnDeserializingAttribute]
		public void OnDeserializing(global::System.Runtime.Serialization.StreamingContext context)
		{
			this.Initialize();
		}

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Runtime.Serialization.OnSerializingAttribute]
		public void OnSerializing(global::System.Runtime.Serialization.StreamingContext context)
		{
			this.serializing = true;
		}

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Runtime.Serialization.OnSerializedAttribute]
		public void OnSerialized(global::System.Runtime.Serialization.StreamingContext context)
		{
			this.serializing = false;
		}
	}
}
#pragma warning restore 1591
