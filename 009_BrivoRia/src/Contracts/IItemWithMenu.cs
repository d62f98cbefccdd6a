namespace BrivoRia.Core.Contracts
{
    /// <summary>
    /// A workspace item that shows a menu of commands when the mouse is over it.
    /// </summary>
    public interface IItemWithMenu
    {
    }
}
