/*
 * Maps rows of dbo.ProductItem_Log for LINQ to SQL: a database-generated id, a product item id, a
 * text payload, the updater, a current flag, an int approval status, a creation time and an
 * optional expiry time. Setters raise PropertyChanging and PropertyChanged around the write only
 * when the value actually differs, which lets a tracking context capture old values and mark
 * changed columns.
 */
namespace BrivoRia.Storage.Migration
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System;
	using System.Linq.Expressions;
	using System.ComponentModel;


	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ProductItem_Log")]
	public class ProductItem_Log : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _Id;
		
		private long _ProductItemId;
		
		private string _Data;
		
		private string _UpdatedBy;
		
		private bool _IsCurrent;
		
		private int _ApproveStatus;
		
		private System.DateTime _CreateDate;
		
		private System.Nullable<System.DateTime> _ExpiredDate;

		public ProductItem_Log()
		{
		}
		
		/// <summary>
		/// The value stays 0 on a new object until its insert is submitted and AutoSync.OnInsert
		/// copies the generated id back.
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
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		/// <summary>
		/// No association is declared here, so a log row is linked to a product item by this value
		/// alone, set by the caller.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="BigInt NOT NULL", Storage="_ProductItemId")]
		public long ProductItemId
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
		/// NChar(100) is fixed length, so SQL Server pads stored values with trailing spaces to 100
		/// characters. A value read back therefore does not equal the shorter string that was
		/// written, and this setter's comparison treats the two as different.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(CanBeNull=false, DbType="NChar(100) NOT NULL", Storage="_UpdatedBy")]
		public string UpdatedBy
		{
			get
			{
				return this._UpdatedBy;
			}
			set
			{
				if ((this._UpdatedBy != value))
				{
					this.SendPropertyChanging();
					this._UpdatedBy = value;
					this.SendPropertyChanged("UpdatedBy");
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL maps to a non-nullable bool, so a new row writes false unless IsCurrent is
		/// set.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Bit NOT NULL", Storage="_IsCurrent")]
		public bool IsCurrent
		{
			get
			{
				return this._IsCurrent;
			}
			set
			{
				if ((this._IsCurrent != value))
				{
					this.SendPropertyChanging();
					this._IsCurrent = value;
					this.SendPropertyChanged("IsCurrent");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int NOT NULL", Storage="_ApproveStatus")]
		public int ApproveStatus
		{
			get
			{
				return this._ApproveStatus;
			}
			set
			{
				if ((this._ApproveStatus != value))
				{
					this.SendPropertyChanging();
					this._ApproveStatus = value;
					this.SendPropertyChanged("ApproveStatus");
				}
			}
		}
		
		/// <summary>
		/// CreateDate is not database-generated in this mapping, so an unset object writes
		/// DateTime.MinValue. That lies before the earliest value the SQL datetime type holds, and
		/// the insert fails.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="DateTime NOT NULL", Storage="_CreateDate")]
		public System.DateTime CreateDate
		{
			get
			{
				return this._CreateDate;
			}
			set
			{
				if ((this._CreateDate != value))
				{
					this.SendPropertyChanging();
					this._CreateDate = value;
					this.SendPropertyChanged("CreateDate");
				}
			}
		}
		
		/// <summary>
		/// Null is stored as SQL NULL; the lifted != treats null to null as no change, so clearing
		/// an already empty expiry raises nothing.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="DateTime", Storage="_ExpiredDate")]
		public System.Nullable<System.DateTime> ExpiredDate
		{
			get
			{
				return this._ExpiredDate;
			}
			set
			{
				if ((this._ExpiredDate != value))
				{
					this.SendPropertyChanging();
					this._ExpiredDate = value;
					this.SendPropertyChanged("ExpiredDate");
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
	}
}
