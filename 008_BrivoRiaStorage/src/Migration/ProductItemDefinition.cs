/*
 * Maps rows of dbo.ProductItem_Definition for LINQ to SQL, pairing a product item id with a
 * definition id and a score. Setters compare, raise PropertyChanging, store, then raise
 * PropertyChanged with the property name, and only when the value really changes.
 */
namespace BrivoRia.Storage.Migration
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System;
	using System.Linq.Expressions;
	using System.ComponentModel;


	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ProductItem_Definition")]
	public class ProductItemDefinition : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _ProductItemId;
		
		private long _DefinitionId;
		
		private int _Score;

		public ProductItemDefinition()
		{
		}
		
		/// <summary>
		/// ProductItemId and DefinitionId both carry IsPrimaryKey, so together they form a
		/// composite key. A tracking context identifies the row by the pair, and since neither is
		/// database-generated, the caller sets both before insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="BigInt NOT NULL", IsPrimaryKey=true, Storage="_ProductItemId")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="BigInt NOT NULL", IsPrimaryKey=true, Storage="_DefinitionId")]
		public long DefinitionId
		{
			get
			{
				return this._DefinitionId;
			}
			set
			{
				if ((this._DefinitionId != value))
				{
					this.SendPropertyChanging();
					this._DefinitionId = value;
					this.SendPropertyChanged("DefinitionId");
				}
			}
		}
		
		/// <summary>
		/// Score is the only non-key column. LINQ to SQL does not let identity members of a tracked
		/// object change, so Score is the one value an update of an existing row can alter.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int NOT NULL", Storage="_Score")]
		public int Score
		{
			get
			{
				return this._Score;
			}
			set
			{
				if ((this._Score != value))
				{
					this.SendPropertyChanging();
					this._Score = value;
					this.SendPropertyChanged("Score");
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
