/*
 * Keeps an ordered list of strings that can also be read as name=value pairs and stored as one
 * text joined by a configurable separator. The string indexer finds the first item whose part
 * before the first '=' equals the name, then reads or replaces that item's value, appending a new
 * pair when none matches. ToString, LoadFromString, SaveToFile and LoadFromFile convert between
 * the list and that joined text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;

namespace cymetix.StringHelper
{
    public class StringList
    {
       List<string> items = new List<string>();
       private const char nameValueSeparator = '=';

        public string this[int index]
        {
           get { return  items[index]; }
           set { items[index] = value; }
        }

        /// <summary>
        /// Name lookup is exact and case-sensitive, and a missing name reads as "". Because GetName
        /// returns "" for items without '=', the name "" matches the first such item.
        /// </summary>
        public string this[string name]
        {
           get 
           {
              string Result = "";
              int index = findName(name);
              if (index != -1) 
              {
                 Result = getValue(items[index]); 
              }
              return Result;
           }
           set 
           {
              int index = findName(name);
              if (index != -1) 
              {
                 // Only the first matching item is replaced; later items with the same name are
                 // left unchanged.
                 items[index] = name + nameValueSeparator + value;
              }
              else
              {
                  items.Add(name + nameValueSeparator + value);
              }
           }
        }

        /**
         * <summary>Appends a string to the end of the list.</summary>
         * <param name="item">String to append to the end of the list</param> */
        public void Add(string item)
        {
            items.Add(item);
        }

        public int Count
        {
            get
            {
                return items.Count;
            }
        }

        /// <summary>
        /// The default separator spans several characters and line breaks, so an item may itself
        /// hold a single line break. Only an item that contains the whole separator would split
        /// apart on reload.
        /// </summary>
        private string itemSeparator = "\r\n!$#@\r\n";
        
        /**
         * <summary>Appends a string list to the end of the list.</summary>
         * <param name="list">String list to append to the end of the list</param> */
        public void AddStrings(StringList list)
        {
            for (int i = 0; i < list.Count; i++)
            {
                items.Add(list[i]);
            }            
        }

        public void Delete(int index)
        {
            items.RemoveAt(index);
        }
        
        /**
         * <summary>Removes all items from the string list.</summary> */
        public virtual void Clear()
        {
           items.Clear();
        }
        
        private string getValue(string item)
        {
            string Result = "";
            // Only the first '=' splits the item, so "a=b=c" has name "a" and value "b=c".
            int separatorIndex = item.IndexOf(nameValueSeparator);
            if (separatorIndex > -1)
            {
                Result = item.Substring(separatorIndex + 1);
            }
            return Result;
        }
        
        public string GetName(string item)
        {
            string Result = "";
            int separatorIndex = item.IndexOf(nameValueSeparator);
            if (separatorIndex > -1)
            {
                Result = item.Substring(0, separatorIndex);
            }
            return Result;
        }
        
        private int findName(string name)
        {
            int Result = -1;
            for (int i = 0; i < items.Count; i++)
            {
                if (GetName(items[i]) == name)
                {
                    Result = i;
                    break;
                }
            }
            return Result;
        }
        
        public string ItemSeparator
        {
            get
            {
                return itemSeparator;
            }
            set
            {
                itemSeparator = value;
            }
        }
        
        public override string ToString()
        {
            StringBuilder stb = new StringBuilder();
            foreach (string str in items)
            {
                stb.Append(str);
                // The separator follows every item, including the last, so ["a","b"] becomes "a",
                // sep, "b", sep, and an empty list gives "".
                stb.Append(ItemSeparator);
            }
            return stb.ToString();
        }
        
        public void LoadFromString(string text)
        {
            items.Clear();
            // Nothing is dropped here: the ToString text for ["a","b"] splits into "a", "b" and a
            // trailing "", giving three items.
            string[] sParts = text.Split(new string[] { ItemSeparator }, StringSplitOptions.None);
            foreach (string str in sParts)
            {
                items.Add(str);
            }            
        }
        
        public void SaveToFile(string fileName)
        {
            // StreamWriter creates the file or overwrites an existing one; its default encoding is
            // UTF-8.
            StreamWriter sw = new StreamWriter(fileName);
            sw.Write(ToString());
            sw.Close();
        }
        
        /// <summary>
        /// The inverse of SaveToFile: the whole file is split on ItemSeparator, and the empty part
        /// after the trailing separator is not added.
        /// </summary>
        public void LoadFromFile(string fileName)
        {
            items.Clear();
            // A missing file leaves the list empty and raises no error.
            if (File.Exists(fileName))
            {
                StreamReader sr = new StreamReader(fileName);
                string[] parts = sr.ReadToEnd().Split(new string[] { ItemSeparator }, StringSplitOptions.None);
                for (int i = 0; i < parts.Length; i++)
                {
                    if (i == parts.Length - 1 && parts[i].Length == 0)
                        break;
                    items.Add(parts[i]);
                }
                sr.Close();
            }
        }        
    }
}
