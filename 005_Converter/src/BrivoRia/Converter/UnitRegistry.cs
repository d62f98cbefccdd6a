/*
 * Loads every unit element of table.xml, from the assembly's folder, into one shared descriptor
 * collection once, in the static constructor. It then serves lookups by id and builds Unit values
 * from text. A missing file or a bad id makes the static constructor throw, and the class then
 * fails on every use.
 */
using System.IO;
using System.Linq;
using System.Xml;
using BrivoRia.Converter.Collections;
using BrivoRia.Converter.Exceptions;
using BrivoRia.Converter.Parsers;

namespace BrivoRia.Converter
{
    /// <summary>
    /// Реестр единиц измерения, загружаемый из таблицы перевода (элементы unit).
    /// </summary>
    internal static class UnitRegistry
    {
        private static readonly UnitDescriptorCollection _units = new UnitDescriptorCollection();

        static UnitRegistry()
        {
            string filePath = Path.Combine(Path.GetDirectoryName(typeof(UnitRegistry).Assembly.Location), "table.xml");

            XmlDocument doc = new XmlDocument();
            // With no resolver, Load does not fetch external resources, such as a DTD, that the
            // file refers to.
            doc.XmlResolver = null;
            doc.Load(filePath);

            foreach (XmlNode node in doc.SelectNodes("//unit"))
            {
                var descriptior = new UnitDescriptior();
                // The id and name attributes are required, and a missing one throws here. Symbol
                // and plural are optional and become null when absent.
                descriptior.SetUId(int.Parse(node.Attributes["id"].Value));
                descriptior.SetUnitName(node.Attributes["name"].Value);
                descriptior.SetUnitSymbol(node.Attributes["symbol"]?.Value);
                descriptior.SetUnitPlural(node.Attributes["plural"]?.Value);
                _units.Add(descriptior);
            }
        }

        public static UnitDescriptorCollection GetAll()
        {
            return _units;
        }

        public static UnitDescriptior Get(int id)
        {
            // Returns null when no unit has the id; with repeated ids, the first one the
            // collection yields wins.
            return _units.FirstOrDefault(u => u.UId == id);
        }

        /// <summary>
        /// Создаёт величину в заданной единице из строки с числом.
        /// </summary>
        public static Unit CreateUnit(string s, UnitDescriptior descriptior)
        {
            double value;
            if (!UnitParser.TryParse(s, out value))
                throw new UnitCreationException(string.Format("Could not parse value {0}", s));

            return new Unit(descriptior, value);
        }
    }
}
