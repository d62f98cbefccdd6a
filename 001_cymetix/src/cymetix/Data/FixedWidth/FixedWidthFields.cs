/*
 * Holds the ordered FixedWidthField definitions of one fixed-width layout, together with its
 * column and record delimiters, and saves and loads that layout as XML through DataTables. Every
 * field is created with this object as its owner and reads the auto-width flag and record lengths
 * from it whenever its type or width changes. RecalculateRecordLength both sums the record length
 * and links each field to its successor, so width borrowing depends on it having been run after
 * the list changed. The same definitions are exposed as a three-column grid (name, type, width)
 * through IContainer2CoordsMapper, whose column indexes are the HeaderDetailFields values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using cymetix.XtraGridHelper;

namespace cymetix.Data.FixedWidth
{
    public class FixedWidthFields : IContainer2CoordsMapper
    {
        /// <summary>
        /// The ordinals are the column indexes of the table built by createHeaderMasterTable, so
        /// their order must match the order in which its columns are added.
        /// </summary>
        public enum HeaderMasterFields
        {
            ColumnDelimiter, RecordDelimiter, NoOfTopLinesToIgnore, HeaderDetails
        }

        /// <summary>
        /// The ordinals serve both as column indexes of the details table and as grid column
        /// indexes in GetData, SetData and GetColumnName.
        /// </summary>
        public enum HeaderDetailFields
        {
            Name, Type, Width
        }


        /// <summary>
        /// Read by each field's FieldType setter; changing it later does not resize fields that
        /// already exist.
        /// </summary>
        public bool AutoDetermineFieldLenghts=false;
        private int calculatedRecordLength;
        private int measuredRecordLength;

        public FixedWidthField this[int index]
        {
            get { return fieldsList[index]; }
        }

        List<FixedWidthField> fieldsList = new List<FixedWidthField>();
        private string columnsDelimiter = "";
        /// <summary>
        /// Counted in CalculatedRecordLength; the default CR LF adds 2 characters.
        /// </summary>
        private string recordDelimiter= "\r\n";

        public FixedWidthFields(bool autoDetermineFieldLenghts)
        {
            this.AutoDetermineFieldLenghts = autoDetermineFieldLenghts;
        }

        /// <summary>
        /// A nonzero measured length takes priority over the sum of the field widths.
        /// </summary>
        public int RecordLength
        {
            get
            {
                if (this.MeasuredRecordLength == 0)
                    return this.CalculatedRecordLength;
                else return this.MeasuredRecordLength;
            }
        }

        /// <summary>
        /// do not update directly
        /// </summary>
        public int CalculatedRecordLength
        {
            get { return calculatedRecordLength; }
            // Written by RecalculateRecordLength and read by FixedWidthField.Width when computing
            // how much a new width overflows.
            set { calculatedRecordLength = value; }
        }
        /// <summary>
        /// do not update directly
        /// </summary>
        public int MeasuredRecordLength
        {
            get { return measuredRecordLength; }
            // A nonzero value switches FixedWidthField.Width into borrowing mode, where the record
            // length is held fixed.
            set { measuredRecordLength = value; }
        }

        public string ColumnsDelimiter
        {
            get { return columnsDelimiter; }
            set
            {
                if (columnsDelimiter != value)
                {
                    columnsDelimiter = value;
                }
            }
        }

        public string RecordDelimiter
        {
            get { return recordDelimiter; }
            set { 
                recordDelimiter = value;
            }
        }

        public int Count
        {
            get { return this.fieldsList.Count; }
        }

        #region methods

        public void Add(
            string name, 
            Type fieldType,
            int width)
        {
            // The new field is not linked to its neighbours and the record length is not
            // recalculated here; that happens in RecalculateRecordLength.
            FixedWidthField fld = new FixedWidthField(name, fieldType, width, this);
            fieldsList.Add(fld);
        }
        
        public void Add(
            string name, 
            Type fieldType)
        {
            FixedWidthField fld = new FixedWidthField(name, fieldType, this);
            fieldsList.Add(fld);
        }

        /// <summary>
        /// Indexes outside 0..Count-1 are ignored silently. Like Add and the move methods, this
        /// leaves NextField links and CalculatedRecordLength as they were.
        /// </summary>
        public void RemoveAt(int index)
        {
            if (index < 0)
                return;

            if (this.fieldsList.Count <= index)
                return;


            fieldsList.RemoveAt(index);
        }

        /// <summary>
        /// Swaps the field with its predecessor; index 0 has none and is ignored.
        /// </summary>
        public void MoveUp(int index)
        {
            if (index < 1)
                return;

            if (this.fieldsList.Count <= index)
                return;

            FixedWidthField tmp = fieldsList[index - 1];
            fieldsList[index - 1] = fieldsList[index];
            fieldsList[index] = tmp;
        }

        public void MoveDown(
            int index)
        {
            if (index < 0)
                return;

            // The last index has no successor, e.g. with 3 fields index 2 is ignored.
            if (this.fieldsList.Count - 1 <= index)
                return;

            FixedWidthField tmp = fieldsList[index + 1];
            fieldsList[index + 1] = fieldsList[index];
            fieldsList[index] = tmp;
        }


        private DataTable createHeaderMasterTable()
        {
            // The master table holds a single row: both delimiters, the number of lines to skip
            // and, in a DataTable-typed column, the nested details table.
            DataTable tbl = new DataTable("storage");
            DataColumn cl = new DataColumn("column delimiter", typeof(string), "", System.Data.MappingType.Element);
            tbl.Columns.Add(cl);

            cl = new DataColumn("record delimiter", typeof(string), "", System.Data.MappingType.Element);
            tbl.Columns.Add(cl);

            cl = new DataColumn("no of lines to ignore", typeof(int), "", System.Data.MappingType.Element);
            tbl.Columns.Add(cl);

            cl = new DataColumn("details", typeof(DataTable), "", System.Data.MappingType.Element);
            tbl.Columns.Add(cl);

            
            return tbl;
        }

        private DataTable createHeaderDetailsTable()
        {
            DataTable tbl = new DataTable("header");
            DataColumn cl = new DataColumn("name", typeof(string), "", System.Data.MappingType.Element);
            tbl.Columns.Add(cl);

            // The column holds System.Type objects, so TypeToShortString is not used for saving.
            cl = new DataColumn("type", typeof(Type), "", System.Data.MappingType.Element);
            tbl.Columns.Add(cl);

            cl = new DataColumn("width", typeof(int), "", System.Data.MappingType.Element);
            tbl.Columns.Add(cl);

            return tbl;
        }

        /// <summary>
        /// Serializes the layout into a new MemoryStream; the stream is returned positioned at its
        /// end, so a reader must rewind it. The second argument of WriteXml is writeHierarchy.
        /// </summary>
        public Stream SaveHeader(
            int noOfTopLinesToIgnore
            )
        {
            MemoryStream stream = new MemoryStream();
            
            DataTable tbl = createHeaderMasterTable();

            DataRow rw = tbl.NewRow();
            rw[(int)HeaderMasterFields.ColumnDelimiter] = this.ColumnsDelimiter;
            rw[(int)HeaderMasterFields.RecordDelimiter] = this.RecordDelimiter;
            rw[(int)HeaderMasterFields.NoOfTopLinesToIgnore] = noOfTopLinesToIgnore;
            tbl.Rows.Add(rw);

            // The details table is put into the master row after that row has been added to the
            // table; index 3 is HeaderMasterFields.HeaderDetails.
            DataTable dtbl = createHeaderDetailsTable();
            // attach detail table header to the master header            
            rw[3] = dtbl;

            for (int i = 0; i < this.fieldsList.Count; i++)
            {
                FixedWidthField fld = this.fieldsList[i];
                DataRow row = dtbl.NewRow();
                row[(int)HeaderDetailFields.Name] = fld.Name;
                row[(int)HeaderDetailFields.Type] = fld.FieldType;
                row[(int)HeaderDetailFields.Width] = fld.Width;
                dtbl.Rows.Add(row);
            }
            
            tbl.WriteXml(stream, true);            
            return stream;
        }

        public void SaveHeader(
            string fullFileName, 
            int noOfTopLinesToIgnore)
        {
            // FileMode.Create overwrites an existing file; the in-memory XML is copied byte by
            // byte.
            using (FileStream fileStream = new FileStream(fullFileName, FileMode.Create))
            {
                Stream stream = this.SaveHeader(noOfTopLinesToIgnore);
                stream.Position = 0;
                while (true)
                {
                    int byteR = stream.ReadByte();
                    if (byteR == -1)
                        break;
                    fileStream.WriteByte((byte)byteR);
                }
                fileStream.Flush();
            }
        }

        public bool LoadHeader(Stream stream,
            out int noOfTopLinesToIgnore
            )
        {
            // Any exception during loading is swallowed and false is returned. The list is cleared
            // first, so a failed load leaves no fields, and noOfTopLinesToIgnore may keep a value
            // that was read before the failure.
            bool result = false;
            noOfTopLinesToIgnore = 0;
            fieldsList.Clear();
            try
            {
                DataTable tbl = createHeaderMasterTable();
                // Rewinding is needed because SaveHeader and the file overload leave the stream at
                // its end.
                stream.Position = 0;
                tbl.ReadXml(stream);
                DataRow rw = tbl.Rows[0];
                ColumnsDelimiter = (string)rw[(int)HeaderMasterFields.ColumnDelimiter];
                RecordDelimiter = (string)rw[(int)HeaderMasterFields.RecordDelimiter];
                noOfTopLinesToIgnore = (int)rw[(int)HeaderMasterFields.NoOfTopLinesToIgnore];

                DataTable dtbl = (DataTable)rw[(int)HeaderMasterFields.HeaderDetails];
                
                for (int i = 0; i < dtbl.Rows.Count; ++i)
                {
                    DataRow row = dtbl.Rows[i];
                    
                    string name = (string)row[(int)HeaderDetailFields.Name];
                    Type type = (Type)row[(int)HeaderDetailFields.Type];
                    int width = (int)row[(int)HeaderDetailFields.Width];
                    // While the list is being rebuilt the new field has no NextField, so a
                    // measured record length cannot make it take width from a neighbour.
                    FixedWidthField fld = new FixedWidthField(name, type, width, this);
                    // Assigning the type again reapplies auto widths: with
                    // AutoDetermineFieldLenghts on, a saved int width of 5 is replaced by 11,
                    // while string widths keep their saved value.
                    fld.FieldType = type; // type is used with regards the auto.. property
                    fieldsList.Add(fld);
                }
                // Links the loaded fields to one another and sums their widths into
                // CalculatedRecordLength.
                RecalculateRecordLength();
                result = true;
           }
            catch (Exception)
            {
            }
            return result;
        }


        public bool LoadHeader(
            string fullFileName, 
            out int noOfTopLinesToIgnore)
        {
            bool result=false;
            noOfTopLinesToIgnore = 0;

            // A missing file returns false without clearing the current fields. Errors from
            // reading the file here are not caught, unlike errors in the stream overload. The XML
            // is read into a master table and written back into memory so that the stream overload
            // can parse it.
            if (File.Exists(fullFileName))
            {
                MemoryStream stream = new MemoryStream();
                DataTable tbl = this.createHeaderMasterTable();
                tbl.ReadXml(fullFileName);
                tbl.WriteXml(stream, true);
                result = LoadHeader(stream, out noOfTopLinesToIgnore);
            }
        

            return result;
        }

        /// <summary>
        /// Example: widths 5, 11 and 23 with column delimiter "|" and record delimiter CR LF give
        /// 5+1+11+1+23+2 = 43. A delimiter is counted only between fields, and an empty list gives
        /// 0 with no record delimiter counted.
        /// </summary>
        public void RecalculateRecordLength()
        {
            CalculatedRecordLength = 0;
            if (fieldsList.Count > 0)
            {
                for (int i = 0; i < fieldsList.Count; i++)
                {
                    FixedWidthField fwFld = fieldsList[i];
                    if (i < fieldsList.Count-1)
                        fwFld.NextField = fieldsList[i + 1];
                    CalculatedRecordLength += fwFld.Width;
                    if (i < fieldsList.Count - 1)
                        CalculatedRecordLength += ColumnsDelimiter.Length;
                }
                CalculatedRecordLength += RecordDelimiter.Length;
            }
        }

        public static string TypeToShortString(Type type)
        {
            string toShowStr;
            // Keeps the text after the last dot of the full type name, e.g. System.Int32 becomes
            // Int32 and System.Single becomes Single.
            string[] parts = type.ToString().Split('.');
            if (parts.Length > 0)
                toShowStr = parts[parts.Length - 1];
            else
                toShowStr = "undefined";
            return toShowStr; 
        }

        public static Type ShortStringToType(string typeDescription)
        {
            // This is the inverse of TypeToShortString for the listed names; an unknown or
            // misspelled name falls back to string.
            Type type = typeof(System.String);
            if (typeDescription == "Boolean")
                type = typeof(bool);
            else if (typeDescription == "Byte")
                type = typeof(byte);
            else if (typeDescription == "Int16")
                type = typeof(Int16);
            else if (typeDescription == "Int32")
                type = typeof(Int32);
            else if (typeDescription == "Int64")
                type = typeof(Int64);
            else if (typeDescription == "Double")
                type = typeof(Double);
            else if (typeDescription == "Single")
                type = typeof(float);
            else if (typeDescription == "Decimal")
                type = typeof(decimal);
            else if (typeDescription == "String")
                type = typeof(string);
            else if (typeDescription == "DateTime")
                type = typeof(DateTime);
            return type;
        }
        #endregion

        #region IContainer2CoordsMapper Members

        public object GetData(int rowIndex, int colIndex)
        {
            object result= null;
            // rowIndex selects the field and colIndex selects the property; a column outside the
            // enum gives null, and a row outside the list throws from the List indexer.
            FixedWidthField fld = this.fieldsList[rowIndex];
            switch ((HeaderDetailFields)colIndex)
            {
                case HeaderDetailFields.Name:
                    result = fld.Name;
                    break;

                case HeaderDetailFields.Type:
                    result = FixedWidthFields.TypeToShortString(fld.FieldType);
                    break;

                case HeaderDetailFields.Width:
                    result = fld.Width;
                    break;
            }
            return result;
        }

        public void SetData(
            object obj, 
            int rowIndex, 
            int colIndex
            )
        {
            FixedWidthField fld = this.fieldsList[rowIndex];
            switch ((HeaderDetailFields)colIndex)
            {
                case HeaderDetailFields.Name:
			        fld.Name = (string)obj;
                    break;
                case HeaderDetailFields.Type:
			        // Goes through the FieldType setter, so an auto width can replace the current
			        // one when the type is changed in the grid.
			        fld.FieldType = FixedWidthFields.ShortStringToType((string)obj);
                    break;
                case HeaderDetailFields.Width:
                    // Width can arrive as a string, int or decimal; an unparsable string sets
                    // width 0 and other types are ignored. The Width setter may also take
                    // characters from the next field.
                    if(obj is string)
                    {
                        int tmp;
                        Int32.TryParse((string)obj, out tmp);
			            fld.Width = tmp;
                    } else if(obj is int)
                        fld.Width = (int)obj;
                    else if (obj is decimal)
                        fld.Width = Convert.ToInt32((decimal)obj);
                    break;
            }
        }


        public int RecordCount
        {
            get { return fieldsList.Count; }
        }

        public int ColumnCount
        {
            get 
            {
                // Three columns, one per HeaderDetailFields value.
                return Enum.GetValues(typeof(HeaderDetailFields)).Length; 
            }
        }

        public string GetColumnName(int colIndex)
        {
            // Indexes outside the enum get a fallback name such as col7.
            string result = "col" + colIndex.ToString();
            switch ((HeaderDetailFields)colIndex)
            {
                case HeaderDetailFields.Name:
                    result = "Name";
                    break;

                case HeaderDetailFields.Type:
                    result = "Type";
                    break;

                case HeaderDetailFields.Width:
                    result = "Width";
                    break;
            }
            return result;
        }

        #endregion
    }
}
