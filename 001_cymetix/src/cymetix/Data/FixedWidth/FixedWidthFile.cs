/*
 * Reads and writes a text file of fixed-width records through one FileStream that is opened for
 * both reading and writing. Row n is found by seeking to OffsetPosition + n × RecordLength, where
 * OffsetPosition is the byte just past the ignored leading lines. The column layout in
 * FixedWidthFields comes from a schema file, a schema string or the names on the first line. The
 * reader members walk rows with the CurrentRecord cursor: ExecuteReader resets it and Read
 * advances it. CreateTable defines columns, and InsertValues writes rows at the same cursor;
 * delegate fields notify listeners when fields, ignored lines or the delimiter change.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Windows.Forms;
using BrivoRia.Core.Entities.Data;

namespace cymetix.Data.FixedWidth
{
    public class FixedWidthFile : IDisposable, IGardeLioReader, ISimpleReader, IFields
    {
        public const string HeadersFileExtension = ".ini";
        /// <summary>
        /// Open-file dialog filter in "description | pattern" form, matching schema files by
        /// HeadersFileExtension.
        /// </summary>
        public const string HeadersFileFilter = "Schema files | *" + HeadersFileExtension;
        /// <summary>
        /// Shared by row reads, line reads and dataStreamWriter, so every method that reads or
        /// writes sets Position itself first.
        /// </summary>
        private FileStream dataFileStream;
        private StreamWriter dataStreamWriter;
        private string fileName;
        private FixedWidthFields fixedWidthFields;
        private string fullFileName;
        private string fullHeaderFileName;
        private string schemaFileName = "";
        /// <summary>
        /// Byte position, not a line number; it is set by recalculateOffset and used as the base of
        /// every row seek.
        /// </summary>
        private int offsetPosition; //Start of data after ignored lines
        private int noOfLinesToIgnore;
        private bool firstLineContainsFieldNames;
        private bool displayData;
        /// <summary>
        /// Row cursor shared by Read and InsertValues; ExecuteReader and CreateTable reset it to 0.
        /// </summary>
        private int currentRecord;

        public delegate void FieldsDeterminedDelegate();
        public FieldsDeterminedDelegate OnFieldsDetermined;

        public delegate void IgnoredLinesChangedDelegate();
        public IgnoredLinesChangedDelegate OnIgnoredLinesChanged;

        public delegate void ColumnsDelimiterChangedDelegate();
        public ColumnsDelimiterChangedDelegate OnColumnsDelimiterChanged;

        /// <summary>
        /// Generic column list kept apart from FixedWidthFields; ReadTable fills it from the
        /// fixed-width layout.
        /// </summary>
        Fields fields = new Fields();

        /// <summary>
        /// Leaves the streams and FixedWidthFields unset until FileName is assigned, because that
        /// is what calls initialize.
        /// </summary>
        public FixedWidthFile()
        {
        }

        public FixedWidthFile(string dataFileName) : this (dataFileName, false, false)
        {
        }

        public FixedWidthFile(string dataFileName, bool overwriteExistingFile, bool autoDetermineFieldLenghts)
        {
            initialize(dataFileName, overwriteExistingFile, autoDetermineFieldLenghts);
        }

        /// <summary>
        /// Replaces FixedWidthFields with an empty set each time it runs, so any layout already
        /// defined is dropped. OpenOrCreate creates a missing file, and Create truncates an
        /// existing one; FileShare.ReadWrite lets other handles keep the file open.
        /// </summary>
        private void initialize(string fileName, bool overwriteExistingFile, bool autoDetermineFieldLenghts)
        {
            this.fileName = fileName;
            this.FixedWidthFields = new FixedWidthFields(autoDetermineFieldLenghts);
            dataFileStream = new FileStream(FileName, overwriteExistingFile ? FileMode.Create : FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite, 10000);
            dataStreamWriter = new StreamWriter(dataFileStream);
        }

        public string SchemaFileName
        {
            get { return schemaFileName; }
            set { schemaFileName = value; }
        }

        public string FileName
        {
            get { return fileName; }
            set 
            { 
                // Reopens the file only when the name changes, so assigning the same name keeps
                // the current stream and layout.
                if (fileName != value)
                {
                    fileName = value;
                    initialize(fileName, false, false);
                }
            }
        }

        public bool AutoDetermineFieldLenghts
        {
            get { return this.FixedWidthFields.AutoDetermineFieldLenghts; }
        }

        public FixedWidthFields FixedWidthFields
        {
            get { return fixedWidthFields; }
            set
            {
                fixedWidthFields = value;
            }
        }

        public string FullFileName
        {
            get
            {
                return fullFileName;
            }
            set
            {
                fullFileName = value;
                if (string.IsNullOrEmpty(FullHeaderFileName))
                {
                    string filename = Path.GetFileNameWithoutExtension(fullFileName);
                    string path = Path.GetDirectoryName(fullFileName);
                    FullHeaderFileName = Path.Combine(path, filename + HeadersFileExtension);
                }
            }
        }

        public string FullHeaderFileName
        {
            get
            {
                return fullHeaderFileName;
            }
            set
            {
                fullHeaderFileName = value;
            }
        }

        /// <summary>
        /// Position of first data line on file after skipping the ignored lines
        /// </summary>
        public int OffsetPosition
        {
            get { return offsetPosition; }
            set { offsetPosition = value; }
        }

        public int NoOfLinesToIgnore
        {
            get { return noOfLinesToIgnore; }
            set
            {
                if (noOfLinesToIgnore != value)
                {
                    noOfLinesToIgnore = value;
                    recalculateOffset();
                }
            }
        }

        /// <summary>
        /// Rewinds and skips noOfLinesToIgnore lines, stopping early at end of file, to find where
        /// the data starts. It then reads one more line to measure the record length, including CR
        /// and LF bytes. For example, ignoring "ID,AGE\r\n" (8 bytes) with "Bob,42\r\n" next gives
        /// OffsetPosition 8 and MeasuredRecordLength 8. The stream is left after that first data
        /// line.
        /// </summary>
        private void recalculateOffset()
        {
            dataFileStream.Position = 0;
            bool eof;
            for (int i = 0; i < noOfLinesToIgnore; i++)
            {
                ReadLine(out eof);
                if (eof)
                    break;
            }
            OffsetPosition = (int)dataFileStream.Position;
            ReadLine(out eof);
            FixedWidthFields.MeasuredRecordLength = (int)dataFileStream.Position - OffsetPosition;
            if (OnIgnoredLinesChanged != null)
                OnIgnoredLinesChanged();
        }

        public bool FirstLineContainsFieldNames
        {
            get { return firstLineContainsFieldNames; }
            set 
            {
                firstLineContainsFieldNames = value;
                // Turning the flag on forces at least one ignored line, and the NoOfLinesToIgnore
                // setter then recalculates the offset and measured length. When lines are already
                // ignored, no recalculation happens and the earlier MeasuredRecordLength is used.
                if (firstLineContainsFieldNames)
                {
                    if (NoOfLinesToIgnore == 0)
                        NoOfLinesToIgnore = 1;
                    getNamesAndWidthsFromFirstLine();
                }
            }
        }

        public bool DisplayData
        {
            get { return displayData; }
            set { displayData = value; }
        }

        public int CurrentRecord
        {
            get { return currentRecord; }
            set { currentRecord = value; }
        }
        private void setRowPosition(int rowIndex)
        {
            // With OffsetPosition 8 and RecordLength 8, row 2 starts at byte 24. The seek is
            // skipped when the stream is already there.
            int newpos = OffsetPosition + rowIndex * FixedWidthFields.RecordLength;
            if (dataFileStream.Position != newpos)
                dataFileStream.Position = newpos;
        }

        public bool ReadRow(int rowIndex)
        {
            // The result is true only when the layout has columns and every field read returns
            // bytes; a read that returns nothing ends the row with false. Read passes this value
            // on, so callers loop while it is true.
            bool eof = FixedWidthFields.Count > 0;
            setRowPosition(rowIndex);
            // Delimiter bytes are read into this buffer only to step over them, and only between
            // columns, never after the last.
            byte[] delimiter = new byte[FixedWidthFields.ColumnsDelimiter.Length]; //Column separator buffer
            for (int i = 0; i < FixedWidthFields.Count; i++)
            {
                FixedWidthField fixedWidthField = FixedWidthFields[i];
                byte[] buffer = new byte[fixedWidthField.Width];
                if (dataFileStream.Read(buffer, 0, fixedWidthField.Width) == 0)
                {
                    eof = false;
                    break;
                }
                char[] charBuf = new char[fixedWidthField.Width];
                // Array.Copy widens each byte to one char, so each byte becomes one character
                // without any text decoding.
                Array.Copy(buffer, charBuf, fixedWidthField.Width);
                string s = new string(charBuf);
                fixedWidthField.StringValue = s;
                if (FixedWidthFields.ColumnsDelimiter.Length > 0 && i < FixedWidthFields.Count - 1)
                    dataFileStream.Read(delimiter, 0, FixedWidthFields.ColumnsDelimiter.Length);
            }
            return eof;
        }

        public string ReadFirstLine(out bool eof)
        {
            dataFileStream.Position = 0;
            return ReadLine(out eof);
        }

        /// <summary>
        /// Reads byte by byte so the shared stream position stays exact for the offset arithmetic.
        /// CR bytes are dropped and LF ends the line. At end of file eof is true, and the text read
        /// so far is still returned.
        /// </summary>
        public string ReadLine(out bool eof)
        {
            StringBuilder sb = new StringBuilder();
            while (true)
            {
                int value = dataFileStream.ReadByte();
                eof = (value == -1);
                if (eof)
                    break;
                else if (value != 13 && value != 10)
                {
                    sb.Append((char)value);
                }
                else if (value == 10)
                    break;
            }
            return sb.ToString();
        }

        public void WriteRow(int rowIndex)
        {
            // The record length is computed on demand before the first write, so that
            // setRowPosition has a stride.
            if (FixedWidthFields.CalculatedRecordLength == 0)
                FixedWidthFields.RecalculateRecordLength();

            setRowPosition(rowIndex);
            for (int j = 0; j < FixedWidthFields.Count; j++)
            {
                FixedWidthField fixedWidthField = FixedWidthFields[j];
                // Each field's StringValue is written as is, so row alignment on disk depends on
                // those strings filling their widths.
                dataStreamWriter.Write(fixedWidthField.StringValue);
                if (j < FixedWidthFields.Count - 1)
                    dataStreamWriter.Write(FixedWidthFields.ColumnsDelimiter);
            }

            dataStreamWriter.Write(FixedWidthFields.RecordDelimiter);

            // Flushing after every row empties the writer's buffer before the next call moves the
            // underlying stream. Without it, buffered bytes would land at whatever position the
            // next seek sets.
            dataStreamWriter.Flush();
        }

        public void SaveHeader(string fullFileName)
        {
            FixedWidthFields.SaveHeader(fullFileName, NoOfLinesToIgnore);
        }

        public string SaveHeaderToString()
        {
            // The stream is rewound because SaveHeader returns it positioned after what it wrote;
            // disposing the reader also closes it.
            Stream stream = FixedWidthFields.SaveHeader(NoOfLinesToIgnore);
            stream.Position = 0;
            string s;
            using (StreamReader sr = new StreamReader(stream))
            {
                s = sr.ReadToEnd();
            }
            return s;
        }

        public bool LoadHeader(string fullFileName)
        {
            // noOfLinesToIgnore is set through the field, then OffsetPosition and
            // MeasuredRecordLength are recalculated when a data file is open.
            bool loaded = FixedWidthFields.LoadHeader(fullFileName, out noOfLinesToIgnore);
            if (dataFileStream != null)
                recalculateOffset();
            return loaded;
        }

        public bool LoadHeaderFromString(string s)
        {
            bool loaded = false;
            MemoryStream stream = new MemoryStream();
            // LoadHeader must run inside this block, because disposing the StreamWriter also
            // closes the MemoryStream it wraps.
            using (StreamWriter sw = new StreamWriter(stream))
            {
                sw.Write(s);
                sw.Flush();
                int linesToIgnore;
                loaded = FixedWidthFields.LoadHeader(stream, out linesToIgnore);
                // The offset and the measured length are always recalculated from an open data file.
                noOfLinesToIgnore = linesToIgnore;
                if (dataFileStream != null)
                    recalculateOffset();
            }
            return loaded;
        }

        /// <summary>
        /// Runs only while no columns exist, so a layout loaded from a schema is never overwritten.
        /// The first line is split on the current delimiter, then on comma, semicolon, tab, pipe
        /// and space in that order, until more than one name appears. RemoveEmptyEntries drops
        /// empty pieces, so runs of spaces act as one separator. When the line still yields one
        /// name or none, nothing is defined and no event fires.
        /// </summary>
        private void getNamesAndWidthsFromFirstLine()
        {
            if (FixedWidthFields.Count != 0)
                return;

            bool eof;
            string s = ReadFirstLine(out eof);
            if (!eof)
            {
                string separator = FixedWidthFields.ColumnsDelimiter;
                string[] sArr = s.Split(new string[] { separator }, StringSplitOptions.RemoveEmptyEntries);

                if (sArr.Length <= 1)
                {
                    separator = ",";
                    sArr = s.Split(new string[] { separator }, StringSplitOptions.RemoveEmptyEntries);
                    if (sArr.Length <= 1)
                    {
                        separator = ";";
                        sArr = s.Split(new string[] { separator }, StringSplitOptions.RemoveEmptyEntries);
                    }
                    if (sArr.Length <= 1)
                    {
                        separator = "\t";
                        sArr = s.Split(new string[] { separator }, StringSplitOptions.RemoveEmptyEntries);
                        if (sArr.Length <= 1)
                        {
                            separator = "|";
                            sArr = s.Split(new string[] { separator }, StringSplitOptions.RemoveEmptyEntries);
                            if (sArr.Length <= 1)
                            {
                                separator = " ";
                                sArr = s.Split(new string[] { separator }, StringSplitOptions.RemoveEmptyEntries);
                            }
                        }
                    }
                }

                if (sArr.Length > 1)
                {
                    for (int i = 0; i < sArr.Length; i++)
                    {
                        if (FixedWidthFields.Count - 1 < i)
                            FixedWidthFields.Add(sArr[i], typeof(string));
                        FixedWidthFields[i].Name = sArr[i];
                    }
                    // With a real separator, widths come from separator positions. For
                    // "ID,NAME,AGE", ID gets width 2 and NAME gets 4, with startPos advancing one
                    // character past each comma. The last column takes MeasuredRecordLength minus
                    // its start and minus the record delimiter length. A width that is already set
                    // is kept.
                    if (separator != "" && separator != " ")
                    {
                        // The detected separator is adopted only when no delimiter was configured,
                        // and only then does the change event fire.
                        if (FixedWidthFields.ColumnsDelimiter == "")
                        {
                            FixedWidthFields.ColumnsDelimiter = separator;
                            if (OnColumnsDelimiterChanged != null)
                                OnColumnsDelimiterChanged();
                        }

                        int startPos = 0;
                        for (int i = 0; i < FixedWidthFields.Count; i++)
                        {
                            int endPos = s.IndexOf(separator, startPos);
                            if (endPos != -1)
                            {
                                if (FixedWidthFields[i].Width == 0)
                                    FixedWidthFields[i].Width = endPos - startPos;
                            }
                            else
                            {
                                if (FixedWidthFields[i].Width != 0)
                                    break;

                                FixedWidthFields[i].Width = FixedWidthFields.MeasuredRecordLength - startPos - FixedWidthFields.RecordDelimiter.Length;
                                break;
                            }
                            startPos = endPos + 1;
                        }
                    }
                    else if (sArr.Length > 1)
                    {
                        int startPos = 0;
                        int foundAt;
                        for (int i = 0; i < FixedWidthFields.Count; i++)
                        {
                            if (i < FixedWidthFields.Count - 1)
                                foundAt = s.IndexOf(sArr[i + 1], startPos);
                            else
                                foundAt = FixedWidthFields.MeasuredRecordLength - FixedWidthFields.RecordDelimiter.Length;
                            if (foundAt == -1)
                                break;
                            if (FixedWidthFields[i].Width == 0)
                                FixedWidthFields[i].Width = foundAt - startPos;
                            startPos = foundAt + 1;
                        }
                    }

                    if (OnFieldsDetermined != null)
                        OnFieldsDetermined();
                }
            }

        }

        #region IDisposable Members

        /// <summary>
        /// Flushes pending row bytes before closing the writer and then the file stream that the
        /// writer wraps.
        /// </summary>
        public void Dispose()
        {
            dataStreamWriter.Flush();
            dataStreamWriter.Close();
            dataStreamWriter.Dispose();
            dataFileStream.Close();
            dataFileStream.Dispose();
        }

        #endregion


        #region IGardeLioReader Members

        /// <summary>
        /// Packs everything needed to reopen this source: the path, the schema serialized as text
        /// and the column settings. The table name is the file name without its directory.
        /// </summary>
        public ReaderConfiguration GetConfiguration()
        {
            ReaderConfiguration configuration = new ReaderConfiguration();
            configuration.FileName = FileName;
            configuration.DataSourceId = DataSourceId;
            configuration.DataSourceTypeDescription = TypeIdentification;
            configuration.TableName = Path.GetFileName(FileName);
            configuration.FileName = FileName;
            configuration.SchemaName = "";
            configuration.ConfigurationString = SaveHeaderToString();
            configuration.ColumnsSettings = Fields.SaveColumnsSettings();
            configuration.DisplayData = DisplayData;
            return configuration;
        }

        public void SetConfiguration(ReaderConfiguration configuration)
        {
            // FileName must be assigned before the schema is loaded, because a changed name runs
            // initialize, which replaces FixedWidthFields and would discard a schema loaded
            // earlier.
            FileName = configuration.FileName;
            LoadHeaderFromString(configuration.ConfigurationString);
            Fields.LoadColumnsSettings(configuration.ColumnsSettings);
        }

        public void ReadTable(ReaderConfiguration configuration, bool toDetermineFields)
        {
            // The generic field list is built only once, from the fixed-width layout, and string
            // columns take their width as MaxLength. Row 0 is then read so that the field values
            // hold the first record.
            if(Fields.RecordCount == 0)
            {
                for (int i = 0; i < FixedWidthFields.Count; i++)
                {
                    Field field = new Field();
                    FixedWidthField fixedWidthField = FixedWidthFields[i];
                    field.Name = fixedWidthField.Name;
                    field.Type = fixedWidthField.FieldType;
                    if (fixedWidthField.FieldType == typeof(string))
                        field.MaxLength = fixedWidthField.Width;
                    Fields.Add(field);
                }
            }
            ReadRow(0);
        }

        public  System.Data.DataTable GetTables()
        {
            return null;
        }

        /// <summary>
        /// Columns are appended to any that already exist. String fields get their MaxLength as the
        /// width, and other types are added without one.
        /// </summary>
        public bool CreateTable(string schemaName, string tableName, List<Field> fields, 
            bool withOverwriteDialog)
        {
            CurrentRecord = 0;
            for (int i = 0; i < fields.Count; i++)
            {
                Field field = fields[i];
                if (field.Type == typeof(string))
                    FixedWidthFields.Add(field.Name, field.Type, field.MaxLength);
                else
                    FixedWidthFields.Add(field.Name, field.Type);
            }
            return true;
        }

        /// <summary>
        /// Values are matched to columns by index, so values needs at least as many entries as
        /// fields. The row is written at the cursor, and the cursor then moves on, so successive
        /// calls fill consecutive rows.
        /// </summary>
        public void InsertValues(string tableName, List<object> values, List<Field> fields)
        {
            for (int i = 0; i < fields.Count; i++)
            {
                FixedWidthFields[i].Value = values[i];
            }
            WriteRow(CurrentRecord);
            CurrentRecord++;
        }

        public void Connect()
        {
        }

        public void Disconnect()
        {
        }

        public string TypeIdentification
        {
            get { return SourceDb.FixedWidthTextFile.ToString(); }
        }

        /// <summary>
        /// Only resets the cursor; cmdText has no effect, and every row of the file is the result.
        /// </summary>
        public void ExecuteReader(string cmdText, bool toDetermineFields)
        {
            CurrentRecord = 0;
        }

        public void MarkFieldsForRead()
        {
            Fields.ExtractFieldsForRead(false);
        }


        public bool Read()
        {
            // Reads the row under the cursor and advances the cursor even when the read fails.
            bool eof = ReadRow(CurrentRecord);
            CurrentRecord++;
            return eof;
        }

        public int FieldCount
        {
            get { return FixedWidthFields.Count; }
        }

        public object Value(int columnIndex)
        {
            // Returns the value held by the column from the last ReadRow, so Read must be called
            // before values are taken.
            return FixedWidthFields[columnIndex].Value;
        }

        #endregion

        #region IGardeLioReader Members


        public int DataSourceId
        {
            get
            {
                return dataSourceId;
            }
            set
            {
                dataSourceId = value;
            }
        }

        int dataSourceId = 0;

        public string GetDataSourceName(int dataSourceId)
        {
            return "";
        }
        #endregion

        #region IFields Members


        public Fields Fields
        {
            get { return fields; }
        }

        #endregion
    }
}
