/*
 * Builds a read-only statistics table from fuzzy-duplicate results and serves it to a grid through
 * IContainer2CoordsMapper. The table has one row per data source plus a final total row. All
 * counting happens in the constructor. It first hashes every input row to count distinct values
 * per source. It then walks each result group to count masters, duplicates and cross-source
 * matches, per source and per match definition, and finally sums the per-source rows into the
 * total row. GetData and GetColumnName map each grid column either to a fixed statistic or to the
 * Duplicate/Matching pair of one match definition.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using cymetix;
using cymetix.FuzzyDups;
using cymetix.XtraGridHelper;
using cymetix.Generics;


namespace cymetix.Data.MatchDefinition
{
	public class MatchStats : cymetix.XtraGridHelper.IContainer2CoordsMapper
	{
		/// <summary>
		/// Fixed leading grid columns, in index order 0 to 5; any column index from 6 on belongs to
		/// a per-definition Duplicate/Matching pair.
		/// </summary>
		public enum StaticFieldNames
		{
			SourceName, Total, Distinct, Masters, DuplicateTotal, MatchingTotal
		};

		/// <summary>
		/// Second-key value in the occurrence dictionary for the count across all match
		/// definitions. Real definition indices run from 0 to MatchDefinitionsCount - 1, so they
		/// must stay below it.
		/// </summary>
		private const int totalMatchDefinitionIndex = 16777215;

		private DataMatch.Project project;
		private FuzzyDups.ResultIndexer indexer;

		private List<DataSourceStats> dataSourceStatsList;
		private Dictionary<int, bool> allDuplicateRecords = new Dictionary<int, bool>();

		/// <summary>
		/// All statistics are computed here, so project and indexer must already hold finished
		/// results; later changes to them are not reflected.
		/// </summary>
		public MatchStats(DataMatch.Project project, FuzzyDups.ResultIndexer indexer)
		{
			this.project = project;
			this.indexer = indexer;
			createStats();
		}

		/// <summary>
		/// Fixed marker appended in place of a DBNull field, so a null adds a fixed token to the
		/// row's hash string instead of nothing.
		/// </summary>
		private static string dbNullValueReplacement
		{
			get { return "~!@#$%^&*("; }
		}

		/// <summary>
		/// Concatenates the lowercased field values, using the null marker for DBNull, and returns
		/// the hash code of the resulting string. Rows that differ only in letter case therefore
		/// get the same key. Non-null values are read as strings.
		/// </summary>
		private int getRowHash(object[] fieldsValues)
		{
			StringBuilder buff = new StringBuilder();
			for(int i = 0; i < fieldsValues.Length; i++)
			{
				if(fieldsValues[i] != DBNull.Value)
					buff.Append((fieldsValues[i] as String).ToLower());
				else
					buff.Append(dbNullValueReplacement);
			}
			return buff.ToString().GetHashCode();
		}
		/// <summary>
		/// Takes the InputTable.Columns.Count values that follow the indexer's ReservedColumnCount
		/// leading columns of a result row. For example, with 3 reserved and 4 input columns it
		/// reads indices 3 to 6.
		/// </summary>
		private int getRowHash(DataRow dataRow)
		{
			int firstMatchFieldIndex = indexer.ReservedColumnCount;
			int lastMatchFieldIndex = firstMatchFieldIndex + indexer.InputTable.Columns.Count;
			object[] fieldsValues = new object[indexer.InputTable.Columns.Count];
			for(int i = firstMatchFieldIndex; i < lastMatchFieldIndex; i++)
			{
				fieldsValues[i - firstMatchFieldIndex] = dataRow[i];
			}
			return getRowHash(fieldsValues);
		}
		/// <summary>
		/// Reads the input columns of a cached row by position 0 to Columns.Count - 1, with no
		/// reserved offset.
		/// </summary>
		private int getRowHash(CachedMatchObjectRow matchObjectRow)
		{
			object[] fieldsValues = new object[indexer.InputTable.Columns.Count];
			for(int i = 0; i < indexer.InputTable.Columns.Count; i++)
			{
				fieldsValues[i] = matchObjectRow[i];
			}
			return getRowHash(fieldsValues);
		}
		/// <summary>
		/// Counts how often each row hash occurs per data source in InputHashes; the number of keys
		/// later becomes Distinct. For example, rows 'Ann', 'ANN' and 'Bob' in source 0 give two
		/// keys with counts 2 and 1, so Distinct is 2. DataSourceId must be a valid index into
		/// dataSourceStatsList.
		/// </summary>
		private void countDistinctPerDatasource()
		{
			for(int i = 0; i < indexer.InputTable.RecordCount; i++)
			{
				CachedMatchObjectRow currentRow = indexer.InputTable.Rows[i];
				int sourceId = currentRow.DataSourceId;
				int rowKey = getRowHash(currentRow);
				int numDuplicates;
				if(dataSourceStatsList[sourceId].InputHashes.TryGetValue(rowKey, out numDuplicates))
					dataSourceStatsList[sourceId].InputHashes[rowKey]++;
				else
					dataSourceStatsList[sourceId].InputHashes.Add(rowKey, 1);
			}
		}

		/// <summary>
		/// Walks every result group once and updates the per-source counters; makeTotals sums them
		/// later. For each group it builds occurrences, keyed by (source, definition). Each entry
		/// holds how many of the group's rows come from that source, either overall (sentinel key)
		/// or under each definition the row matched.
		/// </summary>
		private void countDuplicatesAndMatches(DataSourceStats totalStats)
		{
			for(int i = 0; i < project.DataSourceCount; i++)
			{
				// Input counts come from each data source's own input data, not from the indexer's
				// input table.
				dataSourceStatsList[i].InputRecords = project[i].InputData.RecordCount;
			}

			// Once a group has a previous row, a change of source between consecutive rows flags the
			// group as multi-source.
			bool hasPreviousRow = false;
			int previousRowDataSourceIndex = 0;
			foreach(KeyValuePair<int, List<System.Data.DataRow>> groupKV in indexer.ResultsByGroupList)
			{
				// Reset for each group. previousRowDataSourceIndex needs no reset, because it is
				// only compared after the group's first row has set it.
				hasPreviousRow = false;
				bool hasManyDataSources = false;
				TwoIntKeysDictionary<int> occurrences = new TwoIntKeysDictionary<int>();
				int numOccurrences;
				for(int i = 0; i < groupKV.Value.Count; i++)
				{
					DataRow matchingRow = groupKV.Value[i];
					CachedMatchObjectRow matchObjectRow = indexer.CorrespondingRows[matchingRow];
					int rowDataSourceIndex = (int)matchingRow[(int)ReservedColumns.SourceId];

					// np. sprawdzit czy w danej grupie dupliacktow wystepuja rekordy z wiecej niz jednego pliku
					if(!hasPreviousRow)
						hasPreviousRow = true;
					else if(rowDataSourceIndex != previousRowDataSourceIndex)
						hasManyDataSources = true;
					previousRowDataSourceIndex = rowDataSourceIndex;

					// get masters
					if((bool)matchingRow[(int)ReservedColumns.Master])
						dataSourceStatsList[rowDataSourceIndex].Masters++;

					// fill list of occurrences
					if(occurrences.TryGetValue(rowDataSourceIndex, totalMatchDefinitionIndex, out numOccurrences))
						occurrences[rowDataSourceIndex, totalMatchDefinitionIndex] = numOccurrences + 1;
					else occurrences.Add(rowDataSourceIndex, totalMatchDefinitionIndex, 1);
					// A row adds to a definition's count only where its MatchesPerDefinitionList
					// flag is set.
					for(int d = 0; d < indexer.MatchDefinitionsCount; d++)
					{
						if(matchObjectRow.MatchesPerDefinitionList[d])
						{
							if(occurrences.TryGetValue(rowDataSourceIndex, d, out numOccurrences))
								occurrences[rowDataSourceIndex, d] = numOccurrences + 1;
							else occurrences.Add(rowDataSourceIndex, d, 1);
						}
					}
				}

				// sumowanie wystapien / dopasowanych / duplikatow na wszystkich definicjach trafien
				for(int dataSourceIndex = 0; dataSourceIndex < project.DataSourceCount; dataSourceIndex++)
				{
					// Duplicates per group and source are the occurrence count minus one, the
					// first row counting as the original. For example, 3 rows from source 0 add 2
					// to its duplicate count, while a single row adds nothing.
					int min2Occurrences = 1;
					// count duplicates
					foreach(KeyValuePair<long, int> pairCountKeyValue in occurrences)
					{
						long pairCountKey = pairCountKeyValue.Key;
						int pairInfoDataSourceIndex, pairInfoMatchingRuleIndex;
						occurrences.Decompose(pairCountKey, out pairInfoDataSourceIndex, out pairInfoMatchingRuleIndex);
						if(pairInfoDataSourceIndex == dataSourceIndex)
						{
							if(pairCountKeyValue.Value > min2Occurrences)
							{
								if(pairInfoMatchingRuleIndex == totalMatchDefinitionIndex)
									dataSourceStatsList[dataSourceIndex].DuplicatesAllDefinitionsTotal += pairCountKeyValue.Value - min2Occurrences;
								else
									dataSourceStatsList[dataSourceIndex].DuplicatePerDefinition[pairInfoMatchingRuleIndex] += pairCountKeyValue.Value - min2Occurrences;
							}
						}
					}
				}

				// count matching
				// tylko numery grupowe (definicji, dla w przypadku jednej definicji powtarza sie to samo)
				// z wieloma input sources, poniewaz jesli jest tylko jedno jest ono mastarem (może nie zawsze???)
				if(hasManyDataSources)
				{
					// Matching counts apply only to groups that mix sources, and they add the full
					// occurrence count. Any group with two sources has some consecutive pair that
					// differs, so it is caught. For example, 2 rows from source 0 and 1 from
					// source 1 add 2 and 1 to their MatchingAllDefinitionsTotal.
					foreach(KeyValuePair<long, int> pairCountKeyValue in occurrences)
					{
						long pairCountKey = pairCountKeyValue.Key;
						int dataSourceIndex2, numMatchingRule;
						occurrences.Decompose(pairCountKey, out dataSourceIndex2, out numMatchingRule);
						if(occurrences.TryGetValue(dataSourceIndex2, numMatchingRule, out numOccurrences))
						{
							if(numMatchingRule == totalMatchDefinitionIndex)
								dataSourceStatsList[dataSourceIndex2].MatchingAllDefinitionsTotal += numOccurrences;
							else
								dataSourceStatsList[dataSourceIndex2].MatchingPerDefinition[numMatchingRule] += numOccurrences;
						}
					}
				}
			}
		}

		/// <summary>
		/// Adds each per-source row into totalStats and appends it last, so the total row sits at
		/// index DataSourceCount. totalStats starts with distinct at -1, so its first Distinct read
		/// returns its empty hash count of 0 and the sum builds up from there.
		/// </summary>
		private void makeTotals(DataSourceStats totalStats)
		{
			for(int i = 0; i < dataSourceStatsList.Count; i++)
			{
				DataSourceStats stats = dataSourceStatsList[i];
				totalStats.InputRecords += stats.InputRecords;
				totalStats.Distinct += stats.Distinct;
				for(int r = 0; r < indexer.MatchDefinitionsCount; r++)
				{
					totalStats.DuplicatePerDefinition[r] += stats.DuplicatePerDefinition[r];
					totalStats.MatchingPerDefinition[r] += stats.MatchingPerDefinition[r];
				}
				totalStats.Masters += stats.Masters;
				totalStats.MatchingAllDefinitionsTotal += stats.MatchingAllDefinitionsTotal;
				totalStats.DuplicatesAllDefinitionsTotal += stats.DuplicatesAllDefinitionsTotal;
			}
			dataSourceStatsList.Add(totalStats);
		}

		private void createStats()
		{
			// Per-source rows must exist before counting, since both counting passes index
			// dataSourceStatsList by source id.
			dataSourceStatsList = new List<DataSourceStats>();
			for(int i = 0; i < project.DataSourceCount; i++)
				dataSourceStatsList.Add(new DataSourceStats(indexer));
			// wiersze wiaze sie z plikami danych, nastepny z totalami
			countDistinctPerDatasource();
			DataSourceStats totalStats = new DataSourceStats(indexer);
			countDuplicatesAndMatches(totalStats);
			makeTotals(totalStats);
		}
		private DataSourceStats this[int dataSourceIndex] { get { return dataSourceStatsList[dataSourceIndex]; } }

		/// <summary>
		/// Columns from the static count (6) onward alternate Duplicate and Matching for each
		/// definition. The offset is colIndex - 6; an even offset means Duplicate, and the
		/// definition is offset / 2. For example, column 9 gives offset 3, which is odd, so it is
		/// Matching for definition 1.
		/// </summary>
		private bool isColNonStatic(int colIndex, out int matchDefinitionIndex, out bool isEven)
		{
			bool foundMatchDefinitionIndex = false;
			matchDefinitionIndex = -1;
			isEven = false;

			if(colIndex >= Enum.GetValues(typeof(StaticFieldNames)).Length)
			{
				foundMatchDefinitionIndex = true;
				colIndex -= Enum.GetValues(typeof(StaticFieldNames)).Length;
				isEven = colIndex % 2 == 0;
				matchDefinitionIndex = colIndex / 2;
			}
			return foundMatchDefinitionIndex;
		}

		/// <summary>
		/// Static columns return false and leave matchDefinitionIndex at -1.
		/// </summary>
		public bool IsColDuplicate(int colIndex, out int matchDefinitionIndex)
		{
			bool isDuplicate = false;
			bool isEven;
			if(isColNonStatic(colIndex, out matchDefinitionIndex, out isEven))
			{
				isDuplicate = isEven;
			}
			return isDuplicate;
		}
		public bool IsColMatching(int colIndex, out int matchDefinitionIndex)
		{
			bool isMatching = false;
			bool isEven;
			if(isColNonStatic(colIndex, out matchDefinitionIndex, out isEven))
			{
				isMatching = !isEven;
			}
			return isMatching;
		}

		#region IContainer2CoordsMapper Members

		#region IDataHandler Members
		/// <summary>
		/// rowIndex covers the source rows and then the total row. colIndex is tried as a dynamic
		/// column first and otherwise cast to StaticFieldNames; a column that matches no case
		/// returns null.
		/// </summary>
		public Object GetData(int rowIndex, int colIndex)
		{
			object result = null;
			int matchDefinitionIndex;

			// dynamic columns
			if(IsColDuplicate(colIndex, out matchDefinitionIndex))
				result = this[rowIndex].DuplicatePerDefinition[matchDefinitionIndex];
			else if(IsColMatching(colIndex, out matchDefinitionIndex))
				result = this[rowIndex].MatchingPerDefinition[matchDefinitionIndex];
				// static columns
			else
				switch((StaticFieldNames)colIndex)
				{
					case StaticFieldNames.SourceName:
						// Only rows below DataSourceCount are sources; the appended last row is
						// labelled as the total.
						if(rowIndex < project.DataSourceCount)
							result = indexer.GetDataSourceName(rowIndex);
						else
							result = "Total:";
						break;
					case StaticFieldNames.Total:
						result = this[rowIndex].InputRecords;
						break;
					case StaticFieldNames.Distinct:
						result = this[rowIndex].Distinct;
						break;
					case StaticFieldNames.Masters:
						result = this[rowIndex].Masters;
						break;
					case StaticFieldNames.MatchingTotal:
						result = this[rowIndex].MatchingAllDefinitionsTotal;
						break;
					case StaticFieldNames.DuplicateTotal:
						result = this[rowIndex].DuplicatesAllDefinitionsTotal;
						break;
				}
			return result;
		}

		/// <summary>
		/// Edits from the grid are ignored; the statistics are read-only.
		/// </summary>
		public void SetData(Object obj, int rowIndex, int colIndex)
		{
		}
		#endregion
		#region IRecordCount Members
		/// <summary>
		/// Equals DataSourceCount + 1 after construction, counting the total row.
		/// </summary>
		public int RecordCount
		{
			get { return dataSourceStatsList.Count; }
		}
		#endregion
		#region IColumnCount Members
		public int ColumnCount
		{
			get
			{
				// For example, 3 definitions give 6 + 3 * 2 = 12 columns.
				int colCount;
				// Jesli jest tylko jedna definicja matchingu we wspolnej tabeli wynikow indexera nie istnieja
				// kolumny Duplicate i Matching dla tej definicji. Dzieje sie tak, poniewaz wszystki wyniki trafien
				// (w wiekszosci markowane jako duplikaty) pokrywaja sie z duplikatami duplikatem jedynej definicji.
				if(indexer.MatchDefinitionsCount > 1)
					colCount = Enum.GetNames(typeof(StaticFieldNames)).Length + indexer.MatchDefinitionsCount * 2;
				else
					colCount = Enum.GetNames(typeof(StaticFieldNames)).Length;

				return colCount;
			}
		}
		#endregion
		#region IColumnName Members
		/// <summary>
		/// Dynamic names are set first. For a dynamic index the StaticFieldNames cast matches no
		/// case, so that name stays. Definition numbers are shown one-based, so column 6 is
		/// 'Duplicate (1)'.
		/// </summary>
		public string GetColumnName(int colIndex)
		{
			string result = ""; ;
			int matchDefinitionIndex;
			// dynamic columns
			if(IsColDuplicate(colIndex, out matchDefinitionIndex))
				result = "Duplicate (" + (matchDefinitionIndex + 1).ToString() + ")";
			if(IsColMatching(colIndex, out matchDefinitionIndex))
				result = "Matching (" + (matchDefinitionIndex + 1).ToString() + ")";

			// static columns
			switch((StaticFieldNames)colIndex)
			{
				case StaticFieldNames.SourceName:
					result = "Name";
					break;
				case StaticFieldNames.Total:
					result = "Input records";
					break;
				case StaticFieldNames.Distinct:
					result = "Distinct";
					break;
				case StaticFieldNames.Masters:
					result = "Masters";
					break;
				case StaticFieldNames.MatchingTotal:
					result = "Matching";
					break;
				case StaticFieldNames.DuplicateTotal:
					result = "Duplicate";
					break;
			}

			return result;
		}
		#endregion

		#endregion

		public Dictionary<int, bool> AllDuplicateRecords
		{
			get { return allDuplicateRecords; }
			set { allDuplicateRecords = value; }
		}
	}

	/// <summary>
	/// stats for one file
	/// </summary>
	class DataSourceStats
	{
		/// <summary>
		/// -1 means not set, in which case Distinct falls back to the number of distinct input
		/// hashes.
		/// </summary>
		private int distinct = -1;
		private int inputRecords = 0;
		private List<int> duplicatePerDefinition = new List<int>();
		private List<int> matchingPerDefinition = new List<int>();
		private int masters = 0;
		private int matchingAllDefinitionsTotal = 0;
		private int duplicatesAllDefinitionsTotal = 0;
		/// <summary>
		/// Maps a row hash to the number of input rows with that hash, for one data source.
		/// </summary>
		private Dictionary<int, int> inputHashes = new Dictionary<int, int>();

		/// <summary>
		/// Sizes both per-definition lists to MatchDefinitionsCount zeros, so counters can be
		/// incremented directly by definition index.
		/// </summary>
		public DataSourceStats(ResultIndexer indexer)
		{
			for(int d = 0; d < indexer.MatchDefinitionsCount; d++)
			{
				matchingPerDefinition.Add(0);
				duplicatePerDefinition.Add(0);
			}
		}
		#region Properties
		public int Distinct
		{
			get
			{
				if(distinct != -1)
					return distinct;
				return inputHashes.Count; // since all rows are saved (distinct and duplicates)
			}
			set { distinct = value; }
		}
		public int InputRecords
		{
			get { return inputRecords; }
			set { inputRecords = value; }
		}
		public int Masters
		{
			get { return masters; }
			set { masters = value; }
		}
		public int MatchingAllDefinitionsTotal
		{
			get { return matchingAllDefinitionsTotal; }
			set { matchingAllDefinitionsTotal = value; }
		}
		public int DuplicatesAllDefinitionsTotal
		{
			get { return duplicatesAllDefinitionsTotal; }
			set { duplicatesAllDefinitionsTotal = value; }
		}
		public List<int> DuplicatePerDefinition
		{
			get { return duplicatePerDefinition; }
			set { duplicatePerDefinition = value; }
		}
		public List<int> MatchingPerDefinition
		{
			get { return matchingPerDefinition; }
			set { matchingPerDefinition = value; }
		}

		public Dictionary<int, int> InputHashes
		{
			get { return inputHashes; }
			set { inputHashes = value; }
		}
		#endregion
	}
}
