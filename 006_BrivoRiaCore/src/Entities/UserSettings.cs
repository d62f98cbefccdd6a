using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using log4net;

namespace BrivoRia.Core.Entities
{
    public sealed class UserSettings
    {
        private static readonly ILog Logger = LogManager.GetLogger(typeof(UserSettings));

        /// <summary>
        /// A blank settings instance; FromXml returns a fresh blank instance for blank or unreadable input.
        /// </summary>
        public static UserSettings Empty = new UserSettings();
        private List<long> _selectedSources;

        public UserSettings()
        {
            // Starts empty, so a new object serializes with no selected sources.
            SelectedSources = new List<long>();
        }

        public List<long> SelectedSources
        {
            get { return _selectedSources; }
            set { _selectedSources = value; }
        }

        public string ToXml()
        {
            XmlSerializer ser = new XmlSerializer(typeof(UserSettings));
            StringWriter writer = new StringWriter();
            ser.Serialize(writer, this);
            return writer.ToString();
        }

        /// <summary>
        /// Deserialization errors are logged and swallowed; callers get a new blank instance
        /// instead of an exception.
        /// </summary>
        public static UserSettings FromXml(string xml)
        {
            if (!string.IsNullOrWhiteSpace(xml))
            {
                try
                {
                    var ser = new XmlSerializer(typeof(UserSettings));
                    return (UserSettings)ser.Deserialize(new StringReader(xml));
                }
                catch (Exception ex)
                {
                    Logger.Error(ex);
                }
            }
            return new UserSettings();
        }
    }
}
