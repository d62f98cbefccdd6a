/*
 * Holds the quantifier settings for a regex pattern: which quantifier to use, greedy or lazy
 * matching, and the N and M bounds. Each value is kept in the PropertiesBase dictionary, so every
 * change raises PropertyChanged. The Category, Description and DisplayName attributes group and
 * label the properties for editors that read System.ComponentModel metadata. FromXml rebuilds an
 * instance from serialized XML, and Applay hands a pattern string and this object to RegexHelper,
 * which returns the adjusted expression.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using BrivoRia.Core.Helpers;
using log4net;

namespace BrivoRia.Core.Entities.Data.PropertyObjects
{
    public class RegexProperties : PropertiesBase
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(RegexProperties));

        public RegexProperties()
        {
            // Greedy starts as true. Quantifier, From and To stay unset, so they read as the
            // enum's zero value and 0.
            Greedy = true;
        }

        [Category("General")]
        [Description("Specify the number of instances of the selected pattern(s)")]
        public RegexQuantifiers Quantifier
        {
            get
            {
                return GetValue<RegexQuantifiers>("Quantifier");
            }
            set
            {
                SetValue("Quantifier", value);
            }
        }

        [Category("General")]
        [Description("In Greedy mode it will match to the maximal possible number of characters from the input, otherwise it will stop at minimal possible match.")]
        [DisplayName("Greedy")]
        public bool Greedy
        {
            get
            {
                return GetValue<bool>("Greedy");
            }
            set
            {
                SetValue("Greedy", value);
            }
        }

        [Category("Range options")]
        [Description("For quantifiers involving exact numbers (M or N) you can specify the values of these numbers.")]
        [DisplayName("From (N)")]
        public int From
        {
            get
            {
                return GetValue<int>("From");
            }
            set
            {
                SetValue("From", value);
            }
        }

        [DisplayName("To (M)")]
        [Category("Range options")]
        [Description("For quantifiers involving exact numbers (M or N) you can specify the values of these numbers.")]
        public int To
        {
            get
            {
                return GetValue<int>("To");
            }
            set
            {
                SetValue("To", value);
            }
        }

        public static RegexProperties FromXml(string xml)
        {
            if (string.IsNullOrEmpty(xml))
            {
                // Only null and "" are rejected here; a whitespace-only string reaches the XML
                // reader and fails there.
                throw new ArgumentException("Cannot parse empty xml string.", "xml");    
            }

            // XmlSerializer creates the object through the public parameterless constructor, so
            // Greedy stays true unless the XML sets it.
            var serializer = new XmlSerializer(typeof(RegexProperties));

            using (var sr = new StringReader(xml))
            using (var reader = XmlReader.Create(sr, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
            {
                // Malformed XML or an unexpected root element makes Deserialize throw
                // InvalidOperationException.
                return (RegexProperties)serializer.Deserialize(reader);
            }
        }

        public string Applay(string expression)
        {
            return RegexHelper.ApplyRegexPropertiesToRegex(expression, this);
        }
    }
}
