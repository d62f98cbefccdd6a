using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using BrivoRia.Compressor;
using BrivoRia.Core.Collections;
using BrivoRia.Core.DataStorage;
using BrivoRia.Core.Entities;
using BrivoRia.Core.Utils;
using BrivoRia.Entity;
using BrivoRia.Output;
using BrivoRia.Utils;

namespace BrivoRia.Data.DataStorage
{
    /// <summary>
    /// Project state saved and loaded as XML; members marked XmlIgnore are rebuilt at runtime and
    /// never reach the file.
    /// </summary>
    public class DataStorage
    {
        /// <summary>
        /// Объект источника данных Мастеринга
        /// </summary>
        public DataSource MasterData { get; set; }

        /// <summary>
        /// Флаг, указывающий, сохранять ли мастер данные
        /// </summary>
        public bool? SaveMD { get; set; }

        /// <summary>
        /// Классификатор
        /// </summary>
        [XmlIgnore]
        public List<string> ItemDefinitions
        {
            get
            {
                // Standards without an item definition are skipped and duplicates collapse, so the
                // list has each non-empty definition once.
                return
                    DMController.Storage.Standarts.Where(s => !string.IsNullOrEmpty(s.ItemDefinition)).Select(
                        standard => standard.ItemDefinition).Distinct().ToList();
            }
        }

        public RulesCollection Rules { get; set; }

        /// <summary>
        /// Коллекция стандартов
        /// </summary>
        public StandardCollection Standarts { get; set; }

        /// <summary>
        /// Настройки стандартизации при мастеринге
        /// </summary>
        public Collections.Statistics Statistics { get; set; }

        public ProjectOptions Options { get; set; }

        /// <summary>
        /// Остатки от процесса сжатия данных
        /// </summary>
        [XmlIgnore]
        public ProcessingStatistic ProcessingStatistic { get; set; }

        /// <summary>
        /// Какой формат выбран для процесса сжатия (при открытии форматов имен)
        /// </summary>
        public Guid CurrentFormatID { get; set; }

        /// <summary>
        /// Сжатые данные
        /// </summary>
        [XmlIgnore]
        public DataTable CompressedData { get; set; }

        /// <summary>
        /// Стандартизированные данные
        /// </summary>
        [XmlIgnore]
        public DataTable StandardedData { get; set; }

        [XmlIgnore]
        public Dictionary<string, CompressTypes> CompressOptions { get; set; }

        [XmlIgnore]
        public Dictionary<string, int> CountLettersForColumns { get; set; }

        /// <summary>
        /// Результат поиска
        /// </summary>
        [XmlIgnore]
        public List<DMSearchResult> SearchResults { get; set; }

        /// <summary>
        /// Контролл для процесса установки приоритета
        /// </summary>
        public AssignOutputControl AssignOutputControl { get; set; }

        [XmlIgnore]
        public Guid CurrentStandardId { get; set; }

        /// <summary>
        /// Every collection starts non-null so callers and the serializer can add to it without
        /// null checks.
        /// </summary>
        public DataStorage()
        {
            MasterData = new DataSource();
            Rules = new RulesCollection();
            Standarts = new StandardCollection();
            Statistics = new Collections.Statistics();
            ProcessingStatistic = new ProcessingStatistic();
            Options = new ProjectOptions();
            CompressedData = new DataTable();
            CompressOptions = new Dictionary<string, CompressTypes>();
            CountLettersForColumns = new Dictionary<string, int>();
            SearchResults = new List<DMSearchResult>();
        }


        /// <summary>
        /// One serializer is shared by Create and ConvertToXml and built on first use, since
        /// constructing an XmlSerializer for a type is costly.
        /// </summary>
        private static XmlSerializer serializer;

        /// <summary>
        /// Метод для десериализации 
        /// </summary>
        /// <param name="file">Файл</param>
        /// <returns></returns>
        public static DataStorage Create(string file)
        {
            using (FileStream stream = File.OpenRead(file))
            using (StreamReader reader = new StreamReader(stream))
            {
                if (serializer == null)
                {
                    serializer = new XmlSerializer(typeof (DataStorage));
                }

                // The cast yields null rather than throwing if the root element does not
                // deserialize to a DataStorage.
                return serializer.Deserialize(reader) as DataStorage;
            }
        }

        /// <summary>
        /// Возможно, что мастер - это неочищенные данные. Поэтому их нужно обработать и стандартизировать
        /// </summary>
        /// <returns>Коллекция полей мастер данных</returns>
        public ImportFieldCollection GetMasterFields()
        {
            ImportFieldCollection imp = new ImportFieldCollection();
            // Only fields flagged as master fields are copied; the source collection is left
            // unchanged.
            var newNames = MasterData.Fields.Where(field => field.IsMasterField);
            imp.AddRange(newNames);
            return imp;
        }

        /// <summary>
        /// Получает все поля мастринга
        /// </summary>
        /// <returns></returns>
        public ImportFieldCollection GetAllFields()
        {
            ImportFieldCollection imp = new ImportFieldCollection();
            MasterData.Fields.ForEach(imp.Add);

            return imp;
        }

        /// <summary>
        /// Сериализует объект в XML-строку
        /// </summary>
        /// <returns></returns>
        public string ConvertToXml()
        {
            using (StringWriter writer = new StringWriter())
            {
                if (serializer == null)
                {
                    serializer = new XmlSerializer(typeof (DataStorage));
                }

                // Only public read/write members without XmlIgnore are written, so table data and
                // search results are absent from the string.
                serializer.Serialize(writer, this);
                return writer.ToString();
            }
        }

        #region Методы создания источника данных

        /// <summary>
        /// Создает пустой источник данных
        /// </summary>
        /// <param name="reader"></param>
        /// <param name="connectionString"></param>
        /// <param name="target"></param>
        /// <returns></returns>
        public DataSource CreateEmptyDataSource(IReader reader, string connectionString, SourceTargets target)
        {
            // A missing reader gives null instead of an empty source, so callers must check the
            // result.
            if (reader == null)
            {
                return null;
            }

            DataSource source = new DataSource {ConnectionString = connectionString};
            // Fields must be filled before the schema is built, because the table columns are
            // created from them.
            GetColumnInfo(reader, source.Fields);
            CreateTableSchema(reader, source.Data, source.Fields);

            return source;
        }

        /// <summary>
        /// Clears the table and reads at most one page of rows. Returns true when a full page was
        /// filled, false when the reader ran out first or the row limit was reached. rowLimit
        /// counts the rows of the whole import, rowsRead those read on the pages before.
        /// </summary>
        public bool ReadToDataSource(IReader reader, DataTable data, ImportFieldCollection fields, int page, int rowLimit, int rowsRead)
        {
            data.Rows.Clear();

            using (new WaitCursor())
            {
                // The page check comes before Read, so no row is read that the page has no room
                // for.
                while (data.Rows.Count < page && reader.Read())
                {
                    // A rowLimit of 0 means no limit, a negative one admits no row. Example: page
                    // 100, rowLimit 150 gives a full first page, then 50 rows and false.
                    if (rowLimit != 0 && rowsRead + data.Rows.Count >= rowLimit)
                    {
                        return false;
                    }

                    DataRow row = data.NewRow();
                    foreach (var item in fields)
                    {
                        // Values go by column position, so field i must match table column i as
                        // set up by GetColumnInfo.
                        row[item.FieldIndex] = reader.Value(item.FieldIndex);
                    }

                    data.Rows.Add(row);
                }
            }

            return data.Rows.Count == page;
        }

        /// <summary>
        /// Создает источник данных
        /// </summary>
        /// <param name="reader">Ридер</param>
        /// <param name="connectionString">Строка подключения</param>
        /// <param name="target">Цель (Источник/Мастер)</param>
        /// <returns>Источник имеющий данные</returns>
        public DataSource CreateDataSource(IReader reader, string connectionString, SourceTargets target, int rowCount = 0)
        {
            if (reader == null)
            {
                return null;
            }

            DataSource source = new DataSource {ConnectionString = connectionString};
            FillDataSource(reader, source, rowCount);
            // The configuration is read after filling, so the reader must still give it once data
            // has been consumed.
            source.SourceDbType = reader.GetConfiguration().DataSourceType;

            switch (target)
            {
                case SourceTargets.ForDefinitionMatch:
                    source.IsToMatch = true;
                    break;
                case SourceTargets.ForStandatize:
                    source.IsMaster = true;
                    break;
                case SourceTargets.ForReadOnly:
                    break;
                default:
                    // Any other target throws after the data has already been read.
                    throw new ArgumentOutOfRangeException("target");
            }
            return source;
        }

        /// <summary>
        /// Заполняет весь объект данных
        /// </summary>
        /// <param name="reader">Ридер</param>
        /// <param name="source">Источник</param>
        /// <param name="rowCount">Количество строк</param>
        private void FillDataSource(IReader reader, DataSource source, int rowCount)
        {
            // Order matters: column info, then schema from those fields, then rows that index into
            // that schema.
            GetColumnInfo(reader, source.Fields); // важно
            CreateTableSchema(reader, source.Data, source.Fields);
            ReadData(reader, source.Data, source.Fields, rowCount);
        }

        /// <summary>
        /// Читает всю информацию о колонках и помещает их в коллекцию
        /// </summary>
        /// <param name="reader">Ридер (один из поддерживаемых типов</param>
        /// <param name="fields">Моя коллекция</param>
        private void GetColumnInfo(IReader reader, ImportFieldCollection fields)
        {
            fields.Clear();
            // Each field keeps its position in the reader as FieldIndex, which later picks both
            // the reader value and the table column.
            for (int i = 0; i < reader.FieldCount; i++)
            {
                Field importField = reader.Fields[i];
                fields.Add(new ImportField {FieldIndex = i, FieldName = importField.Name});
            }

            if (fields.Count > 0)
            {
                // At least one field must be the item name; when none is marked the first column
                // takes that role.
                if (fields.FindAll(f => f.ItemName).Count == 0)
                {
                    fields[0].ItemName = true;
                }
            }
        }

        /// <summary>
        /// Создает схему данных
        /// </summary>
        /// <param name="reader">Ридер</param>
        /// <param name="data">Динамический объект данных</param>
        /// <param name="fields">Коллекция колонок</param>
        private void CreateTableSchema(IReader reader, DataTable data, ImportFieldCollection fields)
        {
            // Existing columns and rows are dropped so a reused table holds only the new schema.
            data.Columns.Clear();
            data.Rows.Clear();
            data.TableName = reader.GetConfiguration().TableName;
            foreach (var entityField in fields)
            {
                // Columns are added without a type and so hold strings; reader values are stored
                // in them through the DataTable's conversion.
                data.Columns.Add(entityField.FieldName);
            }
        }

        /// <summary>
        /// Читает данные и помещает их в объект
        /// </summary>
        /// <param name="reader">Ридер</param>
        /// <param name="data">Динамический объект данных</param>
        /// <param name="fields">Коллекция колонок</param>
        /// <param name="rowCount">Количество строк</param>
        private void ReadData(IReader reader, DataTable data, ImportFieldCollection fields, int rowCount)
        {
            using (new WaitCursor())
            {
                // A rowCount of 0 reads every row; otherwise reading stops at rowCount, with one
                // extra row pulled from the reader and not kept.
                while (reader.Read() && (data.Rows.Count < rowCount || rowCount == 0))
                {
                    DataRow row = data.NewRow();
                    foreach (var item in fields)
                    {
                        row[item.FieldIndex] = reader.Value(item.FieldIndex);
                    }

                    data.Rows.Add(row);
                }
            }
        }

        #endregion
    }
}
