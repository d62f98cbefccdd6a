/*
 * Bit flags for hierarchy edits. Each member is a distinct power of two, so several can combine
 * with |; for example, 1|4 gives 5.
 */
using System;

namespace BrivoRia.WPFControls.HierarchyControls
{
    [Flags]
    public enum HierarchyChanges
    {
        None = 0,
        TriggerPropertyRelationAdded = 1,
        PropertyDefinitionRelationRemoved = 2,
        PropertyDefinitionRelationAdded = 4,
        TriggerPropertyRelationRemoved = 8,
        TriggerChanged = 16,
        ExcludedWordsChanged = 32,
        VWChanged = 64,
        WordSplitted = 128
    }
}
