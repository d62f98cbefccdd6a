// Stand-in for LumenWorks.Framework.IO.Csv.CsvReader: a forward-only reader of delimited text with
// quoted fields (quotes may hold delimiters and line breaks; an escape character before a quote, or
// a doubled quote when escape and quote are the same, gives a literal quote), comment lines, an
// optional header record and optional trimming of unquoted fields. Records shorter than the first
// are padded with empty fields and longer ones cut; each such record, and an unclosed quote, is
// noted in ErrorLogFileName when one is set.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace LumenWorks.Framework.IO.Csv
{
    public class CsvReader : IDisposable
    {
        private TextReader reader;
        private readonly bool hasHeaders;
        private readonly char delimiter;
        private readonly char quote;
        private readonly char escape;
        private readonly char comment;
        private readonly bool trimSpaces;

        private string[] headers;
        private string[] currentRecord;
        private List<string> pendingRecord;
        private bool initialized;
        private int fieldCount;
        private long currentRecordIndex = -1;
        private long lineNumber;

        public CsvReader(TextReader reader, bool hasHeaders, char delimiter, char quote, char escape, char comment, bool trimSpaces)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }
            this.reader = reader;
            this.hasHeaders = hasHeaders;
            this.delimiter = delimiter;
            this.quote = quote;
            this.escape = escape;
            this.comment = comment;
            this.trimSpaces = trimSpaces;
        }

        public CsvReader(TextReader reader, bool hasHeaders)
            : this(reader, hasHeaders, ',', '"', '"', '#', true)
        {
        }

        /// <summary>
        /// File that receives one line per malformed record; none is written while it is null.
        /// </summary>
        public string ErrorLogFileName { get; set; }

        public bool HasHeaders
        {
            get { return hasHeaders; }
        }

        public char Delimiter
        {
            get { return delimiter; }
        }

        /// <summary>
        /// Fields per record, taken from the first record (the header record when there is one).
        /// </summary>
        public int FieldCount
        {
            get
            {
                ensureInitialized();
                return fieldCount;
            }
        }

        public long CurrentRecordIndex
        {
            get { return currentRecordIndex; }
        }

        public string[] GetFieldHeaders()
        {
            ensureInitialized();
            return headers == null ? new string[0] : (string[])headers.Clone();
        }

        public string this[int field]
        {
            get
            {
                if (currentRecord == null)
                {
                    throw new InvalidOperationException("No current record: call ReadNextRecord first.");
                }
                if (field < 0 || field >= currentRecord.Length)
                {
                    throw new ArgumentOutOfRangeException("field");
                }
                return currentRecord[field];
            }
        }

        public string this[string fieldName]
        {
            get
            {
                int index = GetFieldIndex(fieldName);
                if (index < 0)
                {
                    throw new ArgumentException("Unknown field: " + fieldName, "fieldName");
                }
                return this[index];
            }
        }

        public int GetFieldIndex(string fieldName)
        {
            ensureInitialized();
            return headers == null ? -1 : Array.IndexOf(headers, fieldName);
        }

        public bool ReadNextRecord()
        {
            ensureInitialized();
            List<string> fields;
            if (pendingRecord != null)
            {
                fields = pendingRecord;
                pendingRecord = null;
            }
            else
            {
                fields = readRecord();
            }
            if (fields == null)
            {
                currentRecord = null;
                return false;
            }
            currentRecord = normalize(fields);
            currentRecordIndex++;
            return true;
        }

        public void Dispose()
        {
            if (reader != null)
            {
                reader.Dispose();
                reader = null;
            }
        }

        private void ensureInitialized()
        {
            if (initialized)
            {
                return;
            }
            initialized = true;
            List<string> first = readRecord();
            if (first == null)
            {
                fieldCount = 0;
                headers = hasHeaders ? new string[0] : null;
                return;
            }
            fieldCount = first.Count;
            if (hasHeaders)
            {
                headers = first.ToArray();
            }
            else
            {
                pendingRecord = first;
            }
        }

        private string[] normalize(List<string> fields)
        {
            // A record with too few fields is padded and one with too many is cut, and reading
            // goes on, with the mismatch only written to ErrorLogFileName; LumenWorks' reader by
            // default reports such a record as malformed and throws a MalformedCsvException.
            if (fields.Count != fieldCount)
            {
                logError("record " + (currentRecordIndex + 2) + " (line " + lineNumber + ") has " + fields.Count + " fields, expected " + fieldCount);
                while (fields.Count < fieldCount)
                {
                    fields.Add("");
                }
                if (fields.Count > fieldCount)
                {
                    fields.RemoveRange(fieldCount, fields.Count - fieldCount);
                }
            }
            return fields.ToArray();
        }

        private void logError(string message)
        {
            if (!string.IsNullOrEmpty(ErrorLogFileName))
            {
                File.AppendAllText(ErrorLogFileName, DateTime.Now.ToString("s") + " " + message + Environment.NewLine);
            }
        }

        /// <summary>
        /// Reads one record; null at the end of the text. Blank lines and comment lines are skipped.
        /// </summary>
        private List<string> readRecord()
        {
            while (true)
            {
                int peek = reader.Peek();
                if (peek < 0)
                {
                    return null;
                }
                if (peek == comment && comment != '\0')
                {
                    reader.ReadLine();
                    lineNumber++;
                    continue;
                }
                if (peek == '\r' || peek == '\n')
                {
                    readLineBreak();
                    continue;
                }
                break;
            }

            List<string> fields = new List<string>();
            StringBuilder field = new StringBuilder();
            bool quoted = false;
            bool fieldStart = true;
            lineNumber++;
            while (true)
            {
                int read = reader.Read();
                if (read < 0)
                {
                    // An unclosed quote at the end of the text is only logged here, and what was
                    // read becomes the last field; LumenWorks' reader treats it as malformed data
                    // and throws.
                    if (quoted)
                    {
                        logError("unclosed quote at line " + lineNumber);
                    }
                    fields.Add(finishField(field, quoted));
                    return fields;
                }
                char c = (char)read;
                if (fieldStart && c == quote)
                {
                    quoted = true;
                    fieldStart = false;
                    readQuoted(field);
                    continue;
                }
                fieldStart = false;
                if (c == delimiter)
                {
                    fields.Add(finishField(field, quoted));
                    field.Length = 0;
                    quoted = false;
                    fieldStart = true;
                }
                else if (c == '\r' || c == '\n')
                {
                    if (c == '\r' && reader.Peek() == '\n')
                    {
                        reader.Read();
                    }
                    fields.Add(finishField(field, quoted));
                    return fields;
                }
                else if (!(quoted && char.IsWhiteSpace(c)))
                {
                    field.Append(c);
                }
            }
        }

        /// <summary>
        /// Reads a quoted field's content up to its closing quote.
        /// </summary>
        private void readQuoted(StringBuilder field)
        {
            while (true)
            {
                int read = reader.Read();
                if (read < 0)
                {
                    return;
                }
                char c = (char)read;
                if (c == escape && escape != quote && reader.Peek() == quote)
                {
                    field.Append((char)reader.Read());
                }
                else if (c == quote)
                {
                    if (escape == quote && reader.Peek() == quote)
                    {
                        field.Append((char)reader.Read());
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    if (c == '\n')
                    {
                        lineNumber++;
                    }
                    field.Append(c);
                }
            }
        }

        private string finishField(StringBuilder field, bool quoted)
        {
            string value = field.ToString();
            return (trimSpaces && !quoted) ? value.Trim() : value;
        }

        private void readLineBreak()
        {
            int c = reader.Read();
            if (c == '\r' && reader.Peek() == '\n')
            {
                reader.Read();
            }
            lineNumber++;
        }
    }
}
