/*
 * Converter contract: readiness check, unit-pair support test, conversion and self-copying.
 */
namespace BrivoRia.Converter.Contracts
{
    internal interface IConverter
    {
        bool IsReady();

        bool CanConvert(UnitDescriptior from, UnitDescriptior to);

        Unit ConvertUnit(Unit unit);

        IConverter CreateCopy();
    }
}
