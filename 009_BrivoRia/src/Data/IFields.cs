/*
 * Gives access to a Fields object, and both reader interfaces inherit it.
 */
namespace BrivoRia.Data
{
    public interface IFields
    {
        Fields Fields { get; }
    }
}
