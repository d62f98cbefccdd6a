/*
 * Holds a project's dictionary as an in-memory list of ElementOfDictionary objects, together with
 * the project's data sets and settings, and answers lookups over that list. Derived classes fill
 * ElementsDictionary. GetTogetherElements links elements through the raw data rows they were found
 * in, and GetEqualElements links them by word text. Both lookups return null rather than an empty
 * list when there is nothing to search, so callers must check for null.
 */
using System.Linq;
using BrivoRia.Dictionaries.Entity;
using System.Collections.Generic;
using System;
using BrivoRia.Core.Entities.Data;
using BrivoRia.Storage.MsSqlStorage;

namespace BrivoRia.Dictionaries.Entity
{
    
    public abstract class CustomDictionaryOfProject
    {
        private List<ElementOfDictionary> elementsDictionary = new List<ElementOfDictionary>();
        private List<ProjectDictionary_DataSet> dataSets = new List<ProjectDictionary_DataSet>(); 
        public CustomDictionaryOfProject()
        {
            // Only DSettings is created here; ExceptionWord and Dictionary stay null until they
            // are assigned.
            DSettings = new DictionarySettings();
        }
        public List<ElementOfDictionary> ElementsDictionary
        {
            get
            {
                return elementsDictionary;
            }
            set
            {
                elementsDictionary = value;
            }
        }
        public DictionarySettings DSettings { get; set; }
        public List<string> ExceptionWord { get; set; }
        public ProjectDictionary Dictionary { get; set; }
        public bool RegenerateDictionary { get; set; }
        public List<ProjectDictionary_DataSet> DataSets
        {
            get { return dataSets; }
            set { dataSets = value; }
        }

        /// <summary>
        /// ИД источников данных, выбранных в проекте
        /// </summary>
        public List<Guid> ActiveDataSetsId
        {
            get
            {
                // A data set counts as active only when it is both generated and selected; the
                // list is rebuilt on every read, so changes to DataSets show at once.
                return (from ds in DataSets where ds.IsGenerated && ds.IsSelected select ds.DataSetId).ToList();
            }
        }

        public Guid ProjectGuid { get; set; }

        /// <summary>
        /// For every raw row of the source, collects each other element whose rows contain that
        /// row, matched by List.Contains; an element sharing three rows with the source is added
        /// three times.
        /// </summary>
        public virtual List<ElementOfDictionary> GetTogetherElements(ElementOfDictionary sourceElement)
        {
            if (ElementsDictionary.Count > 0)
            {
                List<ElementOfDictionary> rList = new List<ElementOfDictionary>();
                foreach (RawData rawItem in sourceElement.GetRawData())
                {
                    foreach (ElementOfDictionary el in ElementsDictionary)
                    {
                        if (el != sourceElement && el.GetRawData().Contains(rawItem))
                        {
                            rList.Add(el);
                        }
                    }
                }
                return rList;
            }
            return null;
        }

        /// <summary>
        /// Returns the elements whose Word equals the source word ignoring case, e.g. "Kg" matches
        /// "kg", leaving out the source instance; null when the source is null or the list is null
        /// or empty.
        /// </summary>
        public virtual List<ElementOfDictionary> GetEqualElements(ElementOfDictionary sourceElement)
        {
            if(sourceElement != null && ElementsDictionary != null && ElementsDictionary.Count > 0)
            {
                List<ElementOfDictionary> rList = new List<ElementOfDictionary>();
                foreach (ElementOfDictionary el in ElementsDictionary)
                {
                    if(el != sourceElement)
                    {
                        ElementOfDictionary rowItem = el;
                        if (String.Compare(sourceElement.Word, rowItem.Word, StringComparison.OrdinalIgnoreCase) == 0)
                        {
                           rList.Add(rowItem);
                        }
                    }
                }
                return rList;
            }
            return null;
        }

        public virtual List<ElementOfDictionary> GetDictionary()
        {
            return ElementsDictionary;
        }

        public virtual void Clear()
        {
            ElementsDictionary.Clear();
        }
    }
}
