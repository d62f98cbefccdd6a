/// <summary>
/// Contract with a single parameterless Refresh method that returns nothing.
/// </summary>
internal interface IUnitRefresher
{
    void Refresh();
}
