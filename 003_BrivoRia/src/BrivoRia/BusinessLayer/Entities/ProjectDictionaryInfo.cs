using System;
using System.Collections.Generic;
using BrivoRia.Dictionaries.Entity;
using BrivoRia.Storage.MsSqlStorage;

namespace BrivoRia.BusinessLayer.Entities
{
    /// <summary>
    /// A project dictionary with its settings and the data sets it is built from.
    /// </summary>
    public class ProjectDictionaryInfo
    {
        public ProjectDictionaryInfo()
        {
            ProjectDictionaryDataSets = new List<vwAllDictionaryDataSet>();
        }

        public int ProjectDictionaryId { get; set; }
        public Guid ProjectId { get; set; }
        public string Caption { get; set; }
        public string Description { get; set; }
        public DictionaryType DictionaryType { get; set; }

        public string DictionaryTypeName
        {
            get { return DictionaryType.ToString(); }
        }

        /// <summary>
        /// The settings as stored: the XML of Settings.
        /// </summary>
        public string DictionarySettings { get; set; }
        public string SettingsHash { get; set; }
        public DictionarySettings Settings { get; set; }
        public List<vwAllDictionaryDataSet> ProjectDictionaryDataSets { get; set; }
    }
}
