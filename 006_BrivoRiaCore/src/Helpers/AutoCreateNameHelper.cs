/*
 * Hands out names that are not yet taken, by appending "_1", "_2" and so on to a base name, and
 * records each name it returns so later calls skip it.
 */
using System;
using System.Collections.Generic;

namespace BrivoRia.Core.Helpers
{
    public class AutoCreateNameHelper
    {
        private HashSet<string> _namesHashSet;
        private string _defaultName;

        /// <summary>
        /// The caller's set is stored by reference, so names handed out are added to it and its
        /// comparer decides matches.
        /// </summary>
        public AutoCreateNameHelper(HashSet<string> namesHashSet, string defaultName = "")
        {
            _namesHashSet = namesHashSet;
            _defaultName = defaultName;
        }

        /// <summary>
        /// The list is copied into a new set with default case-sensitive matching, and duplicates
        /// collapse to one entry.
        /// </summary>
        public AutoCreateNameHelper(List<string> namesList, string defaultName = "")
        {
            _namesHashSet = new HashSet<string>();
            foreach (var item in namesList)
            {
                if (!_namesHashSet.Contains(item))
                {
                    _namesHashSet.Add(item);
                }
            }
            _defaultName = defaultName;
        }

        public AutoCreateNameHelper(string[] namesArray, string defaultName = "")
        {
            _namesHashSet = new HashSet<string>();
            for (var i = 0; i < namesArray.Length; i++)
            {
                if (!_namesHashSet.Contains(namesArray[i]))
                {
                    _namesHashSet.Add(namesArray[i]);
                }
            }
            _defaultName = defaultName;
        }

        private void AddName(string name)
        {
            if (!ContainsName(name))
            {
                _namesHashSet.Add(name);
            }
        }

        private void RemoveName(string name)
        {
            if (ContainsName(name))
            {
                _namesHashSet.Remove(name);
            }
        }

        /// <summary>
        /// An empty default name becomes "Name" permanently. With "Name" and "Name_1" taken, this
        /// returns "Name_2". It returns an empty string only if every suffix below Int16.MaxValue
        /// is taken.
        /// </summary>
        public string GetNextDefaultName()
        {
            if (string.IsNullOrEmpty(_defaultName))
            {
                _defaultName = "Name";
            }
            
            string name = _defaultName;
            if (!ContainsName(name))
            {
                AddName(name);
                return name;
            }
            for (int i = 1; i < Int16.MaxValue; i++)
            {
                name = _defaultName + "_" + i.ToString();
                if (!ContainsName(name))
                {
                    AddName(name);
                    return name;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Same scheme as GetNextDefaultName, but for a base given per call, with "Name" used for
        /// empty input and suffixes up to Int32.MaxValue.
        /// </summary>
        public string GetNextName(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                name = "Name";
            }

            string nextName = name;

            if (!ContainsName(nextName))
            {
                AddName(nextName);
                return nextName;
            }
            for (int i = 1; i < Int32.MaxValue; i++)
            {
                nextName = name + "_" + i.ToString();
                if (!ContainsName(nextName))
                {
                    AddName(nextName);
                    return nextName;
                }
            }
            return string.Empty;
        }

        public bool ContainsName(string name)
        {
            return _namesHashSet.Contains(name);
        }
    }
}
