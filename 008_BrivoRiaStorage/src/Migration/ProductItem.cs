/*
 * Maps rows of the dbo.ProductItem table to objects for LINQ to SQL, with one backing field per
 * column and each column's SQL type, nullability and key role declared on its property. Reads
 * return the backing field directly. A write first compares the new value with the stored one, and
 * only when they differ does it raise PropertyChanging, store the value, then raise
 * PropertyChanged with the property's name. A tracking DataContext relies on that order: the first
 * notice lets it keep the original values, and the second marks the column for the next update.
 */
namespace BrivoRia.Storage.Migration
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System;
	using System.Linq.Expressions;
	using System.ComponentModel;


	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ProductItem")]
	public class ProductItem : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared args object with an empty property name is passed on every PropertyChanging,
		/// so setters allocate nothing for that notice; listeners learn only that some property is
		/// about to change, not which one.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _Id;
		
		private string _Data;
		
		private string _Key;
		
		private long _DataSetId;
		
		private System.Nullable<int> _BestScore;
		
		private string _Definitions;
		
		private System.Nullable<int> _DefinitionCount;
		
		private System.Nullable<long> _BestDefinitionId;
		
		private bool _IsDefinitionActual;
		
		private string _Hyperlink;
		
		private string _PictureUrl;
		
		private System.Nullable<long> _PrefferedDefinitionId;
		
		private string _Notes;
		
		private string _OriginalRow;
		
		private int _Status;
		
		private System.Nullable<long> _PrevDefinitionId;
		
		private string _ApproveBy;
		
		private System.Nullable<System.DateTime> _ApproveDate;
		
		private string _OutputDataHash;

		/// <summary>
		/// Leaves every field at its default: Id, DataSetId and Status are 0, IsDefinitionActual is
		/// false, and strings and nullables are null. Data and Key map to NOT NULL columns, so they
		/// need values before the object is inserted.
		/// </summary>
		public ProductItem()
		{
		}
		
		/// <summary>
		/// IsDbGenerated keeps Id out of the INSERT column list, and AutoSync.OnInsert has the
		/// context copy the generated value back into _Id afterwards, so a new object reads 0 here
		/// until its insert is submitted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="BigInt NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public long Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				// The equality check makes assigning the current value silent: setting Id to 5
				// when it is already 5 raises no event and leaves the object unmodified for the
				// change tracker.
				if ((this._Id != value))
				{
					// PropertyChanging must fire before the field is written so a tracking context
					// can still read the old value.
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		/// <summary>
		/// The string comparison in the setter is by content, so assigning an equal but distinct
		/// string instance raises no events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(CanBeNull=false, DbType="NVarChar(MAX) NOT NULL", Storage="_Data")]
		public string Data
		{
			get
			{
				return this._Data;
			}
			set
			{
				if ((this._Data != value))
				{
					this.SendPropertyChanging();
					this._Data = value;
					this.SendPropertyChanged("Data");
				}
			}
		}
		
		/// <summary>
		/// The column name is bracketed because KEY is a reserved word in T-SQL. Only this property
		/// sets an explicit Name; the others take their column name from the property name, so
		/// renaming one of them changes the column it maps to.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(CanBeNull=false, DbType="NVarChar(2000) NOT NULL", Name="[Key]", Storage="_Key")]
		public string Key
		{
			get
			{
				return this._Key;
			}
			set
			{
				if ((this._Key != value))
				{
					this.SendPropertyChanging();
					this._Key = value;
					this.SendPropertyChanged("Key");
				}
			}
		}
		
		/// <summary>
		/// No generation or association is declared, so the caller supplies DataSetId, and an unset
		/// object writes 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="BigInt NOT NULL", Storage="_DataSetId")]
		public long DataSetId
		{
			get
			{
				return this._DataSetId;
			}
			set
			{
				if ((this._DataSetId != value))
				{
					this.SendPropertyChanging();
					this._DataSetId = value;
					this.SendPropertyChanged("DataSetId");
				}
			}
		}
		
		/// <summary>
		/// The != on int? is the lifted comparison: null to null counts as equal and raises
		/// nothing, while null to 5 or 5 to null counts as a change and raises both notices.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int", Storage="_BestScore")]
		public System.Nullable<int> BestScore
		{
			get
			{
				return this._BestScore;
			}
			set
			{
				if ((this._BestScore != value))
				{
					this.SendPropertyChanging();
					this._BestScore = value;
					this.SendPropertyChanged("BestScore");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="NVarChar(2000)", Storage="_Definitions")]
		public string Definitions
		{
			get
			{
				return this._Definitions;
			}
			set
			{
				if ((this._Definitions != value))
				{
					this.SendPropertyChanging();
					this._Definitions = value;
					this.SendPropertyChanged("Definitions");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int", Storage="_DefinitionCount")]
		public System.Nullable<int> DefinitionCount
		{
			get
			{
				return this._DefinitionCount;
			}
			set
			{
				if ((this._DefinitionCount != value))
				{
					this.SendPropertyChanging();
					this._DefinitionCount = value;
					this.SendPropertyChanged("DefinitionCount");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="BigInt", Storage="_BestDefinitionId")]
		public System.Nullable<long> BestDefinitionId
		{
			get
			{
				return this._BestDefinitionId;
			}
			set
			{
				if ((this._BestDefinitionId != value))
				{
					this.SendPropertyChanging();
					this._BestDefinitionId = value;
					this.SendPropertyChanged("BestDefinitionId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Bit NOT NULL", Storage="_IsDefinitionActual")]
		public bool IsDefinitionActual
		{
			get
			{
				return this._IsDefinitionActual;
			}
			set
			{
				if ((this._IsDefinitionActual != value))
				{
					this.SendPropertyChanging();
					this._IsDefinitionActual = value;
					this.SendPropertyChanged("IsDefinitionActual");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="NVarChar(800)", Storage="_Hyperlink")]
		public string Hyperlink
		{
			get
			{
				return this._Hyperlink;
			}
			set
			{
				if ((this._Hyperlink != value))
				{
					this.SendPropertyChanging();
					this._Hyperlink = value;
					this.SendPropertyChanged("Hyperlink");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="NVarChar(800)", Storage="_PictureUrl")]
		public string PictureUrl
		{
			get
			{
				return this._PictureUrl;
			}
			set
			{
				if ((this._PictureUrl != value))
				{
					this.SendPropertyChanging();
					this._PictureUrl = value;
					this.SendPropertyChanged("PictureUrl");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="BigInt", Storage="_PrefferedDefinitionId")]
		public System.Nullable<long> PrefferedDefinitionId
		{
			get
			{
				return this._PrefferedDefinitionId;
			}
			set
			{
				if ((this._PrefferedDefinitionId != value))
				{
					this.SendPropertyChanging();
					this._PrefferedDefinitionId = value;
					this.SendPropertyChanged("PrefferedDefinitionId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="NVarChar(400)", Storage="_Notes")]
		public string Notes
		{
			get
			{
				return this._Notes;
			}
			set
			{
				if ((this._Notes != value))
				{
					this.SendPropertyChanging();
					this._Notes = value;
					this.SendPropertyChanged("Notes");
				}
			}
		}
		
		/// <summary>
		/// The setters do not check string lengths, so the sizes declared here and on Definitions
		/// (2000), Hyperlink (800) and Notes (400) are enforced only by the database.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="NVarChar(MAX)", Storage="_OriginalRow")]
		public string OriginalRow
		{
			get
			{
				return this._OriginalRow;
			}
			set
			{
				if ((this._OriginalRow != value))
				{
					this.SendPropertyChanging();
					this._OriginalRow = value;
					this.SendPropertyChanged("OriginalRow");
				}
			}
		}
		
		/// <summary>
		/// Status is a raw Int NOT NULL with no range check in this class, so any int value is
		/// accepted and written.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int NOT NULL", Storage="_Status")]
		public int Status
		{
			get
			{
				return this._Status;
			}
			set
			{
				if ((this._Status != value))
				{
					this.SendPropertyChanging();
					this._Status = value;
					this.SendPropertyChanged("Status");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="BigInt", Storage="_PrevDefinitionId")]
		public System.Nullable<long> PrevDefinitionId
		{
			get
			{
				return this._PrevDefinitionId;
			}
			set
			{
				if ((this._PrevDefinitionId != value))
				{
					this.SendPropertyChanging();
					this._PrevDefinitionId = value;
					this.SendPropertyChanged("PrevDefinitionId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="NVarChar(256)", Storage="_ApproveBy")]
		public string ApproveBy
		{
			get
			{
				return this._ApproveBy;
			}
			set
			{
				if ((this._ApproveBy != value))
				{
					this.SendPropertyChanging();
					this._ApproveBy = value;
					this.SendPropertyChanged("ApproveBy");
				}
			}
		}
		
		/// <summary>
		/// The SQL datetime type keeps about 1/300 of a second of precision, so a value read back
		/// after saving can differ in its last milliseconds from the one assigned.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="DateTime", Storage="_ApproveDate")]
		public System.Nullable<System.DateTime> ApproveDate
		{
			get
			{
				return this._ApproveDate;
			}
			set
			{
				if ((this._ApproveDate != value))
				{
					this.SendPropertyChanging();
					this._ApproveDate = value;
					this.SendPropertyChanged("ApproveDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="NVarChar(256)", Storage="_OutputDataHash")]
		public string OutputDataHash
		{
			get
			{
				return this._OutputDataHash;
			}
			set
			{
				if ((this._OutputDataHash != value))
				{
					this.SendPropertyChanging();
					this._OutputDataHash = value;
					this.SendPropertyChanged("OutputDataHash");
				}
			}
		}
		
		/// <summary>
		/// With no subscribers, the Send methods below do nothing, so setters on an object not
		/// attached to a tracking context only update the field.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Virtual so a subclass can extend the notice; the setters in this class call it before
		/// writing their field, always with the shared empty-name args.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Allocates new args per raised change, carrying the literal name passed by the setter,
		/// e.g. "BestScore". Those literals must match the property names for listeners that key on
		/// them.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
