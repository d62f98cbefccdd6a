/*
 * Maps the dbo.OutputColumn_Rule table to a class whose name lacks the underscore; LINQ to SQL
 * puts the TableAttribute name, not the class name, into SQL. Each row carries an identity key,
 * two required long columns and two optional text columns. Setters raise changing and changed
 * events only when the value differs, while loading writes the Storage fields directly. No
 * associations are declared, so ColumnId and RuleId are plain values.
 */
namespace BrivoRia.Storage.Migration
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System;
	using System.Linq.Expressions;
	using System.ComponentModel;


	/// <summary>
	/// TableExtensions uses this Name unquoted in its FROM clause, as in FROM dbo.OutputColumn_Rule
	/// AS [j0].
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.OutputColumn_Rule")]
	public class OutputColumnRule : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _Id;
		
		private long _ColumnId;
		
		private long _RuleId;
		
		private string _Output;
		
		private string _Conversion;

		public OutputColumnRule()
		{
		}
		
		/// <summary>
		/// Server-generated identity and sole primary key, copied back after insert.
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
		/// ColumnId and RuleId are BigInt NOT NULL, so both hold 0 on a new object until assigned.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="BigInt NOT NULL", Storage="_ColumnId")]
		public long ColumnId
		{
			get
			{
				return this._ColumnId;
			}
			set
			{
				if ((this._ColumnId != value))
				{
					this.SendPropertyChanging();
					this._ColumnId = value;
					this.SendPropertyChanged("ColumnId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="BigInt NOT NULL", Storage="_RuleId")]
		public long RuleId
		{
			get
			{
				return this._RuleId;
			}
			set
			{
				if ((this._RuleId != value))
				{
					this.SendPropertyChanging();
					this._RuleId = value;
					this.SendPropertyChanged("RuleId");
				}
			}
		}
		
		/// <summary>
		/// Output and Conversion allow NULL and hold up to 250 characters each.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="NVarChar(250)", Storage="_Output")]
		public string Output
		{
			get
			{
				return this._Output;
			}
			set
			{
				if ((this._Output != value))
				{
					this.SendPropertyChanging();
					this._Output = value;
					this.SendPropertyChanged("Output");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="NVarChar(250)", Storage="_Conversion")]
		public string Conversion
		{
			get
			{
				return this._Conversion;
			}
			set
			{
				if ((this._Conversion != value))
				{
					this.SendPropertyChanging();
					this._Conversion = value;
					this.SendPropertyChanged("Conversion");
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
		
		/// <summary>
		/// Builds new event args per call with the name the setter passes, such as "Output".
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
