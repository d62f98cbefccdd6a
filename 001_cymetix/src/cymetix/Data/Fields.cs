/*
 * Keeps the ordered list of Field settings for one grid and serves them to the grid cell by cell
 * through IContainer2CoordsMapper, where rows are fields and columns are FieldsColumns values.
 * ExtractFieldsForRead sorts the fields into selected, key, cross-column and transfer lists for
 * later reads. GetMappedOrdinals and IsFullyMapped relate this collection to a master collection
 * through mapped names. Settings are saved to and restored from a DataTable holding one row per
 * field per match definition, with columns from createSettingsTable. Each field keeps a
 * back-reference to this collection, set by SetFieldsParent or by loading, so master and hierarchy
 * changes can reach sibling fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using cymetix.Data;
using cymetix.XtraGridHelper;

namespace cymetix.Data
{
	/// <summary>
	/// Описывает параметры всех полей хранимых в Grid.
	/// </summary>
	public class Fields:IContainer2CoordsMapper
	{
		#region Public constants

		/// <summary>
		/// Column of the settings table that holds the match-definition index. It is not a
		/// FieldsColumns member, so the grid mapper never exposes it.
		/// </summary>
		public const string MatchDefinitionFieldName = "Match definition";

		#endregion

		#region Fields

		#region Private fields

		/// <summary>
		/// Fields in grid row order. A field's Ordinal mirrors its index here after Add or Remove.
		/// </summary>
		private List<Field> fields = new List<Field>();
		/// <summary>
		/// These lists are filled only by ExtractFieldsForRead and keep their contents until it
		/// runs again.
		/// </summary>
		private List<Field> selectedFields = new List<Field>();
		private List<Field> transferFields = new List<Field>();
		private List<Field> primaryKeyFields = new List<Field>();
		private List<Field> crossColumnFields = new List<Field>();

		#endregion Private fields

		#endregion Fields

		#region Constructor and initialization

		public Fields()
		{
		}

		#endregion Constructor and initialization

		#region Properties

		public Field this[Int32 index]
		{
			get
			{
				// Returns null for an index at or past the end. The setter replaces the slot
				// without updating the new field's Ordinal or parent.
				if (fields.Count > index)
				{
					return (fields[index]);
				}

				return (null);
			}
			set
			{
				fields[index] = value;
			}
		}

		public Field this[String name]
		{
			// Linear search that returns the first field with exactly this name, or null. The
			// setter replaces that first match and does nothing when the name is absent.
			get
			{
				Field field   = null;
				Field current = null;

				for (Int32 i = 0; i < fields.Count; i++)
				{
                    current = fields[i];
					if (current.Name == name)
					{
						field = current;
						break;
					}
				}

				return (field);
			}
			set
			{
				for (Int32 i = 0; i < fields.Count; i++)
				{
					if (fields[i].Name == name)
					{
						fields[i] = value;
						break;
					}
				}
			}
		}

		public List<Field> SelectedFields
		{
			get { return (selectedFields); }
		}

		public List<Field> TransferFields
		{
			get { return (transferFields); }
		}

		public List<Field> PrimaryKeyFields
		{
			get { return (primaryKeyFields); }
		}

		public List<Field> CrossColumnFields
		{
			get { return (crossColumnFields); }
            set { crossColumnFields = value; }
		}

		#endregion Properties

		#region Methods

		#region Public methods

		public int CheckedCount
		{
			get
			{
                // ReSharper disable once TooWideLocalVariableScope
                Int32 count = 0;

				foreach (Field f in fields)
				{
					if (f.Checked)
					{
						count++;
					}
				}
				return count;
			}
		}

		public Int32 MappedCount
		{
			// Counts fields with a non-empty mapped name.
			get
			{
				Int32 count = 0;

				foreach (Field f in fields)
				{
					if (!String.IsNullOrEmpty(f.MappedFieldName))
					{
						count++;
					}
				}

				return(count);
			}
		}

		/// <summary>
		/// Возвращает позицию элемента с заданным именем.
		/// </summary>
		/// <param name="fieldName">Имя поля.</param>
		/// <returns>Позиция ели -1, если элемент не найден.</returns>
		public Int32 GetIndex(String fieldName)
		{
			Int32 index = -1;

			for (Int32 i = 0; i < fields.Count; i++)
			{
				if (fields[i].Name == fieldName)
				{
					index = i;
					break;
				}
			}
			return(index);
		}
		
		public void ExtractFieldsForRead(bool determineOrdinalsIfMasterDataSource = false)
		{
			// Rebuilds the lists in one pass. Each field lands in at most one of selected, key or
			// transfer, tested in that order, so a selected key field appears only under
			// SelectedFields. Cross-column fields are a subset of the selected ones. With the flag
			// set, each Ordinal is first reset to the list position.
			selectedFields.Clear();
			transferFields.Clear();
			primaryKeyFields.Clear();
			crossColumnFields.Clear();

			for (int i = 0; i < fields.Count; i++)
			{
				Field f = fields[i];

				if (determineOrdinalsIfMasterDataSource && (f.Ordinal != i))
				{
					f.Ordinal = i;
				}

				if (f.Selected)
				{
					selectedFields.Add(f);
					if (f.CrossColumnMatch)
					{
						CrossColumnFields.Add(f);
					}
				}
				else
					if (f.IsPK)
					{
						PrimaryKeyFields.Add(f);
					}
					else
						if (f.ToTransfer || ((GardeLio.DataMatch.DataMatch.GlobalMatchOptions.Current.MultiDataSourceMatch)
						                     && ((f.Name==@"Data Source")||(f.Name==@"Source Id"))))
						{
							// In a multi-source match, fields named Data Source and Source Id are
							// carried as transfer fields when they are neither selected nor keys,
							// even when not marked for transfer.
							transferFields.Add(f);
						}
			}
		}

		/// <summary>
		/// Создает новое поле.
		/// </summary>
		/// <param name="field">Созданное поле.</param>
		public void Add(Field field)
		{
			// The new Ordinal is the new position, e.g. 4 when the collection held four fields.
			// The field's Fields back-reference is not set here.
			fields.Add(field);
			field.Ordinal = fields.Count - 1;
		}

		/// <summary>
		/// Удаляет все поля.
		/// </summary>
		public void Clear()
		{
			fields.Clear();
		}

		/// <summary>
		/// Удаляет заданное поле.
		/// </summary>
		/// <param name="field">Удаляемое поле.</param>
		public void Remove(Field field)
		{
            // Renumbers every remaining field so that Ordinals equal positions. Removing B from A,
            // B, C leaves A=0 and C=1.
            fields.Remove(field);
            for (var i=0; i<fields.Count; i++) fields[i].Ordinal = i;
        }

		/// <summary>
		/// Поиск поля по оригинальному названию.
		/// </summary>
		/// <param name="mappedFieldName">Оригинальное название.</param>
		/// <returns></returns>
		public Field FindFieldByMapedName(string mappedFieldName)
		{
			// Returns the first field whose mapped name equals the argument exactly, or null.
			Field result = null;

			foreach (Field field in fields)
			{
                // ReSharper disable once PossibleNullReferenceException
				if (field.MappedFieldName == mappedFieldName)
				{
					result = field;
					break;
				}
			}

			return(result);
		}

		/// <summary>
		/// Возвращает массив позиций на основе первичного источника.
		/// </summary>
		/// <param name="masterFields"></param>
		/// <returns>Массив позиций.</returns>
		public Int32[] GetMappedOrdinals(Fields masterFields)
		{
			// For each master field position, finds the ordinal of the matching field here, first
			// by mapped name and then by the same name. An unchecked master field gives -1. A
			// checked one found nowhere gives -2 if it is marked for transfer, and otherwise
			// throws MappedFieldNotFound. Master [Id checked, Note unchecked, City transfer]
			// against fields where "Id" is mapped at ordinal 3 and City is absent gives [3, -1,
			// -2].
			Int32[] result = new Int32[masterFields.RecordCount];

			for (int i = 0; i < masterFields.RecordCount; i++)
			{
				Field mf = masterFields[i];
				bool processed = false;

				if (mf.Checked)
				{
					Field f = FindFieldByMapedName(mf.Name);
					if (f == null)
					{
						f = this[mf.Name];
                        // ReSharper disable once CanBeReplacedWithTryCastAndCheckForNull
						if (f==null)
						{
							if (mf.ToTransfer)
							{
								result[i] = (int) Field.Mappings.NotMappedTransferOnly;
								processed = true;
							}
							else
							{
								throw new MappedFieldNotFound("Mapped field not found!");
							}
						}
					}

					if (!processed)
					{
						result[i] = f.Ordinal;
					}
				}
				else
				{
					result[i] = (Int32) Field.Mappings.NotMapped;
				}
			}

			return(result);
		}

		/// <summary>
		/// Проверяет на то, что все первичные и выбранные ключи смапированы.
		/// </summary>
		/// <param name="masterFields"></param>
		/// <returns></returns>
		public bool IsFullyMapped(Fields masterFields)
		{
			// True when every master key or selected field has a field here whose mapped name
			// equals its name. Unlike GetMappedOrdinals, it does not fall back to a same-named
			// field, and transfer fields are not checked. An empty master collection gives true.
			bool result = true;

			for (int i = 0; i < masterFields.RecordCount; i++)
			{
				Field field = masterFields[i];

				if (field.IsPK || field.Selected)
				{
					if (FindFieldByMapedName(field.Name) == null)
					{
						result = false;
						break;
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Меняет оригинальное имя поля.
		/// </summary>
		/// <param name="field">Поле.</param>
		/// <param name="newMappedFieldName">Новое оригинальное имя.</param>
		public void SetFieldsMappedOrdinal(Field field, string newMappedFieldName)
		{
			field.MappedFieldName = newMappedFieldName;
		}

		public void SetFieldsParent()
		{
			// Points every field back at this collection. This is needed after Add, which does not
			// set it, and before the master or hierarchy setters walk siblings.
			for (int rowIndex = 0; rowIndex < this.RecordCount; rowIndex++)
			{
				this[rowIndex].Fields = this;
			}
		}

		private DataTable createSettingsTable()
		{
            // Schema shared by saving and loading. Column names are the FieldsColumns names plus
            // the match-definition column, so ReadXml fills typed columns and the casts in
            // tableRowToField match them.
            var settingsTable = new DataTable("Columns_Settings")
            {
                Columns =
                    {
                        new DataColumn(FieldsColumns.Name.ToString(), typeof (string), "", MappingType.Element),
                        new DataColumn(FieldsColumns.PrimaryKey.ToString(), typeof (bool), "", MappingType.Element),
                        new DataColumn(FieldsColumns.Selected.ToString(), typeof (bool), "", MappingType.Element),
                        new DataColumn(FieldsColumns.Fuzzy.ToString(), typeof (bool), "", MappingType.Element),
                        new DataColumn(FieldsColumns.CrossColumn.ToString(), typeof (bool), "", MappingType.Element),
                        new DataColumn(FieldsColumns.Transfer.ToString(), typeof (bool), "", MappingType.Element),
                        new DataColumn(FieldsColumns.HierarchyIndex.ToString(), typeof (Int32), "", MappingType.Element),
                        new DataColumn(FieldsColumns.MappedFieldName.ToString(), typeof (string), "", MappingType.Element),
                        new DataColumn(FieldsColumns.Algo.ToString(), typeof (int), "", MappingType.Element),
                        new DataColumn(FieldsColumns.FuzzyLevel.ToString(), typeof (int), "", MappingType.Element),
                        new DataColumn(FieldsColumns.Acronym.ToString(), typeof (bool), "", MappingType.Element),
                        new DataColumn(FieldsColumns.MasterOnThisField.ToString(), typeof (bool), "", MappingType.Element),
                        new DataColumn(FieldsColumns.Ascending4MasterRecord.ToString(), typeof (bool), "", MappingType.Element),
                        new DataColumn(MatchDefinitionFieldName, typeof (int), "", MappingType.Element)
                    }
            };

            return settingsTable;
        }

		/// <summary>
		/// Строим таблицу для сохранения в layouts.
		/// </summary>
		/// <returns></returns>
		public DataTable SaveColumnsSettings()
		{
			DataTable result = createSettingsTable();

			// Writes one row per field per match-definition index, grouped by index. With fields A
			// and B and three definitions, the rows go A0, B0, A1, B1, A2, B2. The definition
			// count comes from the first field only, and an empty collection yields an empty
			// table.
			Int32 maxMatchDefinitionCount = 1;
            #region Calculate maxMatchDefinitionCount
            if (fields.Count > 0)
			{
				maxMatchDefinitionCount = fields[0].MatchDefinitionsCount;

			    var activeMatchDefinitionIndex = fields[0].ActiveMatchDefinitionIndex;
			    
				// Each field is rewound to its first definition so that the first pass reads
				// definition 0.
				for (int fieldIndex = 0; fieldIndex < fields.Count; fieldIndex++)
				{
					fields[fieldIndex].FirstMatchDefinition();
				}
            }
			#endregion Calculate maxMatchDefinitionCount

			for (int matchDefinitionIndex = 0; matchDefinitionIndex < maxMatchDefinitionCount; matchDefinitionIndex++)
			{
				for (int fieldIndex = 0; fieldIndex < fields.Count; fieldIndex++)
				{
					var field = fields[fieldIndex];

					DataRow newRow = result.NewRow();

					newRow[MatchDefinitionFieldName]                 = matchDefinitionIndex;
					newRow[FieldsColumns.Name.ToString()]            = field.Name;
					newRow[FieldsColumns.PrimaryKey.ToString()]      = field.IsPK;
					// Selection is saved per definition. Key, transfer, hierarchy, mapping and
					// master flags are field-wide and repeat in each definition's row.
					newRow[FieldsColumns.Selected.ToString()]        = field.SelectedInActiveDefinition;
					newRow[FieldsColumns.Fuzzy.ToString()]           = field.Fuzzy;
					newRow[FieldsColumns.CrossColumn.ToString()]     = field.CrossColumnMatch;
					newRow[FieldsColumns.Transfer.ToString()]        = field.ToTransfer;
					newRow[FieldsColumns.HierarchyIndex.ToString()]  = field.HierarchyIndex;
					newRow[FieldsColumns.MappedFieldName.ToString()] = field.MappedFieldName;
	                newRow[FieldsColumns.Algo.ToString()]            = (int) field.AlgoType;
	                newRow[FieldsColumns.FuzzyLevel.ToString()]      = field.DisplayFuzzyLevel;
	                newRow[FieldsColumns.Acronym.ToString()]         = field.Acronym;
	                newRow[FieldsColumns.MasterOnThisField.ToString()]        = field.MasterOnThisField;
	                newRow[FieldsColumns.Ascending4MasterRecord.ToString()]   = field.Ascending4MasterRecord;
					result.Rows.Add(newRow);
					
					// Each field advances after its row except on the last pass, so the next pass
					// reads the next definition. Afterwards fields stay on the last definition
					// written, not the one active before.
					if (matchDefinitionIndex < (maxMatchDefinitionCount - 1))
					{
						field.NextMatchDefinition();
					}
				}
			}

			return(result);
		}

		public void RefreshColumnsSettings(string settings)
		{
			// Parses XML into a table of the same schema and applies it with no type information.
			DataTable settingsTable = createSettingsTable();
			System.IO.StringReader sr = new System.IO.StringReader(settings);
			settingsTable.ReadXml(sr);
			RefreshColumnsSettings(settingsTable, null);
		}

		public void RefreshColumnsSettings(DataTable settingsTable, Format.FormatMapperTypeInfo formatMapperTypeInfo)
		{
			// Applies each row to the existing field of the same name. Rows naming unknown fields
			// are skipped and no fields are added. Rows for later definitions create those
			// definitions through tableRowToField.
			foreach (DataRow row in settingsTable.Rows)
			{
				String sName = (string) row[FieldsColumns.Name.ToString()];
				Field field = findField(sName);
				if (field != null)
				{
					tableRowToField(this, row, field);
				}
			}

			disableRedundantFields(formatMapperTypeInfo);

			removeDisabledFields();
		}

	    private void removeDisabledFields()
		{
			// Walks backwards so that RemoveAt does not shift fields not yet visited.
			for (int i = RecordCount - 1; i >= 0; i--)
			{
				if (!this[i].Enabled)
				{
					fields.RemoveAt(i);
				}
			}
		}

		private void disableRedundantFields(Format.FormatMapperTypeInfo formatMapperTypeInfo)
		{
			if (formatMapperTypeInfo != null)
			{
				if (formatMapperTypeInfo.AddressExists)
				{
					for (int i = 0; i < RecordCount; i++)
					{
						Field field = this[i];
					}
				}
			}
		}

		private Field findField(string fieldName)
		{
			Field result = null;
			foreach (Field field in fields)
			{
				if (field.Name == fieldName)
				{
					result = field;
					break;
				}
			}

			return(result);
		}

        public void LoadColumnsSettings(DataTable fieldsTable)
		{
			// Replaces the whole collection. Every row becomes a new Field appended with Add, so
			// ordinals follow row order.
			fields.Clear();

			foreach (DataRow row in fieldsTable.Rows)
			{
				Field newField = new Field();
				tableRowToField(this, row, newField);
				Add(newField);
			}
		}

		private static void tableRowToField(Fields fields, DataRow row, Field field)
		{
			// The parent is set first because MasterOnThisField and HierarchyIndex walk sibling
			// fields. Optional columns are read only when present.
			field.Fields = fields;
			DataTable table = row.Table;
			field.Name            = (String)       row[FieldsColumns.Name.ToString()];

			if (table.Columns.Contains(MatchDefinitionFieldName))
			{
				int matchDefinitionIndex = (Int32)row[MatchDefinitionFieldName];
				// Adds at most one definition, so rows must arrive in definition order, as
				// SaveColumnsSettings writes them. A field with one definition that receives index
				// 2 gains only one definition, and SetActiveDefinition then ignores the
				// out-of-range 2.
				if (field.MatchDefinitionsCount < (matchDefinitionIndex + 1))
				{
					field.AddMatchDefinition();
				}

				field.SetActiveDefinition(matchDefinitionIndex);
			}

			if (table.Columns.Contains(FieldsColumns.Acronym.ToString()))
			{
				field.Acronym = (bool) row[FieldsColumns.Acronym.ToString()];
			}
			if (table.Columns.Contains(FieldsColumns.HierarchyIndex.ToString()))
			{
				// Goes through the swapping setter, so a sibling already holding this index takes
				// the field's previous index.
				field.HierarchyIndex = (Int32) row[FieldsColumns.HierarchyIndex.ToString()];
			}
			field.MappedFieldName = (String)       row[FieldsColumns.MappedFieldName.ToString()];
			// IsPK is written before selection and transfer because setting it true clears both.
			// ToTransfer comes after both because its setter forces false for a key or selected
			// field.
			field.IsPK            = (bool)         row[FieldsColumns.PrimaryKey.ToString()];
			field.SelectedInActiveDefinition =
			                        (bool)         row[FieldsColumns.Selected.ToString()];
			field.Fuzzy           = (bool)         row[FieldsColumns.Fuzzy.ToString()];
			if (table.Columns.Contains(FieldsColumns.Algo.ToString()))
			{
			    // Algo and FuzzyLevel are both read only when the Algo column exists.
			    field.AlgoType        = (Field.AlgoTypes) row[FieldsColumns.Algo.ToString()];
			    field.DisplayFuzzyLevel=(Int32)           row[FieldsColumns.FuzzyLevel.ToString()];
			}
			field.CrossColumnMatch= (bool)         row[FieldsColumns.CrossColumn.ToString()];
		    field.ToTransfer      = (bool)         row[FieldsColumns.Transfer.ToString()];
			if (table.Columns.Contains(FieldsColumns.MasterOnThisField.ToString()))
			{
				// Master flags come last: MasterOnThisField sticks only for a checked field, and
				// Ascending4MasterRecord only for a master.
				field.MasterOnThisField = (bool) row[FieldsColumns.MasterOnThisField.ToString()];
			}
			if (table.Columns.Contains(FieldsColumns.Ascending4MasterRecord.ToString()))
			{
				field.Ascending4MasterRecord = (bool) row[FieldsColumns.Ascending4MasterRecord.ToString()];
			}
		}

		public void ShiftHierarchyDownFrom(Field field)
		{
			// Takes a field out of the hierarchy and closes the gap. With A=0, B=1, C=2 in that
			// list order, shifting from B sets C to 1, and the swapping setter briefly gives B 2.
			// B is then set to -1, leaving A=0 and C=1.
			for (int i = 0; i < this.RecordCount; i++)
			{
				Field current = this[i];
				if (current.HierarchyIndex > field.HierarchyIndex)
				{
					current.HierarchyIndex--;
				}
			}
		
			field.HierarchyIndex = Field.NotInHierarchy;
		}

		private Int32 findMaxHierarchy()
		{
			// Stays -1 when no field is in the hierarchy.
			Int32 result = -1;

			for (int i = 0; i < this.RecordCount; i++)
			{
				Field field = this[i];
				if (field.HierarchyIndex > result)
				{
					result = field.HierarchyIndex;
				}
			}

			return(result);
		}

		public void SetNextHierarchy(Field field)
		{
			// Places the field after the current highest index, or at 0 when no field is placed.
			int maxHierarchy = findMaxHierarchy();
			field.HierarchyIndex = maxHierarchy + 1;
		}

	    #region Implementation of IContainer2CoordsMapper

		/// <summary>
		/// Возвращает данные из ячейки по координатам.
		/// </summary>
		/// <param name="rowIndex">Номер строки.</param>
		/// <param name="colIndex">Номер колонки.</param>
		/// <returns>Данные.</returns>
		public object GetData(int rowIndex, int colIndex)
		{
			object result;
			Field field = fields[rowIndex];

			// Only the first seven FieldsColumns have a cell value; any other column index gives
			// null. Selected reports selection in any definition, while SetData writes only the
			// active one.
			switch (colIndex)
			{
				case (int)FieldsColumns.Name:
					result = field.Name;
					break;
				case (int)FieldsColumns.PrimaryKey:
					result = field.IsPK;
					break;
				case (int)FieldsColumns.Transfer:
					result = field.ToTransfer;
					break;
				case (int)FieldsColumns.Selected:
					result = field.Selected;
					break;
				case (int)FieldsColumns.Fuzzy:
					result = field.Fuzzy;
					break;
				case (int)FieldsColumns.CrossColumn:
					result = field.CrossColumnMatch;
					break;
				case (int)FieldsColumns.HierarchyIndex:
					result = field.HierarchyIndex;
					break;
				default:
					result = null;
					break;
			}

			return result;
		}

		/// <summary>
		/// Записывает данные в ячейку по координатам.
		/// </summary>
		/// <param name="obj">Данные.</param>
		/// <param name="rowIndex">Номер строки.</param>
		/// <param name="colIndex">Номер колонки.</param>
		public void SetData(object obj, int rowIndex, int colIndex)
		{
			Field field = fields[rowIndex];
			bool bValue;

			// Boolean cells arrive as strings. A value that is not a string, or is not "true" or
			// "false" in any letter case, becomes false. Name and HierarchyIndex are cast
			// directly, so they need a string and a boxed int.
			bool.TryParse(obj as string, out bValue);

			switch (colIndex)
			{
				case (int)FieldsColumns.Name:
					field.Name = (string)obj;
					break;
				case (int)FieldsColumns.PrimaryKey:
					field.IsPK = bValue;
					break;
				case (int)FieldsColumns.Transfer:
					field.ToTransfer = bValue;
					break;
				case (int)FieldsColumns.Selected:
					field.SelectedInActiveDefinition = bValue;
					break;
				case (int)FieldsColumns.Fuzzy:
					field.Fuzzy = bValue;
					break;
				case (int)FieldsColumns.CrossColumn:
					field.CrossColumnMatch = bValue;
					break;
				case (int)FieldsColumns.HierarchyIndex:
					field.HierarchyIndex = (Int32)obj;
					break;
			}
		}

	    public int RecordCount
	    {
            get { return fields.Count; }
	    }

	    public int ColumnCount
	    {
            // Number of FieldsColumns members, which is thirteen, including those GetData returns
            // null for.
            get { return Enum.GetValues(typeof(FieldsColumns)).Length; }
	    }

	    public string GetColumnName(int columnIndex)
	    {
            // Column indexes are FieldsColumns values, so the name is the enum member's name. An
            // index outside the enum yields its number as text.
            return ((FieldsColumns)columnIndex).ToString();
        }

        #endregion Implementation of IContainer2CoordsMapper

		#endregion Public methods

	    #endregion Methods
	}

	/// <summary>
	/// Thrown by GetMappedOrdinals when a checked master field that is not marked for transfer has
	/// no counterpart here.
	/// </summary>
	class MappedFieldNotFound : Exception
	{
		public MappedFieldNotFound(string message) : base(message)
		{
		}
	}
}

namespace cymetix.Data
{
    /// <summary>
    /// Member order sets the grid column indexes used by GetData and SetData. Member names are the
    /// settings-table column names, so renaming a member changes the name written to and expected
    /// in saved settings.
    /// </summary>
    internal enum FieldsColumns
    {
        Name,
        PrimaryKey,
        Selected,
        Fuzzy,
        CrossColumn,
        Transfer,
        HierarchyIndex,
        MappedFieldName,
        Algo,
        FuzzyLevel,
        Acronym,
        MasterOnThisField,
        Ascending4MasterRecord
    }

    public enum GridNames
    {
        SingleGrid,
        DeleteDuplicatesLeaveLongestGrid
    }
}
namespace cymetix.Data.MatchDefinition
{
    public enum MergeStaticFields
    {
            Name, 
            MergeUsingThisField, 
            Ascending
    }
    public enum MergeStorageFields
    {
        Ascending,
        MergePriorityIndex,
        MergeUsingThisField
    }
    public enum StaticFields  
    {
        Name  , 
        PrimaryKey  , 
        Selected  , 
        ToTransfer  , 
        Fuzzy  , 
        ExactMatch  , 
        CrossColumn  , 
        MappedOrdinal  , 
        HierarchyIndex  , 
        Algo  , 
        FuzzyLevel  , 
        Acronym, 
        MasterOnThis,
        Order ,
        MatchDefinitionIndex
    }
    internal enum TypedMatchKeysColumns
    {
        Keys
    }
}
