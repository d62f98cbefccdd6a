/*
 * Holds the eight columns of the dbo.vwFormatDefinitions view, each in a private field that LINQ
 * to SQL fills through its Storage name and exposes as an ordered DataMember property for
 * DataContractSerializer.
 */
namespace BrivoRia.Storage.MsSqlStorage
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System;
	using System.Runtime.Serialization;

	/// <summary>
	/// No column is marked IsPrimaryKey, so rows read through a DataContext are not
	/// identity-tracked and cannot be written back through it.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.vwFormatDefinitions")]
	[DataContract]
	public class vwFormatDefinition
	{

		private System.Guid _FormatId;

		private string _FormatName;

		private string _FormatDescription;

		private System.Guid _ProjectId;

		private System.Guid _DefinitionId;

		private System.Nullable<System.Guid> _DefinitionParentId;

		private string _DefinitionDescription;

		private string _DefinitionNeme;

		public vwFormatDefinition()
		{
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FormatId", DbType="UniqueIdentifier NOT NULL")]
		[DataMember(Order = 1)]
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
					this._FormatId = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FormatName", DbType="NVarChar(250)")]
		[DataMember(Order = 2)]
		public string FormatName
		{
			get
			{
				return this._FormatName;
			}
			set
			{
				if ((this._FormatName != value))
				{
					this._FormatName = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FormatDescription", DbType="NVarChar(250)")]
		[DataMember(Order = 3)]
		public string FormatDescription
		{
			get
			{
				return this._FormatDescription;
			}
			set
			{
				if ((this._FormatDescription != value))
				{
					this._FormatDescription = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProjectId", DbType="UniqueIdentifier NOT NULL")]
		[DataMember(Order = 4)]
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
					this._ProjectId = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DefinitionId", DbType="UniqueIdentifier NOT NULL")]
		[DataMember(Order = 5)]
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
					this._DefinitionId = value;
				}
			}
		}

		/// <summary>
		/// DefinitionParentId is the only nullable Guid here, so a row whose column is NULL yields
		/// null. FormatId, ProjectId and DefinitionId are NOT NULL and always carry a value.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DefinitionParentId", DbType="UniqueIdentifier")]
		[DataMember(Order = 6)]
		public System.Nullable<System.Guid> DefinitionParentId
		{
			get
			{
				return this._DefinitionParentId;
			}
			set
			{
				if ((this._DefinitionParentId != value))
				{
					this._DefinitionParentId = value;
				}
			}
		}

		/// <summary>
		/// NVarChar(MAX) lets this column hold text beyond the 4000-character limit of a sized
		/// NVarChar, unlike the 250 and 400 widths of the other strings.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DefinitionDescription", DbType="NVarChar(MAX)")]
		[DataMember(Order = 7)]
		public string DefinitionDescription
		{
			get
			{
				return this._DefinitionDescription;
			}
			set
			{
				if ((this._DefinitionDescription != value))
				{
					this._DefinitionDescription = value;
				}
			}
		}

		/// <summary>
		/// With no Name in the ColumnAttribute, LINQ to SQL takes DefinitionNeme as the column
		/// name, so the property must match the view's column exactly. It is also the serialized
		/// element name, so renaming the property changes both the query and the contract.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DefinitionNeme", DbType="NVarChar(400)")]
		[DataMember(Order = 8)]
		public string DefinitionNeme
		{
			get
			{
				return this._DefinitionNeme;
			}
			set
			{
				if ((this._DefinitionNeme != value))
				{
					this._DefinitionNeme = value;
				}
			}
		}
	}
}
#pragma warning restore 1591
