/*
 * Maps one row of dbo.Vocabulary_WordVariation onto a change-notifying object for LINQ to SQL. The
 * row holds a database-generated Id, a required VocabularyWordId, an optional Text and an optional
 * WordCount. Setters raise PropertyChanging and PropertyChanged around the write, and only when
 * the value differs.
 */
namespace BrivoRia.Storage.Migration
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System;
	using System.Linq.Expressions;
	using System.ComponentModel;


	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Vocabulary_WordVariation")]
	public class VocabularyWordVariation : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private long _Id;
		
		private long _VocabularyWordId;
		
		private string _Text;
		
		private System.Nullable<int> _WordCount;

		public VocabularyWordVariation()
		{
		}
		
		/// <summary>
		/// An IDENTITY key, read back into _Id after the insert.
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
		/// A BigInt NOT NULL column held as long; a new object holds 0 here until it is set.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="BigInt NOT NULL", Storage="_VocabularyWordId")]
		public long VocabularyWordId
		{
			get
			{
				return this._VocabularyWordId;
			}
			set
			{
				if ((this._VocabularyWordId != value))
				{
					this.SendPropertyChanging();
					this._VocabularyWordId = value;
					this.SendPropertyChanged("VocabularyWordId");
				}
			}
		}
		
		/// <summary>
		/// A nullable NVarChar(250) column. WordCount is not computed from Text; each is set on its
		/// own.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="NVarChar(250)", Storage="_Text")]
		public string Text
		{
			get
			{
				return this._Text;
			}
			set
			{
				if ((this._Text != value))
				{
					this.SendPropertyChanging();
					this._Text = value;
					this.SendPropertyChanged("Text");
				}
			}
		}
		
		/// <summary>
		/// int? matches the nullable Int column, so an unknown count can be stored as null rather
		/// than 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int", Storage="_WordCount")]
		public System.Nullable<int> WordCount
		{
			get
			{
				return this._WordCount;
			}
			set
			{
				// Lifted comparison: 0 and null are different values, so moving between them
				// raises both events.
				if ((this._WordCount != value))
				{
					this.SendPropertyChanging();
					this._WordCount = value;
					this.SendPropertyChanged("WordCount");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// With no handler attached, the setter just stores the value.
		/// </summary>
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
