/*
 * Callback signature that takes an item count and a message text.
 */
namespace BrivoRia.Core.Entities
{
    public delegate void InitProgressStepDelegate(int count, string message);
}
