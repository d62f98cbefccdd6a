/*
 * Stores rows of values in two temporary files named by a fresh GUID inside the given folder. The
 * data file holds each row's fields back to back, each as a 4-byte length followed by the value
 * bytes; the index file holds an 8-byte starting offset into the data file for each row. The
 * Fields collection is a one-row buffer: callers set its values and call AppendRow to write them,
 * or call LoadRow to read a stored row back into the same field objects, and RecordInCache records
 * which row the buffer holds. Reads decode by each field's declared Type, so the field layout must
 * stay the same between writing and reading. Dispose closes and deletes both files.
 */
using System;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.Text;
using cymetix.XtraGridHelper;
using cymetix.Data.FixedWidth;
using cymetix.Data.VariableRowLengthTable;
using gardelio.StringHelper;

namespace cymetix.Data.VariableRowLengthTable
{
    /// <summary>
    /// Table that store varous types of rows 
    /// but requires cache to reload the value. 
    /// To reload the cache need more read operations.
    /// Initially designed for accepting a dynamic list on several proerties (fields can be added and removed)
    /// Data rows layout and types don't change within the object. If needed than use second objec instance.
    /// 
    /// Usage:
    /// 
    /// 1) add biector with fields. It cna add same field twice. It will preserve duplicate.
    /// 
    /// 2) to write: Fields[ followed by AppendRow(); call it when values are assigned to fields.
    /// 
    /// 3) to read: first LoadRow(rowIndex) and then Fields[index].Value property.
    ///             If you missed LoadRow(rowIndex); than the Fields[index].Value will return null refenrece. this is a clue that you can use for debugging.
    /// 
    /// </summary>
    public class VariableTable : IDisposable, IContainer2CoordsMapper
    {
        /// <summary>
        /// Offset in the data file at which the next row starts; after every append it equals the
        /// data file's length.
        /// </summary>
        private long totalLength = 0;
        public readonly string Name;
        private FileStream dataFileStream;
        private FileStream indexFileStream;

        /// <summary>
        /// Number of appended rows; the index file holds RowsCount*8 bytes.
        /// </summary>
        private int rowsCount = 0;
        /// <summary>
        /// total rows count. For utilization in grids supporting IContainer2CoordsMapper
        /// </summary>
        public int RowsCount
        {
            get { return rowsCount; }
            set
            {
                rowsCount = value; 
            }
        }

        /// <summary>
        /// -1 means the buffer holds no stored row. AppendRow resets it because the caller has just
        /// overwritten the Fields values, so the next LoadRow must read from the file again.
        /// </summary>
        private int recordInCache = -1;
        public int RecordInCache
        {
            get { return recordInCache; }
            set {
                recordInCache = value;  
            }
        }

        /// <summary>
        /// Handles values of any type that has no dedicated encoding in AppendRow, such as enums.
        /// </summary>
        readonly BinaryFormatter binaryFormatter = new BinaryFormatter();

        private string dataFileName
        {
            get { return Path.Combine(filesPath, Name + ".data"); }
        }
        private string indexFileName
        {
            get { return Path.Combine(filesPath, Name + ".index"); }
        }
        
        public readonly Fields Fields = new Fields();

        /// <summary>
        /// Reused for each row: the row is assembled here first, then written to the data file in
        /// one piece.
        /// </summary>
        private MemoryStream tmpStream = new MemoryStream();
        
        /// <summary>
        /// Four zero bytes serve as the length prefix of a null field and as the placeholder prefix
        /// that AppendRow patches later.
        /// </summary>
        private byte[] zeroBytes = BitConverter.GetBytes((int)0);
        private readonly string filesPath;

        public VariableTable(string filesPath)
        {
            this.filesPath = filesPath;
            // A fresh GUID gives each instance its own pair of files, even when several tables
            // share the folder.
            Name = Guid.NewGuid().ToString();
            init();
        }

        private void init()
        {
            RowsCount = 0;
            RecordInCache = -1;
            totalLength = 0;
            if (dataFileStream != null)
                dataFileStream.Dispose();
            if (indexFileStream != null)
                indexFileStream.Dispose();
            // FileMode.Create truncates any existing file, so init also empties the table;
            // FileShare.None keeps other handles out, and 10000 is the buffer size.
            dataFileStream = new FileStream(dataFileName, FileMode.Create, FileAccess.ReadWrite, FileShare.None, 10000);
            indexFileStream = new FileStream(indexFileName, FileMode.Create, FileAccess.ReadWrite, FileShare.None, 10000);
        }

        public void AppendRow()
        {
            // Example row layout: an Int32 7, a null and the string "ab" become a 4-byte prefix 4
            // with 4 value bytes, then a 4-byte prefix 0, then a 4-byte prefix 4 with the 4 UTF-16
            // bytes, 20 bytes in all.
            tmpStream.SetLength(0);
            
            // write index
            indexFileStream.Position = RowsCount * 8;
            // The index entry is the row's starting offset, i.e. the data length before this row;
            // entry n sits at byte n*8.
            indexFileStream.Write(BitConverter.GetBytes(totalLength), 0, 8);

            RowsCount++;
            RecordInCache = -1;

            // write data
            for (int i = 0; i < this.Fields.Count; i++)
            {
                VariableTableField fld = this.Fields[i];
                // write null fields as zero length
                if (fld.Value == DBNull.Value || fld.Value == null)
                {
                    tmpStream.Write(zeroBytes, 0, zeroBytes.Length);
                    continue;
                }

                // Remembers where the length prefix sits, so it can be patched once the size of
                // the value is known.
                long fieldSizePosition = tmpStream.Length;
                tmpStream.Write(zeroBytes, 0, 4);


                serializedValue = null;

                Type valueType;
                // A field declared as string stores any value as its ToString text, whatever the
                // value's runtime type.
                if (fld.Type == typeof(string)) // if the type is predeined than the value can be null
                    valueType = typeof(string);
                else
                    valueType = fld.Value.GetType();
                // Encoding follows the value's runtime type, while LoadRow decodes by the field's
                // declared Type, so the two must match. Numbers use BitConverter's machine byte
                // order, a bool takes 1 byte, and a decimal is stored as its culture-dependent
                // text.
                if (valueType == typeof(string))
                    serializedValue = serizalizeString(fld.Value.ToString());
                else if (valueType == typeof(Byte))
                {
                    serializedValue = new byte[1];
                    serializedValue[0] = (Byte)fld.Value;
                }
                else if (valueType == typeof(Int16))
                    serializedValue = BitConverter.GetBytes((Int16)fld.Value);
                else if (valueType == typeof(Int32))
                    serializedValue = BitConverter.GetBytes((Int32)fld.Value);
                else if (valueType == typeof(Int64))
                    serializedValue = BitConverter.GetBytes((Int64)fld.Value);
                else if (valueType == typeof(decimal))
                    serializedValue = serizalizeString(fld.Value.ToString());
                else if (valueType == typeof(Double))
                    serializedValue = BitConverter.GetBytes((Double)fld.Value);
                else if (valueType == typeof(float))
                    serializedValue = BitConverter.GetBytes((float)fld.Value);
                else if (valueType == typeof(Boolean))
                    serializedValue = BitConverter.GetBytes((bool)fld.Value);
                else
                    // opened for else Enums, e.g: SwissRegulatoryRules, DOBYearMonthDayExcludeDay
                    binaryFormatter.Serialize(tmpStream, fld.Value);
                // Values written by binaryFormatter go straight into tmpStream and leave
                // serializedValue null, so nothing more is appended for them here.
                if (serializedValue != null)
                {
                    tmpStream.Write(serializedValue, 0, serializedValue.Length);
                    serializedValue = null;
                }

                // The value's size without its 4-byte prefix, e.g. 8 for an Int64.
                int totalRecordLength = (int)(tmpStream.Length - fieldSizePosition - 4);

                tmpStream.Position = fieldSizePosition;
                tmpStream.Write(BitConverter.GetBytes(totalRecordLength), 0, 4);
                // Returns to the end so the next field is appended after this one.
                tmpStream.Position = tmpStream.Length;
            }
            
            var binaryValue = new byte[tmpStream.Length];
            
            tmpStream.Position = 0;
            tmpStream.Read(binaryValue, 0, binaryValue.Length);
            // LoadRow moves the same data stream, so the position is set back to the end before
            // appending.
            if (dataFileStream.Position != dataFileStream.Length)
                dataFileStream.Position = dataFileStream.Length;
            dataFileStream.Write(binaryValue, 0, binaryValue.Length);
            // The offset that the next row's index entry will record.
            totalLength += tmpStream.Length;
            binaryValue = null;
        }

        /// <summary>
        /// Reads the row at rowIndex into Fields[i].Value. Fields have to be in the same order and
        /// have the same types as when the row was written. Out-of-range rows leave the values
        /// untouched. The return value is true when the row is cached or was read.
        /// </summary>
        public bool LoadRow(int rowIndex)
        {
            bool recFounded = false;

            // A repeat request for the row already in the buffer returns true with no file access.
            if (rowIndex == RecordInCache)
            {
                recFounded = true;
            }
            else
            {
                // Each index entry takes 8 bytes, so row 3's entry starts at byte 24.
                long indexPosition = rowIndex * 8;
                if (indexFileStream.Length <= indexPosition)
                {
                    // non existing index
                }
                else
                {
                    // read index
                    indexFileStream.Position = indexPosition;

                    Byte[] buf = new byte[8];
                    Byte[] intBuff = new byte[4];

                    indexFileStream.Read(buf, 0, 4);

                    long dataPosition = BitConverter.ToInt64(buf, 0);
                    // If the offset lies past the end of the data, the values stay untouched and
                    // false is returned.
                    if (dataFileStream.Length > dataPosition)
                    {
                        // read data
                        dataFileStream.Position = dataPosition;
                        for (int i = 0; i < this.Fields.Count; i++)
                        {
                            var fld = this.Fields[i];

                            fld.Value = null; // don't forget to clear the prev value. A triger for debugging.

                            // Each field begins with its 4-byte length, and toReadValue is sized
                            // to that length.
                            dataFileStream.Read(intBuff, 0, 4);
                            int size = BitConverter.ToInt32(intBuff, 0);
                            // A length of 0 is how AppendRow writes a null, so it is read back as
                            // DBNull.
                            Byte[] toReadValue = new Byte[size];
                            if (size == 0) 
                                fld.Value = DBNull.Value;
                            else if (fld.Type == null)
                            {
                                // A field with no declared type skips its bytes so the following
                                // fields stay aligned, and it reads as null.
                                dataFileStream.Position += size;
                                fld.Value = DBNull.Value;
                            }
                            else if (fld.Type == typeof(string))
                            {
                                // The byte count recorded by AppendRow is passed to the string
                                // reader together with the buffer.
                                fld.Value = gardelio.StringHelper.StringHelper.DeserizalizeString(dataFileStream, size, toReadValue);
                            }
                            else if (fld.Type == typeof(Byte))
                            {
                                // Fixed-size types read their known width rather than size, e.g. 1
                                // byte for Byte and 4 for Int32.
                                int rd = dataFileStream.Read(toReadValue, 0, 1);
                                fld.Value = toReadValue[0];
                            }
                            else if (fld.Type == typeof(Int16))
                            {
                                int rd = dataFileStream.Read(toReadValue, 0, 2);
                                fld.Value = BitConverter.ToInt16(toReadValue, 0);
                            }
                            else if (fld.Type == typeof(Int32))
                            {
                                int rd = dataFileStream.Read(toReadValue, 0, 4);
                                fld.Value = BitConverter.ToInt32(toReadValue, 0);
                            }
                            else if (fld.Type == typeof(Int64))
                            {
                                int rd = dataFileStream.Read(toReadValue, 0, 8);
                                fld.Value = BitConverter.ToInt64(toReadValue, 0);
                            }
                            else if (fld.Type == typeof(double))
                            {
                                int rd = dataFileStream.Read(toReadValue, 0, 8);
                                fld.Value = BitConverter.ToDouble(toReadValue, 0);
                            }
                            else if (fld.Type == typeof(decimal))
                            {
                                Decimal decVal;
                                // Decimals come back from the text that AppendRow wrote; text that
                                // fails to parse gives 0.
                                Decimal.TryParse(gardelio.StringHelper.StringHelper.DeserizalizeString(dataFileStream, size, toReadValue), out decVal);
                                fld.Value = decVal;
                            }
                            else if (fld.Type == typeof(float))
                            {
                                int rd = dataFileStream.Read(toReadValue, 0, 4);
                                fld.Value = BitConverter.ToSingle(toReadValue, 0);
                            }
                            else if (fld.Type == typeof(Boolean))
                            {
                                int rd = dataFileStream.Read(toReadValue, 0, 1);
                                fld.Value = BitConverter.ToBoolean(toReadValue, 0);
                            }
                            else
                            {
                                // opened for else Enums, e.g: SwissRegulatoryRules, DOBYearMonthDayExcludeDay
                                dataFileStream.Read(toReadValue, 0, size);
                                // Exactly size bytes are copied into a separate stream, so the
                                // formatter cannot read past the end of the field.
                                var deserStream = new MemoryStream(toReadValue);
                                fld.Value = binaryFormatter.Deserialize(deserStream);
                            }
                            // Set once any field has been read; with no Fields the loop never runs
                            // and the row is not reported as found.
                            RecordInCache = rowIndex;
                            recFounded = true;
                        }
                    }
                }
            }

            return recFounded;
        }

        /// <summary>
        /// intended for methods String.GetBytes() that can produce unpredictable size of values.
        /// </summary>
        private byte[] serizalizeString(string value)
        {
            // Copies the raw UTF-16 code units with no encoding step, so the byte length is
            // exactly two per char, e.g. "abc" gives 6 bytes.
            int binaryLength = value.Length * sizeof(char);
            byte[] binaryValue = new byte[binaryLength];
            Buffer.BlockCopy(value.ToCharArray(), 0, binaryValue, 0, binaryLength);
            return binaryValue;
        }

        public void Clear()
        {
            // Recreates both files empty and resets the counters; the Fields definitions are kept.
            init();
        }

        public void Flush()
        {
            dataFileStream.Flush();
            indexFileStream.Flush();
        }


        /// <summary>
        /// Scratch buffer shared by the steps of AppendRow and cleared after each field.
        /// </summary>
        private byte[] serializedValue;

        public void Dispose()
        {
            dataFileStream.Dispose();
            indexFileStream.Dispose();
            // File deletion errors are ignored; the streams are closed first so the files can be
            // deleted.
            try
            {
                System.IO.File.Delete(dataFileName);
                System.IO.File.Delete(indexFileName);
            }
            catch{
            }
        }


        #region IContainer2CoordsMapper Members

        public object GetData(int rowIndex, int colIndex)
        {
            // Adjacent cells of the same row cost only one read, because LoadRow returns early for
            // the row already in the buffer.
            LoadRow(rowIndex);
            return this.Fields[colIndex].Value;
        }

        public void SetData(
            object obj, 
            int rowIndex, 
            int colIndex
            )
        {
            // saving will not be generated;
        }


        public int RecordCount
        {
            get { return RowsCount; }
        }

        public int ColumnCount
        {
            get { return this.Fields.Count; }
        }

        public string GetColumnName(int colIndex)
        {
            // Column headers come from the names of the Fields definitions, in their order.
            return this.Fields[colIndex].Name;                
        }

        #endregion
    }
}
