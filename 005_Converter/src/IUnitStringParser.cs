/// <summary>
/// Try-parse contract: returns success and hands the parsed double out by parameter.
/// </summary>
internal interface IUnitStringParser
{
    bool TryParseValue(string valueStr, out double value);
}
