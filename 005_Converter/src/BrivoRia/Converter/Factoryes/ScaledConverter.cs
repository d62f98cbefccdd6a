/*
 * Converts a value between two unit ids in either direction with one coefficient: it multiplies
 * going from the first unit to the second and divides going back. Descriptors are looked up in
 * UnitRegistry by id on each conversion.
 */
using BrivoRia.Converter.Contracts;

namespace BrivoRia.Converter.Factoryes
{
    /// <summary>
    /// Перевод между двумя единицами умножением на коэффициент (и делением в обратную сторону).
    /// </summary>
    internal sealed class ScaledConverter : IConverter
    {
        private readonly int _fromId, _toId;
        private readonly double _coefficient;

        public ScaledConverter(int fromId, int toId, double coefficient)
        {
            _fromId = fromId;
            _toId = toId;
            _coefficient = coefficient;
        }

        public bool IsReady()
        {
            return UnitRegistry.Get(_fromId) != null && UnitRegistry.Get(_toId) != null;
        }

        public bool CanConvert(UnitDescriptior from, UnitDescriptior to)
        {
            return (from.UId == _fromId && to.UId == _toId) || (from.UId == _toId && to.UId == _fromId);
        }

        public Unit ConvertUnit(Unit unit)
        {
            // Any unit whose id is not the first id is treated as the second, so CanConvert must
            // pass first. For example, coefficient 1000 turns 2 into 2000 forward, and 2000 back
            // into 2.
            return unit.Descriptior.UId == _fromId
                ? new Unit(UnitRegistry.Get(_toId), unit.Value * _coefficient)
                : new Unit(UnitRegistry.Get(_fromId), unit.Value / _coefficient);
        }

        public IConverter CreateCopy()
        {
            return new ScaledConverter(_fromId, _toId, _coefficient);
        }
    }
}
