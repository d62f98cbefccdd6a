/// <summary>
/// Cursor contract: MoveNext, GetCurrent returning an untyped object, and Reset.
/// </summary>
internal interface IUnitCursor
{
    bool MoveNext();

    object GetCurrent();

    void Reset();
}
