namespace BrivoRia.Utils
{
    /// <summary>
    /// A workspace element that a click adds to the selection.
    /// </summary>
    public interface ISelectable
    {
    }
}
