/*
 * Holds ordered sets of typed match keys and applies them to a FormatOutputFieldsMapper, one match
 * definition per key set. Sets come from built-in presets, are added one by one, or are loaded
 * from and saved to XML. A full list holds every set, while a filtered copy rebuilt by ApplyFilter
 * holds either all of them or those whose CanApply is set. Two grid adapters expose the lists.
 * AllTypedMatchKeyList shows the filtered sets by type description. ChoosenTypedMatchKeyList shows
 * every set by field description and writes them into the mapper's definitions.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml;
using cymetix.Data.Format;
using cymetix.XtraGridHelper;

namespace cymetix.Data.MatchDefinition
{
	public class TypedMatchKeysList
	{
		public enum PredefinedSettingTypes
		{
			Contact, Business, Address
		};

		/// <summary>
		/// Full list, used by Count, storage and mapper updates.
		/// </summary>
		protected List<TypedMatchKeys> internalTypedMatchKeysList = new List<TypedMatchKeys>();
		/// <summary>
		/// Subset read by the base indexer. It stays empty until ApplyFilter is first called and is
		/// not refreshed by Add, RemoveAt or Clear.
		/// </summary>
		protected List<TypedMatchKeys> internalFilteredTypedMatchKeysList = new List<TypedMatchKeys>();

		/// <summary>
		/// Reads the filtered list while Count reads the full list, so an index below Count can
		/// still be out of range here.
		/// </summary>
		public virtual TypedMatchKeys this[int index] { get { return internalFilteredTypedMatchKeysList[index]; } }
		public int Count { get { return internalTypedMatchKeysList.Count; } }

		// predefined settings
		public void AddFuzzyLastNameAndFuzzyCompanyAndFuzzyZipCode()
		{
			// Each preset builds a new key set from the listed types, with the extra arguments as
			// given, and passes it through Add, so the usual duplicate check applies.
			TypedMatchKeys typedMatchKeys = new TypedMatchKeys();
			typedMatchKeys.Add(Format.FieldFormatMapper.SpecTypes.LastName, true, 55);
			typedMatchKeys.Add(Format.FieldFormatMapper.SpecTypes.Company, true, 55);
			typedMatchKeys.Add(Format.FieldFormatMapper.SpecTypes.Zip, true);
			Add(typedMatchKeys);
		}
		public void AddFuzzyLastNameAndFuzzyStreet()
		{
			TypedMatchKeys typedMatchKeys = new TypedMatchKeys();
			typedMatchKeys.Add(Format.FieldFormatMapper.SpecTypes.LastName, true, 70);
			typedMatchKeys.Add(Format.FieldFormatMapper.SpecTypes.Street, true, 70);
			Add(typedMatchKeys);
		}
		public void AddFuzzyCityAndFuzzyStreetAndStreetNumber()
		{
			TypedMatchKeys typedMatchKeys = new TypedMatchKeys();
			typedMatchKeys.Add(Format.FieldFormatMapper.SpecTypes.City, true, 50);
			typedMatchKeys.Add(Format.FieldFormatMapper.SpecTypes.Street, true, 50);
			typedMatchKeys.Add(Format.FieldFormatMapper.SpecTypes.StreetNumber);
			Add(typedMatchKeys);
		}
		public void AddFuzzyCompanyAndZip()
		{
			TypedMatchKeys typedMatchKeys = new TypedMatchKeys();
			typedMatchKeys.Add(Format.FieldFormatMapper.SpecTypes.Company, true, 40);
			typedMatchKeys.Add(Format.FieldFormatMapper.SpecTypes.Zip);
			Add(typedMatchKeys);
		}
		public void AddFuzzyCompanyAndFuzzyStreet()
		{
			TypedMatchKeys typedMatchKeys = new TypedMatchKeys();
			typedMatchKeys.Add(Format.FieldFormatMapper.SpecTypes.Company, true, 40);
			typedMatchKeys.Add(Format.FieldFormatMapper.SpecTypes.Street, true, 50);
			Add(typedMatchKeys);
		}
		public void AddZipAndFuzzyStreetAndStreetNumber()
		{
			TypedMatchKeys typedMatchKeys = new TypedMatchKeys();
			typedMatchKeys.Add(Format.FieldFormatMapper.SpecTypes.Zip);
			typedMatchKeys.Add(Format.FieldFormatMapper.SpecTypes.Street, true, 50);
			typedMatchKeys.Add(Format.FieldFormatMapper.SpecTypes.StreetNumber);
			Add(typedMatchKeys);
		}

		// non-predefined settings
		public void Add(TypedMatchKeys typedMatchKeys)
		{
			// Skips a set the full list already Contains, as judged by TypedMatchKeys equality;
			// the filtered list is left untouched.
			if(!internalTypedMatchKeysList.Contains(typedMatchKeys))
				internalTypedMatchKeysList.Add(typedMatchKeys);
		}
		/// <summary>
		/// Each preset adds three key sets. The City, Street and StreetNumber set is part of all
		/// three presets, so adding two presets relies on Add's Contains check for it. A value
		/// outside the enum adds nothing.
		/// </summary>
		public void Add(PredefinedSettingTypes predefinedSettingType)
		{
			switch(predefinedSettingType)
			{
				case PredefinedSettingTypes.Contact:
					AddFuzzyLastNameAndFuzzyCompanyAndFuzzyZipCode();
					AddFuzzyLastNameAndFuzzyStreet();
					AddFuzzyCityAndFuzzyStreetAndStreetNumber();
					break;
				case PredefinedSettingTypes.Business:
					AddFuzzyCompanyAndZip();
					AddFuzzyCompanyAndFuzzyStreet();
					AddFuzzyCityAndFuzzyStreetAndStreetNumber();
					break;
				case PredefinedSettingTypes.Address:
					AddFuzzyLastNameAndFuzzyCompanyAndFuzzyZipCode();
					AddZipAndFuzzyStreetAndStreetNumber();
					AddFuzzyCityAndFuzzyStreetAndStreetNumber();
					break;
			}
		}
		public void RemoveAt(int index)
		{
			internalTypedMatchKeysList.RemoveAt(index);
		}

		/// <summary>
		/// One column of type DataTable, each cell holding a nested table produced by KeysToTable.
		/// </summary>
		private DataTable createStorageTable()
		{
			DataTable t = new DataTable("TypedMatchKeys");
			t.Columns.Add(new DataColumn(TypedMatchKeysColumns.Keys.ToString(), typeof(DataTable), "", MappingType.Element));
			return t;
		}
		private DataTable toTable()
		{
			DataTable t = createStorageTable();
			// Every key set of the full list is saved, whatever the current filter holds.
			for(int i = 0; i < Count; i++)
			{
				DataRow row = t.NewRow();
				row[TypedMatchKeysColumns.Keys.ToString()] = internalTypedMatchKeysList[i].KeysToTable();
				t.Rows.Add(row);
			}
			return t;
		}
		private void fromTable(DataTable table)
		{
			// The full list is cleared only after the XML has been read. If a nested table fails
			// in KeysFromTable, the sets read before it stay and Load reports failure.
			Clear();
			for(int i = 0; i < table.Rows.Count; i++)
			{
				DataRow row = table.Rows[i];
				TypedMatchKeys typedMatchKeys = new TypedMatchKeys();
				typedMatchKeys.KeysFromTable(((DataTable)row[TypedMatchKeysColumns.Keys.ToString()]));
				Add(typedMatchKeys);
			}
		}

		public void Clear()
		{
			internalTypedMatchKeysList.Clear();
		}
		public void Save(string fileName)
		{
			DataTable table = toTable();
			table.WriteXml(fileName, true);
		}
		/// <summary>
		/// Returns false when the file is missing or any step throws, and the exception is
		/// discarded. The reader prohibits DTDs and has no XmlResolver, so no external resources
		/// are loaded during parsing.
		/// </summary>
		public bool Load(string fileName)
		{
			bool successfull = false;
			if(System.IO.File.Exists(fileName))
				try
				{
					DataTable table = createStorageTable();
					XmlReaderSettings settings = new XmlReaderSettings();
					settings.DtdProcessing = DtdProcessing.Prohibit;
					settings.XmlResolver = null;
					using(XmlReader reader = XmlReader.Create(fileName, settings))
						table.ReadXml(reader);
					fromTable(table);
					successfull = true;
				}catch{}

			return successfull;
		}

		public void AssociateFields(FormatOutputFieldsMapper formatOutputFieldsMapper)
		{
			for(int i = 0; i < Count; i++)
				internalTypedMatchKeysList[i].AssociateFields(formatOutputFieldsMapper);
		}
		/// <summary>
		/// Cuts the mapper down to its first definition, then writes key set i into definition i,
		/// adding one definition for each further set; 3 sets end with 3 definitions. Afterwards
		/// the active definition is moved back to the first. With no sets, the first definition is
		/// left as it was and true is returned. The result is false if any set failed, but every
		/// set is still applied because &amp;= does not short-circuit.
		/// </summary>
		public bool ApplyOnMatchDefinitions(FormatOutputFieldsMapper formatOutputFieldsMapper)
		{
			bool success = true;
			formatOutputFieldsMapper.LeaveOnlyNFirstDefinitions(1);
			for(int i = 0; i < Count; i++)
			{
				if(i > 0)
				{
					formatOutputFieldsMapper.AddMatchDefinition();
					formatOutputFieldsMapper.NextMatchDefinition();
				}
				success &= internalTypedMatchKeysList[i].ApplyOnActiveMatchDefinition(formatOutputFieldsMapper);
			}
			formatOutputFieldsMapper.FirstMatchDefinition();
			return success;
		}

		/// <summary>
		/// Runs the check on every set in the full list, even after one fails, because &amp;=
		/// evaluates its right side each time.
		/// </summary>
		public bool CheckIfCanApplyOnActiveMatchDefinitionAndMemorizeResult(FormatOutputFieldsMapper formatOutputFieldsMapper)
		{
			bool success = true;
			for(int i = 0; i < internalTypedMatchKeysList.Count; i++)
			{
					success &= internalTypedMatchKeysList[i].CheckIfCanApplyOnActiveMatchDefinitionAndMemorizeResult(formatOutputFieldsMapper);
			}
			return success;
		}

		/// <summary>
		/// Rebuilds the filtered list from the full list, keeping the same order.
		/// </summary>
		public void ApplyFilter(bool showAllKeys)
		{
			internalFilteredTypedMatchKeysList.Clear();
			for(int i = 0; i < internalTypedMatchKeysList.Count; i++)
				if(showAllKeys || internalTypedMatchKeysList[i].CanApply)
					internalFilteredTypedMatchKeysList.Add(internalTypedMatchKeysList[i]);
		}
	}
	public class AllTypedMatchKeyList: TypedMatchKeysList, cymetix.XtraGridHelper.IContainer2CoordsMapper
	{
		#region IContainer2CoordsMapper Members
		#region IDataHandler Members
		/// <summary>
		/// The column index is ignored; the single column shows the filtered set's
		/// TypesDescription.
		/// </summary>
		public Object GetData(int rowIndex, int colIndex)
		{
			return internalFilteredTypedMatchKeysList[rowIndex].TypesDescription;
		}
		public void SetData(Object obj, int rowIndex, int colIndex)
		{
		}
		#endregion
		#region IRecordCount Members
		public int RecordCount {
      get { return internalFilteredTypedMatchKeysList.Count; }
		}
		#endregion
		#region IColumnCount Members
		public int ColumnCount {
      get { return 1; }
		}
		#endregion
		#region IColumnName Members
		public string GetColumnName(int colIndex)
		{
			return "Description";
		}
		#endregion
		#endregion
	}
	public class ChoosenTypedMatchKeyList : TypedMatchKeysList, cymetix.XtraGridHelper.IContainer2CoordsMapper
	{
		/// <summary>
		/// Overrides the base indexer to read the full list, so here valid indices match Count.
		/// </summary>
		public override TypedMatchKeys this[int index] { get { return internalTypedMatchKeysList[index]; } }

		/// <summary>
		/// Unlike the base ApplyOnMatchDefinitions, this trims the mapper to Count definitions and
		/// reuses any that remain, adding one only when i is past the last existing index. For
		/// example, with 2 definitions left and 4 sets, sets 0 and 1 reuse them and sets 2 and 3
		/// each add one. Per-set results are not collected.
		/// </summary>
		public void ApplyMatchDefinitions(FormatOutputFieldsMapper formatOutputFieldsMapper)
		{
			formatOutputFieldsMapper.LeaveOnlyNFirstDefinitions(Count);
			for(int i = 0; i < Count; i++)
			{
				if(i > 0)
				{
					if(i > formatOutputFieldsMapper.MatchDefinitionsCount - 1)
						formatOutputFieldsMapper.AddMatchDefinition();
					formatOutputFieldsMapper.NextMatchDefinition();
				}
				this[i].ApplyOnActiveMatchDefinition(formatOutputFieldsMapper);
			}
			formatOutputFieldsMapper.FirstMatchDefinition();
		}

		#region IContainer2CoordsMapper Members
		#region IDataHandler Members
		/// <summary>
		/// Shows the FieldsDescription of every set in the full list, whatever the filter holds.
		/// </summary>
		public Object GetData(int rowIndex, int colIndex)
		{
			return internalTypedMatchKeysList[rowIndex].FieldsDescription;
		}
		public void SetData(Object obj, int rowIndex, int colIndex)
		{
		}
		#endregion
		#region IRecordCount Members
		public int RecordCount {
			get { return internalTypedMatchKeysList.Count; }
		}
		#endregion
		#region IColumnCount Members
		public int ColumnCount {
			get { return 1; }
		}
		#endregion
		#region IColumnName Members
		public string GetColumnName(int colIndex)
		{
			return "Fields";
		}
		#endregion
		#endregion
	}
}
