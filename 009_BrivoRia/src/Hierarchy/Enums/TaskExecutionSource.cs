/*
 * Records what started a task; Undefined, with value 0, is the default.
 */
namespace BrivoRia.Hierarchy.Enums
{
    public enum TaskExecutionSource
    {
        Undefined,
        ShowHierarchyPreview,
        RefreshCurrentPage
    }
}
