using System;
using System.Collections.Generic;
using System.Linq;
using BrivoRia.Converter.Collections;
using BrivoRia.Converter.Exceptions;
using BrivoRia.Converter.Factoryes;
using BrivoRia.Converter.Contracts;
using BrivoRia.Converter.Parsers;

namespace BrivoRia.Converter
{
    /// <summary>
    ///     Класс для конвертирования единиц измерений.
    ///     Ядро конвертера физических величины
    /// </summary>
    public static class UnitConverter
    {
        /// <summary>
        ///     Метод конвертирования единиц измерений
        /// </summary>
        /// <param name="s">строка с величиной</param>
        /// <param name="conversion">Объект, содержащий информацию о конвертации ед. измерений</param>
        /// <returns>Объект, с конвертированной единицей измерений</returns>
        public static Unit Convert(string s, UnitConversion conversion)
        {
            if (conversion == null)
            {
                throw new ArgumentNullException("conversion");
            }
            return Convert(s, conversion.From, conversion.To);
        }

        /// <summary>
        ///     Метод конвертирования единиц измерений
        /// </summary>
        /// <param name="s">строка с величиной</param>
        /// <param name="from">дескриптор, описывающий исходную единицу измерения</param>
        /// <param name="to">дескрипитор, описывающий конечную единицу измерения</param>
        /// <returns>Объект, с конвертированной единицей измерений</returns>
        public static Unit Convert(string s, UnitDescriptior from, UnitDescriptior to)
        {
            // Whitespace-only strings are rejected here with ArgumentException, before any
            // wrapping into ConversionException.
            if (string.IsNullOrWhiteSpace(s))
            {
                throw new ArgumentException("Value string is null or empty.", "s");
            }

            if (from == null)
            {
                throw new UnitCreationException("\"from\" unit is null.");
            }

            if (to == null)
            {
                throw new UnitCreationException("\"to\" unit is null.");
            }


            // Every failure from parsing or converting, including a missing converter, reaches the
            // caller as ConversionException with the original as inner exception.
            try
            {
                var value = UnitRegistry.CreateUnit(s, from);
                return DoConvert(value, to);
            }
            catch (Exception e)
            {
                throw new ConversionException(string.Format("Could not convert {0}", s), e);
            }
        }

        private static Unit DoConvert(Unit inputValue, UnitDescriptior outputUnit)
        {
            if (outputUnit == null)
            {
                throw new UnitCreationException("\"to\" unit is null.");
            }

            // Same UId means same unit, so the parsed unit is returned as is without looking up a
            // converter.
            if (inputValue.Descriptior.UId == outputUnit.UId) return inputValue;

            var converter = ConvertersFactory.GetConverter(inputValue.Descriptior, outputUnit);
            // A null converter means this pair of units is not supported.
            if (converter == null)
                throw new ConversionException(string.Format("Convertion from {0} to {1} are failed. Converter isn't found.",
                inputValue.Descriptior.UnitName, outputUnit.UnitName));

            return converter.ConvertUnit(inputValue);
        }

        /// <summary>
        ///     Возвращает перечень доступных для конвертирования ед. измерений
        /// </summary>
        public static UnitDescriptorCollection Units
        {
            get
            {
                var unitDescriptorCollection = new UnitDescriptorCollection();
                // A new collection is built and sorted on every read, so callers may change it
                // freely, but each access repeats the registry walk.
                unitDescriptorCollection.AddRange(UnitRegistry.GetAll());
                unitDescriptorCollection.Sort();

                return unitDescriptorCollection;
            }
        }

        /// <summary>
        ///     Возвращает доступные варианты конвертирования для заданной единицы измерения
        /// </summary>
        /// <param name="descriptor">Дескриптор описывающий единицу измерения</param>
        /// <returns>Доступные варианты конвертирования</returns>
        public static UnitDescriptorCollection GetAllowedConversions(UnitDescriptior descriptor)
        {
            var result = new UnitDescriptorCollection();
            // A null descriptor gives an empty list instead of an exception.
            if (descriptor == null) return result;

            // Each candidate unit triggers a converter lookup, so the cost grows with the number
            // of registered units.
            foreach (var item in Units)
            {
                // The unit itself is excluded even though Convert accepts it as a no-op.
                if (descriptor.UId != item.UId && ConvertersFactory.GetConverter(descriptor, item) != null)
                {
                    result.Add(item);
                }
            }

            result.Sort();
            return result;
        }
    }
}
