/*
 * Holds one matching attribute's settings (name, field type, required and ignore-empty flags,
 * score, threshold, column number, category and product count) as plain mutable properties. Static
 * helpers classify raw field names, and CompareTo orders attributes by descending Score.
 */
using System;
using System.Linq;
using BrivoRia.Core;

namespace BrivoRia.BusinessLayer.GalbeRelMatching
{
    public class MatchingAttribute : IComparable<MatchingAttribute>
    {
        /// <summary>
        /// IsSystem matches these names exactly and case-sensitively.
        /// </summary>
        private static readonly string[] systemAttributes = new string[] { "Item Category", "MatchCount", "MatchMemo", "UPC", "Country Of Origin", "Manufacturer" };

        /// <summary>
        /// This name is also in the system names, so IsSystem returns true for it.
        /// </summary>
        public const string itemCategoryCaption = "Item Category";

        /// <summary>
        /// Joins the values of the category columns into a category key, as the standardization
        /// columns of a category are keyed.
        /// </summary>
        public const string CategoriesDelimiter = "|";
        private string name;
        private MatchingFieldType type;
        private bool isRequired;
        private bool ignoreEmptyValues;
        private double score;
        private double treshold;
        private Int16 columnNumber;

        private string categoryName;
        private Int32 productCount;

        public MatchingAttribute()
            : this(string.Empty, MatchingFieldType.Text, false, false, 0, 0, 0, string.Empty, 0)
        { }

        /// <summary>
        /// Every argument is stored as given, with no range or null checks.
        /// </summary>
        public MatchingAttribute(string name, MatchingFieldType type, bool isRequired, bool ignoreEmptyValues, double score, double treshold, Int16 columnNumber, string categoryName, int productCount)
        {
            this.name = name;
            this.type = type;
            this.isRequired = isRequired;
            this.ignoreEmptyValues = ignoreEmptyValues;
            this.score = score;
            this.treshold = treshold;
            this.columnNumber = columnNumber;
            this.categoryName = categoryName;
            this.productCount = productCount;
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public MatchingFieldType Type
        {
            get { return type; }
            set { type = value; }
        }

        public bool IsRequired
        {
            get { return isRequired; }
            set { isRequired = value; }
        }

        public bool IgnoreEmptyValues
        {
            get { return ignoreEmptyValues; }
            set { ignoreEmptyValues = value; }
        }

        public double Score
        {
            get { return score; }
            set { score = value; }
        }

        public double Treshold
        {
            get { return this.treshold; }
            set { this.treshold = value; }
        }

        public Int16 ColumnNumber
        {
            get { return columnNumber; }
            set { columnNumber = value; }
        }

        public string CategoryName
        {
            get { return categoryName; }
            set { categoryName = value; }
        }

        public Int32 ProductCount
        {
            get { return productCount; }
            set { productCount = value; }
        }

        /// <summary>
        /// Returns true on an exact list match or a "zzStimulSys@" prefix. fieldName must not be
        /// null, since StartsWith runs on it whenever the list lookup fails.
        /// </summary>
        public static bool IsSystem(string fieldName)
        {
            return systemAttributes.Contains(fieldName) || fieldName.StartsWith("zzStimulSys@");
        }

        public static bool IsAttributeWithValue(string fieldName, bool generateAttribute)
        {
            // Ako smo iskljucili generisanje atributa, sve mozda kreira duple attribute u procitanim opisima
            // zbog toga ne proveramo ovde da li je atribut sa vrednoscu
            return (!generateAttribute || fieldName.StartsWith("@@"));
        }

        /// <summary>
        /// Negating the comparison sorts by descending Score: for scores 0.8 and 0.5,
        /// 0.8.CompareTo(0.5) is 1, and times -1 that gives -1, so the 0.8 attribute comes first.
        /// other must not be null.
        /// </summary>
        public int CompareTo(MatchingAttribute other)
        {
            return this.Score.CompareTo(other.Score) * -1;
        }
    }
}
