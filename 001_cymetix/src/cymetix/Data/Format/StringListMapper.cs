/*
 * Lowercased word list backed by an ordered list plus a dictionary from each word to the WordsRow
 * entries linked to it, exposed as a one-column table. Setting Name switches lists: it may first
 * ask whether to discard unsaved changes, then clears the list and loads NonMeasurables + name +
 * ".xml" if that file exists. Add, Remove, Clear and SetData mark the list unsaved.
 * GetStringsAndPrioritiesList flattens the dictionary into one entry per linked row for priority
 * matching.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using DataMatch;
using cymetix.XtraGridHelper;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using gardelio;


namespace cymetix.Data.Format
{
    public class StringListMapper : ILoadableContainer2CoordsMapper
    {
        private Project project;
        public StringListMapper(Project project)
        {
            this.project = project;
        }



        #region Properties
        public Project Project
        {
            get { return this.project; }
        }


        public static string Extension
        {
            get { return ".xml"; }
        }

        public string this[int index]
        {
            get { return this.stringList[index]; }
            set { this.stringList[index] = value; }
        }

        private List<string> stringList = new List<string>();
        private Dictionary<string, List<WordsVisualizator.WordsRow>> stringDict = new Dictionary<string, List<WordsVisualizator.WordsRow>>();

        private bool saved = true;
        public bool Saved
        {
            get { return this.saved; }
            set { this.saved = value; }
        }

        private string name;
        public string Name
        {
            get { return this.name; }
            set
            {
                string path = gardelio.App.Paths.NonMeasurables + value + Extension;

                // Answering No keeps the current name and contents.
                if (!Saved)
                    if (XtraMessageBox.Show("Data not saved, do you want to continue?", "Warning", MessageBoxButtons.YesNo) == DialogResult.No)
                        return;

                // Setting the same name does nothing, so there is no reload. Clear marks the list
                // unsaved, and Saved is restored after loading.
                if (this.name != value)
                {
                    this.name = value;
                    this.Clear();
                    if (File.Exists(path))
                    {
                        Container2CoordsHelper.Load(this, path);
                    }
                    Saved = true;
                }
            }
        }

		public string FileName
		{
			get { return gardelio.App.Paths.NonMeasurables + Name + Extension; }
		}

        /// <summary>
        /// The word is lowercased. A new word is appended to the ordered list once, while a
        /// repeated word only adds the row to its existing list.
        /// </summary>
        public void Add(string s, WordsVisualizator.WordsRow wordsRow)
        {
            s = s.ToLower();
            if (!stringDict.ContainsKey(s))
            {
                stringList.Add(s);
                List<WordsVisualizator.WordsRow> list = new List<WordsVisualizator.WordsRow>();
                list.Add(wordsRow);
                stringDict.Add(s, list);
            }
            else
                stringDict[s].Add(wordsRow);

            Saved = false;
        }

        /// <summary>
        /// Removes one row link. The word itself is dropped only when no rows remain. Saved is
        /// cleared whenever the word exists, even if the row was not linked to it.
        /// </summary>
        public void Remove(string s, WordsVisualizator.WordsRow wordsRow)
        {
            s = s.ToLower();
            if (stringDict.ContainsKey(s))
            {
                List<WordsVisualizator.WordsRow> list = stringDict[s];
                if (list != null)
                {
                    int index = list.IndexOf(wordsRow);
                    if (index >= 0)
                    {
                        list.RemoveAt(index);
                    }
                    if (list.Count == 0)
                    {
                        stringList.Remove(s);
                        stringDict.Remove(s);
                    }
                    Saved = false;
                }
            }
        }

		public void Clear()
		{
			stringList.Clear();
			stringDict.Clear();
			Saved = false;
		}

        /// <summary>
        /// Produces one entry per linked row, so a word linked to three rows gives three entries.
        /// Words with empty row lists give none. The order follows dictionary enumeration.
        /// </summary>
        public List<StringsAndPriorities> GetStringsAndPrioritiesList(StringFormattedField stringFormattedField)
        {
            List<StringsAndPriorities> stringsAndPrioritiesList =
                new List<StringsAndPriorities>();

            foreach (KeyValuePair<string, List<WordsVisualizator.WordsRow>> keyValuePair in stringDict)
            {
                List<WordsVisualizator.WordsRow> wordsRowList = keyValuePair.Value;
                for (int i = 0; i < wordsRowList.Count; i++)
                {
                    StringsAndPriorities stringsAndPriorities =
                        new StringsAndPriorities(keyValuePair.Value[i], stringFormattedField);
                    stringsAndPrioritiesList.Add(stringsAndPriorities);
                }
            }

            return stringsAndPrioritiesList;
        }


        #endregion Properties


        #region IStorableContainer2CoordsMapper Members

        public object GetData(int rowIndex, int colIndex)
        {
            // colIndex is ignored because there is one column.
            return stringList[rowIndex];
        }

        /// <summary>
        /// Renames the word at rowIndex to the lowercased new text. If the old word had no
        /// dictionary key, no key is added for the new one.
        /// </summary>
        public void SetData(object obj, int rowIndex, int colIndex)
        {
            string s = ((string)obj).ToLower();

            string value = stringList[rowIndex];
            if (stringDict.ContainsKey(value))
            {
                stringDict.Remove(value);
                // The renamed key gets an empty row list, so the rows linked to the old word are
                // dropped.
                if (!stringDict.ContainsKey(s))
                    stringDict.Add(s, new List<WordsVisualizator.WordsRow>());
            }

            stringList[rowIndex] = s;

            // Saved changes only when the text actually differs.
            if (s != value)
                Saved = false;

        }

        public int RecordCount
        {
            get { return this.stringList.Count; }
        }

        public int ColumnCount
        {
            get { return 1; }
        }

        public string GetColumnName(int colIndex)
        {
            return "Value";
        }

        #endregion

        #region ILoadableContainer2CoordsMapper Members

        /// <summary>
        /// Ignores the DataRow and appends an empty word linked to a null row; rowCopied is always
        /// false.
        /// </summary>
        public void AddMapperRow(DataRow dataRow, out bool rowCopied)
        {
            this.Add("", null);
            rowCopied = false;
        }

        public void AddMapperRow(IGardeLioReader iGardeLioReader, out bool rowCopied)
        {
            DataRow dataRow = null;
            // The reader is ignored; this delegates with a null row.
            this.AddMapperRow(dataRow, out rowCopied);
        }

        public void ClearMapper()
        {
            this.Clear();
        }

        #endregion
    }
}
