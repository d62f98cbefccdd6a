/*
 * Stores rows of varying size in a pair of files made for this table: a data file holds each row's
 * fields one after another, and an index file holds one 8-byte start offset per row. AppendRow
 * writes the current values of Fields as a new row. LoadRow reads a row back into the same field
 * objects, so Fields serves both as the row being written and as a one-row read cache, tracked by
 * RecordInCache. The field list and each field's Type must match between writing and reading,
 * because the data carries no column metadata. Clear recreates empty files, and Dispose closes and
 * deletes them.
 */
using System;
using System.IO;
using System.Text;
using System.Data;
using System.Runtime.Serialization.Formatters.Binary;
using BrivoRia.Core.Helpers;
namespace cymetix.Data.VariableRowLengthTable
{
    public class VariableTable : IDisposable
    {
        public int RowsCount
        {
            get { return rowsCount; }
            set { rowsCount = value; }
        }

        public int RecordInCache
        {
            get { return recordInCache; }
            set { recordInCache = value; }
        }

        /// <summary>
        /// Byte length of the data written so far, used as the start offset of the next row. For
        /// example, row 0 starts at 0, and if that row takes 12 bytes, row 1 starts at 12.
        /// </summary>
        private long totalLength = 0;
        public readonly string Name;
        private FileStream dataFileStream;
        private FileStream indexFileStream;

        private int rowsCount = 0;

        /// <summary>
        /// Index of the row whose values are in Fields, or -1 when there is none.
        /// </summary>
        private int recordInCache = -1;

        private readonly string filesPath;

        private string dataFileName
        {
            get
            {
                return Path.Combine(filesPath, Name + ".data");
            }
        }

        private string indexFileName {get
            {
                return Path.Combine(filesPath, Name + ".index");
            }
        }

        private readonly BinaryFormatter binaryFormatter = new BinaryFormatter();

        /// <summary>
        /// Four bytes of Int32 zero. They are written both as the length of a null field and as a
        /// placeholder that AppendRow later overwrites with the real length.
        /// </summary>
        private byte[] zeroBytes=BitConverter.GetBytes(0);
        public readonly Fields Fields = new Fields();
        public VariableTable(string filesPath)
        {
            this.filesPath=filesPath;
            // A new GUID gives each instance its own .data and .index file names inside filesPath.
            Name = Guid.NewGuid().ToString();
            init();
        }


        private void init()
        {
            RowsCount = 0; RecordInCache = -1;
            // FileMode.Create makes new files or truncates existing ones. FileShare.None stops
            // other handles from opening the files while this table holds them.
            dataFileStream = new FileStream(dataFileName, FileMode.Create, FileAccess.ReadWrite, FileShare.None, 10000);
            indexFileStream = new FileStream(indexFileName, FileMode.Create, FileAccess.ReadWrite,FileShare.None,10000);
        }

        /// <summary>
        /// Добавляет в таблицу новую строку
        /// </summary>
        public void AppendRow()
        {
            // The row is built in memory first, so each field's length can be filled in before one
            // single write to the data file.
            MemoryStream recordStream = new MemoryStream();
            indexFileStream.Position = indexFileStream.Length;
            dataFileStream.Position = dataFileStream.Length;
            // The index entry is the 8-byte offset where this row will start in the data file.
            indexFileStream.Write(BitConverter.GetBytes(totalLength), 0, 8);
            RowsCount++;
            // Clearing the cache marker makes the next LoadRow read from disk, even for a row
            // whose values are still in Fields.
            RecordInCache = -1;
            for (int i = 0; i < Fields.Count; i++)
            {
                VariableTableField field = Fields[i];
                // Each field is stored as a 4-byte length followed by that many payload bytes. A
                // non-null value with an empty payload, such as an empty string, also gets length
                // 0 and so reads back as DBNull.
                if (field.Value == System.DBNull .Value || field.Value==null )
                {// This is for saving space. There is a convention that a length of 0 mean a NULL value                    
                    recordStream.Write(zeroBytes, 0, 4);
                }
                else
                {
                    // Remembers where the length goes, writes a zero placeholder, appends the
                    // payload, then seeks back and overwrites the placeholder. For an Int32 value
                    // of 5, the record gains 4 bytes holding 4, then the 4 bytes of 5.
                    long length0pos = recordStream.Length;
                    recordStream.Write(zeroBytes, 0, 4);
                    byte[] fieldSize = null;
                    if (field.Type == typeof(string))
                    {
                        // Strings are stored as their UTF-16 code units, two bytes each, so "ab"
                        // is stored with length 4.
                        fieldSize = serizalizeString((string)field.Value);
                    }
                    else if (field.Type == typeof(byte))
                    {
                        fieldSize = new byte[1];
                        fieldSize[0] = (byte)field.Value;
                    }
                    else if (field.Type == typeof(Int16))
                    {
                        fieldSize = BitConverter.GetBytes((Int16)field.Value);
                    }
                    else if (field.Type == typeof(Int32))
                    {
                        fieldSize = BitConverter.GetBytes((Int32)field.Value);
                    }
                    else if (field.Type == typeof(Int64))
                    {
                        fieldSize = BitConverter.GetBytes((Int64)field.Value);
                    }
                    else if (field.Type == typeof(Decimal))
                    {
                        // A decimal is stored as the text from ToString, and LoadRow parses it
                        // back with Decimal.TryParse.
                        fieldSize = serizalizeString(field.Value.ToString());
                    }
                    else if (field.Type == typeof(double))
                    {
                        fieldSize = BitConverter.GetBytes((double)field.Value);
                    }
                    else if (field.Type == typeof(float))
                    {
                        fieldSize = BitConverter.GetBytes((float)field.Value);
                    }
                    else if (field.Type == typeof(bool))
                    {
                        // BitConverter.GetBytes for a bool gives one byte, which matches the
                        // single byte LoadRow reads.
                        fieldSize = BitConverter.GetBytes((bool)field.Value);
                    }
                    else
                    {
                        // Any other type is written by BinaryFormatter straight into recordStream,
                        // with fieldSize left null. The length below still covers it, because it
                        // measures how much the stream grew.
                        binaryFormatter.Serialize(recordStream, field.Value);
                    }

                    if (fieldSize != null)
                    {
                        recordStream.Write(fieldSize, 0, fieldSize.Length);
                    }

                    // The length leaves out the 4-byte length field itself.
                    Int32 length1 = (int)(recordStream.Length - length0pos - 4);
                    recordStream.Position = length0pos;
                    recordStream.Write(BitConverter.GetBytes(length1), 0, 4);
                    recordStream.Position = recordStream.Length;
                }

            }
            // The finished record is appended to the data file, and totalLength grows by the same
            // amount, so it stays in step with the offsets written to the index.
            byte[] streamBytes = new byte[recordStream.Length];
            recordStream.Position = 0;
            recordStream.Read(streamBytes, 0, streamBytes.Length);
            dataFileStream.Write(streamBytes, 0, streamBytes.Length);
            totalLength += recordStream.Length;            
        }


       
       

        /// <summary>
        /// loads a row in a cache
        /// </summary>
        /// <param name="rowIndex">index of the row. 0 - indexing</param>
        public bool LoadRow(int rowIndex)
        {
            bool result = false;
            // Asking for the row already in Fields returns true without touching the files.
            if (rowIndex == RecordInCache)
            {
                result = true;
            }
            else
            {
                // Each index entry is 8 bytes, so row 3's offset sits at byte 24. A row past the
                // end of the index file makes LoadRow return false.
                long indexPosition = rowIndex * 8;//each row is represented as a long (8 bytes)
                if (indexFileStream.Length > indexPosition)
                {
                    indexFileStream.Position = indexPosition;
                    byte[] indexBytes = new Byte[8];
                    byte[] bytes = new Byte[4];

                    indexFileStream.Read(indexBytes, 0, 4);
                    long position = BitConverter.ToInt64(indexBytes, 0);//1 stage translate from id to position
                    
                    // An offset at or past the end of the data file also gives false.
                    if (dataFileStream.Length > position)
                    {
                        dataFileStream.Position = position;
                        for (int i = 0; i < Fields.Count; i++)
                        {
                            VariableTableField field = Fields[i];
                            // Each field is reset before it is read, and fields are read in the
                            // order AppendRow wrote them, each reading its 4-byte length first.
                            field.Value = null;
                            dataFileStream.Read(bytes, 0, 4);
                            Int32 size = BitConverter.ToInt32(bytes, 0);
                            Byte[] dataBytes = new byte[size];                            
                            if (size==0 )//This is for saving space. There is a convention that a length of 0 mean a NULL value
                            {
                                field.Value = System.DBNull.Value;
                            }
                            else if (field.Type==null  )
                            {
                                field.Value = System.DBNull.Value;
                            }
                            else if (field.Type == typeof(string))
                            {
                                field.Value = StringHelper.DeserizalizeString(dataFileStream, size, dataBytes);
                            }
                            else if (field.Type == typeof(byte))
                            {
                                dataFileStream.Read(dataBytes, 0, 1);
                                field.Value = dataBytes[0];
                            }
                            else if (field.Type == typeof(Int16))
                            {
                                dataFileStream.Read(dataBytes, 0, 2);
                                field.Value = BitConverter.ToInt16(dataBytes, 0);
                            }
                            else if (field.Type == typeof(Int32))
                            {
                                dataFileStream.Read(dataBytes, 0, 4);
                                field.Value = BitConverter.ToInt32(dataBytes, 0);
                            }
                            else if (field.Type == typeof(Int64))
                            {
                                dataFileStream.Read(dataBytes, 0, 8);
                                field.Value = BitConverter.ToInt64(dataBytes, 0);
                            }
                            else if (field.Type == typeof(double))
                            {
                                dataFileStream.Read(dataBytes, 0, 8);
                                field.Value = BitConverter.ToDouble(dataBytes, 0);
                            }
                            else if (field.Type == typeof(decimal))
                            {
                                decimal tmp;
                                Decimal.TryParse(StringHelper.DeserizalizeString(dataFileStream,size,dataBytes), out tmp);
                                field.Value = tmp;
                            }
                            else if (field.Type == typeof(float))
                            {
                                dataFileStream.Read(dataBytes, 0, 4);
                                field.Value = BitConverter.ToSingle(dataBytes, 0);
                            }
                            else if (field.Type == typeof(bool ))
                            {
                                dataFileStream.Read(dataBytes, 0, 1);
                                field.Value = BitConverter.ToBoolean(dataBytes, 0);
                            }
                            else
                            {
                                // Any other type reads exactly size bytes and rebuilds the object
                                // with the same BinaryFormatter used for writing.
                                dataFileStream.Read(dataBytes, 0, size);
                                MemoryStream tempStream = new MemoryStream(dataBytes);
                                field.Value = binaryFormatter.Deserialize(tempStream);
                            }
                            // The cache marker and the true result are set inside the field loop,
                            // so with an empty Fields list a row is never reported as loaded.
                            RecordInCache = rowIndex;
                            result = true;
                           
                        }
                        
                    }
                }
            }
            return result;
        }

        private byte[] serizalizeString(string value)
        {
            // Two bytes per char, with no terminator or header, so the reader needs the stored
            // length to know where the text ends.
            int length = value.Length * 2;
            byte[] fieldSize = new byte[length];
            Buffer.BlockCopy(value.ToCharArray(), 0, fieldSize, 0, length);
            return fieldSize;
        }        

        /// <summary>
        /// Очищает таблицу
        /// </summary>
        public void Clear()
        {
            // The files are closed and then recreated empty under the same names by init, which
            // also zeroes RowsCount and RecordInCache. totalLength is reset here because init
            // leaves it alone.
            dataFileStream.Dispose();
            indexFileStream.Dispose();
            totalLength = 0;
            init();
        }

        /// <summary>
        /// Сохраняет данные на диск
        /// </summary>
        public void Flush()
        {
            // Writes the bytes held in both streams' buffers out to their files.
            dataFileStream.Flush();
            indexFileStream.Flush();
        }

        /// <summary>
        /// Удаляет файлы с диска
        /// </summary>
        public void Dispose()
        {
            dataFileStream.Dispose();
            indexFileStream.Dispose();
            // Errors while deleting the files are swallowed, so Dispose does not throw when a file
            // cannot be removed.
            try
            {
                File.Delete(dataFileName);
                File.Delete(indexFileName);
            }
            catch
            { }
        }
    }
}
