/*
 * Keeps the ordered column list for one data source and derives everything that works on it as a
 * whole. ExtractFieldsForRead renumbers ordinals and sorts fields into the selected, cross-column,
 * primary-key and transfer sub-lists. GetMappedOrdinals matches this list against a master list by
 * mapped name or plain name. The settings are saved to and restored from a DataTable or its XML
 * form. The list also acts as a grid source through GetData and SetData. Hierarchy ranks are
 * handed out and closed up here when Field.Selected calls back, which only happens after
 * SetFieldsParent has linked each field to this list.
 */
using System;
using System.Collections.Generic;
using System.IO;

using BrivoRia.Controls.GridHelper;
using System.Data;

namespace BrivoRia.Data
{
    public class Fields : IContainer2CoordsMapper
    {
        #region Fields

        /// <summary>
        /// Master list; a field's position here is its ordinal once Add or ExtractFieldsForRead has
        /// run.
        /// </summary>
        private List<Field> fields = new List<Field>();
        /// <summary>
        /// The four sub-lists are rebuilt only by ExtractFieldsForRead; Clear and Add leave them as
        /// they were.
        /// </summary>
        private List<Field> selectedFields = new List<Field>();
        private List<Field> transferFields = new List<Field>();
        private List<Field> primaryKeyFields = new List<Field>();
        private List<Field> crossColumnFields = new List<Field>();

        #endregion

        #region	Accesssors

        public Field this[int index]
        {
            get { return fields[index]; }
        }

        /// <summary>
        /// Returns the first field whose name matches exactly, or null when none does.
        /// </summary>
        public Field this[string name]
        {
            get
            {
                Field field = null;

                for(int i = 0; i < fields.Count; i++)
                {
                    Field f = fields[i];
                    if(f.Name == name)
                    {
                        field = f;
                        break;
                    }
                }

                return field;
            }
        }

        public List<Field> SelectedFields
        {
            get { return selectedFields; }
        }

        public List<Field> TransferFields
        {
            get { return transferFields; }
        }

        public List<Field> PrimaryKeyFields
        {
            get { return primaryKeyFields; }
        }

		public List<Field> CrossColumnFields
		{
			get { return crossColumnFields; }
			set { crossColumnFields = value; }
		}

        /// <summary>
        /// Counts fields that are keys, selected or transfer-only.
        /// </summary>
        public int CheckedCount
        {
            get
            {
                int count = 0;

                foreach(Field field in fields)
                {
                    if(field.Checked)
                    {
                        count++;
                    }
                }

                return count;
            }
        }

        /// <summary>
        /// Counts fields whose MappedFieldName is neither null nor empty.
        /// </summary>
        public int MappedCount
        {
            get
            {
                int count = 0;

                foreach(Field field in fields)
                {
                    if( !String.IsNullOrEmpty(field.MappedFieldName) )
                    {
                        count++;
                    }
                }

                return count;
            }
        }

        #endregion

        /// <summary>
        /// Must run before the sub-lists are read, since nothing else fills them.
        /// </summary>
        public void ExtractFieldsForRead()
        {
            selectedFields.Clear();
            transferFields.Clear();
            primaryKeyFields.Clear();
			crossColumnFields.Clear();

            for(int i = 0; i < fields.Count; i++)
            {
                Field field = fields[i];
                // Brings each ordinal back in line with the field's position, e.g. after settings
                // were loaded in another order.
                if(field.Ordinal != i)
                {
                    field.Ordinal = i;
                }

                // The else-if chain puts each field in at most one of the selected, key or
                // transfer lists. The Field setters already keep those roles exclusive.
                if(field.Selected)
                {
                    selectedFields.Add(field);

					if(field.CrossColumnMatch)
					{
						CrossColumnFields.Add(field);
					}
                }
                else if(field.IsPK)
                {
                    PrimaryKeyFields.Add(field);
                }
                else if(field.ToTransfer)
                {
                    TransferFields.Add(field);
                }
            }
        }

        /// <summary>
        /// The new field's ordinal is its index, so the first field added gets 0.
        /// </summary>
        public void Add(Field field)
        {
            fields.Add(field);

            field.Ordinal = fields.Count - 1;
        }

        /// <summary>
        /// Empties only the master list.
        /// </summary>
        public void Clear()
        {
            fields.Clear();
        }

        /// <summary>
        /// Returns the first field mapped to the given name, or null.
        /// </summary>
        public Field FindFieldByMapedName(string mappedFieldName)
        {
            Field foundField = null;

            for(int i = 0; i < fields.Count; i++)
            {
                Field field = fields[i];
                if(field.MappedFieldName == mappedFieldName)
                {
                    foundField = field;
                    break;
                }
            }

            return foundField;
        }

        /// <summary>
        /// Builds one entry per master field. A checked master field is looked up here first by
        /// mapped name, then by plain name, and gets that field's ordinal. A transfer-only field
        /// with no match gets -2, and an unchecked field gets -1. For example, master [ID key, Name
        /// selected, Notes unchecked] against local ID at 0 and FullName at 3 mapped to "Name"
        /// gives [0, 3, -1].
        /// </summary>
        public int[] GetMappedOrdinals( Fields masterFields )
        {
            int[] mappingIndecies = new Int32[masterFields.RecordCount];

            for(int i = 0; i < masterFields.RecordCount; i++)
            {
                Field masterField = masterFields[i];

                bool skipFurtherSearch = false;

                if(masterField.Checked)
                {
                    Field mappedField = FindFieldByMapedName(masterField.Name);
                    if(mappedField == null)
                    {
                        mappedField = this[masterField.Name];
                        if(mappedField == null)
                        {
                            if(masterField.ToTransfer)
                            {
                                mappingIndecies[i] = (int) Field.Mappings.NotMappedTransferOnly;
                                skipFurtherSearch = true;
                            }
                            else
                            {
                                // A checked key or selected master field with no counterpart stops
                                // the whole mapping.
                                throw new MappedFieldNotFound("Mapped field not found!");
                            }
                        }
                    }

                    if(!skipFurtherSearch)
                    {
                        mappingIndecies[i] = mappedField.Ordinal;
                    }
                }
                else
                {
                    mappingIndecies[i] = (int)Field.Mappings.NotMapped;
                }
            }

            return mappingIndecies;
        }
        
        public bool IsFullyMapped(Fields masterFields)
        {
            return true;
        }

        /// <summary>
        /// Gives one field the mapped name and clears it from every other field that held it, so
        /// each name is mapped at most once.
        /// </summary>
        public void SetFieldsMappedOrdinal(Field field, string newMappedFieldName, Type fieldType)
        {
            foreach(Field listedField in fields)
            {
                if(listedField == field)
                {
                    listedField.MappedFieldName = newMappedFieldName;
                }
                else
                {
                    if(listedField.MappedFieldName == newMappedFieldName)
                    {
                        listedField.MappedFieldName = "";
                    }
                }
            }
        }

        /// <summary>
        /// Links every field back to this list. Field.Selected and Field.HierarchyIndex only keep
        /// ranks in step after this runs.
        /// </summary>
        public void SetFieldsParent()
        {
            for( int i = 0; i < this.RecordCount; i++ )
            {
                this[i].Fields = this;
            }
        }

        /// <summary>
        /// Column positions matter. SaveColumnsSettings indexes rows by each FieldsColumns value
        /// cast to int, so those values must follow this add order.
        /// </summary>
        private DataTable createSettingsTable()
        {
            DataTable table = new DataTable("Columns_Settings");
			table.Columns.Add(new DataColumn(FieldsColumns.Name.ToString(), typeof(string), "", MappingType.Element) );
			table.Columns.Add(new DataColumn(FieldsColumns.PrimaryKey.ToString(), typeof(bool), "", MappingType.Element));
			table.Columns.Add(new DataColumn(FieldsColumns.Selected.ToString(), typeof(bool), "", MappingType.Element));
			table.Columns.Add(new DataColumn(FieldsColumns.Fuzzy.ToString(), typeof(bool), "", MappingType.Element));
			table.Columns.Add(new DataColumn(FieldsColumns.CrossColumn.ToString(), typeof(bool), "", MappingType.Element));
			table.Columns.Add(new DataColumn(FieldsColumns.Transfer.ToString(), typeof(bool), "", MappingType.Element));
			table.Columns.Add(new DataColumn(FieldsColumns.HierarchyIndex.ToString(), typeof(int), "", MappingType.Element));
			table.Columns.Add(new DataColumn(FieldsColumns.MappedFieldName.ToString(), typeof(string), "", MappingType.Element));
			table.Columns.Add(new DataColumn(FieldsColumns.Algo.ToString(), typeof(int), "", MappingType.Element));
            table.Columns.Add(new DataColumn(FieldsColumns.FuzzyLevel.ToString(), typeof(int), "", MappingType.Element));
            table.Columns.Add(new DataColumn(FieldsColumns.Acronym.ToString(), typeof(bool), "", MappingType.Element));

            
            return table;
        }

        /// <summary>
        /// Writes one row per field through the public getters. A non-fuzzy field is therefore
        /// saved with algorithm None and Acronym false, whatever was stored.
        /// </summary>
        public DataTable SaveColumnsSettings()
        {
            DataTable table = createSettingsTable();

            for( int i = 0; i < fields.Count; i++ )
            {
                Field field = fields[i];

                DataRow row = table.NewRow();
                row[(int)FieldsColumns.Name] = field.Name;
                row[(int)FieldsColumns.PrimaryKey] = field.IsPK;
                row[(int)FieldsColumns.Selected] = field.Selected;
                row[(int)FieldsColumns.Fuzzy] = field.Fuzzy;
                row[(int)FieldsColumns.CrossColumn] = field.CrossColumnMatch;
                row[(int)FieldsColumns.Transfer] = field.ToTransfer;
                row[(int)FieldsColumns.HierarchyIndex] = field.HierarchyIndex;
                row[(int)FieldsColumns.MappedFieldName] = field.MappedFieldName;
                row[(int)FieldsColumns.Algo] = (int)field.AlgoType;
                row[(int)FieldsColumns.FuzzyLevel] = field.DisplayFuzzyLevel;
                row[(int)FieldsColumns.Acronym] = field.Acronym;

                table.Rows.Add(row);
            }

            return table;
        }

        private Field findField(string fieldName)
        {
            Field foundField = null;

            for(int i = 0; i < fields.Count; i++)
            {
                Field field = fields[i];
                if(field.Name == fieldName)
                {
                    foundField = field;
                    break;
                }
            }

            return foundField;
        }

        /// <summary>
        /// Reads the XML into a table that already has the expected columns, then applies it as
        /// below.
        /// </summary>
        public void RefreshColumnsSettings( string settings )
        {
            DataTable table = createSettingsTable();
            StringReader sr = new StringReader(settings);

            table.ReadXml(sr);

            RefreshColumnsSettings(table);
        }

        /// <summary>
        /// Only rows whose name matches an existing field are applied; rows for unknown names are
        /// skipped and no field is added.
        /// </summary>
        public void RefreshColumnsSettings( DataTable settingsTable )
        {
            foreach( DataRow row in settingsTable.Rows )
            {
                string fieldName = (string)row[(int)FieldsColumns.Name];
                Field existingField = findField( fieldName );

                if( existingField != null )
                {
                    tableRowToField( row, existingField );
                }
            }
        }  

        /// <summary>
        /// Replaces the whole list. Each field is filled before Add, so its Fields link is still
        /// null and its stored hierarchy rank is taken as is.
        /// </summary>
        public void LoadColumnsSettings( DataTable fieldsTable )
        {
            fields.Clear();
                      
            foreach( DataRow row in fieldsTable.Rows )
            {
                Field field = new Field();

                tableRowToField( row, field );

                this.Add(field);
            }
        }

        /// <summary>
        /// The Acronym, Algo and HierarchyIndex columns are checked before use, so tables without
        /// them still load. FuzzyLevel is read under the Algo check. The order matters: IsPK comes
        /// before Selected, because marking a key clears selection. CrossColumn follows Selected,
        /// which it requires, and ToTransfer comes last because it is refused for selected or key
        /// fields.
        /// </summary>
        private static void tableRowToField( DataRow row, Field field )
        {
            DataTable table = row.Table;

            if( table.Columns.Contains("Acronym") )
            {
                field.Acronym = (bool)row["Acronym"];
            }

            if( table.Columns.Contains(FieldsColumns.Algo.ToString()) )
            {
                field.AlgoType = (Field.AlgoTypes) row[FieldsColumns.Algo.ToString()];
                field.DisplayFuzzyLevel = (int)row[FieldsColumns.FuzzyLevel.ToString()];
            }

            if( table.Columns.Contains(FieldsColumns.HierarchyIndex.ToString()) )
            {
                field.HierarchyIndex = (int)row[FieldsColumns.HierarchyIndex.ToString()];
            }

            // MappedFieldName, PrimaryKey, Selected, Fuzzy, CrossColumn and Transfer are read
            // without a check, so each must be present.
            field.MappedFieldName = (string) row[FieldsColumns.MappedFieldName.ToString()];
			field.IsPK = (bool)row[FieldsColumns.PrimaryKey.ToString()];
			field.Selected = (bool)row[FieldsColumns.Selected.ToString()];
			field.Fuzzy = (bool)row[FieldsColumns.Fuzzy.ToString()];
			field.CrossColumnMatch = (bool)row[FieldsColumns.CrossColumn.ToString()];
			field.ToTransfer = (bool)row[FieldsColumns.Transfer.ToString()];
            field.Name = (string)row[FieldsColumns.Name.ToString()];
        }   

        /// <summary>
        /// Lowers every rank above the given field's by one, then takes the field out. Each
        /// decrement goes through the HierarchyIndex setter's swap. With A0, B1, C2 and B removed,
        /// C is set to 1 and B takes 2 by the swap. B is then set to NotInHierarchy, leaving A0 and
        /// C1.
        /// </summary>
        public void ShiftHierarchyDownFrom( Field field )
        {
            for( int i = 0; i < this.RecordCount; i++ )
            {
                Field f = this[i];
                if( f.HierarchyIndex > field.HierarchyIndex )
                {
                    f.HierarchyIndex--;
                }
            }

            field.HierarchyIndex = Field.NotInHierarchy;
        }

        /// <summary>
        /// Returns NotInHierarchy (-1) when no field is ranked.
        /// </summary>
        private int findMaxHierarchy()
        {
            int maxHierarchy = Field.NotInHierarchy;

            for( int i = 0; i < this.RecordCount; i++ )
            {
                Field f = this[i];
                if( f.HierarchyIndex > maxHierarchy )
                {
                    maxHierarchy = f.HierarchyIndex;
                }
            }

            return maxHierarchy;
        }
        

        /// <summary>
        /// One above the current highest rank, so the first ranked field gets 0 and the next after
        /// rank 2 gets 3.
        /// </summary>
        public void SetNextHierarchy( Field field )
        {
            int maxHierarchy = findMaxHierarchy();
            field.HierarchyIndex = maxHierarchy + 1;
        }

        #region IContainer2CoordsMapper Members

        /// <summary>
        /// Implements IContainer2CoordsMapper.GetData
        /// 
        /// Retrieves a specific cell value from columns settings
        /// </summary>
        /// <param name="rowIndex">Row index</param>
        /// <param name="colIndex">Column index</param>
        public object GetData(int rowIndex, int colIndex)
        {
            object returnValue;

            // rowIndex selects the field and colIndex the setting; the column index is compared
            // with FieldsColumns values.
            Field field = fields[rowIndex];

            switch(colIndex)
            {
                case (int)FieldsColumns.Name:
                    returnValue = field.Name;
                    break;
                case (int)FieldsColumns.PrimaryKey:
                    returnValue = field.IsPK;
                    break;
                case (int)FieldsColumns.Transfer:     
                    returnValue = field.ToTransfer;
                    break;
                case (int)FieldsColumns.Selected:
                    returnValue = field.Selected;
                    break;
                case (int)FieldsColumns.Fuzzy:
                    returnValue = field.Fuzzy;
                    break;
                case (int)FieldsColumns.CrossColumn:
                    returnValue = field.CrossColumnMatch;
                    break;
                case (int)FieldsColumns.HierarchyIndex:
                    returnValue = field.HierarchyIndex;
                    break;
                // Columns without a case here, such as Algo or FuzzyLevel, read as null.
                default:    // should never occur
                    returnValue = null;
                    break;
            }

            return returnValue;
        }

        public void SetData(object value, int rowIndex, int colIndex)
        {
            Field field = fields[rowIndex];

            bool boolValue;
            
            // Converts any cell value to bool through its text. Text that is not a boolean, and a
            // null value (empty text), gives false; the result is used only by the flag columns.
            bool.TryParse(Convert.ToString(value), out boolValue);

            switch(colIndex)
            {
                case (int)FieldsColumns.Name:
                    field.Name = (string)value;
                    break;
                case (int)FieldsColumns.PrimaryKey:
                    field.IsPK = boolValue;
                    break;
                case (int)FieldsColumns.Transfer:     
                    field.ToTransfer = boolValue;
                    break;
                case (int)FieldsColumns.Selected:
                    field.Selected = boolValue;
                    break;
                case (int)FieldsColumns.Fuzzy:
                    field.Fuzzy = boolValue;
                    break;
                case (int)FieldsColumns.CrossColumn:
                    field.CrossColumnMatch = boolValue;
                    break;
                case (int)FieldsColumns.HierarchyIndex:
                    // Goes through the HierarchyIndex setter, so an index already held by another
                    // field is swapped with it.
                    field.HierarchyIndex = Convert.ToInt32(value);
                    break;
            }
        }

        public int RecordCount
        {
            get
            {
                return fields.Count;
            }
        }

        public int ColumnCount
        {
            get
            {
                // One grid column per FieldsColumns member, including those GetData returns null
                // for.
                return Enum.GetValues(typeof(FieldsColumns)).Length;
            }
        }

        public string GetColumnName(int columnIndex)
        {
            return (((FieldsColumns)columnIndex)).ToString();
        }

        #endregion
    }

    /// <summary>
    /// Thrown by GetMappedOrdinals when a checked master field has no counterpart here.
    /// </summary>
    class MappedFieldNotFound : Exception
    {
        public MappedFieldNotFound(string message) : base(message)
        {}
    }

}
