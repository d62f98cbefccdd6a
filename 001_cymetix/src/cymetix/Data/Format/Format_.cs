/*
 * Builds a formatted, column-oriented view over an input data container and exposes it through
 * reader, coordinate-mapper and grid-binding interfaces. DataFormatter turns each input column's
 * FieldFormatMapper into one or more output fields in OutputFieldsList, and GetData computes a
 * cell lazily by asking the field at that column to format the row. ShiftedFields and
 * SubstitutionField form a calculated group: reading a substitution field makes its parent process
 * the row, then returns the value stored for it. Output fields are regenerated by Refresh or by
 * assigning FieldFormatMappersList, which rebuilds the mappers first, then the fields, then
 * reapplies the saved column settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core = BrivoRia.Core;
using System.Data;
using System.Windows.Forms;
using cymetix.XtraGridHelper;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Layout;
using cymetix.XtraCopmonents;
using DevExpress.XtraGrid.Views.Layout.ViewInfo;
using BrivoRia.BusinessLayer;


namespace cymetix.Data.Format
{
	public class ShiftedFields : CalculatedFieldFromManyWithoutCumulativeField
	{
		public const string TypeNameConstant = "Shifted";

		public ShiftedFields(List<string> fieldNames)
			:
			base(fieldNames)
		{ }

		public override string TypeName()
		{ return TypeNameConstant; }

		/// <summary>
		/// Walks the positions left to right, and each empty position pulls in the nearest later
		/// non-empty value. For a group [DBNull, 5], position 0 takes 5 and position 1 is cleared
		/// to DBNull.Value, giving [5, DBNull].
		/// </summary>
		protected override void applyFieldsLogic()
		{
			for (int i = 0; i < substitutionFieldList.Count; i++)
			{
				if (Comparison.IsValueEmpty(substitutionFieldList[i].Value))
				{
					moveFirstNotNullFieldToPosition(i);
				}
			}
		}

		/// <summary>
		/// Only the first non-empty value after the position is moved, because of the break. The
		/// source is cleared to "" if it held a string and to DBNull.Value otherwise, so the
		/// cleared slot keeps a value that suits its kind of data.
		/// </summary>
		private void moveFirstNotNullFieldToPosition(int position)
		{
			SubstitutionField field = substitutionFieldList[position];
			for (int i = position + 1; i < substitutionFieldList.Count; i++)
			{
				SubstitutionField tmpField = substitutionFieldList[i];

				if (!Comparison.IsValueEmpty(tmpField.Value))
				{
					field.SetValue(tmpField.Value);
					if (tmpField.Value is string)
					{
						tmpField.SetValue("");
					}
					else
					{
						tmpField.SetValue(DBNull.Value);
					}
					break;
				}
			}
		}
	}

	/// <summary>
	/// Holds one value of a calculated group. The value is set by the parent group and read back
	/// through getFormattedValue.
	/// </summary>
	public class SubstitutionField : CommonField
	{
		private readonly Field originalField;
		private readonly CalculatedFieldFromManyWithoutCumulativeField parentList;

		private object value;

		public SubstitutionField(CalculatedFieldFromManyWithoutCumulativeField parentList, Field originalField)
		{
			this.parentList = parentList;
			this.originalField = originalField;
		}

		public object Value
		{ get { return value; } }

		public void SetValue(object value)
		{ this.value = value; }

		/// <summary>
		/// ProcessRow must run before value is returned, so the parent can recompute the whole
		/// group for this row. Without it, the value would be whatever the last processed row left
		/// behind.
		/// </summary>
		protected override object getFormattedValue(int rowIndex, int colIndex)
		{
			parentList.ProcessRow(rowIndex, colIndex);
			return value;
		}
	}

	/// <summary>
	/// Presents the formatted output columns as a read-only data source. SetData does nothing, and
	/// the row count comes from the input data.
	/// </summary>
	public class DataFormatter : ITypedContainer2CoordsMapper, IContainer2CoordsMapper, ISimpleReader, IFields, IDisposable
	{
		public const string FieldNameSeparator = "_";

		private FieldFormatMappersList parentFieldFormatMappersList;
		private IContainer2CoordsMapper inputData;

		private FieldFormatMappersList fieldFormatMappersList;

		private int currentRecordIndex;

		private DataMatch.Project project;

		private GridViewFilteredExport gridView;

		public String filteredCategoryName = String.Empty;

		public readonly CalculatedFieldsManager CalculatedFieldsManager =
				new CalculatedFieldsManager();

		private List<string> _fieldsToRemove = new List<string>();

		/// <summary>
		/// RefreshFormatList needs project, parent list and input already set. It assigns the
		/// backing field rather than the property, so no output fields are generated here:
		/// OutputFieldsList stays empty until Refresh is called or FieldFormatMappersList is
		/// assigned.
		/// </summary>
		public DataFormatter(DataMatch.Project project,
			FieldFormatMappersList parentFieldFormatMappersList,
			IContainer2CoordsMapper inputData)
		{
			this.project = project;
			this.parentFieldFormatMappersList = parentFieldFormatMappersList;
			this.inputData = inputData;
			RefreshFormatList();
			initGrid();
		}

		public IContainer2CoordsMapper InputData
		{
			get { return inputData; }
		}

		private Fields commonFields = new Fields();
		public Fields CommonFields
		{
			get { return commonFields; }
			set { commonFields = value; }
		}

		private Fields outputFieldsList = new Fields();
		public Fields OutputFieldsList
		{
			get { return outputFieldsList; }
			set { outputFieldsList = value; }
		}

		private Fields extraEmptyFields = new Fields();
		public Fields ExtraEmptyFields
		{
			get { return extraEmptyFields; }
		}

		public FieldFormatMappersList FieldFormatMappersList
		{
			get { return fieldFormatMappersList; }
			// Assigning a new mapper list regenerates its fields and the whole output field list
			// straight away.
			set { fieldFormatMappersList = value; generateFieldsToFormat(); }
		}

		public int CurrentRecordIndex
		{
			get { return currentRecordIndex; }
			set { currentRecordIndex = value; }
		}

		public DataMatch.Project Project
		{
			get { return project; }
		}

		private DevExpress.XtraGrid.GridControl gridControl = new DevExpress.XtraGrid.GridControl();
		public DevExpress.XtraGrid.GridControl GridControl
		{
			get { return gridControl; }
			set { gridControl = value; }
		}

		public GridViewFilteredExport GridView
		{
			get { return gridView; }
			set { gridView = value; }
		}

		public string FilteredCategoryName
		{
			get { return filteredCategoryName; }
			set { filteredCategoryName = value; }
		}

		public List<string> FieldsToRemove
		{
			get
			{
				return _fieldsToRemove;
			}
			set
			{
				// A null assignment is stored as an empty list, so the Contains check in
				// generateOutputFields never meets null.
				_fieldsToRemove = value ?? new List<string>();
			}
		}

		/// <summary>
		/// Binds the grid to this formatter through VirtualListDynamic, so the grid reads its cells
		/// through this class's accessors.
		/// </summary>
		private void initGrid()
		{
			GridView = new GridViewFilteredExport(GridControl);
			GridView.ActiveFilter.Changed += new EventHandler(ActiveFilter_Changed);
			GridControl.ViewCollection.Add(GridView);
			GridControl.MainView = GridView;
			GridControl.DataSource = new VirtualListDynamic(this);
		}

		private void ActiveFilter_Changed(object sender, EventArgs e)
		{
		}

		public void Refresh()
		{
			Refresh(false);
		}

		public void Refresh(bool removeUnexistingSubFields)
		{
			generateOutputFields(removeUnexistingSubFields);
		}

		/// <summary>
		/// Rebuilds mappers from the current input columns. Mappers that already exist are kept by
		/// name and get their new InputFieldIndex, new names get fresh mappers, and names no longer
		/// present are dropped. The existing list object is cleared and refilled in place rather
		/// than replaced, so anything holding a reference to it sees the new contents.
		/// </summary>
		public void RefreshFormatList()
		{
			FieldFormatMappersList tmpFormatList = new FieldFormatMappersList(project,
				this, getInputData, parentFieldFormatMappersList);

			List<FieldFormatMapper> formatList = new List<FieldFormatMapper>();

			tmpFormatList.GenerateFields();

			if (FieldFormatMappersList != null)
			{
				for (int index = 0; index < tmpFormatList.RecordCount; index++)
				{
					string namePattern = tmpFormatList[index].Name;

					// A name missing from the old list comes back as null here, and that is what
					// sends the new mapper into formatList.
					FieldFormatMapper oldMapper = FieldFormatMappersList[namePattern];
					FieldFormatMapper newMapper = null;

					if (oldMapper == null)
					{
						newMapper = tmpFormatList[index];
					}
					else
					{
						newMapper = oldMapper;
						newMapper.InputFieldIndex = index;
					}

					formatList.Add(newMapper);
				}

				fieldFormatMappersList.Clear();

				for (int index = 0; index < formatList.Count; index++)
				{
					fieldFormatMappersList.Add(formatList[index]);
				}
			}
			else
			{
				fieldFormatMappersList = tmpFormatList;
			}
		}

		private void generateFieldsToFormat()
		{
			FieldFormatMappersList.GenerateFields();
			generateOutputFields(false);
		}

		/// <summary>
		/// Makes a name usable as an output column. null or "" becomes "empty", "2nd" becomes
		/// "_2nd", and "Name" is left unchanged.
		/// </summary>
		public static string ChangeNameForOutputFieldIfNeeded(string name)
		{
			string result = name;

			if (string.IsNullOrEmpty(name))
			{
				result = "empty";
			}
			else if (char.IsDigit(result[0]))
			{
				result = "_" + result;
			}

			return result;
		}

		private string getNameForOutputField(string name)
		{
			string result = ChangeNameForOutputFieldIfNeeded(name);

			CheckNameInFieldsList(OutputFieldsList, ref result);
			CheckNameInFieldsList(CommonFields, ref result);

			return result;
		}

		public string GetNameForOutputField(string name)
		{
			return getNameForOutputField(name);
		}

		/// <summary>
		/// The comparison ignores case. After each rename, index is set to -1 so the loop restarts
		/// at 0 and rechecks the new name against every field. With "City" and "city_" present,
		/// "CITY" becomes "CITY_" and then "CITY__".
		/// </summary>
		public static void CheckNameInFieldsList(Fields fieldsList, ref string result)
		{
			for (int index = 0; index < fieldsList.RecordCount; index++)
			{
				if (fieldsList[index].Name.ToLower() == result.ToLower())
				{
					result += "_";
					index = -1;
				}
			}
		}

		private IContainer2CoordsMapper[] getInputData()
		{
			return new IContainer2CoordsMapper[] { inputData };
		}

		/// <summary>
		/// Loops over the input column count, so it relies on the mapper list having at least that
		/// many entries. The resulting flags are passed to RefreshColumnsSettings.
		/// </summary>
		private FormatMapperTypeInfo determineSpecTypes()
		{
			FormatMapperTypeInfo specTypeInfo = new FormatMapperTypeInfo();

			for (int mapperIndex = 0; mapperIndex < inputData.ColumnCount; mapperIndex++)
			{
				FieldFormatMapper mapper = FieldFormatMappersList[mapperIndex];
				if (mapper.SpecType == FieldFormatMapper.SpecTypes.Address)
				{
					specTypeInfo.AddressExists = true;
				}
				else if (mapper.SpecType == FieldFormatMapper.SpecTypes.City)
				{
					specTypeInfo.CityExists = true;
				}
				else if (mapper.SpecType == FieldFormatMapper.SpecTypes.Company)
				{
					specTypeInfo.CompanyExists = true;
				}
				else if (mapper.SpecType == FieldFormatMapper.SpecTypes.Country)
				{
					specTypeInfo.CountryExists = true;
				}
				else if (mapper.SpecType == FieldFormatMapper.SpecTypes.FirstName)
				{
					specTypeInfo.FirstNameExists = true;
				}
				else if (mapper.SpecType == FieldFormatMapper.SpecTypes.FullName)
				{
					specTypeInfo.FullNameExists = true;
				}
				else if (mapper.SpecType == FieldFormatMapper.SpecTypes.LastName)
				{
					specTypeInfo.LastNameExists = true;
				}
				else if (mapper.SpecType == FieldFormatMapper.SpecTypes.State)
				{
					specTypeInfo.StateExists = true;
				}
				else if (mapper.SpecType == FieldFormatMapper.SpecTypes.Zip)
				{
					specTypeInfo.ZipExists = true;
				}
				else if (mapper.SpecType == FieldFormatMapper.SpecTypes.Telephone)
				{
					specTypeInfo.TelephoneExists = true;
				}
			}

			return specTypeInfo;
		}

		/// <summary>
		/// User-added empty extra fields are collected before the output list is cleared.
		/// restoreEmptyFields then appends them again at the end, so they survive regeneration.
		/// </summary>
		private Fields getEmptyFields()
		{
			Fields result = new Fields();
			for (int index = 0; index < OutputFieldsList.RecordCount; index++)
			{
				Field field = OutputFieldsList[index];
				if (field is EmptyExtraField)
				{
					result.Add(field);
				}
			}
			return result;
		}

		private void restoreEmptyFields(Fields emptyFields)
		{
			for (int index = 0; index < emptyFields.RecordCount; index++)
			{
				Field field = emptyFields[index];
				OutputFieldsList.Add(field);
			}
		}

		private void generateOutputFields(bool removeUnexistingSubFields)
		{
			Fields emptyFields = getEmptyFields();

			RefreshFormatList();

			// Column settings are captured before the clear so they can be reapplied to the
			// rebuilt list at the end.
			System.Data.DataTable columnsSettings = OutputFieldsList.SaveColumnsSettings();

			OutputFieldsList.Clear();
			CommonFields.Clear();

			FormatMapperTypeInfo specTypeInfo = determineSpecTypes();

			bool isAddressStarted = false;
			AddressField addressField = null;
			ZipCodeField zipCodeField = null;
			StateField stateField = null;

			for (int mapperIndex = 0; mapperIndex < inputData.ColumnCount; mapperIndex++)
			{
				FieldFormatMapper mapper = FieldFormatMappersList[mapperIndex];
				bool isFieldSimple = true;
				// A column is listed as itself unless its first formatted field is a RegExField
				// whose mapper does not use the parent mapper. Columns named in FieldsToRemove are
				// also left out.
				if (mapper.RecordCount > 0)
				{
					isFieldSimple = !(mapper[0] is RegExField) || mapper.UseParentMapper;
				}

				string inputName = inputData.GetColumnName(mapperIndex);

				isFieldSimple = isFieldSimple && !FieldsToRemove.Contains(inputName);

				if (isFieldSimple)
				{
					CommonField field;
					// A single formatted field becomes the output column directly. The exception
					// is StringFormattedField, which is wrapped in a CommonField over the whole
					// mapper and named after the input column.
					if (mapper.RecordCount == 1)
					{
						field = mapper[0];

						if (mapper[0] is StringFormattedField)
						{
							field = new CommonField(mapper);
							field.InputData = inputData;
							field.Name = getNameForOutputField(inputData.GetColumnName(mapperIndex));
							field.Type = Container2CoordsHelper.GetColumnType(inputData, mapperIndex);
						}
						else if (field is AddressField)
						{
							// The first address and zip fields found are kept. For state fields,
							// the last one found wins.
							if (addressField == null)
								addressField = field as AddressField;
						}
						else if (field is ZipCodeField)
						{
							if (zipCodeField == null)
								zipCodeField = field as ZipCodeField;
						}
						else if (field is StateField)
						{
							stateField = field as StateField;
						}
						else if (field is PhoneField)
						{
						}
					}
					else
					{
						// When a mapper has zero or several formatted fields, the column is a
						// CommonField over the mapper, with a deduplicated input name and the
						// input column's type.
						field = new CommonField(mapper);
						field.InputData = inputData;
						field.Name = getNameForOutputField(inputData.GetColumnName(mapperIndex));
						field.Type = Container2CoordsHelper.GetColumnType(inputData, mapperIndex);
					}
					OutputFieldsList.Add(field);
				}

				// Only the first mapper that uses the parent mapper contributes subfields, and it
				// puts them in commonFields marked as global. Every other mapper adds its
				// subfields right after its own column.
				if (mapper.UseParentMapper)
				{
					if (!isAddressStarted)
					{
						isAddressStarted = true;
						addSubFields(commonFields, mapper, true);
					}
				}
				else
				{
					addSubFields(OutputFieldsList, mapper, false);
				}

				if (removeUnexistingSubFields)
				{
					var nonControllableColumns =
						mapper.WordReplacements.WordsVisualizator.GetExistingColumns(false);

					mapper.RemoveAllUnusedFormattedFields(nonControllableColumns);
				}
			}

			// The shared fields are appended after all per-column fields. Because they were named
			// against both lists, their names do not clash with earlier columns.
			for (int index = 0; index < commonFields.RecordCount; index++)
			{
				OutputFieldsList.Add(commonFields[index]);
			}

			if (addressField != null)
			{
				if (zipCodeField != null)
				{
					addressField.ZipCodeField = zipCodeField;
				}
				if (stateField != null)
				{
					addressField.StateField = stateField;
				}
			}

			// Calculated fields are applied before the empty extra fields are restored, and column
			// settings are applied last, once the final set of columns exists.
			CalculatedFieldsManager.AlterOutputFieldsList(OutputFieldsList);

			restoreEmptyFields(emptyFields);

			OutputFieldsList.RefreshColumnsSettings(columnsSettings, specTypeInfo);

		}

		/// <summary>
		/// Skips formats that are not valid and fields with an empty name. Each component keeps its
		/// own name if one was assigned and otherwise takes the formatted field's name, in both
		/// cases made unique against the output and shared lists.
		/// </summary>
		private void addSubFields(Fields fieldsList,
							FieldFormatMapper fieldFormatMapper, bool isGlobal)
		{
			for (int formattedFieldIndex = 0;
				formattedFieldIndex < fieldFormatMapper.RecordCount;
				formattedFieldIndex++)
			{
				FormattedField formattedField =
					fieldFormatMapper[formattedFieldIndex];

				if (formattedField.IsFormatValid)
				{
					FormattedField field = null;
					field = formattedField;
					field.FieldFormatMapper = fieldFormatMapper;
					field.InputData = inputData;
					field.IsGlobal = isGlobal;

					if (!string.IsNullOrEmpty(field.Name))
					{
						for (int index = 0; index < field.Count; index++)
						{
							CommonField commonField = field[index];

							if (!commonField.NameAssigned)
							{
								commonField.Name = getNameForOutputField(field.Name);
							}
							else
							{
								commonField.Name = getNameForOutputField(commonField.Name);
							}
							commonField.FieldFormatMapper = fieldFormatMapper;
							fieldsList.Add(commonField);
						}
					}
				}
			}
		}

		/// <summary>
		/// Looks the name up linearly with a case-sensitive match, and returns typeof(DBNull) when
		/// no column has that name.
		/// </summary>
		public Type GetColumnDataType(string columnName)
		{
			Type result = typeof(DBNull);
			for (int index = 0; index < ColumnCount; index++)
			{
				if (GetColumnName(index) == columnName)
				{
					result = GetColumnDataType(index);
					break;
				}
			}
			return result;
		}

		public Type GetColumnDataType(int colIndex)
		{
			return (OutputFieldsList[colIndex] as CommonField).Type;
		}

		public static bool ExeVerified = true;

		/// <summary>
		/// Collapses each run of subfields into its parent. The first SubFormattedField of a run
		/// replaces the previously added top field with its ParentField, which inherits that
		/// field's PredefinedType, and the rest of the run is skipped. So [Address, Street, City,
		/// Phone] becomes [parent of Street, Phone]. If a run starts the list, nothing is added for
		/// it.
		/// </summary>
		public Fields GetOutputTopFields()
		{
			Fields result = new Fields();
			bool isSubfieldStarted = false;
			for (int fieldIndex = 0; fieldIndex < OutputFieldsList.RecordCount; fieldIndex++)
			{
				Field field = OutputFieldsList[fieldIndex];

				if (field is SubFormattedField)
				{
					if (!isSubfieldStarted)
					{
						isSubfieldStarted = true;

						Field parentField = (field as SubFormattedField).ParentField;

						int parentFieldIndex = result.RecordCount - 1;
						if (parentFieldIndex >= 0)
						{
							parentField.PredefinedType = result[parentFieldIndex].PredefinedType;

							result[parentFieldIndex] = parentField;
						}
					}
				}
				else
				{
					isSubfieldStarted = false;
					result.Add(field);
				}
			}
			return result;
		}

		public void InitGridViewName(int dataSourceIndex)
		{
			GridView.Name = "formattingGridView" + dataSourceIndex.ToString();
		}

		public bool OutputContainsSubfields()
		{
			bool result = false;
			for (int fieldIndex = 0; fieldIndex < OutputFieldsList.RecordCount; fieldIndex++)
			{
				Field field = OutputFieldsList[fieldIndex];

				if (field is SubFormattedField)
				{
					result = true;
					break;
				}
			}
			return result;
		}

		/// <summary>
		/// Needs at least one mapper, and returns null otherwise. The new field is appended to the
		/// output list and borrows the first mapper.
		/// </summary>
		public EmptyExtraField AddExtraEmptyField()
		{
			EmptyExtraField result = null;
			if (FieldFormatMappersList.RecordCount > 0)
			{
				result = new EmptyExtraField();
				result.FieldFormatMapper = FieldFormatMappersList[0];
				OutputFieldsList.Add(result);
			}
			return result;
		}

		#region ITypedContainer2CoordsMapper Members

		/// <summary>
		/// Column -2, out-of-range columns and fields that are not CommonField all give null
		/// instead of throwing.
		/// </summary>
		public object GetData(int rowIndex, int colIndex)
		{
			object result = null;
			if (colIndex != -2 &&
				colIndex >= 0 &&
				colIndex < ColumnCount)
			{
				CommonField field = OutputFieldsList[colIndex] as CommonField;
				result = field == null ? null : field.FormatValue(rowIndex);
			}
			return result;
		}

		public void SetData(object obj, int rowIndex, int colIndex)
		{ }

		public int RecordCount
		{
			get { return inputData.RecordCount; }
		}

		public int ColumnCount
		{
			get { return OutputFieldsList.RecordCount; }
		}

		public string GetColumnName(int colndex)
		{
			return OutputFieldsList[colndex].Name;
		}

		public Field GetField(int colIndex)
		{
			return OutputFieldsList[colIndex];
		}
		#endregion

		#region ISimpleReader Members

		/// <summary>
		/// Resets the cursor to -1 so the first Read moves to row 0. The command text and the flag
		/// are ignored.
		/// </summary>
		public void ExecuteReader(string cmdText, bool toDetermineFields)
		{
			CurrentRecordIndex = -1;
		}

		public void MarkFieldsForRead()
		{
		}

		/// <summary>
		/// With 3 input rows, Read returns true for rows 0, 1 and 2, then false when the index
		/// reaches 3. Value reads columns of the current row.
		/// </summary>
		public bool Read()
		{
			bool result = true;

			CurrentRecordIndex++;
			if (CurrentRecordIndex == RecordCount)
			{
				result = false;
			}

			return result;
		}

		#endregion

		#region IFields Members

		public int FieldCount
		{
			get { return ColumnCount; }
		}

		/// <summary>
		/// Returns the input container's fields rather than the formatted output fields.
		/// </summary>
		public Fields Fields
		{
			get { return (inputData as IFields).Fields; }
		}


		#endregion

		#region IValueGetter Members

		public object Value(int columnIndex)
		{
			return GetData(CurrentRecordIndex, columnIndex);
		}

		#endregion

		#region IDataSource Members

		/// <summary>
		/// Always reports the same fixed id, and assignments are ignored.
		/// </summary>
		public int DataSourceId
		{
			get
			{
				return -42;
			}
			set
			{ }
		}

		public string GetDataSourceName(int dataSourceId)
		{
			return "";
		}

		#endregion

		#region IDisposable Members

		/// <summary>
		/// Detaching the data source stops the grid from reading through this formatter after
		/// disposal.
		/// </summary>
		public void Dispose()
		{
			GridControl.DataSource = null;
		}

		#endregion
	}

	/// <summary>
	/// A placeholder column whose cells are always an empty string.
	/// </summary>
	public class EmptyExtraField : FormattedField
	{
		protected override object getFormattedValue(int rowIndex, int colIndex)
		{
			return "";
		}
	}
}
