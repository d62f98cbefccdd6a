/*
 * Stores a table of cells that can hold mixed types in two files on disk. The .data file gets each
 * cell's bytes appended to its end. The .index file holds a fixed 13-byte entry per cell: an
 * 8-byte data offset, a 4-byte length and a 1-byte type tag. Entries are laid out row by row at
 * (row * ColumnCount + col) * 13, so all fields must be added before any data is written. SetData
 * appends the bytes and then writes the index entry; GetData reads the entry, seeks to the bytes
 * and rebuilds the value. Each field records the types it has seen. SaveHeaderFile and
 * LoadHeaderFile keep those field names and types in a second table whose base name ends in
 * "_header".
 */
using System;
using System.IO;
using System.Data;
using cymetix.EncryptDecrypt;
using cymetix.Compression;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;

namespace cymetix.Data
{
    public class  VariableTypesTable : XtraGridHelper.IContainer2CoordsMapper, IDisposable
    {
        #region private/static
		/// <summary>
		/// The directory used by the parameterless constructor, which also picks a new GUID as the
		/// file base name.
		/// </summary>
		static public string CommonPath;
        readonly string path;

        readonly string fileNameBase;

        readonly VariableTypesTable headersTable = null;

		FileStream indexFileStream;
        FileStream dataFileStream;

        /// <summary>
        /// One more than the highest row index written. LoadHeaderFile also sets it from the index
        /// file length.
        /// </summary>
        int recordCount = 0;

        public VariableTypeField this[int fieldIndex]
        {
            get { return internalFields[fieldIndex]; }
        }
        
        /// <summary>
        /// Returns null when no field has that name.
        /// </summary>
        public VariableTypeField this[string fieldName]
        {
            get
            {
                VariableTypeField f = null;
                this.fieldsDictionary.TryGetValue(fieldName, out f);
                return f;
            }
        }

        /// <summary>
        /// True means the stream position may no longer be at the end. Appends seek to the end only
        /// while the flag is set, and every read sets it again.
        /// </summary>
        bool indexPositionMovedFormEnd = true;
        bool dataPositionMovedFormEnd = true;

        const string indexExt = ".index";
        const string dataExt = ".data";

        /// <summary>
        /// Looks fields up by name; internalFields holds the same fields in column order.
        /// </summary>
        Dictionary<string, VariableTypeField> fieldsDictionary = new Dictionary<string, VariableTypeField>();

        public readonly string Name;

        /// <summary>
        /// indexFileName = path + fileNameBase + ".index"
        /// </summary>
        string indexFileName
        {
            get
            {
                return Path.Combine(path, fileNameBase + indexExt);
            }
        }

        /// <summary>
        /// dataFileName = path + fileNameBase + ".data"
        /// </summary>
        string dataFileName
        {
            get
            {
                return Path.Combine(path, fileNameBase + dataExt);
            }
        }
        /// <summary>
        /// headerIndexFileName = path + fileNameBase + "_header" + ".index"
        /// </summary>
        string headerIndexFileName
        {
            get
            {
                return Path.Combine(path, headerFileBase + indexExt);
            }
        }

        /// <summary>
        /// headerDataFileName = path + fileNameBase + "_header" + ".data"
        /// </summary>
        string headerDataFileName
        {
            get
            {
                return Path.Combine(path, headerFileBase + dataExt);
            }
        }


        /// <summary>
        /// headerFileBase = fileNameBase + "_header"
        /// </summary>
        string headerFileBase
        {
            get
            {
                return fileNameBase + headersSuffix;
            }
        }

        #endregion

        #region public

        /// <summary>
        /// The tag is stored as one byte at offset 12 of each index entry. Changing the order of
        /// these members changes the stored numbers, and existing files would then be read wrongly.
        /// </summary>
        private enum StorageDataType
        {
            Empty = 0,
            String,
            DateTime,
            Byte ,
            Short,
            Int ,
            Long,
            Float,
            Double ,
            Decimal ,
            Boolean,
            Other
            
        }
        /// <summary>
        /// Contains "Name" and "Types" fields
        /// </summary>
        internal const string headersSuffix = "_header";
        
        readonly int intSerializedByteSize;
        readonly int longSerializedByteSize;
        readonly int indexRowByteSize;
        readonly int indexRowCharSize;

        /// <summary>
        /// The number of 13-byte entries now in the index file. Cells past this count read back as
        /// empty.
        /// </summary>
        int numberOfCellsInIndex = 0;

        public bool ToDeleteFilesAfterClosing { get; set; }
        
        
		public VariableTypesTable() : this(VariableTypesTable.CommonPath) { }
		public VariableTypesTable(string path, string fileNameBase)
        {
            this.ToDeleteFilesAfterClosing = true;

            // A table whose base name ends in "_header" is a header table, so it never looks for a
            // header of its own.
            bool ToMarkAsHeaderWriter = fileNameBase.EndsWith(headersSuffix);

            // 8 bytes of offset, 4 of length and 1 of type tag.
            indexRowByteSize = 13;

            


            this.path = path;
            this.fileNameBase = fileNameBase;

            // When both files exist they are opened and kept after Dispose, and fields are
            // restored from the header files if those exist. Without header files the table opens
            // with no fields and a record count of 0.
            if (File.Exists(this.dataFileName) && File.Exists(this.indexFileName))
            {
                this.ToDeleteFilesAfterClosing = false;

                this.initFileStreams(FileMode.Open);
                if(!ToMarkAsHeaderWriter && 
                    File.Exists(this.headerIndexFileName) && 
                        File.Exists(this.headerDataFileName))
                {
                    this.LoadHeaderFile();
                }
            }
            else
            {
                // FileMode.Create starts both files empty. Such files are deleted on Dispose
                // unless ToDeleteFilesAfterClosing is cleared.
                this.initFileStreams(FileMode.Create);
            }

            
        }

        void initFileStreams(FileMode fileMode)
        {
            string dirIndex = Path.GetDirectoryName(this.indexFileName);
            string dirData = Path.GetDirectoryName(this.dataFileName);

            if (!Directory.Exists(this.indexFileName))
            {
                Directory.CreateDirectory(dirIndex);
            }
            if (!Directory.Exists(dirData))
            {
                Directory.CreateDirectory(dirData);
            }

            indexFileStream = new FileStream(this.indexFileName, fileMode);
            dataFileStream = new FileStream(this.dataFileName, fileMode);
        }
        /// <summary>
        /// A new GUID for each table keeps the file names of different tables from colliding.
        /// </summary>
        public VariableTypesTable(string path) : this(path, Guid.NewGuid().ToString()) { }
       

        /// <summary>
        /// Saves the names and types of the fields to the header files.
        /// There is no header table for headers.
        /// </summary>
        public void SaveHeaderFile()
        {
            // The header names this table's files, so they are kept as well.
            this.ToDeleteFilesAfterClosing = false;
			VariableTypesTable headerWriter = new VariableTypesTable(path, headerFileBase);
            headerWriter.ToDeleteFilesAfterClosing = false;

            headerWriter.AddField("name");
            headerWriter.AddField("types");

            // The header files may already exist from an earlier save, so they are cut to zero
            // length before rewriting.
            headerWriter.ClearFiles();

            // Writes one header row per field and type. For example, a field "age" that has held
            // int and DBNull values gives the rows ("age", Int32) and ("age", DBNull). Type
            // objects are not a listed type, so they are stored as Other with the binary
            // formatter.
            int rowIndex = 0;
            for (int i = 0; i < internalFields.Count; i++)
            {
                VariableTypeField inputField = internalFields[i];
                foreach (KeyValuePair<Type, int> pair in inputField.GetAllTypes())
                {
                    Type pairType = pair.Key;
                    headerWriter.SetData(inputField.Name, rowIndex, 0);
                    headerWriter.SetData(pairType, rowIndex, 1);
                    rowIndex++;
                }

            }
            headerWriter.Dispose();
        }

        public void ClearFiles()
        {
            this.dataFileStream.SetLength(0);
            this.indexFileStream.SetLength(0);
        }
        /// <summary>
        /// Loads the names and types of the fields from the header files.
        /// </summary>
        public void LoadHeaderFile()
        {
            this.ToDeleteFilesAfterClosing = false;
			VariableTypesTable table = new VariableTypesTable(path, headerFileBase);
            
			table.AddField("name");
			table.AddField("types");
			
            // Two columns of 13 bytes make a 26-byte row, so a 260-byte index gives 10 rows and 20
            // cells.
            table.recordCount = (int)(table.indexFileStream.Length) / (table.indexRowByteSize * table.ColumnCount);
			
			table.numberOfCellsInIndex = (int)(table.indexFileStream.Length) / (table.indexRowByteSize);

            

            string currentFieldName = "";
            VariableTypeField field = null;
            for (int rowIndex = 0; rowIndex < table.RecordCount; rowIndex++)
            {
                string fieldName = (string)table.GetData(rowIndex, 0);
                // Consecutive rows with the same name become one field with several types, which
                // matches the order SaveHeaderFile writes them in.
                if (fieldName != currentFieldName)
                {

                    field = this.AddField(fieldName);
                    currentFieldName = fieldName;

                }

                // Bypasses the header field's conversion so the stored Type object comes back
                // unchanged.
                Type fieldType =  (Type)table.getData(rowIndex, 1, false);
                field.AddType(fieldType);
            }
            table.Dispose();
            // Integer division drops a trailing partial row. For example, with 5 columns and 12
            // cells the count is 2. The table must have at least one field here.
            this.recordCount = (int)(indexFileStream.Length) / (this.indexRowByteSize * ColumnCount);
            this.numberOfCellsInIndex = (int)(indexFileStream.Length) / (this.indexRowByteSize);

        }

        private void TryDeleteFiles()
        {
            // Any error is ignored. If the first delete throws, the index file is not tried.
            try
            {
                File.Delete(this.dataFileName);
                File.Delete(this.indexFileName);
            }
            catch { }
        }
        #endregion

        #region private/static
        #region private
        /// <summary>
        /// A zero length becomes DBNull whatever the tag says. Conversion to the column's common
        /// type happens only when it is asked for and a field exists for that column.
        /// </summary>
        private object getData(int rowIndex, int colIndex, bool convertValueToCommonType)
        {
			long dataPosition; int serializedDataLength; StorageDataType dataType;
			readIndex(out dataPosition, out serializedDataLength, out dataType, rowIndex, colIndex);

            object obj = readData(dataPosition, serializedDataLength, dataType);

            if(serializedDataLength > 0)
            {
                if(convertValueToCommonType)
                    if(internalFields.Count > colIndex)
                        obj = internalFields[colIndex].GetConvertedValue(obj);
            }
            else
            {
                obj = DBNull.Value;
            }
            return obj;
        }

        /// <summary>
        /// Each tag must be read back exactly as serializeData wrote it. Decimal comes back through
        /// an 8-byte double.
        /// </summary>
        private object deserializeData(byte[] buffer, StorageDataType dataType)
        {
            object obj;
            if (dataType == StorageDataType.Empty)
            {
                obj = null;
            }
            else if (dataType == StorageDataType.String)
            {
                obj = gardelio.StringHelper.StringHelper.DeserizalizeString(tmpMemoryStream, buffer.Length, buffer);
            }
            else if (dataType == StorageDataType.DateTime)
            {
                obj = new DateTime(BitConverter.ToInt64(buffer, 0));
                return Convert.ToDateTime(obj);
            }
            else if (dataType == StorageDataType.Byte)
            {
                return buffer[0];
            }
            else if (dataType == StorageDataType.Short)
            {
                return BitConverter.ToInt16(buffer, 0);
            }
            else if (dataType == StorageDataType.Int)
            {
                return BitConverter.ToInt32(buffer, 0);
            }
            else if (dataType == StorageDataType.Long)
            {
                return BitConverter.ToInt64(buffer, 0);
            }
            else if (dataType == StorageDataType.Float)
            {
                return BitConverter.ToSingle(buffer, 0);
            }
            else if (dataType == StorageDataType.Double)
            {
                return BitConverter.ToDouble(buffer, 0);
            }
            else if (dataType == StorageDataType.Boolean)
            {
                return BitConverter.ToBoolean(buffer, 0);
            }
            else if (dataType == StorageDataType.Decimal)
            {
                return Convert.ToDecimal(BitConverter.ToDouble(buffer, 0));
            }
            else
            {
                MemoryStream memoryStreamBuffer = new MemoryStream(buffer);
                return binaryFormatter.Deserialize(memoryStreamBuffer);
            }
            return obj;
        }

        #region index and data
        /// <summary>
        /// An entry with offset 0, length 0 and tag Empty reads back as DBNull.
        /// </summary>
        private bool addEmptyIndexCell()
        {
			if (indexPositionMovedFormEnd)
			{
				indexFileStream.Seek(0, SeekOrigin.End);
				indexPositionMovedFormEnd = false;
			}

			return this.writeIndexCell(0, 0, StorageDataType.Empty);
        }

        /// <summary>
        /// Writes at the current index position, so callers must set the position first.
        /// </summary>
        private bool writeIndexCell(long dataPosition, int serializedDataLength, StorageDataType dataType)
        {
            bool success = true;
            
            if (success)
            {
				byte[] writeBytes = new byte[13];
				Buffer.BlockCopy(BitConverter.GetBytes(dataPosition), 0, writeBytes, 0, sizeof(long));
				Buffer.BlockCopy(BitConverter.GetBytes(serializedDataLength), 0, writeBytes, sizeof(long), sizeof(int));
				writeBytes[12] = (byte)dataType;

				indexFileStream.Write(writeBytes, 0, writeBytes.Length);
            }
            return success;
        }
		
		/// <summary>
		/// Returns the position of the cell in the index file; cellIndex is the number of the cell.
		/// </summary>
		private int getIndexStreamPosition(int rowIndex, int colIndex, out int cellIndex)
		{
			// With 3 columns, row 2 and column 1 give cell 7 at byte 91.
			cellIndex = rowIndex * this.ColumnCount + colIndex;
			return cellIndex * this.indexRowByteSize;
		}
		/// <summary>
		/// rowIndex is < recordCount
		/// colIndex is < ColumnCount	should be correct because is read from the file
		/// </summary>
		private void readIndex(out long dataPosition, out int serializedDataLength, out StorageDataType dataType,
			int rowIndex, int colIndex)
		{
			dataPosition = 0; serializedDataLength = 0; dataType = StorageDataType.Empty;

			int checkRowIndex;
			int streamPos = this.getIndexStreamPosition(rowIndex, colIndex, out checkRowIndex);
			// A cell past the end of the index keeps the defaults of offset 0, length 0 and Empty.
			if (checkRowIndex < this.numberOfCellsInIndex)
			{
				if (this.indexFileStream.Position != streamPos)
				{
					this.indexFileStream.Position = streamPos;
				}

				// The read moved the position, so the next append must seek to the end again.
				this.indexPositionMovedFormEnd = true;

				int readBufferLength = 13;
				byte[] readLongBuffer = new byte[readBufferLength];
				this.indexFileStream.Read(readLongBuffer, 0, readBufferLength);
				dataPosition = BitConverter.ToInt64(readLongBuffer, 0);
				serializedDataLength = BitConverter.ToInt32(readLongBuffer, 8);
				dataType = (StorageDataType)readLongBuffer[12];

			}
		}
		private object readData(long dataPosition, int serializedDataLength, StorageDataType dataType)
		{
			this.dataPositionMovedFormEnd = true;

			if (this.dataFileStream.Position != dataPosition)
			{
				this.dataFileStream.Position = dataPosition;
			}

			byte[] readBuffer = new byte[serializedDataLength];
			
			// A length of 0 reads nothing and gives an empty buffer.
			this.dataFileStream.Read(readBuffer, 0, serializedDataLength);

			return this.deserializeData(readBuffer, dataType);
		}
		
		/// <summary>
		/// An existing cell's entry is overwritten in place. Its old bytes stay in the data file,
		/// which only grows. A cell past the end first pads the gap with empty entries.
		/// </summary>
		private bool writeIndex(long dataPosition, int serializedDataLength, StorageDataType dataType, 
			int rowIndex, int colIndex)
		{
			bool ret = true;
			int checkRowIndex;
			int streamPos = this.getIndexStreamPosition(rowIndex, colIndex, out checkRowIndex);
			if (checkRowIndex < this.numberOfCellsInIndex)
			{
				this.indexFileStream.Position = streamPos;
			}

			else
			{
				long endPos = (long)this.numberOfCellsInIndex * this.indexRowByteSize;
				if (this.indexFileStream.Position != endPos)
				{
					this.indexFileStream.Position = endPos;
				}

				// With 4 entries and a write to cell 6, empty cells 4 and 5 are added, the count
				// becomes 7, and then cell 6's entry is written.
				while (checkRowIndex > this.numberOfCellsInIndex)
				{
					this.addEmptyIndexCell();
					this.numberOfCellsInIndex++;
				}
				this.numberOfCellsInIndex++;
			}

			this.writeIndexCell(dataPosition, serializedDataLength, dataType);

			return ret;
		}
        #endregion
        #region Datatype serializers
		/// <summary>
		/// Null and DBNull both map to Empty with the type DBNull. Types are matched exactly, so an
		/// enum or any unlisted type becomes Other.
		/// </summary>
		private StorageDataType getInternalDataType(object obj, out Type type)
        {
            StorageDataType dataType = StorageDataType.Empty;
            
            type = typeof(DBNull);
			if (obj != null && obj != DBNull.Value)
            {
                type = obj.GetType();
                if (type == typeof(string))
                    dataType = StorageDataType.String;
                else if (type == typeof(DateTime))
                    dataType = StorageDataType.DateTime;
                else if (type == typeof(byte))
                    dataType = StorageDataType.Byte;
                else if (type == typeof(Int16))
                    dataType = StorageDataType.Short;
                else if (type == typeof(int))
                    dataType = StorageDataType.Int;
                else if (type == typeof(Int64))
                    dataType = StorageDataType.Long;
                else if (type == typeof(float))
                    dataType = StorageDataType.Float;
                else if (type == typeof(double))
                    dataType = StorageDataType.Double;
                else if (type == typeof(Boolean))
                    dataType = StorageDataType.Boolean;
                else if (type == typeof(decimal))
                    dataType = StorageDataType.Decimal;
                else
                    dataType = StorageDataType.Other;
            }

			return dataType;
        }

		private byte[] serializeData(object obj, out StorageDataType dataType, out Type type)
		{
			dataType = this.getInternalDataType(obj, out type);

			byte[] buffer;

			// An empty value is stored as zero bytes, which getData reads back as DBNull.
			if (dataType == StorageDataType.Empty)
			{
				buffer = new byte[0];
			}
			else if (dataType == StorageDataType.String)
			{
				buffer = gardelio.StringHelper.StringHelper.SerizalizeString((string)obj);
			}
			else if (dataType == StorageDataType.DateTime)
			{
				buffer = BitConverter.GetBytes(((DateTime)obj).Ticks);
			}
			else if (dataType == StorageDataType.Byte)
			{
				buffer = new byte[1];
				buffer[0] = (byte)obj;
			}
			else if (dataType == StorageDataType.Short)
			{
				buffer = BitConverter.GetBytes((Int16)obj);
			}
			else if (dataType == StorageDataType.Int)
			{
				buffer = BitConverter.GetBytes((int)obj);
			}
			else if (dataType == StorageDataType.Long)
			{
				buffer = BitConverter.GetBytes((Int64)obj);
			}
			else if (dataType == StorageDataType.Float)
			{
				buffer = BitConverter.GetBytes((float)obj);
			}
			else if (dataType == StorageDataType.Double)
			{
				buffer = BitConverter.GetBytes((double)obj);
			}
			else if (dataType == StorageDataType.Boolean)
			{
				buffer = BitConverter.GetBytes((bool)obj);
			}
			else if (dataType == StorageDataType.Decimal)
			{
				// Decimal is stored as an 8-byte double.
				buffer = BitConverter.GetBytes(Convert.ToDouble((decimal)obj));
			}
			else
			{
				// The shared scratch stream is emptied before each use, so bytes from an earlier
				// value don't carry over.
				this.tmpMemoryStream.SetLength(0);
				binaryFormatter.Serialize(tmpMemoryStream, obj);
				int length = (int)this.tmpMemoryStream.Length;

				buffer = new byte[length];
				this.tmpMemoryStream.Position = 0;
				tmpMemoryStream.Read(buffer, 0, length);
			}

			return buffer;
		}

        #endregion
		#endregion
		#endregion

		#region public
		/// <summary>
		/// A name already in use makes Dictionary.Add throw.
		/// </summary>
		public VariableTypeField AddField(string fieldName)
        {
            VariableTypeField f = new VariableTypeField(fieldName);
            internalFields.Add(f);
            this.fieldsDictionary.Add(fieldName, f);
            return f;
        }

        public object GetData(int rowIndex, int colIndex)
        {
            return getData(rowIndex, colIndex, true);
        }
        

        public void SetData(object obj, int rowIndex, int colIndex)
        {
            // Writing to any row past the end extends the record count to that row plus one.
            if (rowIndex >= recordCount)
            {
                recordCount = rowIndex + 1;

            }
			StorageDataType dataType;
            Type type;
			byte[] serializedData = serializeData(obj, out dataType, out type);

            // Records the value's type on the column's field. colIndex must name an existing
            // field.
            internalFields[colIndex].AddType(type);

            if (dataPositionMovedFormEnd)
            {
                dataFileStream.Seek(0, SeekOrigin.End);
                dataPositionMovedFormEnd = false;
            }

            int length = serializedData.Length;
            // The position taken before the write is the offset of the new bytes, and the index
            // entry points to it.
            long position = dataFileStream.Position;
            dataFileStream.Write(serializedData, 0, serializedData.Length);
            writeIndex(position, length, dataType, rowIndex, colIndex);
        }

        public int RecordCount
        {
            get { return recordCount; }
        }

        public int ColumnCount
        {
            get { return internalFields.Count; }
        }

        public string GetColumnName(int colIndex)
        {
            return internalFields[colIndex].Name;
        }

        #endregion
		


        readonly List<VariableTypeField> internalFields = new List<VariableTypeField>();

        readonly System.Runtime.Serialization.Formatters.Binary.BinaryFormatter binaryFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
        /// <summary>
        /// The serializer and the string deserializer share this scratch stream, so their calls
        /// must not overlap.
        /// </summary>
        readonly System.IO.MemoryStream tmpMemoryStream = new System.IO.MemoryStream();
        #region IDisposable Members

        public void Dispose()
        {
            this.dataFileStream.Dispose();
            this.indexFileStream.Dispose();
            // The streams are closed first so that the files can be deleted.
            if (this.ToDeleteFilesAfterClosing)
                this.TryDeleteFiles();
        }

        #endregion
    }
}
