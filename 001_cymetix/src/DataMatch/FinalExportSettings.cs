using System.Collections.Generic;
using System.Data;
using cymetix.FuzzyDups;

namespace DataMatch
{
	/// <summary>
	/// Описатель настроек экспорта файла результата алгоритма сравнения.
	/// </summary>
	public class FinalExportSettings
	{
		/// <summary>
		/// Флаги выбора набора записей, включаемых в файл экспорта.
		/// </summary>
		public bool[] DataSetsToInclude = new bool[0];
		/// <summary>
		/// Имя поля, хранящее набор флагов включения записей набора в файл экспорта.
		/// </summary>
		private string dataSetsFieldName = "data sources";
		/// <summary>
		/// Имя поля, хранящее действие фильтрации записей выбранных наборов данных.
		/// </summary>
		private string exportActionFieldName = "export action";
		/// <summary>
		/// Имя поля, хранящее действие фильтрации среди выбранных записей.
		/// </summary>
		private string selectedActionFieldName = "selected action";

		/// <summary>
		/// Перечисление действий над записями результатов алгоритма сравнения.
		/// </summary>
		public enum ExportActions : int
		{
			/// <summary>
			/// None == NonDupsAndMasterRecordRemaining
			/// </summary>
			None = 0,
			/// <summary>
			/// All records and flag duplicates
			/// </summary>
			AllRecordsAndFlagDuplicates =1,
			/// <summary>
			/// Supress all duplicate records
			/// </summary>
			SupressAllDuplicateRecords =2,
			/// <summary>
			/// Non duplicates and master record remaining
			/// </summary>
			NonDupsAndMasterRecordRemaining =3,
			/// <summary>
			/// Duplicates only
			/// </summary>
			DuplicatesOnly = 4,
			/// <summary>
			/// Cross reference
			/// </summary>
			CrossReference =5
		}

		/// <summary>
		/// Описатель текущего действия над записями результатов алгоритма сравнения.
		/// </summary>
		private ExportActions exportAction = ExportActions.NonDupsAndMasterRecordRemaining;

		/// <summary>
		/// Перечисление действий подборки записей, выбранных в результатах алгоритма сравнения.
		/// </summary>
		public enum SelectedActions :int
		{
			/// <summary>
			/// Показать выбранные и невыбранные записи
			/// </summary>
			ShowAll = 0,
			/// <summary>
			/// Показать только невыбранные записи
			/// </summary>
			SupressSelected =1,
			/// <summary>
			/// Показать только выбранные записи
			/// </summary>
			ShowSelectedOnly =2
		}

		/// <summary>
		/// Объект перечисления действия подборки записей, выбранных в результатах алгоритма сравнения.
		/// </summary>
		private SelectedActions selectedAction;
		
		/// <summary>
		/// Объект делегата фильтрации записей результатов алгоритма сравнения.
		/// </summary>
		private ResultIndexer.OnRowFilteringDelegate onRowFiltering;

		/// <summary>
		/// Доступ к объекту делегата фильтрации записей результатов алгоритма сравнения.
		/// </summary>
		public ResultIndexer.OnRowFilteringDelegate OnRowFiltering
		{
			get
			{
				return onRowFiltering;
			}
			set
			{
				onRowFiltering = value;
			}
		}

		/// <summary>
		/// Доступ к объекту перечисления действия подборки записей, выбранных в результатах алгоритма сравнения.
		/// </summary>
		public SelectedActions SelectedAction
		{
			get
			{
				return selectedAction;
			}
			set
			{
				selectedAction = value;
			}
		}

		
		/// <summary>
		/// Доступ к описателю действий над записями результатов алгоритма сравнения.
		/// </summary>
		public ExportActions ExportAction
		{
			get
			{
				return exportAction;
			}
			set
			{
				exportAction = value;
				// None and any unlisted value leave the filter null.
				switch(exportAction)
				{
					case ExportActions.AllRecordsAndFlagDuplicates:
						OnRowFiltering = new ResultIndexer.OnRowFilteringDelegate(FilterAllRecordsAndFlagDuplicates);
						break;
					case ExportActions.SupressAllDuplicateRecords:
						OnRowFiltering = new ResultIndexer.OnRowFilteringDelegate(FilterSupressAllDuplicateRecords);
						break;
					case ExportActions.NonDupsAndMasterRecordRemaining:
						OnRowFiltering = new ResultIndexer.OnRowFilteringDelegate(FilterNonDupsAndMasterRecordRemaining);
						break;
					case ExportActions.DuplicatesOnly:
						OnRowFiltering = new ResultIndexer.OnRowFilteringDelegate(FilterDuplicatesOnly);
						break;
					case ExportActions.CrossReference:
						OnRowFiltering = new ResultIndexer.OnRowFilteringDelegate(FilterCrossReference);
						break;
					default:
						OnRowFiltering = null;
						break;
				}
			}
		}

		/// <summary>
		/// The default action's filter is in force from the start, not only once ExportAction is assigned.
		/// </summary>
		public FinalExportSettings()
		{
			ExportAction = exportAction;
		}

		private ResultIndexer resultIndexer;
		/// <summary>
		/// Доступ к объекту индексатора результата алгоритма сравнения.
		/// </summary>
		public ResultIndexer ResultIndexer
		{
			get
			{
				return resultIndexer;
			}
			set
			{
				resultIndexer = value;
				if (resultIndexer != null)
				{
					// The dictionary is static, so every FinalExportSettings instance shares it.
					// Setting the indexer on one instance changes what FilterCrossReference
					// returns on all of them. When the value is null, the previous contents are
					// kept.
					groupsWithMultipleDatasets = resultIndexer.GetGroupsWithMultipleDatasets();
				}
			}
		}

		/// <summary>
		/// Определяет, является ли запись не дупликатом.
		/// </summary>
		/// <param name="matchObjectRow">Строка текущего файла</param>
		private static bool determineNotDuplicate( CachedMatchObjectRow matchObjectRow )
		{
			bool notDuplicate;//флаг не дупликата
			// A row with no result row counts as not a duplicate.
			if (matchObjectRow.CorrespondingResultTableRow == null )
			{
				notDuplicate = true;
			}
			else
			{
				//поле IsNotDuplicateRecord индекс 8
				notDuplicate = (bool) matchObjectRow.CorrespondingResultTableRow[ (int)ReservedColumns.NotDuplicate ];
			}
			return notDuplicate;
		}

		/// <summary>
		/// Реализация фильтра для подборки всех записей и пометки дупликатов.
		/// </summary>
		public bool FilterAllRecordsAndFlagDuplicates(CachedMatchObjectRow matchObjectRow)
		{
			return isCommonConditionSatisfied(matchObjectRow);
		}
		/// <summary>
		/// Реализация фильтра для подборки всех записей без дубликатов.
		/// </summary>
		public bool FilterSupressAllDuplicateRecords(CachedMatchObjectRow matchObjectRow)
		{
			bool notDuplicate = determineNotDuplicate( matchObjectRow );
			return isCommonConditionSatisfied(matchObjectRow) && notDuplicate;
		}

		/// <summary>
		/// Реализация фильтра для подборки всех записей без дубликатов.
		/// </summary>
		public bool FilterNonDupsAndMasterRecordRemaining(CachedMatchObjectRow matchObjectRow)
		{
			bool ret = isCommonConditionSatisfied(matchObjectRow);
			if (ret && matchObjectRow.CorrespondingResultTableRow != null)
			{
				// A row with a result row is kept when its Master or NotDuplicate cell is true. A
				// row without a result row is kept whenever the common condition holds.
				ret = (bool)matchObjectRow.CorrespondingResultTableRow[(int)ReservedColumns.Master] 
					|| (bool)matchObjectRow.CorrespondingResultTableRow[(int)ReservedColumns.NotDuplicate];
			}				
			return ret;
		}

		/// <summary>
		/// Реализация фильтра для подборки только дупликатов.
		/// </summary>
		public bool FilterDuplicatesOnly(CachedMatchObjectRow matchObjectRow)
		{
			// A row without a result row is never treated as a duplicate, so this filter always
			// rejects it.
			bool labelIsSatisfied = isCommonConditionSatisfied(matchObjectRow) && matchObjectRow.CorrespondingResultTableRow != null;
			if (labelIsSatisfied)
			{
				labelIsSatisfied = !(bool)matchObjectRow.CorrespondingResultTableRow[(int)ReservedColumns.NotDuplicate];
			}
			return labelIsSatisfied;
		}

		private static Dictionary<int, bool> groupsWithMultipleDatasets = new Dictionary<int, bool>();

		/// <summary>
		/// Реализация фильтра кросс-референса.
		/// </summary>
		public bool FilterCrossReference(CachedMatchObjectRow matchObjectRow)
		{
			bool labelIsSatisfied = false;
			if (matchObjectRow.CorrespondingResultTableRow != null)
			{
				// Only groups present as keys in groupsWithMultipleDatasets pass. The bool value
				// stored for the key is not checked.
				int groupId = (int)matchObjectRow.CorrespondingResultTableRow[(int)ReservedColumns.Group];
				if (groupsWithMultipleDatasets.ContainsKey(groupId))
				{
					labelIsSatisfied = isCommonConditionSatisfied(matchObjectRow);
				}
			}
			return labelIsSatisfied;
		}

		/// <summary>
		/// Выполняет обобщённую проверку условия подгонки записи под условие фильтра.
		/// </summary>
		private bool isCommonConditionSatisfied(CachedMatchObjectRow matchObjectRow)
		{
			// DataSourceId indexes the array directly. Every source id must be below
			// DataSetsToInclude.Length, and the array starts out empty, so it has to be filled
			// (for example by FromTable) before any filter runs.
			bool ret = DataSetsToInclude[matchObjectRow.DataSourceId];
			// This is the default for rows with no result row. They pass under ShowAll and
			// SupressSelected, and are rejected only under ShowSelectedOnly.
			bool select = !(SelectedAction == FinalExportSettings.SelectedActions.ShowSelectedOnly);
			if (matchObjectRow.CorrespondingResultTableRow != null)
			{
				//  Столбец selection 
				bool isMatched = (bool)matchObjectRow.CorrespondingResultTableRow[(int)ReservedColumns.Selected];
				switch (SelectedAction)
				{
					case FinalExportSettings.SelectedActions.SupressSelected:
						select = !isMatched;
						break;
					case FinalExportSettings.SelectedActions.ShowSelectedOnly:
						select = isMatched;
						break;
					default:
						break;
				}
			}
			return ret && select;
		}

		/// <summary>
		/// Создает таблицу для сохранения данных.
		/// </summary>
		/// <returns>Таблица для сохранения настроек фильтров.</returns>
		private DataTable createStorageTable()
		{
			// The column names here must match the names FromTable reads. Renaming a field breaks
			// loading of tables saved earlier.
			return new DataTable("Export settings")
			{
				Columns = 
				{
					new DataColumn(dataSetsFieldName, typeof(DataTable), "", MappingType.Element),
					new DataColumn(exportActionFieldName, typeof(int), "", MappingType.Element),
					new DataColumn(selectedActionFieldName, typeof(int), "", MappingType.Element)
				}
			};
		}
		/// <summary>
		/// Заполняет таблицу данными по массиву логических значений.
		/// </summary>
		/// <returns>Таблица дляс охранения настроек фильтров.</returns>
		public DataTable ToTable()
		{
			DataTable tbl = createStorageTable();
			DataTable dst = new DataTable("datasets");
			DataRow dr = tbl.NewRow();
			// Each flag is stored as one row of a single bool column, in index order. FromTable
			// rebuilds the array from that row order, so the order must be kept.
			dst.Columns.Add(new DataColumn("ds", typeof(bool), "", MappingType.Element));
			for (int i = 0; i < DataSetsToInclude.Length; i++)
			{
				DataRow dds = dst.NewRow();
				dds[0] = DataSetsToInclude[i];
				dst.Rows.Add(dds);
			}
			dr[dataSetsFieldName] = dst;
			dr[exportActionFieldName] = (int) this.ExportAction;
			dr[selectedActionFieldName] = (int) this.SelectedAction;
			tbl.Rows.Add(dr);

			return tbl;
		}
		/// <summary>
		/// Заполняет настройки данными из создленной ранее таблицы.
		/// </summary>
		public void FromTable(DataTable table)
		{
			// Anything other than exactly one row is ignored and the current settings stay as they
			// are. Missing columns or non-bool values make the casts below throw.
			if (table != null && table.Rows.Count == 1)
			{
				DataRow dr = table.Rows[0];
				DataTable dst = (DataTable)dr[dataSetsFieldName];
				DataSetsToInclude = new bool[dst.Rows.Count];
				for (int i = 0; i < dst.Rows.Count; i++)
				{
					DataSetsToInclude[i] = (bool)dst.Rows[i][0];
				}
				// This assignment goes through the ExportAction setter, so OnRowFiltering is
				// rebuilt for the loaded action. The int is cast without a range check. An unknown
				// value leaves the filter null.
				ExportAction = (ExportActions)dr[exportActionFieldName];
				SelectedAction = (SelectedActions)dr[selectedActionFieldName];
			}
		}
	}
}
