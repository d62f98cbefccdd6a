/*
 * Describes one unit of measure by numeric id, name, symbol and plural form. An instance starts
 * empty and is filled through internal setters, so only code in this assembly can create or change
 * it. Other code sees read-only properties.
 */
using System;

namespace BrivoRia.Converter
{
    /// <summary>
    /// Класс описывает любую единицу измерения.
    /// </summary>
    public sealed class UnitDescriptior
    {
        private int _id;

        private string _name;

        private string _unitSymbol,
            _unitPlural;

        internal UnitDescriptior()
        {
        }

        public int UId
        {
            get
            {
                return _id;
            }
        }

        internal void SetUId(int id)
        {
            _id = id;
        }

        /// <summary>
        /// UnitName is the key for the collection's indexer and Sort. With duplicate names, the
        /// indexer returns the first one.
        /// </summary>
        public string UnitName
        {
            get
            {
                return _name;
            }
        }

        internal void SetUnitName(string fullName)
        {
            this._name = fullName;
        }

        public string UnitSymbol
        {
            get
            {
                return _unitSymbol;
            }
        }

        internal void SetUnitSymbol(string symbol)
        {
            this._unitSymbol = symbol;
        }

        public string UnitPlural
        {
            get
            {
                return _unitPlural;
            }
        }

        internal void SetUnitPlural(string plural)
        {
            this._unitPlural = plural;
        }

        /// <summary>
        /// Returns the name, so UnitConversion.ToString gives text such as "knot;mile-US d-hour".
        /// </summary>
        public override string ToString()
        {
            return UnitName;
        }
    }
}
