#pragma warning disable 1591

namespace BrivoRia.Storage.Migration
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System;

	/// <summary>
	/// A database of the older (2.7) structure, which the migration reads its projects from. Its
	/// keys are identities, where the current database has Guids.
	/// </summary>
	public partial class OldDMDataContext : System.Data.Linq.DataContext
	{
		/// <summary>
		/// Static, so the attribute mapping for this context type is read once and reused by every
		/// instance instead of being rebuilt per context.
		/// </summary>
		private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();

		/// <summary>
		/// The string goes to the DataContext base as a connection string or database file path,
		/// together with the shared mapping source.
		/// </summary>
		public OldDMDataContext(string connection) :
				base(connection, mappingSource)
		{
		}

		public System.Data.Linq.Table<VocabularyWord> VocabularyWords
		{
			get
			{
				// GetTable resolves the table from the entity's TableAttribute; queries on it are
				// translated to SQL only when they are enumerated.
				return this.GetTable<VocabularyWord>();
			}
		}

		public System.Data.Linq.Table<VocabularyWordVariation> VocabularyWordVariations
		{
			get
			{
				return this.GetTable<VocabularyWordVariation>();
			}
		}

		public System.Data.Linq.Table<VocabularyExclude> VocabularyExcludes
		{
			get
			{
				return this.GetTable<VocabularyExclude>();
			}
		}

		public System.Data.Linq.Table<Property> Properties
		{
			get
			{
				return this.GetTable<Property>();
			}
		}

		public System.Data.Linq.Table<Definition> Definitions
		{
			get
			{
				return this.GetTable<Definition>();
			}
		}

		public System.Data.Linq.Table<PropertyDefinition> PropertyDefinitions
		{
			get
			{
				return this.GetTable<PropertyDefinition>();
			}
		}

		public System.Data.Linq.Table<Regexp> Regexps
		{
			get
			{
				return this.GetTable<Regexp>();
			}
		}

		public System.Data.Linq.Table<RegexpRelation> RegexpRelations
		{
			get
			{
				return this.GetTable<RegexpRelation>();
			}
		}

		public System.Data.Linq.Table<Rule> Rules
		{
			get
			{
				return this.GetTable<Rule>();
			}
		}

		public System.Data.Linq.Table<Format> Formats
		{
			get
			{
				return this.GetTable<Format>();
			}
		}

		public System.Data.Linq.Table<OutputColumn> OutputColumns
		{
			get
			{
				return this.GetTable<OutputColumn>();
			}
		}

		public System.Data.Linq.Table<OutputColumnRule> OutputColumnRules
		{
			get
			{
				return this.GetTable<OutputColumnRule>();
			}
		}

		/// <summary>
		/// DataSet here is the mapped dbo.DataSet entity in this namespace, since System.Data is
		/// not imported.
		/// </summary>
		public System.Data.Linq.Table<DataSet> DataSets
		{
			get
			{
				return this.GetTable<DataSet>();
			}
		}

		public System.Data.Linq.Table<MasterData> MasterDatas
		{
			get
			{
				return this.GetTable<MasterData>();
			}
		}

		public System.Data.Linq.Table<ProductItem> ProductItems
		{
			get
			{
				return this.GetTable<ProductItem>();
			}
		}

		public System.Data.Linq.Table<ProductItemDefinition> ProductItemDefinitions
		{
			get
			{
				return this.GetTable<ProductItemDefinition>();
			}
		}

		public System.Data.Linq.Table<ProductItem_Log> ProductItem_Logs
		{
			get
			{
				return this.GetTable<ProductItem_Log>();
			}
		}
	}
}
#pragma warning restore 1591
