/*
 * Keeps an ordered list of strings, usually name=value lines, and looks up a name by scanning
 * linearly for the first matching item. Serialization writes ItemSeparator after every item, and
 * parsing splits on it. LoadFromFile drops the empty part after the final separator, while
 * LoadFromString keeps it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace BrivoRia.Utils
{
	public class StringList
	{
		private const char nameValueSeparator = '=';
		private List<string> items = new List<string>();
		private string itemSeparator = "\r\n!$#@\r\n";

		public string this[int index]
		{
			get { return items[index]; }
			set { items[index] = value; }
		}

		/// <summary>
		/// Lookup uses the first item whose name matches, so duplicates added through Add are never
		/// reached. Reading a missing name returns "".
		/// </summary>
		public string this[string name]
		{
			set
			{
				// A new item is added only when the name is absent. For an existing name the line
				// is rewritten as name=value with the new value.
				int index = findName(name);
				if (index != -1)
				{
					items[index] = name + nameValueSeparator + value;
					return;
				}
				items.Add(name + nameValueSeparator + value);
			}
			get
			{
				string result = "";
				int index = findName(name);
				if (index != -1)
					result = getValue(items[index]);
				return result;
			}
		}

		public void Add(string item)
		{
			items.Add(item);
		}

		public int Count
		{
			get { return items.Count; }
		}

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

		public virtual void Clear()
		{
			items.Clear();
		}

		private string getValue(string item)
		{
			string res = "";
			// Splitting at the first '=' lets values contain '=': "a=b=c" gives name "a" and value
			// "b=c". A name that itself contains '=' can therefore never be found.
			int separatorIndex = item.IndexOf(nameValueSeparator);
			if (separatorIndex > -1)
				res = item.Substring(separatorIndex + 1);
			return res;
		}

		public string GetName(string item)
		{
			string res = "";
			int separatorIndex = item.IndexOf(nameValueSeparator);
			if (separatorIndex > -1)
				res = item.Substring(0, separatorIndex);
			return res;
		}

		/// <summary>
		/// Items without '=' have the name "", so looking up "" matches the first such item.
		/// </summary>
		private int findName(string name)
		{
			int index = -1;
			for (int i = 0; i < items.Count; i++)
			{
				if (GetName(items[i]) == name)
				{
					index = i;
					break;
				}
			}
			return index;
		}

		public string ItemSeparator
		{
			get { return itemSeparator; }
			set { itemSeparator = value; }
		}

		/// <summary>
		/// A separator follows every item, including the last, so items "a" and "b" give "a",
		/// separator, "b", separator.
		/// </summary>
		public override string ToString()						//string representation of list
		{
			StringBuilder sb = new StringBuilder();
			foreach (string s in items)
			{
				sb.Append(s);
				sb.Append(ItemSeparator);
			}
			return sb.ToString();
		}

		public void LoadFromString(string text)
		{
			items.Clear();
			// Splitting the ToString output of "a" and "b" yields "a", "b" and "", so an empty
			// third item is added. Empty text yields a single empty item.
			string[] result = text.Split(new string[] { ItemSeparator }, StringSplitOptions.None);
			foreach (string item in result)
			{
				items.Add(item);
			}
		}

		public void SaveToFile(string fileName)
		{
			StreamWriter sw = new StreamWriter(fileName);
			sw.Write(ToString());
			sw.Close();
		}

		public void LoadFromFile(string fileName)
		{
			// The whole file is split on ItemSeparator; the empty part after the trailing
			// separator is not added.
			items.Clear();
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
