using System;
using System.Data;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using BrivoRia.BusinessLayer.Services;
using BrivoRia.Core.Collections;
using BrivoRia.Core.DataStorage;
using BrivoRia.Engine.Attributes;
using BrivoRia.Engine.Tasks;

namespace BrivoRia.ProcessingEngine.Tasks
{
    [EngineTask("Import master data")]
    public class ImportMasterDataTask : BaseTask<ImportMasterDataTaskData>
    {
        protected override TaskWorkResult Execute(ImportMasterDataTaskData data)
        {
            Data.Stage = "Import master data..";
            Import(data);
            return TaskWorkResult.Empty;
        }

        private void Import(ImportMasterDataTaskData data)
        {
            ReportProgress(0);
            // Field definitions and row data are serialized into two separate XML strings and then
            // saved to the service in a single call.
            string fieldsXml = ConvertXmlToString(PrepareFieldsXml, data.Source);
            string datasXml = ConvertXmlToString(PrepareDatasXml, data.Source);

            using (var dataSourceService = ServiceFactory.CreateDataSourceService(true))
            {
                // A master table opened for viewing is stored again in its own record.
                if (data.Source.OnlyView)
                {
                    dataSourceService.UpdateMasterData(data.MasterDataId, data.Source.TableName, fieldsXml, datasXml);
                }
                else
                {
                    dataSourceService.SaveMasterData(data.Source.TableName, fieldsXml, datasXml);
                }
            }
        }

        private void PrepareFieldsXml(XmlWriter xmlWriter, DataSource source)
        {
            var serializer = new XmlSerializer(typeof(ImportFieldCollection));
            serializer.Serialize(xmlWriter, source.Fields);
        }

        private void PrepareDatasXml(XmlWriter xmlWriter, DataSource source)
        {
            // The schema is written along with the data, so the reader can rebuild the column
            // types.
            source.Data.WriteXml(xmlWriter, XmlWriteMode.WriteSchema);
        }

        private string ConvertXmlToString(System.Action<XmlWriter, DataSource> convert, DataSource source)
        {
            var xmlText = string.Empty;
            // A null delegate gives an empty string instead of an exception.
            if (convert == null)
            {
                return xmlText;
            }

            // The encoding is UTF-16 to match the StreamReader below, which detects the byte order
            // mark when it reads the stream back.
            var xmlWriterSettings = new XmlWriterSettings { Encoding = Encoding.Unicode, OmitXmlDeclaration = true };
            using (var memStream = new MemoryStream())
            {
                using (var xmlWriter = XmlWriter.Create(memStream, xmlWriterSettings))
                {
                    convert.Invoke(xmlWriter, source);
                    // The stream is read back while the writer is still open, before the dispose
                    // at the end of the using block runs. The writer is flushed first so all of its
                    // output is captured, and the reader leaves the stream open for that dispose.
                    xmlWriter.Flush();
                    memStream.Seek(0, SeekOrigin.Begin);
                    using (var readStream = new StreamReader(memStream, Encoding.Unicode, true, 1024, true))
                    {
                        xmlText = readStream.ReadToEnd();
                    }
                }
            }

            return xmlText;
        }

    }

    [EngineTaskData("Import master data")]
    public class ImportMasterDataTaskData
    {
        public DataSource Source { get; private set; }

        /// <summary>
        /// The stored master table a viewed source (OnlyView) is written back to.
        /// </summary>
        public Guid MasterDataId { get; private set; }

        public ImportMasterDataTaskData(DataSource source, Guid masterDataId)
        {
            Source = source;
            MasterDataId = masterDataId;
        }
    }
}
