/*
 * Builds a shared list of converters from a table.xml file next to the assembly, then hands out a
 * converter for a pair of unit descriptors. The static constructor loads the table once, before
 * GetConverter is first used. GetConverter first reuses any converter in the list that accepts the
 * pair. If none does, it asks each ready converter for a copy, adds the first copy that accepts
 * the pair to the same list and returns it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml;
using System.Reflection;

namespace BrivoRia.Converter.Factoryes
{
    internal static class ConvertersFactory
    {
        private static readonly List<BrivoRia.Converter.Contracts.IConverter> _converters;

        static ConvertersFactory()
        {
            _converters = new List<BrivoRia.Converter.Contracts.IConverter>();
            loadFromFile();
        }

        public static BrivoRia.Converter.Contracts.IConverter GetConverter(UnitDescriptior fromDescriptior, UnitDescriptior toDescriptior)
        {
            BrivoRia.Converter.Contracts.IConverter exist = _converters.FirstOrDefault(c => c.CanConvert(fromDescriptior, toDescriptior));

            if (exist != null)
                return exist;

            // The list is changed inside this loop, which works only because the method returns
            // right after the Add. It returns null when no copy accepts the pair.
            foreach (BrivoRia.Converter.Contracts.IConverter converter in _converters.Where(d => d.IsReady()))
            {
                BrivoRia.Converter.Contracts.IConverter copy = converter.CreateCopy();

                if (copy.CanConvert(fromDescriptior, toDescriptior))
                {
                    _converters.Add(copy);

                    return copy;
                }
            }

            return null;
        }

        private static void loadFromFile()
        {
            _converters.Clear();

            string filePath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "table.xml");

            if (!File.Exists(filePath))
                filePath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase.Replace(@"file:///", string.Empty)), "table.xml");

            if (!File.Exists(filePath))
                throw new FileNotFoundException(string.Format("Таблица перевода не найдена по пути {0} !", filePath));

            XmlDocument doc = new XmlDocument();
            // With a null resolver, loading does not fetch external DTDs or entities.
            doc.XmlResolver = null;

            doc.Load(filePath);

            XmlNodeList nodes = doc.SelectNodes("//conversion");

            if (nodes == null)
                return;

            foreach (XmlNode node in nodes)
            {
                XmlAttribute fromAtt = node.Attributes["from_id"],
                    toAtt = node.Attributes["to_id"],
                    coefAtt = node.Attributes["coefficient"];

                // Rows that lack any of the three attributes are skipped. The coefficient is
                // parsed with en-US culture, so it needs a dot separator, as in "0.5". The ids are
                // parsed with the current culture, and a bad value throws.
                if (fromAtt != null && toAtt != null && coefAtt != null)
                    _converters.Add(new ScaledConverter(int.Parse(fromAtt.Value), int.Parse(toAtt.Value),
                                double.Parse(coefAtt.Value, new System.Globalization.CultureInfo("en-US"))));
            }
        }
    }
}
