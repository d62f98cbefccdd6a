/// <summary>
/// A sequence hands out a cursor that steps with MoveNext, reads Current and can Reset. Typed
/// cursors can also be released.
/// </summary>
internal interface ISequence
{
    ISequenceCursor GetCursor();
}

internal interface ISequence<T> : ISequence
{
    new ISequenceCursor<T> GetCursor();
}

internal interface ISequenceCursor
{
    bool MoveNext();
    object Current();
    void Reset();
}

internal interface IReleasable
{
    void Release();
}

internal interface ISequenceCursor<T> : ISequenceCursor, IReleasable
{
    new T Current();
}
