/*
 * Uses a delimited text file as a data source. The file name, header flag, delimiter, quote,
 * escape, comment character and encoding name are held in fields, and they are saved into and
 * restored from a ReaderConfiguration as a keyed connection-style string. ReadTable opens a
 * CsvReader over the file, works out the header names, and then either rebuilds the Fields list or
 * checks it against the file. Read and Value then walk the records through that reader, and
 * Dispose releases it. CreateTable writes a header line and InsertValues appends one line per
 * call; each reopens the file named by FileName with the chosen encoding.
 */
using BrivoRia.Core.Entities.Data;
using gardelio;
using LumenWorks.Framework.IO.Csv;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Text;

namespace cymetix.Data
{
    public class Text : IGardeLioReader, ISimpleReader, IFields, IDisposable
    {
        /// <summary>
        /// These static defaults are copied by field initializers, so changing them affects only
        /// instances created afterward.
        /// </summary>
        public static char defaultDelimiter = ',';       
        public static char defaultQuote = '\"';
        public static char defaultComment = '#';
        /// <summary>
        /// The escape character is the same as the quote, so a quote inside a quoted field is
        /// expressed by doubling it.
        /// </summary>
        public static char defaultEscape = '\"';

        private CsvReader csv;
        private string[] headers;

        private bool hasHeaders = true;
        private char delimiter = defaultDelimiter;
        /// <summary>
        /// Holds an encoding display name rather than an Encoding; getEncodingByName turns it back
        /// into an Encoding whenever the file is opened.
        /// </summary>
        private string encodingName = Encoding.Default.EncodingName;
        private char quote = defaultQuote;
        private char comment = defaultComment;
        private char escape = defaultEscape;

        private string fileName;
        private DbConnectionStringBuilder connStringBuilder = new DbConnectionStringBuilder();
        private Fields fields = new Fields();

        private bool displayData;
        private int fieldCount;
        private int dataSourceId;

        /// <summary>
        /// Key names used in the stored configuration string; the quote setting is stored under
        /// "Quotation".
        /// </summary>
        private struct ConfigurationFields
        {
            public static string FileName { get { return "FileName"; } }
            public static string HasHeaders { get { return "HasHeaders"; } }
            public static string Delimiter { get { return "Delimiter"; } }
            public static string Quote { get { return "Quotation"; } }
            public static string Escape { get { return "Escape"; } }
            public static string Comment { get { return "Comment"; } }
            public static string EncodingName { get { return "EncodingName"; } }
        }

        
        #region Constructors
        public Text()
        {
        }

        /// <summary>
        /// Every setting other than the file name keeps its default.
        /// </summary>
        public Text(string fileName)
        {
            this.fileName = fileName;
            
        }

        public Text(string fileName, bool hasHeaders, char delimiter, char quote, char escape, char comment, string encodingName)
        {
            this.fileName = fileName;
            this.hasHeaders = hasHeaders;
            this.delimiter = delimiter;
            this.quote = quote;
            this.escape = escape;
            this.comment = comment;
            this.encodingName = encodingName;
        }
        #endregion

        #region Properties
        public bool DisplayData
        {
            get { return displayData; }
            set { displayData = value; }
        }

        public bool HasHeaders
        {
            get { return hasHeaders; }
            set { hasHeaders = value; }
        }
        public char Delimiter
        {
            get { return delimiter; }
            set { delimiter = value; }
        }
        public string EncodingName
        {
            get { return encodingName; }
            set { encodingName = value; }
        }
        public char Quote
        {
            get { return quote; }
            set { quote = value; }
        }
        public char Comment
        {
            get { return comment; }
            set { comment = value; }
        }
        public char Escape
        {
            get { return escape; }
            set { escape = value; }
        }

        private DbConnectionStringBuilder ConnStringBuilder
        {
            get { return connStringBuilder; }
            set { connStringBuilder = value; }
        }
        #endregion Properties

        #region Methods
        
        public ReaderConfiguration GetConfiguration()
        {
            ReaderConfiguration config = new ReaderConfiguration();
            // A fresh builder is used on each call, so keys left over from an earlier
            // SetConfiguration are not carried into the saved string.
            ConnStringBuilder = new DbConnectionStringBuilder();
            ConnStringBuilder[Text.ConfigurationFields.FileName] = FileName;
            ConnStringBuilder[Text.ConfigurationFields.HasHeaders] = HasHeaders.ToString();
            ConnStringBuilder[Text.ConfigurationFields.Delimiter] = Delimiter;
            ConnStringBuilder[Text.ConfigurationFields.Quote] = Quote;
            ConnStringBuilder[Text.ConfigurationFields.Escape] = Escape;
            ConnStringBuilder[Text.ConfigurationFields.Comment] = Comment;
            ConnStringBuilder[Text.ConfigurationFields.EncodingName] = EncodingName;
            config.DataSourceId = DataSourceId;
            config.ConfigurationString = ConnStringBuilder.ToString();
            config.SelectCmd = "";
            config.ColumnsSettings = Fields.SaveColumnsSettings();
            config.DataSourceTypeDescription = TypeIdentification;
            config.TableName = Path.GetFileName(FileName);
            config.FileName = FileName;
            config.SchemaName = "";
            config.DisplayData = DisplayData;
            return config;
        }

        public void SetConfiguration(ReaderConfiguration configuration)
        {
            ConnStringBuilder = new DbConnectionStringBuilder { ConnectionString = configuration.ConfigurationString };
            // The DbConnectionStringBuilder indexer throws if a key is missing, so every key
            // except EncodingName must be present in the stored string.
            FileName = ConnStringBuilder[Text.ConfigurationFields.FileName].ToString();
            HasHeaders = Convert.ToBoolean(ConnStringBuilder[Text.ConfigurationFields.HasHeaders]);
            // Only the first character of each stored value is used, and an empty value throws
            // IndexOutOfRangeException.
            Delimiter = ConnStringBuilder[Text.ConfigurationFields.Delimiter].ToString()[0];
            Quote = ConnStringBuilder[Text.ConfigurationFields.Quote].ToString()[0];
            Escape = ConnStringBuilder[Text.ConfigurationFields.Escape].ToString()[0];
            Comment = ConnStringBuilder[Text.ConfigurationFields.Comment].ToString()[0];
            object encodingObj;
            // EncodingName is optional; when it is absent, the current encoding name is kept.
            if (ConnStringBuilder.TryGetValue(Text.ConfigurationFields.EncodingName, out encodingObj))
            {
                EncodingName = encodingObj.ToString();
            }
            this.dataSourceId = configuration.DataSourceId;
            // Loads the saved column settings into Fields; ReadTable later compares these fields
            // with the file's headers unless it is told to rebuild them.
            Fields.LoadColumnsSettings(configuration.ColumnsSettings);
            DisplayData = configuration.DisplayData;
        }

        public void ExecuteReader(string fileName, bool toDetermineFields)
        {
        }

        /// <summary>
        /// Compares display names against the encodings the system has, as the CSV dialog lists
        /// them; any unknown name falls back to the system default ANSI encoding.
        /// </summary>
        private Encoding getEncodingByName()
        {
            // Takes the first system encoding whose display name matches, or Encoding.Default if
            // none does. The chain below then swaps in the static Encoding instance that has the
            // same display name.
            Encoding enc = Encoding.GetEncodings().Select(info => info.GetEncoding())
                .FirstOrDefault(encoding => encoding.EncodingName == EncodingName) ?? Encoding.Default;
            if (EncodingName == Encoding.ASCII.EncodingName)
            {
                enc = Encoding.ASCII;
            }
            else if (EncodingName == Encoding.BigEndianUnicode.EncodingName)
            {
                enc = Encoding.BigEndianUnicode;
            }
            else if (EncodingName == Encoding.Default.EncodingName)
            {
                enc = Encoding.Default;
            }
            else if (EncodingName == Encoding.Unicode.EncodingName)
            {
                enc = Encoding.Unicode;
            }
            else if (EncodingName == Encoding.UTF32.EncodingName)
            {
                enc = Encoding.UTF32;
            }
            else if (EncodingName == Encoding.UTF7.EncodingName)
            {
                enc = Encoding.UTF7;
            }
            else if (EncodingName == Encoding.UTF8.EncodingName)
            {
                enc = Encoding.UTF8;
            }
            return enc;
        }

        public void ReadTable(ReaderConfiguration configuration, bool toDetermineFields)
        {
            Encoding enc = getEncodingByName();
            // The path comes from the configuration passed in, while the header, delimiter, quote,
            // escape and comment settings come from this instance's properties.
            csv = new CsvReader(new StreamReader(configuration.FileName, enc), HasHeaders, Delimiter, Quote, Escape, Comment, false); 
            csv.ErrorLogFileName = Path.Combine(App.Paths.Temp, "error.log");
            // The field count is read from the file's first record and is kept for the FieldCount
            // property.
            fieldCount = csv.FieldCount;
            if (HasHeaders)
            {
                headers = csv.GetFieldHeaders();
            }
            else
            {
                // Without a header line, columns are named from zero; for example three columns
                // give Col0, Col1 and Col2.
                headers = new string[fieldCount];
                for (int i = 0; i < fieldCount; i++)
                {
                    headers[i] = "Col" + i;
                }
            }

            // When fields are not being rebuilt, the existing field list is kept and compared
            // against the file; a difference throws StructureException.
            if (toDetermineFields)
            {
                // Rebuilding discards any column settings loaded earlier by SetConfiguration.
                Fields.Clear();
                foreach (string hdr in headers)
                {
                    Field fld = new Field();
                    fld.Name = hdr;
                    Fields.Add(fld);
                }
            }
            else if (!isStructureSame())
            {
                throw new StructureException("Current data structure is different than saved");
            }
        }

        bool isStructureSame()
        {
            // Both the count and the order must match; for example saved fields [A, B] against
            // file headers [B, A] gives false.
            bool toReturn = fields.RecordCount == headers.Length;

            if (toReturn)
            {
                for (int i = 0; i < headers.Length; i++)
                {
                    if (fields[i].Name != headers[i])
                    {
                        toReturn = false;
                        break;
                    }
                }
            }
            return toReturn;
        }

        public DataTable GetTables()
        {
            return null;
        }

        public void MarkFieldsForRead()
        {
            Fields.ExtractFieldsForRead(false);
        }

        public Boolean Read()
        {
            // Returns false once the file is exhausted; ReadTable must run first, because until
            // then csv is null.
            return csv.ReadNextRecord();
        }

        public Object Value(int columnIndex)
        {
            // Returns the field at that index in the current record, as the reader's string value.
            return csv[columnIndex];
        }

        public int FieldCount
        {
            get { return fieldCount; }
        }

        public Fields Fields
        {
            get { return fields; }
        }

        /// <summary>
        /// Create a new text file with a header line
        /// </summary>
        /// <param name="fields">List of field name to be written into text file</param>
        /// <returns>true if executed</returns>
        public bool CreateTable(string schemaName, string tableName, List<Field> fields, bool withOverwriteDialog)
        {
            // Opens with append set to false, so an existing file at FileName is overwritten.
            // Names are quoted and separated by the delimiter, and the line ends in CRLF; for
            // example fields A and B with ';' give "A";"B".
            using (StreamWriter sw = new StreamWriter(fileName, false, getEncodingByName()))
            {
                for (int i = 0; i < fields.Count; i++)
                {
                    sw.Write("\"");
                    sw.Write(fields[i].Name);
                    sw.Write("\"");
                    if (i < fields.Count - 1)
                    {
                        sw.Write(Delimiter);
                    }
                }
                sw.Write("\r\n");
                sw.Close();
            }
            return true;
        }

        /// <summary>
        /// Append the values provided as a line to the text file
        /// </summary>
        public void InsertValues(string tableName, List<object> values, List<Field> fields)
        {
            string quotation = "\"";
            // Opens in append mode on each call, so every call adds exactly one line after the
            // header.
            using (StreamWriter sw = new StreamWriter(fileName, true, getEncodingByName()))
            {
                // The loop runs over fields, so values needs at least as many items as fields or
                // indexing throws.
                for (int i = 0; i < fields.Count; i++)
                {
                    Field field = fields[i];
                    object val = values[i];
                    // A null or DBNull value becomes an empty field; for example values 1, null
                    // and "x" for int, int and string fields give 1,,"x".
                    if (val == DBNull.Value || val == null)
                    {
                        if (i < fields.Count - 1)
                        {
                            sw.Write(Delimiter);
                        }
                    }
                    else
                    {
                        string valStr = val.ToString();
                        // Quotes are doubled before the type check, so quoted string fields stay
                        // parseable with the escape character equal to the quote.
                        valStr = valStr.Replace(quotation, quotation + quotation);
                        // Decimal and int values are written using the current culture's ToString,
                        // so the decimal separator depends on the culture; they are quoted only when
                        // they contain the delimiter.
                        if (field.Type == typeof(decimal) || field.Type == typeof(int))
                        {
                            if (valStr.IndexOf(Delimiter) >= 0)
                            {
                                valStr = quotation + valStr + quotation;
                            }
                            sw.Write(valStr);
                        }
                        else if (field.Type == typeof(bool))
                        {
                            // A bool is written as 1 or 0; the cast throws if the field is typed
                            // bool but the value is not.
                            sw.Write((bool)val ? "1" : "0");
                        }
                        else
                        {
                            if(field.Type == typeof(DateTime))
                            {
                                valStr = val.ToString();
                            }
                            // Every other type is enclosed in quotes; for example He said "hi" is
                            // written as "He said ""hi""".
                            sw.Write(quotation);
                            sw.Write(valStr);
                            sw.Write(quotation);
                        }
                        if (i < fields.Count - 1)
                        {
                            sw.Write(Delimiter);
                        }                    
                    }
                }
                sw.Write("\r\n");
                sw.Close();
            }
        }

        /// <summary>
        /// Connect and Disconnect do nothing, because the file is opened in ReadTable and by each
        /// write method.
        /// </summary>
        public void Connect()
        {
        }

        public void Disconnect()
        {
        }

        public string TypeIdentification
        {
            get { return SourceDb.CSV.ToString(); }
        }

        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }

        public int DataSourceId
        {
            get { return dataSourceId; }
            set { dataSourceId = value; }
        }

        public string GetDataSourceName(int dataSourceId)
        {
            // Returns an empty string whatever id is passed.
            return "";
        }

        public void Dispose()
        {
            // Only the reader needs releasing here; the writers are closed within each call.
            if (csv != null)
            {
                csv.Dispose();
            }
        }

        #endregion Methods
    }
}
