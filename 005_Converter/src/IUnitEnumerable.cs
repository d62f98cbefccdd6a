/// <summary>
/// Contract for any type that supplies an IUnitCursor through GetCursor.
/// </summary>
internal interface IUnitEnumerable
{
    IUnitCursor GetCursor();
}
