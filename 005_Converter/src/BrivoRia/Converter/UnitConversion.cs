using System;
using System.Linq;

namespace BrivoRia.Converter
{
    /// <summary>
    /// Класс описывает преобразование между двумя единицами измерений.
    /// </summary>
    public sealed class UnitConversion
    {
        UnitDescriptior _from = null, _to = null;

        /// <summary>
        /// Конструктор - создаёт экземпляр объекта и присваивает указанное преобразование между двумя единицами.
        /// </summary>
        /// <param name="conversion">Преобразование. Указывается в строке через точку с запятой, например: knot;mile-US d-hour.</param>
        public UnitConversion(string conversion)
        {
            if (string.IsNullOrWhiteSpace(conversion))
                throw new ArgumentNullException("Строка не задана!");

            // Empty entries are dropped and extras ignored, so ";knot;;mile-US;x" gives From
            // "knot" and To "mile-US". Names are not trimmed, so "knot; mile-US" looks up "
            // mile-US" and fails as unknown.
            string[] str = conversion.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);

            if (str.Length < 2)
                throw new ArgumentException("Неверный формат строки преобразования!", "conversion");

            // Unknown names come back as null from the lookup, so both are assigned first and
            // checked afterwards, From before To.
            setFrom(UnitConverter.Units[str[0]]);
            setTo(UnitConverter.Units[str[1]]);

            if (From == null)
                throw new ArgumentException(string.Format("Неизвестная единица {0}!", str[0]), "str");

            if (To == null)
                throw new ArgumentException(string.Format("Неизвестная единица {0}!", str[1]), "str");
        }

        /// <summary>
        /// Конструктор - создаёт экземпляр объекта и присваивает указанное преобразование между двумя единицами.
        /// </summary>
        /// <param name="from">Исходная единица.</param>
        /// <param name="to">Конечная единица.</param>
        public UnitConversion(string from, string to)
        {
            // Unlike the single-string constructor, whitespace-only names pass this check and fail
            // below as unknown units.
            if (string.IsNullOrEmpty(from))
                throw new ArgumentNullException("Исходная единица измерения не задана!");

            if (string.IsNullOrEmpty(to))
                throw new ArgumentNullException("Конечная единица измерения не задана!");

            setFrom(UnitConverter.Units[from]);
            setTo(UnitConverter.Units[to]);

            if (From == null)
                throw new ArgumentException(string.Format("Неизвестная единица {0}!", from), "from");

            if (To == null)
                throw new ArgumentException(string.Format("Неизвестная единица {0}!", to), "to");
        }

        /// <summary>
        /// Исходная единица измерения.
        /// </summary>
        public UnitDescriptior From
        {
            get
            {
                return _from;
            }
        }

        private void setFrom(UnitDescriptior fromDescriptior)
        {
            this._from = fromDescriptior;
        }

        /// <summary>
        /// Конечная единица измерения.
        /// </summary>
        public UnitDescriptior To
        {
            get
            {
                return _to;
            }
        }

        private void setTo(UnitDescriptior toDescriptior)
        {
            this._to = toDescriptior;
        }

        /// <summary>
        /// Строковое представление объекта.
        /// </summary>
        /// <returns>Строковое представление объекта.</returns>
        public override string ToString()
        {
            // Each descriptor prints as its name, giving the same "from;to" form the single-string
            // constructor parses.
            return String.Join(";", new object[] { From, To });
        }
    }
}
