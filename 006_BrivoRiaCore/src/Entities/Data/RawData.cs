/*
 * Carries one imported data row through matching. It holds the row's text and source, its best and
 * preferred definition, its approval state, the text fragments that matched no definition, and
 * maps from categories to scored definitions. ColoredRepresentation renders Data as rich-text HTML
 * with the unmatched fragments highlighted yellow. Picture loads an image once from PictureLink,
 * which may be a URL or a local file, and caches it. Clone gives the copy its own NotMatchedText
 * list, while every other reference member stays shared with the original.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;
using System.Xml.Serialization;
using BrivoRia.Core.DefinitionHierarchy;
using BrivoRia.Core.Utils;
using log4net;

namespace BrivoRia.Core.Entities.Data
{
    public class RawData : ICloneable
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(RawData));

        /// <summary>
        /// Collections start empty so callers can add to them without null checks. Hierarchy is
        /// left null, and each new instance gets a fresh Id, which has a private setter.
        /// </summary>
        public RawData()
        {
            NotMatchedText = new List<KeyValuePair<int, string>>();
            RawCategories = new List<CategoryScore>();
            AppliedMatches = new Dictionary<CategoryScore, List<ProductDefinitionScore>>();
            AllMatches = new Dictionary<CategoryScore, List<ProductDefinitionScore>>();
            this.ImportedDataColumns = new Dictionary<ImportField, string>();
            Id = Guid.NewGuid();
        }

        public Guid Id { private set; get; }
        public Guid ProductItemId { set; get; }
        [DataBasePropertyName("KeyField")]
        public string ItemName { set; get; }
        public string Data { set; get; }
        public string SourceName { set; get; }
        public int DefinitionCount { set; get; }
        public int BestScore { set; get; }
        public string Hyperlink { set; get; }
        public string Definitions { set; get; }
        [DataBasePropertyName("DataSetId")]
        public Guid SourceId { set; get; }
        public Guid? BestDefinitionId { set; get; }
        public string BestDefinition { set; get; }
        /// <summary>
        /// The attribute keeps the spelling "PrefferedDefinitionId", which differs from the
        /// property name.
        /// </summary>
        [DataBasePropertyName("PrefferedDefinitionId")]
        public Guid? PreferredDefinitionId { set; get; }
        [DataBasePropertyName("PrefferedDefinition")]
        public string PreferredDefinition { set; get; }
        public string Notes { set; get; }
        public string OriginalRow { set; get; }
        public int ApproveStatus { set; get; }
        public string ApproveStatusName { set; get; }
        public DateTime? ApproveDate { set; get; }
        public string UserName { set; get; }
        public string OutputDataHash { set; get; }
        public string RuleHash { set; get; }
        public string ConnString { set; get; }
        public bool IsDefinitionMatch { set; get; }
        public List<KeyValuePair<int, string>> NotMatchedText { set; get; }
        public HierarchyCollection Hierarchy { set; get; }
        public List<CategoryScore> RawCategories { set; get; }
        public Dictionary<CategoryScore, List<ProductDefinitionScore>> AllMatches { set; get; }
        public Dictionary<CategoryScore, List<ProductDefinitionScore>> AppliedMatches { set; get; }
        public Guid ProjectId { set; get; }

        /// <summary>
        /// This value is computed on each read and is left out of XML serialization.
        /// </summary>
        [XmlIgnore]
        public string ColoredRepresentation
        {
            get
            {
                bool needRepeat;
                int retryCount = 0;
                RichTextBoxHtml coloredRtb;

                // Each pass builds a fresh control from Data, paints all text black on white, then
                // highlights each unmatched fragment. An InvalidOperationException, for example
                // from NotMatchedText changing during enumeration, discards the pass and retries
                // after 50 ms.
                do
                {
                    coloredRtb = new RichTextBoxHtml(Data);

                    coloredRtb.Select(coloredRtb.Text, Color.Black, Color.White);

                    needRepeat = false;
                    try
                    {
                        foreach (KeyValuePair<int, string> unit in NotMatchedText)
                        {
                            // Key is the position and Value the fragment text handed to Select for
                            // highlighting.
                            coloredRtb.Select(unit.Value, unit.Key, Color.Black, Color.Yellow);
                        }
                    }
                    catch (InvalidOperationException)
                    {
                        needRepeat = true;
                        retryCount++;
                        System.Threading.Thread.Sleep(50);
                    }
                } while (needRepeat && retryCount < 5);

                return coloredRtb.ToString();
            }
        }

        /// <summary>
        /// Converts HTML back to plain text and stores it in Data. Null input leaves Data
        /// unchanged.
        /// </summary>
        private void UpdateColoredText(string html)
        {
            if (html != null)
            {
                Data = new RichTextBoxHtml(html).Text;
            }
        }

        [XmlIgnore]
        public bool NeedShowColoredText { get; set; }

        [XmlIgnore]
        public Bitmap Picture
        {
            get
            {
                try
                {
                    // Once a load succeeds, later reads return the cached bitmap without touching
                    // PictureLink.
                    if (pictureCache == null)
                    {

                        // A valid URL is tried first. Otherwise PictureLink is treated as a path
                        // and loaded only if the file exists.
                        if (WebHelper.IsValidUrl(this.PictureLink))
                        {
                            using (WebResponse webResponse = WebRequest.Create(PictureLink).GetResponse())
                            using (Stream responseStream = webResponse.GetResponseStream())
                            {
                                // The response is copied into a memory stream because a Bitmap
                                // keeps reading its source stream after construction, while the
                                // response stream is disposed at the end of this block.
                                MemoryStream pictureStream = new MemoryStream();
                                responseStream.CopyTo(pictureStream);
                                pictureStream.Position = 0;
                                pictureCache = new Bitmap(pictureStream);
                            }
                        }
                        else if (!string.IsNullOrWhiteSpace(this.PictureLink) && File.Exists(PictureLink))
                        {
                            pictureCache = new Bitmap(PictureLink);
                        }
                    }
                }
                catch (Exception e)
                {
                    // Any failure is logged at debug level and the cache stays null, so the next
                    // read tries again and this read returns null.
                    log.Debug(e);
                }

                return pictureCache;
            }
        }

        public string PictureLink { set; get; }
        public bool IsDefinitionActual { set; get; }
        public DateTime? CreateDate { set; get; }
        public decimal GalbeRelBestScore { set; get; }
        public Dictionary<ImportField, string> ImportedDataColumns
        {
            set;
            get;
        }

        public byte ProductType { set; get; }
        public string ProductTypeName { set; get; }
        public string ValueColumn { set; get; }

        /// <summary>
        /// Null until an image load succeeds. Clones share the same bitmap instance.
        /// </summary>
        private Bitmap pictureCache;

        /// <summary>
        /// MemberwiseClone shares RawCategories, AllMatches, AppliedMatches, ImportedDataColumns,
        /// Hierarchy and the cached bitmap, and copies Id. So the clone has the same Id, and only
        /// NotMatchedText is independent.
        /// </summary>
        public object Clone()
        {
            RawData copy = (RawData) MemberwiseClone();

            copy.NotMatchedText = new List<KeyValuePair<int, string>>();

            foreach (KeyValuePair<int, string> keyValuePair in NotMatchedText)
            {
                copy.NotMatchedText.Add(new KeyValuePair<int, string>(keyValuePair.Key, keyValuePair.Value));
            }

            return copy;
        }

        /// <summary>
        /// The hash depends only on ProductItemId, so changing ProductItemId while the row sits in
        /// a hashed collection leaves it under its old hash.
        /// </summary>
        public override int GetHashCode()
        {
            return ProductItemId.GetHashCode();
        }
    }
}
