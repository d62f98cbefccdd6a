/*
 * Lets a component be switched off through a single Deactivate call.
 */
namespace BrivoRia.DataGovernance
{
    public interface IDeactivatable
    {
        void Deactivate();
    }
}
